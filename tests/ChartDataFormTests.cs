/*
 * xUnit tests for ChartDataForm. Each test opens the form on the sample chart of a new
 * ChartBuilder, passed in as a saved stream. It then edits the form's dataGrid through the grid's
 * own calls or its protected event methods and checks that the form's chart1 follows. The grid has
 * one row per series, or one row per point when the type is pie-like. Column 0 holds a swatch
 * bitmap, column 1 the colour's ARGB number as text, column 2 the name, and columns 3 onward the
 * values. Tests call Open twice on the same form, and the second call's data replaces the grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace RaldaRa.Tests
{
    public class ChartDataFormTests : IDisposable
    {
        private readonly ChartDataForm form = new ChartDataForm();
        private readonly DataGridView grid;
        private readonly Chart chart;

        public ChartDataFormTests()
        {
            grid = Ui.Find<DataGridView>(form, "dataGrid");
            chart = Ui.Find<Chart>(form, "chart1");
        }

        public void Dispose() => form.Dispose();

        /// <summary>
        /// Opens the form on the sample chart of a new ChartBuilder, as its Enter Data button does.
        /// </summary>
        private void Open(bool pie)
        {
            using (var builder = new ChartBuilder())
            using (var data = new MemoryStream())
            {
                if (pie)
                {
                    var type = Ui.Find<ComboBox>(builder, "typeComboBox");
                    type.SelectedIndex = type.FindStringExact("Pie");
                }
                // The stream is disposed when the using block ends, which is before Show, so the
                // form takes the data when ChartData is set.
                builder.chartPreview.Serializer.Save(data);
                form.ChartData = data;
            }
            form.Show();
        }

        private void Edit(int row, int column, string text)
        {
            // Making the cell current and going through BeginEdit, the editing control and EndEdit
            // commits the text as a typed edit would. On NewRowIndex this first adds a row.
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        /// <summary>
        /// The new row is skipped because it stands for no series or point.
        /// </summary>
        private string[] Names() => grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (string)r.Cells[2].Value).ToArray();

        private static double[] Values(Series series) => series.Points.Select(p => p.YValues[0]).ToArray();

        private void ClickHeader(int column)
        {
            // Row index -1 gives the header cell's rectangle. The right-button event is placed 5
            // pixels inside that rectangle.
            Rectangle header = grid.GetCellDisplayRectangle(column, -1, false);
            Ui.Raise(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, header.X + 5, header.Y + 5, 0));
        }

        /// <summary>
        /// The menu is always read from column 3, whichever header was clicked, so the tests rely
        /// on all value columns sharing one menu.
        /// </summary>
        private ToolStripItem MenuItem(string name) => grid.Columns[3].HeaderCell.ContextMenuStrip.Items[name];

        [Fact]
        public void Grid_ShowsARowPerSeries_OrPerPointForPieLikeTypes()
        {
            Open(pie: false);
            Assert.Equal(new[] { "Red Series", "Blue Series" }, Names());
            Assert.Equal(new[] { "Sunday", "Monday", "Tuesday", "Untitled" }, grid.Columns.Cast<DataGridViewColumn>().Skip(3).Select(c => c.HeaderText));
            // Blue Series has two points, so the cells under Tuesday and under the trailing
            // Untitled column are null.
            Assert.Equal(new object[] { 30.0, 70.0, null, null }, grid.Rows[1].Cells.Cast<DataGridViewCell>().Skip(3).Select(c => c.Value));

            Open(pie: true);
            Assert.Equal(new[] { "Sunday", "Monday", "Tuesday" }, Names());
            Assert.Equal(new[] { "Value" }, grid.Columns.Cast<DataGridViewColumn>().Skip(3).Select(c => c.HeaderText));
            Assert.Equal(new object[] { 4.0, 10.0, 50.0 }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[3].Value));
        }

        [Fact]
        public void AddRow_AddsASeriesOrPointWithARandomColour_AndNamesItWhenEmpty()
        {
            Open(pie: false);
            Edit(grid.NewRowIndex, 2, "Green");
            // Green is typed on the new row. Then 25 is typed on the next new row without a name,
            // which gives a series named Series 4 after its position. Its 25 sits in the first
            // value column, and the other three of the four value columns pad it with 0.
            Edit(grid.NewRowIndex, 3, "25");
            Assert.Equal(new[] { "Red Series", "Blue Series", "Green", "Series 4" }, chart.Series.Select(s => s.Name));
            Assert.Equal(new[] { 25.0, 0, 0, 0 }, Values(chart.Series[3]));
            Assert.All(chart.Series, s => Assert.NotEqual(0, s.Color.A));
            // Column 1 holds ToArgb() as text, matching the series' colour.
            Assert.Equal(chart.Series[2].Color.ToArgb().ToString(), grid.Rows[2].Cells[1].Value);

            Open(pie: true);
            Edit(grid.NewRowIndex, 3, "7");
            Assert.Equal(new[] { "Sunday", "Monday", "Tuesday", "Point 4" }, chart.Series[0].Points.Select(p => p.AxisLabel));
            Assert.Equal(7, chart.Series[0].Points[3].YValues[0]);
            Assert.NotEqual(0, chart.Series[0].Points[3].Color.A);
        }

        [Fact]
        public void EditName_RenamesTheSeriesOrPoint_SuffixesAClash_AndPutsBackAnEmptyName()
        {
            Open(pie: false);
            Edit(1, 2, "Red Series");
            // The clash gets the suffix " 2". Renaming row 0 to " Red Series " afterwards is
            // trimmed and does not clash with itself. An empty name puts the previous one back in
            // both the cell and the series.
            Assert.Equal(new[] { "Red Series", "Red Series 2" }, chart.Series.Select(s => s.Name));
            Edit(0, 2, " Red Series ");
            Assert.Equal("Red Series", chart.Series[0].Name);
            Edit(0, 2, "");
            Assert.Equal("Red Series", grid.Rows[0].Cells[2].Value);
            Assert.Equal("Red Series", chart.Series[0].Name);

            Open(pie: true);
            Edit(1, 2, "Mon");
            Assert.Equal("Mon", chart.Series[0].Points[1].AxisLabel);
        }

        [Fact]
        public void EditValue_SetsThePoint_PadsTheSeries_AddsAColumn_AndPutsBackText()
        {
            Open(pie: true);
            Edit(2, 3, "12.5");
            Assert.Equal(new[] { 4.0, 10, 12.5 }, Values(chart.Series[0]));

            Open(pie: false);
            // Column 6 is the trailing Untitled column. Blue Series has two points, so a 0 is
            // added under Tuesday before the 5. A new Untitled column keeps one empty column at
            // the end: 3 fixed columns plus 5 value columns gives 8.
            Edit(1, 6, "5");
            Assert.Equal(new[] { 30.0, 70, 0, 5 }, Values(chart.Series[1]));
            Assert.Equal(new[] { "Tuesday", "Untitled" }, chart.Series[1].Points.Skip(2).Select(p => p.AxisLabel));
            Assert.Equal(8, grid.ColumnCount);
            Assert.Equal("Untitled", grid.Columns[7].HeaderText);

            // "four" is not a number, so the cell goes back to 4, the earlier value of Red Series'
            // first point.
            Edit(0, 3, "four");
            Assert.Equal("4", grid.Rows[0].Cells[3].Value.ToString());
            Assert.Equal(4, chart.Series[0].Points[0].YValues[0]);
        }

        [Fact]
        public void DeleteRow_RemovesItsSeriesOrPoint()
        {
            Open(pie: false);
            grid.Rows.RemoveAt(0);
            Assert.Equal(new[] { "Blue Series" }, chart.Series.Select(s => s.Name));

            Open(pie: true);
            grid.Rows.RemoveAt(0);
            Assert.Equal(new[] { "Monday", "Tuesday" }, chart.Series[0].Points.Select(p => p.AxisLabel));
        }

        /// <summary>
        /// Clicks the row's swatch and picks green in the colour dialog that opens.
        /// </summary>
        private void ChooseGreenForRow(int row)
        {
            Ui.Answer("Color", dialog =>
            {
                // The colour is set on the form's colorDialog1 field before the dialog returns OK.
                Ui.Field<ColorDialog>(form, "colorDialog1").Color = Color.Green;
                dialog.DialogResult = DialogResult.OK;
            });
            // Column 0 is the swatch column; a click there opens the colour dialog.
            Ui.Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(0, row));
        }

        [Fact]
        public void Colour_GoesToTheSeriesAndItsPoints_OrToThePoint_AndRepaintsTheSwatch()
        {
            Open(pie: false);
            ChooseGreenForRow(1);
            // Colours are compared by ToArgb because Color equality also compares whether a colour
            // is named, and Color.Green is named.
            Assert.Equal(Color.Green.ToArgb(), chart.Series[1].Color.ToArgb());
            Assert.All(chart.Series[1].Points, p => Assert.Equal(Color.Green.ToArgb(), p.Color.ToArgb()));
            Assert.Equal(Color.Green.ToArgb().ToString(), grid.Rows[1].Cells[1].Value);
            Bitmap swatch = (Bitmap)grid.Rows[1].Cells[0].Value;
            // The centre pixel of the swatch bitmap must have been repainted green.
            Assert.Equal(Color.Green.ToArgb(), swatch.GetPixel(swatch.Width / 2, swatch.Height / 2).ToArgb());

            Open(pie: true);
            Color[] before = chart.Series[0].Points.Select(p => p.Color).ToArray();
            ChooseGreenForRow(1);
            // In pie mode only point 1 changes colour; points 0 and 2 keep theirs.
            Assert.Equal(new[] { before[0].ToArgb(), Color.Green.ToArgb(), before[2].ToArgb() }, chart.Series[0].Points.Select(p => p.Color.ToArgb()));
        }

        [Fact]
        public void HeaderMenu_RenamesDeletesAndAddsColumnsInEverySeries()
        {
            Open(pie: false);
            // Column 4 is Monday. After the rename, adding a column to its left puts Untitled
            // between Sunday and Mon and renumbers XValue from 0 to 3. Header 5 is then Mon, so
            // adding to its right puts Untitled at column 6. Blue Series goes from 30, 70 to 30,
            // 0, 70, 0. Deleting Sunday, after Yes in the Chart box, leaves 0, 70, 0.
            ClickHeader(4);
            Ui.Answer("Column Rename", box =>
            {
                box.Controls.OfType<TextBox>().Single().Text = "Mon";
                box.DialogResult = DialogResult.OK;
            });
            Assert.True(grid.Columns[4].HeaderCell.ContextMenuStrip.Visible);
            MenuItem("renameMenuItem").PerformClick();
            Assert.Equal("Mon", grid.Columns[4].HeaderText);
            Assert.All(chart.Series, s => Assert.Equal("Mon", s.Points[1].AxisLabel));

            MenuItem("addColumnLeftMenuItem").PerformClick();
            Assert.Equal(new[] { "Sunday", "Untitled", "Mon", "Tuesday" }, chart.Series[0].Points.Select(p => p.AxisLabel));
            Assert.Equal(new[] { 0.0, 1, 2, 3 }, chart.Series[0].Points.Select(p => p.XValue));
            Assert.Equal("Untitled", grid.Columns[4].HeaderText);

            ClickHeader(5);
            MenuItem("addColumnRightMenuItem").PerformClick();
            Assert.Equal(new[] { "Sunday", "Untitled", "Mon", "Untitled", "Tuesday" }, chart.Series[0].Points.Select(p => p.AxisLabel));
            Assert.Equal("Untitled", grid.Columns[6].HeaderText);

            ClickHeader(3);
            Ui.Answer("Chart", box => box.Controls.OfType<Button>().Single(b => b.Text == "Yes").PerformClick());
            MenuItem("deleteMenuItem").PerformClick();
            Assert.Equal(new[] { "Untitled", "Mon", "Untitled", "Tuesday" }, chart.Series[0].Points.Select(p => p.AxisLabel));
            Assert.Equal(new[] { 0.0, 70, 0 }, Values(chart.Series[1]));
            Assert.Equal("Untitled", grid.Columns[3].HeaderText);
        }

        [Fact]
        public void DragRow_MovesTheSeriesOrPointToo()
        {
            foreach (bool pie in new[] { false, true })
            {
                // Each Open replaces the grid, so the loop tests series rows first and then point
                // rows.
                Open(pie);
                string[] names = Names();
                Rectangle from = grid.GetRowDisplayRectangle(1, false), to = grid.GetRowDisplayRectangle(0, false);
                Ui.Raise(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X + 5, from.Y + 5, 0));
                // DragEventArgs carries screen coordinates, so the drop point on row 0 is
                // converted with PointToScreen.
                Point drop = grid.PointToScreen(new Point(to.X + 5, to.Y + 5));
                var data = new DataObject(grid.Rows[1]);
                Assert.True(grid.AllowDrop);
                Ui.Raise(grid, "OnDragDrop", new DragEventArgs(data, 0, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move));

                Assert.Equal(new[] { names[1], names[0] }, Names().Take(2));
                Assert.Equal(Names(), pie ? chart.Series[0].Points.Select(p => p.AxisLabel) : chart.Series.Select(s => s.Name));
                // After the swap, the first row is Monday (10, 4, 50) in pie mode, or Blue Series
                // (30, 70) otherwise.
                Assert.Equal(pie ? new[] { 10.0, 4, 50 } : new[] { 30.0, 70 }, Values(chart.Series[0]));
            }
        }

        [Fact]
        public void Sort_MovesTheChartWithTheRows_ComparingNumbersAsNumbersAndTextAsText()
        {
            Open(pie: false);
            // Setting Red's first value to 100 puts Blue (30) first when sorting ascending.
            // Sorting by name in pie mode gives alphabetical order: Monday, Sunday, Tuesday.
            Edit(0, 3, "100");
            grid.Sort(grid.Columns[3], ListSortDirection.Ascending);
            Assert.Equal(new[] { "Blue Series", "Red Series" }, Names());
            Assert.Equal(Names(), chart.Series.Select(s => s.Name));

            Open(pie: true);
            grid.Sort(grid.Columns[2], ListSortDirection.Ascending);
            Assert.Equal(new[] { "Monday", "Sunday", "Tuesday" }, Names());
            Assert.Equal(Names(), chart.Series[0].Points.Select(p => p.AxisLabel));

            // Mono's grid sorts by its own rule; the form's, for a grid that asks it, is this one.
            Assert.Equal(new[] { -1, 1, 1 }, new[] { Compare("9", "10"), Compare("9", "10a"), Compare("b", null) });
        }

        /// <summary>
        /// This passes the grid's protected OnSortCompare to Ui.Raise with first and second as the
        /// cells of rows 0 and 1, requires Handled, and returns only the sign. The expected signs
        /// are: 9 before 10, because both are numbers; "10a" is not a number, so "9" against "10a"
        /// compares as text and 9 comes after 1; any value against null gives 1.
        /// </summary>
        private int Compare(object first, object second)
        {
            var e = new DataGridViewSortCompareEventArgs(grid.Columns[3], first, second, 0, 1);
            Ui.Raise(grid, "OnSortCompare", e);
            Assert.True(e.Handled);
            return Math.Sign(e.SortResult);
        }
    }
}
