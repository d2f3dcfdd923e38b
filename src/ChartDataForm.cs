/*
 * Lets the user edit a chart's data in a grid and applies each grid change to the chart as it
 * happens. Setting ChartData loads a serialized chart and rebuilds the grid from it; reading
 * ChartData saves the chart back into a stream. For most chart types each row is one series and
 * each column from index 3 on is one point of every series. For pie, doughnut, funnel and pyramid
 * charts each row is one point of series 0, with a single value column. Each row's Tag holds its
 * series or point, so row i must stay series i (or point i), and sorts and drags reorder the chart
 * to match.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace RaldaRa
{
    internal partial class ChartDataForm : Form
    {
        /// <summary>
        /// Pixel width and height of the row icons: 16 times the form's scale factor.
        /// </summary>
        private readonly int iconSize;
        /// <summary>
        /// Drag threshold around the last mouse press on a real row. Rectangle.Empty means no drag
        /// may start.
        /// </summary>
        private Rectangle dragBoxFromMouseDown;
        private readonly Random random = new Random();
        /// <summary>
        /// Names of the Color struct's named colors, not including Transparent. Random row colours
        /// are picked from this list.
        /// </summary>
        private readonly List<string> colorList = new List<string>();
        private readonly ColorDialog colorDialog1 = new ColorDialog();
        /// <summary>
        /// Reused buffer that the ChartData getter fills. Callers get the same stream object each
        /// time, and the form disposes it in Dispose.
        /// </summary>
        private readonly System.IO.MemoryStream chartData = new System.IO.MemoryStream();
        /// <summary>
        /// Row under the last mouse press. MouseMove drags this row, and DragDrop removes it from
        /// its old position.
        /// </summary>
        private int rowIndexFromMouseDown;
        private int rowIndexOfItemUnderMouseToDrop;
        /// <summary>
        /// Trimmed text the cell had when its edit began. CellEndEdit puts it back when the new
        /// input is empty or not a number.
        /// </summary>
        private string oldCellValue;
        /// <summary>
        /// An edit that ended on the placeholder row, kept until UserAddedRow has made the row's
        /// series or point and can replay it.
        /// </summary>
        private DataGridViewCellEventArgs newRowEdit;
        /// <summary>
        /// Arrow drawn in the icon cell of the placeholder row. It is supplied only through
        /// CellFormatting, never stored in the cell.
        /// </summary>
        private readonly Image newRowImage;
        /// <summary>
        /// Column index of the last header the user pressed. Rename, Delete and both Add Column
        /// items act on this column.
        /// </summary>
        private int clickedHeader;
        /// <summary>
        /// Chart type of series 0 when the data was loaded. AddSeries gives this type to every
        /// series it creates.
        /// </summary>
        private SeriesChartType chartType;
        /// <summary>
        /// True when series 0 is a pie, doughnut, funnel or pyramid. It switches every handler
        /// between row-per-series and row-per-point mode.
        /// </summary>
        private bool pieLike;
        /// <summary>
        /// Header text for new value columns and AxisLabel for points inserted by InsertColumn.
        /// </summary>
        private const string UNTITLED = "Untitled";

        internal ChartDataForm()
        {
            InitializeComponent();

            // Get icon size from form
            float scale = AutoScaleDimensions.Width / 96f;
            // With the designer's AutoScaleDimensions of 96 the scale is 1 and icons are 16 px. A
            // value of 120 would give a scale of 1.25 and 20 px icons.
            iconSize = (int)(16 * scale);

            // Construct new row image (arrow pointing right)
            newRowImage = new Bitmap(iconSize, iconSize);
            using (Graphics g = Graphics.FromImage(newRowImage))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // Coordinates are on a 16-unit grid. The shaft runs from x 1 to 8 between y 5 and
                // 9, and the head spans x 8 to 15 with its tip at (15, 7).
                PointF[] points =
                {
                    new PointF(8 * scale, 1 * scale), new PointF(15 * scale, 7 * scale),
                    new PointF(8 * scale, 13 * scale), new PointF(8 * scale, 9 * scale),
                    new PointF(1 * scale, 9 * scale), new PointF(1 * scale, 5 * scale),
                    new PointF(8 * scale, 5 * scale)
                };
                g.FillPolygon(Brushes.Black, points);
            }

            // Gather list of colors from the Color struct
            foreach (System.Reflection.PropertyInfo info in typeof(Color).GetProperties())
            {
                // The type-name test keeps only Color-typed properties, which drops members such
                // as R, IsEmpty and Name. Dropping Transparent stops a row from getting an
                // invisible colour.
                if (info.PropertyType.Name != "Color" || info.Name == "Transparent")
                {
                    continue;
                }

                colorList.Add(info.Name);
            }
        }

        internal System.IO.MemoryStream ChartData
        {
            get
            {
                // The buffer is truncated first so that a shorter save does not leave bytes from
                // an earlier, longer one.
                chartData.SetLength(0);
                chart1.Serializer.Save(chartData);
                return chartData;
            }
            set
            {
                // DataGrid will know about it when we load it, and update itself accordingly.
                chart1.Serializer.Load(value);
                // The grid is rebuilt only after Load, because InitializeDataGrid reads the layout
                // and chart type from the chart that was just loaded.
                InitializeDataGrid();
            }
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag needs the left button held, a press on a real row, and the pointer moved
            // outside the drag box.
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left ||
                dragBoxFromMouseDown == Rectangle.Empty ||
                dragBoxFromMouseDown.Contains(e.X, e.Y) == true)
            {
                return;
            }
            // The row object itself is the drag data. DragDrop reads it back by the type
            // DataGridViewRow.
            dataGrid.DoDragDrop(dataGrid.Rows[rowIndexFromMouseDown], DragDropEffects.Move);
        }

        private void dataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
            // HitTest gives -1 for headers and for empty space below the rows.
            rowIndexFromMouseDown = dataGrid.HitTest(e.X, e.Y).RowIndex;
            if (rowIndexFromMouseDown != -1 && dataGrid.Rows[rowIndexFromMouseDown].IsNewRow == false)
            {
                Size dragSize = SystemInformation.DragSize;
                // The box is centred on the press point. For example, a 4x4 DragSize and a press
                // at (100, 50) give the box (98, 48, 4, 4).
                dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
            }
            else
            {
                // An empty box stops drags from starting on a header, on the placeholder row or on
                // blank space.
                dragBoxFromMouseDown = Rectangle.Empty;
                if (dataGrid.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.ColumnHeader)
                {
                    // Any header press is recorded, but only value columns in series mode have the
                    // menu attached, so the null-conditional Show does nothing on the other
                    // headers.
                    clickedHeader = dataGrid.HitTest(e.X, e.Y).ColumnIndex;
                    // Mono's grid never shows a header cell's own menu, so a right press shows it here.
                    if (e.Button == MouseButtons.Right)
                    {
                        dataGrid.Columns[clickedHeader].HeaderCell.ContextMenuStrip?.Show(dataGrid, e.Location);
                    }
                }
            }
        }

        private void dataGridView1_DragOver(object sender, DragEventArgs e)
        {
            // The effect is always Move, so the effect check in DragDrop passes.
            e.Effect = DragDropEffects.Move;
        }

        private void dataGridView1_DragDrop(object sender, DragEventArgs e)
        {
            Point pt = dataGrid.PointToClient(new Point(e.X, e.Y));
            rowIndexOfItemUnderMouseToDrop = dataGrid.HitTest(pt.X, pt.Y).RowIndex;
            if (rowIndexOfItemUnderMouseToDrop == dataGrid.RowCount - 1 || rowIndexOfItemUnderMouseToDrop == -1)
            {
                // Don't let them drag into the "add new row" row or onthe header column, or drag the "add new row" row anywhere
                return;
            }
            if (e.Effect == DragDropEffects.Move)
            {
                DataGridViewRow rowToMove = e.Data.GetData(typeof(DataGridViewRow)) as DataGridViewRow;
                if (rowToMove == null)
                {
                    return;
                }

                // RowsRemoved is unhooked so that taking the row out does not delete its series or
                // point from the chart. The row's Tag still holds that object for the reorder
                // step.
                dataGrid.RowsRemoved -= dataGridView1_RowsRemoved;
                dataGrid.Rows.RemoveAt(rowIndexFromMouseDown);
                dataGrid.RowsRemoved += dataGridView1_RowsRemoved;
                // The insert uses an index counted after the removal. With rows A B C D, dragging
                // A onto C gives B C A D, so a row moved down lands after its target. Dragging D
                // onto B gives A D B C, so a row moved up lands before its target.
                dataGrid.Rows.Insert(rowIndexOfItemUnderMouseToDrop, rowToMove);
                dataGrid.ClearSelection();
                dataGrid.Rows[rowIndexOfItemUnderMouseToDrop].Selected = true;
                // The chart's series (pie-like: the points of series 0) take the rows' new order, as
                // after a sort.
                DataGrid_Sorted(sender, e);
            }
        }

        private void dataGridView1_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Mono also raises this when the new row is entered, while the row above it still has its
            // series (pie-like: point); the row is added once it is committed.
            if (e.Row.Index - 1 < (pieLike ? chart1.Series[0].Points.Count : chart1.Series.Count))
            {
                // This blocks duplicate adds. With series in rows 0 to 2, committing row 3 puts
                // the placeholder at 4, and 3 is not below 3, so the add goes ahead. A repeat
                // event then finds four series and returns here.
                return;
            }
            // Mono raises no DefaultValuesNeeded, so the committed row gets its colour here.
            if (dataGrid.Rows[e.Row.Index - 1].Cells[ColumnColor.Index].Value == null)
            {
                dataGridView1_DefaultValuesNeeded(sender, new DataGridViewRowEventArgs(dataGrid.Rows[e.Row.Index - 1]));
            }
            // Check if the name from the last row is empty, in which case we need to generate a name
            // and update the previously added row.
            string name = (string)dataGrid.Rows[e.Row.Index - 1].Cells[ColumnName.Index].Value;
            if (name == null || name.Trim() == string.Empty)
            {
                string type = pieLike ? "Point" : "Series";
                // The number is one-based. The row committed at index 3 is named "Series 4"
                // (pie-like: "Point 4").
                dataGrid.Rows[e.Row.Index - 1].Cells[ColumnName.Index].Value = $"{type} {e.Row.Index}";
            }

            // New row was added, update chart series
            if (pieLike)
            {
                // The row's colour and name must be in place before this call, because AddPiePoint
                // and AddSeries read both cells.
                AddPiePoint(e.Row.Index - 1);
            }
            else
            {
                AddSeries(e.Row.Index - 1);
            }

            // An edit that ended before the row was committed is applied now, to the row's new series.
            if (newRowEdit != null)
            {
                // The field is cleared before the replay. By then the row is no longer the new
                // row, so the replay changes the chart instead of being stored again.
                DataGridViewCellEventArgs edit = newRowEdit;
                newRowEdit = null;
                dataGridView1_CellEndEdit(sender, edit);
            }
        }

        private void dataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Mono's grid also removes its new-row placeholder, then the last row, whenever columns change
            // or its handle is made; that row has no series or point.
            if (e.RowIndex == dataGrid.RowCount)
            {
                return;
            }
            // Row was removed, update chart
            if (pieLike)
            {
                // The chart item is removed by the grid's row index, which relies on row i being
                // series i (or point i).
                chart1.Series[0].Points.RemoveAt(e.RowIndex);
            }
            else
            {
                chart1.Series.RemoveAt(e.RowIndex);
            }
        }

        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The icon column is skipped because it is read-only and holds a bitmap, not text.
            if (e.ColumnIndex != ColumnIcon.Index)
            {
                if (dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    oldCellValue = dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Trim();
                }
                else
                {
                    oldCellValue = string.Empty;
                }
            }
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Mono ends an edit of the new row before it commits the row, and the row's cells read empty
            // until then, so UserAddedRow applies that edit once the row has its series.
            if (dataGrid.Rows[e.RowIndex].IsNewRow)
            {
                newRowEdit = e;
                return;
            }
            if (e.ColumnIndex == ColumnName.Index)
            {
                if (dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null ||
                    dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Trim() == string.Empty)
                {
                    // An empty name is not accepted; the name the cell had before the edit is put
                    // back.
                    dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldCellValue;
                }
                else
                {
                    string name = dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Trim();

                    if (pieLike)
                    {
                        // Must be unique within the Point Collection
                        chart1.Series[0].Points[e.RowIndex].AxisLabel = name;
                    }
                    else
                    {
                        // Series name must be unique
                        if (chart1.Series[e.RowIndex].Name != name && !chart1.Series.IsUniqueName(name))
                        {
                            // This loop runs only when the name belongs to another series. For
                            // example, if "Sales" and "Sales 2" are taken, it tries "Sales 2" and
                            // then settles on "Sales 3".
                            int count = 2;
                            string oldName = name;
                            while (chart1.Series.IsUniqueName(name) == false)
                            {
                                name = $"{oldName} {count}";
                                count++;
                            }
                        }
                        chart1.Series[e.RowIndex].Name = name;
                    }
                }
            }
            else
            {
                // A null cell gives a null string, which fails TryParse, so clearing a value
                // restores the old one.
                if (double.TryParse(dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString(), out double val))
                {
                    if (pieLike)
                    {
                        chart1.Series[0].Points[e.RowIndex].YValues = new double[] { val };
                    }
                    else
                    {
                        // Example: a series with 2 points is edited in column 6. The index is 4,
                        // so points 2 and 3 are added with X values 2 and 3 and labels from
                        // columns 5 and 6. Point 3 (column 6 minus 3) then gets the value.
                        int index = e.ColumnIndex - 2; // Set to the index in the collection rather than the column

                        if (chart1.Series[e.RowIndex].Points.Count < index)
                        {
                            for (int i = chart1.Series[e.RowIndex].Points.Count; i < index; i++)
                            {
                                // Padding points are placed at their position as X and take their
                                // column's header as the axis label.
                                chart1.Series[e.RowIndex].Points.AddXY(i, 0);
                                chart1.Series[e.RowIndex].Points[i].AxisLabel = dataGrid.Columns[i + 3].HeaderText;
                            }
                        }
                        chart1.Series[e.RowIndex].Points[e.ColumnIndex - 3].YValues = new double[] { val };
                        if (e.ColumnIndex == dataGrid.ColumnCount - 1)
                        {
                            // Last column, add a new one
                            dataGrid.Columns.Add($"UntitledColumn{dataGrid.ColumnCount}", UNTITLED);
                            // The new trailing column is aligned and given the header menu like
                            // the columns built in InitializeDataGrid, so the user can always type
                            // into one more column.
                            dataGrid.Columns[dataGrid.ColumnCount - 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            dataGrid.Columns[dataGrid.ColumnCount - 1].HeaderCell.ContextMenuStrip = contextMenuStrip1;
                        }
                    }
                }
                else
                {
                    // Restore old value
                    dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldCellValue;
                }
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only icon cells of committed rows open the colour dialog. Header clicks (row -1) and
            // the placeholder row are ignored.
            if (e.ColumnIndex != ColumnIcon.Index || e.RowIndex == -1 || dataGrid.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }
            // Get current value/color from cell
            string val = (string)dataGrid.Rows[e.RowIndex].Cells[ColumnColor.Index].Value;
            // The hidden colour column holds the ARGB integer as a decimal string. It is parsed
            // back so the dialog opens on the current colour.
            colorDialog1.Color = Color.FromArgb(Convert.ToInt32(val));
            if (colorDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if (pieLike)
            {
                chart1.Series[0].Points[e.RowIndex].Color = colorDialog1.Color;
            }
            else
            {
                // In series mode each point is also recoloured, so the point colours match the
                // series colour.
                chart1.Series[e.RowIndex].Color = colorDialog1.Color;
                // Points for the series should all be the same color
                for (int i = 0; i < chart1.Series[e.RowIndex].Points.Count; i++)
                {
                    chart1.Series[e.RowIndex].Points[i].Color = chart1.Series[e.RowIndex].Color;
                }
            }
            // The existing cell bitmap is redrawn in place. The colour is filled, then a black
            // outer border and a white inner border are drawn. With 16 px icons the borders are
            // the rectangles (0, 0, 15, 15) and (1, 1, 13, 13).
            using (Graphics graphics = Graphics.FromImage((Bitmap)dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value))
            {
                using (SolidBrush brush = new SolidBrush(colorDialog1.Color))
                {
                    // Fill bitmap with colorDialog's color and black border
                    Rectangle rect = new Rectangle((int)graphics.VisibleClipBounds.X, (int)graphics.VisibleClipBounds.Y, (int)graphics.VisibleClipBounds.Width, (int)graphics.VisibleClipBounds.Height);
                    graphics.FillRectangle(brush, graphics.ClipBounds);
                    // Outer
                    rect.Width--;
                    rect.Height--;
                    graphics.DrawRectangle(Pens.Black, rect);
                    rect.Width -= 2;
                    rect.Height -= 2;
                    rect.Offset(1, 1);
                    // Inner
                    graphics.DrawRectangle(Pens.White, rect);
                }
            }
            // The colour string is updated to match, because AddSeries, AddPiePoint and the next
            // dialog read the colour back from this cell.
            dataGrid.Rows[e.RowIndex].Cells[ColumnColor.Index].Value = colorDialog1.Color.ToArgb().ToString();
        }

        private void dataGridView1_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            // Set to random color upon new row creation
            Color color = Color.FromName(colorList[random.Next(colorList.Count)]);
            // Each row owns its own bitmap, because CellClick later draws over it in place.
            e.Row.Cells[ColumnIcon.Index].Value = new Bitmap(iconSize, iconSize);

            using (Graphics graphics = Graphics.FromImage((Bitmap)e.Row.Cells[ColumnIcon.Index].Value))
            {
                using (SolidBrush brush = new SolidBrush(color))
                {
                    // Fill bitmap with random color and black border
                    Rectangle rect = new Rectangle((int)graphics.VisibleClipBounds.X, (int)graphics.VisibleClipBounds.Y, (int)graphics.VisibleClipBounds.Width, (int)graphics.VisibleClipBounds.Height);
                    graphics.FillRectangle(brush, graphics.ClipBounds);
                    // Outer
                    rect.Width--;
                    rect.Height--;
                    graphics.DrawRectangle(Pens.Black, rect);
                    rect.Width -= 2;
                    rect.Height -= 2;
                    rect.Offset(1, 1);
                    // Inner
                    graphics.DrawRectangle(Pens.White, rect);
                }
            }
            e.Row.Cells[ColumnColor.Index].Value = color.ToArgb().ToString();
        }

        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Set new row icon
            if (dataGrid.Rows[e.RowIndex].IsNewRow && e.ColumnIndex == ColumnIcon.Index)
            {
                // Only the displayed value is replaced. The cell keeps whatever value it holds.
                e.Value = newRowImage;
            }
        }

        /// <summary>
        /// Builds a series from a committed row, using the row's name, the colour from the colour
        /// column and the loaded chartType. It adds one point per value column, with X values 0, 1,
        /// 2 and so on and the column header as the label, but sets no Y values. Values arrive
        /// later through CellEndEdit.
        /// </summary>
        private void AddSeries(int index)
        {
            if (dataGrid.Rows[index].IsNewRow)
            {
                return;
            }
            Color color = Color.FromArgb(System.Convert.ToInt32((string)dataGrid.Rows[index].Cells[ColumnColor.Index].Value));
            string name = (string)dataGrid.Rows[index].Cells[ColumnName.Index].Value;
            Series series = new Series
            {
                Name = name,
                Color = color,
                ChartType = chartType
            };
            int count = 0;
            foreach (DataGridViewCell cell in dataGrid.Rows[index].Cells)
            {
                if (cell.ColumnIndex != ColumnIcon.Index && cell.ColumnIndex != ColumnColor.Index && cell.ColumnIndex != ColumnName.Index)
                {
                    series.Points.Add(new DataPoint
                    {
                        XValue = count,
                        AxisLabel = cell.OwningColumn.HeaderText
                    });
                    count++;
                }
            }
            // The series is stored in the row's Tag so DataGrid_Sorted can later put the chart in
            // row order.
            chart1.Series.Add(series);
            dataGrid.Rows[index].Tag = series;
        }

        /// <summary>
        /// Makes a single point for a committed pie-like row, at X equal to the row index with a
        /// value of 0. Its label is the row's name and its colour comes from the colour column.
        /// </summary>
        private void AddPiePoint(int index)
        {
            if (dataGrid.Rows[index].IsNewRow)
            {
                return;
            }
            Color color = Color.FromArgb(System.Convert.ToInt32((string)dataGrid.Rows[index].Cells[ColumnColor.Index].Value));
            string name = (string)dataGrid.Rows[index].Cells[ColumnName.Index].Value;
            DataPoint point = new DataPoint
            {
                XValue = index,
                YValues = new double[] { 0 },
                AxisLabel = name,
                Color = color
            };
            chart1.Series[0].Points.Add(point);
            dataGrid.Rows[index].Tag = point;
        }

        private void InitializeDataGrid()
        {
            // With no series to copy, the grid keeps its current rows and columns.
            if (chart1.Series.Count == 0)
            {
                return;
            }

            // RowsRemoved is unhooked so that clearing the old rows does not delete the series of
            // the chart that was just loaded.
            dataGrid.RowsRemoved -= dataGridView1_RowsRemoved;
            dataGrid.Rows.Clear();
            dataGrid.RowsRemoved += dataGridView1_RowsRemoved;

            // Check for more than 3 columns and splice them out
            int count = dataGrid.ColumnCount;
            // Removing at index 3 each time works because the next column shifts into that index.
            // For example, with 6 columns three removals leave only columns 0 to 2.
            for (int i = 3; i < count; i++)
            {
                dataGrid.Columns.RemoveAt(3);
            }

            // If chartType is Pie, Doughnut, Funnel or Pyramid, handle accordingly
            chartType = chart1.Series[0].ChartType;
            // The layout is decided by series 0 alone.
            pieLike = chartType == SeriesChartType.Doughnut || chartType == SeriesChartType.Funnel ||
                chartType == SeriesChartType.Pie || chartType == SeriesChartType.Pyramid;
            if (pieLike)
            {
                dataGrid.Columns.Add($"Column{chart1.Series[0].AxisLabel}", "Value");
                for (int i = 0; i < chart1.Series[0].Points.Count; i++)
                {
                    Bitmap bitmap = new Bitmap(iconSize, iconSize);
                    Color color = chart1.Series[0].Points[i].Color;
                    // An empty colour means the chart has none set. The random colour is used only
                    // for the icon and the colour column; the chart's point is not changed here.
                    if (color.IsEmpty)
                    {
                        color = Color.FromName(colorList[random.Next(colorList.Count)]);
                    }
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                        using (SolidBrush brush = new SolidBrush(color))
                        {
                            Rectangle rect = new Rectangle((int)graphics.VisibleClipBounds.X, (int)graphics.VisibleClipBounds.Y, (int)graphics.VisibleClipBounds.Width, (int)graphics.VisibleClipBounds.Height);
                            graphics.FillRectangle(brush, graphics.ClipBounds);
                            // Outer
                            rect.Width--;
                            rect.Height--;
                            graphics.DrawRectangle(Pens.Black, rect);
                            rect.Width -= 2;
                            rect.Height -= 2;
                            rect.Offset(1, 1);
                            // Inner
                            graphics.DrawRectangle(Pens.White, rect);
                        }
                    }
                    // The cell values follow the column order: icon, ARGB string, name, value.
                    dataGrid.Rows.Add(bitmap, color.ToArgb().ToString(), chart1.Series[0].Points[i].AxisLabel,
                        chart1.Series[0].Points[i].YValues[0]);
                    dataGrid.Rows[i].Tag = chart1.Series[0].Points[i];
                }
            }
            else
            {
                // Add a row for each series as well as columns for each point in all rows
                for (int i = 0; i < chart1.Series.Count; i++)
                {
                    Bitmap bitmap = new Bitmap(iconSize, iconSize);
                    Color color = chart1.Series[i].Color;
                    if (color.IsEmpty)
                    {
                        color = Color.FromName(colorList[random.Next(colorList.Count)]);
                    }
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                        using (SolidBrush brush = new SolidBrush(color))
                        {
                            Rectangle rect = new Rectangle((int)graphics.VisibleClipBounds.X, (int)graphics.VisibleClipBounds.Y, (int)graphics.VisibleClipBounds.Width, (int)graphics.VisibleClipBounds.Height);
                            graphics.FillRectangle(brush, graphics.ClipBounds);
                            // Outer
                            rect.Width--;
                            rect.Height--;
                            graphics.DrawRectangle(Pens.Black, rect);
                            rect.Width -= 2;
                            rect.Height -= 2;
                            rect.Offset(1, 1);
                            // Inner
                            graphics.DrawRectangle(Pens.White, rect);
                        }
                    }

                    // valueColumnCount is the number of value columns already present. Columns are
                    // added only for points beyond that, plus one trailing untitled column to type
                    // into.
                    int valueColumnCount = dataGrid.ColumnCount - 3;
                    // Example: the first series has 3 points and the grid has 3 columns, so 3
                    // point columns and one Untitled column are added, giving 7 columns. A second
                    // series with 3 points then sees 4 value columns and adds none.
                    if (chart1.Series[i].Points.Count > valueColumnCount)
                    {
                        for (int j = valueColumnCount; j < chart1.Series[i].Points.Count; j++)
                        {
                            dataGrid.Columns.Add("Column" + chart1.Series[i].Points[j].AxisLabel, chart1.Series[i].Points[j].AxisLabel);
                        }
                        dataGrid.Columns.Add("UntitledColumn", UNTITLED);
                    }
                    List<object> list = new List<object>();
                    list.AddRange(new object[] { bitmap, color.ToArgb().ToString(), chart1.Series[i].Name });
                    for (int j = 0; j < chart1.Series[i].Points.Count; j++)
                    {
                        list.Add(chart1.Series[i].Points[j].YValues[0]);
                    }
                    // If a row has fewer values than the grid has columns, its remaining cells
                    // stay empty.
                    dataGrid.Rows.Add(list.ToArray());
                    dataGrid.Rows[i].Tag = chart1.Series[i];
                }
            }

            // Right-align the values in the cells, and add a context menu to the column names
            for (int i = 3; i < dataGrid.ColumnCount; i++)
            {
                dataGrid.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // Pie-like grids get no header menu, so Rename, Delete and the insert items only
                // ever run in series mode.
                if (!pieLike)
                {
                    dataGrid.Columns[i].HeaderCell.ContextMenuStrip = contextMenuStrip1;
                }
            }
        }

        private void renameMenuItem_Click(object sender, EventArgs e)
        {
            // InputBox returns the current header text on Cancel, so cancelling leaves the name
            // unchanged.
            dataGrid.Columns[clickedHeader].HeaderText = InputBox("Column Rename", "New name for column:", dataGrid.Columns[clickedHeader].HeaderText);
            for (int i = 0; i < chart1.Series.Count; i++)
            {
                // Column c maps to point c - 3. Series with fewer points than that are skipped.
                if (clickedHeader - 3 < chart1.Series[i].Points.Count)
                {
                    chart1.Series[i].Points[clickedHeader - 3].AxisLabel = dataGrid.Columns[clickedHeader].HeaderText;
                }
            }
        }

        private void deleteMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Delete this column?", "Chart", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // Delete the column, also need to remove 1 point from every series.
            dataGrid.Columns.RemoveAt(clickedHeader);
            for (int i = 0; i < chart1.Series.Count; i++)
            {
                if (clickedHeader - 3 < chart1.Series[i].Points.Count)
                {
                    chart1.Series[i].Points.RemoveAt(clickedHeader - 3);
                }
            }
        }

        private void addColumnLeftMenuItem_Click(object sender, EventArgs e)
        {
            InsertColumn(true);
        }

        private void addColumnRightMenuItem_Click(object sender, EventArgs e)
        {
            InsertColumn(false);
        }

        private void InsertColumn(bool toLeft)
        {
            // An offset of 0 inserts at the clicked column and pushes it right. An offset of 1
            // inserts just after it.
            int offset = toLeft ? 0 : 1;
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn
            {
                HeaderText = UNTITLED
            };
            column.HeaderCell.ContextMenuStrip = contextMenuStrip1;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGrid.Columns.Insert(clickedHeader + offset, column);
            // also need to insert and shift points for all series
            int i = clickedHeader - 3;
            for (int j = 0; j < chart1.Series.Count; j++)
            {
                if (i < chart1.Series[j].Points.Count)
                {
                    // Example: clicked column 4 (point 1) with Add Right. A point is inserted at
                    // index 2 with X value 2, and every later point's X value goes up by one to
                    // keep the X values in order.
                    chart1.Series[j].Points.Insert(i + offset, new DataPoint
                    {
                        XValue = i + offset,
                        AxisLabel = UNTITLED
                    });
                    for (int k = i + offset + 1; k < chart1.Series[j].Points.Count; k++)
                    {
                        chart1.Series[j].Points[k].XValue++;
                    }
                }
            }
        }

        private static string InputBox(string title, string promptText, string value)
        {
            // Builds a small modal prompt on the fly. It returns the typed text on OK and the
            // original value on Cancel or close.
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";

            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor |= AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // The width is at least 300 and grows to fit a long prompt label.
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            string result = form.ShowDialog() == DialogResult.OK ? textBox.Text : value;
            // The text is read before Dispose, because the text box is disposed together with the
            // form.
            form.Dispose();
            return result;
        }

        /// <summary>
        /// Each row's Tag holds its series (pie-like: point), so after a sort or a drag the chart takes the
        /// rows' new order and row i stays series i.
        /// </summary>
        private void DataGrid_Sorted(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGrid.Rows.Count; i++)
            {
                if (dataGrid.Rows[i].Tag is DataPoint point)
                {
                    // Removing and then inserting at i moves each row's object to position i.
                    // Going through the rows from the top builds the final order. Example: chart A
                    // B C with rows C A B becomes C A B. The placeholder row has no Tag and
                    // matches neither branch.
                    chart1.Series[0].Points.Remove(point);
                    chart1.Series[0].Points.Insert(i, point);
                }
                else if (dataGrid.Rows[i].Tag is Series series)
                {
                    chart1.Series.Remove(series);
                    chart1.Series.Insert(i, series);
                }
            }
        }

        private void DataGrid_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // A null cell compares as an empty string.
            string str1 = e.CellValue1 != null ? e.CellValue1.ToString() : string.Empty; // Handle null value
            string str2 = e.CellValue2 != null ? e.CellValue2.ToString() : string.Empty; // Handle null value
            double cellValue1;
            double cellValue2;
            bool isNum1 = true;
            bool isNum2 = true;
            if (!double.TryParse(str1, out cellValue1))
            {
                cellValue1 = double.MinValue;
                isNum1 = false;
            }
            if (!double.TryParse(str2, out cellValue2))
            {
                cellValue2 = double.MinValue;
                isNum2 = false;
            }

            // Two numbers compare numerically, so 9 sorts before 10. If either value is not a
            // number, both compare as strings, so "10" sorts before "9".
            if (isNum1 == true && isNum2 == true)
            {
                // Sort column numerically
                e.SortResult = cellValue1.CompareTo(cellValue2);
            }
            else
            {
                // Sort string values alphabetically
                e.SortResult = str1.CompareTo(str2);
            }
            // Handled tells the grid to use SortResult instead of its own comparison.
            e.Handled = true;
        }
    }
}
