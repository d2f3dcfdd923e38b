/*
 * xUnit tests that drive a ChartBuilder through its named child controls and check its preview
 * chart, its ChartUpdated event and the files it saves and loads. Each test gets a new instance:
 * the constructor puts the builder on a form and shows it before looking up the preview and the
 * type combo box, and Dispose closes that form and deletes the temporary file. Raises says whether
 * one change fired ChartUpdated. SelectType picks a dropdown entry by its shown text. ChooseFile
 * is always called before the click that opens a file dialog, with a callback that fills in the
 * path and presses Save or Open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Linq;
using Xunit;

namespace RaldaRa.Tests
{
    public class ChartBuilderTests : IDisposable
    {
        private readonly Form host = new Form();
        private readonly ChartBuilder builder = new ChartBuilder();
        private readonly Chart preview;
        private readonly ComboBox type;
        /// <summary>
        /// A new name under the temp folder for each instance, so tests never share a file;
        /// File.Delete does not throw for a missing file, so Dispose also works for tests that
        /// never wrote it.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), $"chart-{Guid.NewGuid()}.xml");

        public ChartBuilderTests()
        {
            host.Controls.Add(builder);
            // The form is shown before any assertion. Control.Visible reads false for every child
            // of a form that is not shown, so the Visible checks on the axis boxes and the explode
            // list need this.
            host.Show();
            preview = builder.chartPreview;
            type = Find<ComboBox>("typeComboBox");
        }

        public void Dispose()
        {
            host.Dispose();
            File.Delete(file);
        }

        private T Find<T>(string name) where T : Control => Ui.Find<T>(builder, name);

        /// <summary>
        /// The counter is attached only while change runs, so updates from earlier steps are not
        /// counted; one update or more gives true.
        /// </summary>
        private bool Raises(Action change)
        {
            int updates = 0;
            EventHandler count = (sender, e) => updates++;
            builder.ChartUpdated += count;
            change();
            builder.ChartUpdated -= count;
            return updates > 0;
        }

        /// <summary>
        /// FindStringExact gives -1 for text not in the list, and -1 clears the selection instead
        /// of throwing, so a misspelt type shows up only in a later assertion.
        /// </summary>
        private void SelectType(string text) => type.SelectedIndex = type.FindStringExact(text);

        private void ChooseFile(string title, string path)
        {
            Ui.Answer(title, dialog =>
            {
                // The second combo box is the file name's; the first is the filter's.
                dialog.Controls.OfType<ComboBox>().ElementAt(1).Text = path;
                // Single needs exactly one button reading Save or Open, so the same callback
                // serves both the save dialog and the open dialog.
                dialog.Controls.OfType<Button>().Single(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
        }

        [Fact]
        public void Open_ShowsSampleChartAndSortedSplitTypes()
        {
            Assert.Equal(new[] { "Red Series", "Blue Series" }, preview.Series.Select(s => s.Name));
            var names = type.Items.Cast<object>().Select(i => i.ToString()).ToList();
            // Ordinal order, as in ChartTypeDropDownItem.CompareTo, which compares the split names
            // with StringComparison.Ordinal.
            Assert.Equal(names.OrderBy(n => n, StringComparer.Ordinal), names);
            // SplitCamelCase turns StepLine into "Step Line": the regex puts a space between the p
            // and the capital L.
            Assert.Contains("Step Line", names);
            Assert.DoesNotContain("Stacked Bar", names);
            Assert.DoesNotContain("Kagi", names);
            Assert.Equal("Line", type.SelectedItem.ToString());
            Assert.All(new[] { "chartDataButton", "SaveDataButton", "LoadDataButton" }, b => Assert.NotNull(Find<Button>(b).Image));
        }

        [Fact]
        public void Title_IsTrimmedAndHiddenWhenEmpty()
        {
            var title = Find<TextBox>("titleTextBox");
            Assert.True(Raises(() => title.Text = "  Sales "));
            Assert.Equal("Sales", preview.Titles[0].Text);
            Assert.True(preview.Titles[0].Visible);
            title.Text = "   ";
            Assert.False(preview.Titles[0].Visible);
        }

        [Fact]
        public void Type_PieLikeTypesHideAxesAndColourPoints_OthersRestoreThem()
        {
            Assert.True(Raises(() => SelectType("Pie")));
            Assert.All(preview.Series, s => Assert.Equal(SeriesChartType.Pie, s.ChartType));
            Assert.False(Find<TextBox>("xAxisTextBox").Visible);
            Assert.False(Find<TextBox>("yAxisTextBox").Visible);
            Assert.True(Find<ListBox>("explodeBox").Visible);
            Assert.Equal(new[] { "Sunday", "Monday", "Tuesday" }, Find<ListBox>("explodeBox").Items.Cast<string>());
            Assert.Equal(226, preview.Height);
            // These pie colours are kept so they can be compared after a pass through Column,
            // which sets every point of the first series to Red.
            Color[] pieColors = preview.Series[0].Points.Select(p => p.Color).ToArray();
            Assert.DoesNotContain(Color.Empty, pieColors);

            SelectType("Funnel");
            Assert.False(Find<ListBox>("explodeBox").Visible);
            Assert.False(preview.Series[0].IsValueShownAsLabel);
            Assert.Equal(209, preview.Height);

            SelectType("Column");
            Assert.True(Find<TextBox>("xAxisTextBox").Visible);
            Assert.True(Find<TextBox>("yAxisTextBox").Visible);
            Assert.All(preview.Series[0].Points, p => Assert.Equal(Color.Red, p.Color));

            // Back to a pie-like type, the points take the colours they had there.
            SelectType("Doughnut");
            Assert.Equal(pieColors, preview.Series[0].Points.Select(p => p.Color));
        }

        [Fact]
        public void ThreeD_TurnsTheAreaStyleOnAndOff()
        {
            var threeD = Find<CheckBox>("threeDimCheckBox");
            Assert.True(Raises(() => threeD.Checked = true));
            Assert.True(preview.ChartAreas[0].Area3DStyle.Enable3D);
            threeD.Checked = false;
            Assert.False(preview.ChartAreas[0].Area3DStyle.Enable3D);
        }

        [Fact]
        public void Key_ShowsLegendsAndPieValueLabels()
        {
            var key = Find<CheckBox>("keyCheckBox");
            // The key shows every series in the legend for a non-pie type. For a pie-like type,
            // only the first series is shown, and only then do its values appear as labels.
            // Turning the key off clears both.
            Assert.True(Raises(() => key.Checked = true));
            Assert.All(preview.Series, s => Assert.True(s.IsVisibleInLegend));
            Assert.False(preview.Series[0].IsValueShownAsLabel);

            SelectType("Pie");
            Assert.Equal(new[] { true, false }, preview.Series.Select(s => s.IsVisibleInLegend));
            Assert.True(preview.Series[0].IsValueShownAsLabel);

            key.Checked = false;
            Assert.All(preview.Series, s => Assert.False(s.IsVisibleInLegend));
            Assert.False(preview.Series[0].IsValueShownAsLabel);
        }

        [Fact]
        public void AxisTitles_FollowTheirTextBoxes()
        {
            Assert.True(Raises(() => Find<TextBox>("xAxisTextBox").Text = "Day"));
            Assert.True(Raises(() => Find<TextBox>("yAxisTextBox").Text = "Sales"));
            Assert.Equal("Day", preview.ChartAreas[0].AxisX.Title);
            Assert.Equal("Sales", preview.ChartAreas[0].AxisY.Title);
        }

        [Fact]
        public void Explode_MarksOnlySelectedSlices()
        {
            SelectType("Pie");
            Assert.True(Raises(() => Find<ListBox>("explodeBox").SetSelected(1, true)));
            // The DataPoint indexer reads the Exploded custom property as text: "True" only at the
            // selected index 1.
            Assert.Equal(new[] { "False", "True", "False" }, preview.Series[0].Points.Select(p => p["Exploded"]));
        }

        [Fact]
        public void EnterData_OkTakesTheEditedDataAndCancelKeepsTheChart()
        {
            // Each time, the first row is deleted in the dialog, which then closes with the given answer.
            Func<DialogResult, bool> enterData = result =>
            {
                Ui.Answer("Edit Chart Data      (Right-click on column names to change them.)", dialog =>
                {
                    Ui.Find<DataGridView>(dialog, "dataGrid").Rows.RemoveAt(0);
                    dialog.DialogResult = result;
                });
                return Raises(Find<Button>("chartDataButton").PerformClick);
            };
            // The Cancel run's update count is not checked, only that both series are still there.
            enterData(DialogResult.Cancel);
            Assert.Equal(new[] { "Red Series", "Blue Series" }, preview.Series.Select(s => s.Name));

            Assert.True(enterData(DialogResult.OK));
            Assert.Equal(new[] { "Blue Series" }, preview.Series.Select(s => s.Name));
            // 30 and 70 are the sample Blue Series points, the same ones ChartDataFormTests finds
            // in grid row 1.
            Assert.Equal(new[] { 30.0, 70.0 }, preview.Series[0].Points.Select(p => p.YValues[0]));

            // The type is unchanged, yet the explode list takes the edited points.
            SelectType("Pie");
            Assert.True(enterData(DialogResult.OK));
            Assert.Equal(preview.Series[0].Points.Select(p => p.AxisLabel), Find<ListBox>("explodeBox").Items.Cast<string>());
        }

        [Fact]
        public void SaveData_WritesTheChartAndShowsSaveErrorOnFailure()
        {
            ChooseFile("Save Chart Data", file);
            Find<Button>("SaveDataButton").PerformClick();
            // The stub serializer writes one Series element per series, so the two sample series
            // give 2.
            Assert.Equal(2, XElement.Load(file).Elements("Series").Count());

            string error = null;
            // The first save left a regular file at this path, so no path beneath it can be
            // written and the save fails.
            ChooseFile("Save Chart Data", Path.Combine(file, "no-such-folder", "chart.xml"));
            // The callback keeps the box's Text and closes the box, so PerformClick can return;
            // the text must be Save Error.
            Ui.Answer("Save Error", box => { error = box.Text; box.Close(); });
            Find<Button>("SaveDataButton").PerformClick();
            Assert.Equal("Save Error", error);
        }

        [Fact]
        public void LoadData_BringsBackTheChartAndControls_BadFileChangesNothing()
        {
            Find<TextBox>("titleTextBox").Text = "Sales";
            Find<TextBox>("xAxisTextBox").Text = "Day";
            Find<CheckBox>("threeDimCheckBox").Checked = true;
            Find<CheckBox>("keyCheckBox").Checked = true;
            SelectType("Spline");
            using (var saved = File.Create(file))
            {
                // This saves through the preview's Serializer, not the Save button, so the file
                // holds exactly what the controls set.
                preview.Serializer.Save(saved);
            }

            // A second builder is hosted on the shown form. The test expects loading into it to
            // bring back the controls as well as the chart, from the file alone.
            using (var fresh = new ChartBuilder())
            {
                host.Controls.Add(fresh);
                ChooseFile("Load Chart Data", file);
                int updates = 0;
                fresh.ChartUpdated += (sender, e) => updates++;
                Ui.Find<Button>(fresh, "LoadDataButton").PerformClick();
                Assert.True(updates > 0);
                Assert.Equal("Sales", Ui.Find<TextBox>(fresh, "titleTextBox").Text);
                Assert.Equal("Day", Ui.Find<TextBox>(fresh, "xAxisTextBox").Text);
                Assert.True(Ui.Find<CheckBox>(fresh, "threeDimCheckBox").Checked);
                Assert.True(Ui.Find<CheckBox>(fresh, "keyCheckBox").Checked);
                Assert.Equal("Spline", Ui.Find<ComboBox>(fresh, "typeComboBox").SelectedItem.ToString());
                Assert.Equal(new[] { "Red Series", "Blue Series" }, fresh.chartPreview.Series.Select(s => s.Name));
                Assert.All(fresh.chartPreview.Series, s => Assert.Equal(SeriesChartType.Spline, s.ChartType));
            }

            // The XML is cut off, so XElement.Load throws inside ChartSerializer.Load before
            // anything is replaced. The test expects no ChartUpdated, a Load Error box, and the
            // earlier series and title kept.
            File.WriteAllText(file, "<Chart><Series Name=\"Broken\"");
            string error = null;
            ChooseFile("Load Chart Data", file);
            Ui.Answer("Load Error", box => { error = box.Text; box.Close(); });
            Assert.False(Raises(Find<Button>("LoadDataButton").PerformClick));
            Assert.Equal("Load Error", error);
            Assert.Equal(new[] { "Red Series", "Blue Series" }, preview.Series.Select(s => s.Name));
            Assert.Equal("Sales", preview.Titles[0].Text);

            // A file of the type already shown still rebuilds the explode list.
            SelectType("Pie");
            // This label is changed only on the chart, not through any control, so "Mon" can reach
            // the explode list only through the load.
            preview.Series[0].Points[0].AxisLabel = "Mon";
            using (var saved = File.Create(file))
            {
                preview.Serializer.Save(saved);
            }
            ChooseFile("Load Chart Data", file);
            Find<Button>("LoadDataButton").PerformClick();
            Assert.Equal("Mon", Find<ListBox>("explodeBox").Items[0]);
        }
    }
}
