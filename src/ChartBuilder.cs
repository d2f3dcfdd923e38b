/*
 * A Windows Forms control for building a chart. The user sets its title, type, 3D, legend, axis
 * titles and exploded slices, edits data in a dialog, and saves or loads the chart as XML through
 * the chart serializer. Each handler changes chartPreview and then raises ChartUpdated so a host
 * can react. The type handler is the central step: it saves slice colours, switches between axis
 * and explode controls, resizes the preview, sets the type on every series, then runs the legend
 * and explode logic. Data edits and file loads both end by running it, and properSize keeps the
 * preview size that is restored after a serializer load.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using PaintDotNet;
using System.IO;

namespace RaldaRa
{
    public class ChartBuilder : UserControl
    {
        /// <summary>
        /// One dialog instance is reused on every click; it receives the chart serialized into a
        /// MemoryStream and returns the edited data through ChartData.
        /// </summary>
        private readonly ChartDataForm dataDialog = new ChartDataForm();
        /// <summary>
        /// Picks a named colour for pie-like points that have no saved colour.
        /// </summary>
        private readonly Random random = new Random();
        /// <summary>
        /// Filled once in the constructor with the names of Color's static colour properties.
        /// </summary>
        private readonly List<String> colorList = new List<String>();
        /// <summary>
        /// Slice colours of series 0, captured whenever the type handler runs while the chart is
        /// pie-like. It starts empty, so the first switch to a pie-like type colours every point at
        /// random.
        /// </summary>
        private Color[] pieColors = new Color[0];
        /// <summary>
        /// Preview size that is put back after the serializer loads data; it is set in the
        /// constructor and before each data dialog.
        /// </summary>
        private Size properSize;
        
        public ChartBuilder()
        {
            InitializeComponent();

            // Only the named static colours have type Color (R, G, B and similar are not), and
            // Transparent is dropped so a random slice colour is never transparent.
            foreach (var p in typeof(Color).GetProperties())
            {
                if (p.PropertyType.Name == "Color" && p.Name != "Transparent")
                {
                    colorList.Add(p.Name);
                }
            }

            List<ChartTypeDropDownItem> chartTypes = new List<ChartTypeDropDownItem>();

            foreach (SeriesChartType ct in Enum.GetValues(typeof(SeriesChartType)))
            {
                // Every SeriesChartType gets a dropdown item except the ones listed here.
                if (ct == SeriesChartType.PointAndFigure || ct == SeriesChartType.Kagi || ct == SeriesChartType.ErrorBar || ct == SeriesChartType.Renko || ct == SeriesChartType.StackedBar ||
                    ct == SeriesChartType.StackedColumn || ct == SeriesChartType.StackedArea || ct == SeriesChartType.StackedArea100 || ct == SeriesChartType.StackedBar100 || ct == SeriesChartType.StackedColumn100 ||
                    ct == SeriesChartType.ThreeLineBreak || ct == SeriesChartType.RangeBar || ct == SeriesChartType.RangeColumn || ct == SeriesChartType.BoxPlot || ct == SeriesChartType.Candlestick || ct == SeriesChartType.Stock)
                {
                    continue;
                }
                else
                {
                    chartTypes.Add(new ChartTypeDropDownItem(ct));
                }
            }
            
            // Sort() uses ChartTypeDropDownItem's own comparison to order the items.
            chartTypes.Sort();

            typeComboBox.Items.AddRange(chartTypes.ToArray());
            // When FindString finds a match, setting SelectedIndex raises SelectedIndexChanged, so
            // the type handler sets up the controls before the control is first shown.
            typeComboBox.SelectedIndex = typeComboBox.FindString("Line");
            properSize = chartPreview.Size;
        }

        public event EventHandler ChartUpdated;
        /// <summary>
        /// Passes the original sender on to ChartUpdated; with no subscribers nothing happens.
        /// </summary>
        protected void Chart_Updated(object sender, EventArgs e)
        {
            if (ChartUpdated != null)
            {
                ChartUpdated(sender, e);
            }
        }

        private void ChartDataButton_Click(object sender, EventArgs e)
        {
            // The current chart, its type and styling included, is serialized so the dialog edits
            // a full copy, and the result replaces the whole chart on OK.
            using (MemoryStream ms = new MemoryStream())
            {
                chartPreview.Serializer.Save(ms);
                dataDialog.ChartData = ms;
                // Recorded before the dialog so the preview comes back at the size it had before
                // the edit.
                properSize = chartPreview.Size;

                if (dataDialog.ShowDialog() == DialogResult.OK)
                {
                    chartPreview.Serializer.Load(dataDialog.ChartData);
                    chartPreview.Size = properSize;
                    // The type is unchanged, so its handler is run for the edited data's explode list.
                    typeComboBox_SelectedIndexChanged(sender, e);
                }
            }
            // Raised whether the dialog was accepted or cancelled.
            Chart_Updated(sender, e);
        }

        private void titleTextBox_TextChanged(object sender, EventArgs e)
        {
            // Titles[0] is the Title1 added in InitializeComponent; a blank or whitespace-only
            // title hides it instead of showing an empty band.
            var txt = titleTextBox.Text.Trim();
            chartPreview.Titles[0].Text = txt;
            chartPreview.Titles[0].Visible = txt.Length > 0;
            Chart_Updated(sender, e);
        }

        private void typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Needs a selected item; the new type is read here, but Series[0] still holds the old
            // type until the loop near the end.
            var type = (typeComboBox.SelectedItem as ChartTypeDropDownItem).Type;
            var pieLikeTypes = new SeriesChartType[] {SeriesChartType.Doughnut, SeriesChartType.Funnel, SeriesChartType.Pie, SeriesChartType.Pyramid };

            // Tests the outgoing type, so slice colours are saved before they are overwritten. For
            // example, after Pie → Line → Pie the original slice colours come back from pieColors.
            if (pieLikeTypes.Contains(chartPreview.Series[0].ChartType))
            {
                List<Color> colors = new List<Color>();

                for (int i = 0; i < chartPreview.Series[0].Points.Count; i++)
                {
                    colors.Add(chartPreview.Series[0].Points[i].Color);
                }

                pieColors = colors.ToArray();
            }

            if (pieLikeTypes.Contains(type))
            {
                xAxisLabel.Enabled = false;
                xAxisTextBox.Enabled = false;
                xAxisLabel.Visible = false;
                xAxisTextBox.Visible = false;
                yAxisLabel.Enabled = false;
                yAxisTextBox.Enabled = false;
                yAxisLabel.Visible = false;
                yAxisTextBox.Visible = false;

                // Point i reuses pieColors[i] when one was saved, otherwise a random named colour.
                // With 3 saved colours and 5 points, points 3 and 4 get random colours.
                for(int i = 0; i < chartPreview.Series[0].Points.Count; i++)
                {
                    if (i < pieColors.Length)
                    {
                        chartPreview.Series[0].Points[i].Color = pieColors[i];
                    }
                    else
                    {
                        chartPreview.Series[0].Points[i].Color = Color.FromName(colorList[random.Next(colorList.Count)]);
                    }
                }

                if (type == SeriesChartType.Doughnut || type == SeriesChartType.Pie)
                {
                    // Clearing the list also clears any selection, so every explode flag is reset
                    // by the call to the explode handler below. Items are AxisLabel strings, so
                    // points that share a label share one explode state.
                    explodeBox.Items.Clear();

                    foreach (DataPoint point in chartPreview.Series[0].Points)
                    {
                        explodeBox.Items.Add(point.AxisLabel);
                    }

                    explodeBox.Visible = true;
                    explodeLabel.Visible = true;
                    chartPreview.Series[0].IsValueShownAsLabel = keyCheckBox.Checked;

                    // Pie and doughnut use a 226-pixel preview; every other type uses 209.
                    chartPreview.Height = 226;
                }
                else
                {
                    explodeBox.Visible = false;
                    explodeLabel.Visible = false;
                    chartPreview.Series[0].IsValueShownAsLabel = false;

                    chartPreview.Height = 209;
                }
            }
            else
            {
                xAxisLabel.Visible = true;
                xAxisTextBox.Visible = true;
                xAxisLabel.Enabled = true;
                xAxisTextBox.Enabled = true;
                yAxisLabel.Visible = true;
                yAxisTextBox.Visible = true;
                yAxisLabel.Enabled = true;
                yAxisTextBox.Enabled = true;
                explodeBox.Visible = false;
                explodeLabel.Visible = false;

                chartPreview.Height = 209;

                // Undoes per-slice colouring: each point of series 0 takes its series colour.
                // Points of other series are not touched.
                for (int i = 0; i < chartPreview.Series[0].Points.Count; i++)
                {
                    chartPreview.Series[0].Points[i].Color = chartPreview.Series[0].Color;
                }
            }

            for (int j = 0; j < chartPreview.Series.Count; j++)
            {
                // Every series gets the same type.
                chartPreview.Series[j].ChartType = type;
            }
            // Runs after the type is set, because ToggleLengends reads Series[0].ChartType.
            ToggleLengends();
            // Syncs the Exploded flags with the rebuilt list. That handler raises ChartUpdated
            // itself, so one type change raises the event twice.
            ExplodeBox_SelectedIndexChanged(null, new EventArgs());
            Chart_Updated(sender, e);
        }

        private void threeDimCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            chartPreview.ChartAreas[0].Area3DStyle.Enable3D = threeDimCheckBox.Checked;
            Chart_Updated(sender, e);
        }

        private void xAxisTextBox_TextChanged(object sender, EventArgs e)
        {
            chartPreview.ChartAreas[0].AxisX.Title = xAxisTextBox.Text;
            Chart_Updated(sender, e);
        }

        private void yAxisTextBox_TextChanged(object sender, EventArgs e)
        {
            chartPreview.ChartAreas[0].AxisY.Title = yAxisTextBox.Text;
            Chart_Updated(sender, e);
        }

        private void keyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ToggleLengends();
            Chart_Updated(sender, e);
        }

        private void ToggleLengends()
        {
            // For pie-like types the points of series 0 carry their own colours, so only series 0
            // is listed in the legend. With two series on Pie and Key checked, series 0 is shown
            // and series 1 is hidden.
            var chartType = chartPreview.Series[0].ChartType;
            var isSameColor = !(chartType == SeriesChartType.Doughnut || chartType == SeriesChartType.Funnel || chartType == SeriesChartType.Pie || chartType == SeriesChartType.Pyramid);

            for (int i = 0; i < chartPreview.Series.Count; i++)
            {
                chartPreview.Series[i].IsVisibleInLegend = isSameColor ? keyCheckBox.Checked : keyCheckBox.Checked && i == 0;
            }

            // Value labels on the slices follow the Key box only for pie and doughnut.
            if (chartType == SeriesChartType.Doughnut || chartType == SeriesChartType.Pie)
            {
                chartPreview.Series[0].IsValueShownAsLabel = keyCheckBox.Checked;
            }
            else
            {
                chartPreview.Series[0].IsValueShownAsLabel = false;
            }
        }

        private void typeComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();

            // Index is -1 when there is no item to draw, so only the background and focus
            // rectangle are painted.
            if (e.Index > -1)
            {
                ComboBox cb = (ComboBox)sender;
                // The combo is owner-drawn, so the item's ToString() is the text the user sees.
                e.Graphics.DrawString(cb.Items[e.Index].ToString(), cb.Font, SystemBrushes.ControlText, e.Bounds);
            }

            e.DrawFocusRectangle();
        }

        private void SaveDataButton_Click(object sender, EventArgs e)
        {
            var result = saveFileDialog1.ShowDialog(this);

            if (result != DialogResult.OK)
            {
                return;
            }

            // The size is put back after the save on both the success and the error path.
            var size = chartPreview.Size;

            try
            {
                using (FileStream fs = new FileStream(saveFileDialog1.FileName, FileMode.Create, FileAccess.Write))
                {
                    chartPreview.Serializer.Save(fs);
                }

                chartPreview.Size = size;
            }
            catch(Exception ex)
            {
                chartPreview.Size = size;
                MessageBox.Show(ex.Message, "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void LoadDataButton_Click(object sender, EventArgs e)
        {
            var result = openFileDialog1.ShowDialog();
            // Gates the control sync below, so the controls are only updated from the chart after
            // a load that did not throw.
            var successfulLoad = false;

            if (result != DialogResult.OK)
            {
                return;
            }

            try
            {
                using (FileStream fs = new FileStream(openFileDialog1.FileName, FileMode.Open, FileAccess.Read))
                {
                    chartPreview.Serializer.Load(fs);
                }

                successfulLoad = true;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Load Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (successfulLoad)
            {
                // Restores the size recorded at construction or before the last data dialog.
                chartPreview.Size = properSize;

                // Each control is detached from its handler while it is set from the loaded chart,
                // so the assignment does not write back into the chart or raise ChartUpdated; the
                // handler is reattached right after.
                threeDimCheckBox.CheckedChanged -= threeDimCheckBox_CheckedChanged;
                threeDimCheckBox.Checked = chartPreview.ChartAreas[0].Area3DStyle.Enable3D;
                threeDimCheckBox.CheckedChanged += threeDimCheckBox_CheckedChanged;
                keyCheckBox.CheckedChanged -= keyCheckBox_CheckedChanged;
                // The Key box follows the legend visibility of series 0.
                keyCheckBox.Checked = chartPreview.Series[0].IsVisibleInLegend;
                keyCheckBox.CheckedChanged += keyCheckBox_CheckedChanged;
                titleTextBox.TextChanged -= titleTextBox_TextChanged;
                titleTextBox.Text = chartPreview.Titles[0].Text;
                titleTextBox.TextChanged += titleTextBox_TextChanged;
                xAxisTextBox.TextChanged -= xAxisTextBox_TextChanged;
                xAxisTextBox.Text = chartPreview.ChartAreas[0].AxisX.Title;
                xAxisTextBox.TextChanged += xAxisTextBox_TextChanged;
                yAxisTextBox.TextChanged -= yAxisTextBox_TextChanged;
                yAxisTextBox.Text = chartPreview.ChartAreas[0].AxisY.Title;
                yAxisTextBox.TextChanged += yAxisTextBox_TextChanged;

                // SplitCamelCase turns the enum name into the dropdown text, and FindString picks
                // the first item whose text starts with it. The type handler rebuilds axis fields,
                // colours and the explode list for the loaded data; a changed SelectedIndex runs it,
                // and an unchanged one has it run here.
                var longName = chartPreview.Series[0].ChartType.ToString().SplitCamelCase();
                var index = typeComboBox.FindString(longName);
                if (typeComboBox.SelectedIndex == index)
                {
                    typeComboBox_SelectedIndexChanged(sender, e);
                }
                typeComboBox.SelectedIndex = index;
                // Raised once here, after the type handler has run through one of the two paths
                // above.
                Chart_Updated(sender, e);
            }
        }

        private void ExplodeBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sets the custom property Exploded on each point of series 0 from whether its
            // AxisLabel is among the selected list strings. For types without an explode list the
            // list is hidden, and after a type change it has been cleared or rebuilt, so every
            // point gets "False".
            foreach (DataPoint point in chartPreview.Series[0].Points)
            {
                if (explodeBox.SelectedItems.Contains(point.AxisLabel))
                {
                    point["Exploded"] = "True";
                }
                else
                {
                    point["Exploded"] = "False";
                }
            }

            // Invalidate makes the chart redraw with the new explode flags.
            chartPreview.Invalidate();
            Chart_Updated(sender, e);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when disposing and when it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartBuilder));
            this.chartTitleLabel = new Label();
            this.chartTypeLabel = new Label();
            this.titleTextBox = new TextBox();
            this.typeComboBox = new ComboBox();
            this.chartPreview = new Chart();
            this.chartDataButton = new Button();
            this.yAxisTextBox = new TextBox();
            this.xAxisTextBox = new TextBox();
            this.yAxisLabel = new Label();
            this.xAxisLabel = new Label();
            this.threeDimCheckBox = new CheckBox();
            this.keyCheckBox = new CheckBox();
            this.SaveDataButton = new Button();
            this.LoadDataButton = new Button();
            this.openFileDialog1 = new OpenFileDialog();
            this.saveFileDialog1 = new SaveFileDialog();
            this.explodeBox = new ListBox();
            this.explodeLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.chartPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // chartTitleLabel
            // 
            this.chartTitleLabel.AutoSize = true;
            this.chartTitleLabel.Location = new Point(2, 6);
            this.chartTitleLabel.Name = "chartTitleLabel";
            this.chartTitleLabel.Size = new Size(30, 13);
            this.chartTitleLabel.TabIndex = 0;
            this.chartTitleLabel.Text = "Title:";
            // 
            // chartTypeLabel
            // 
            this.chartTypeLabel.AutoSize = true;
            this.chartTypeLabel.Location = new Point(-2, 32);
            this.chartTypeLabel.Name = "chartTypeLabel";
            this.chartTypeLabel.Size = new Size(34, 13);
            this.chartTypeLabel.TabIndex = 4;
            this.chartTypeLabel.Text = "Type:";
            // 
            // titleTextBox
            // 
            this.titleTextBox.Location = new Point(32, 2);
            this.titleTextBox.Name = "titleTextBox";
            this.titleTextBox.Size = new Size(196, 20);
            this.titleTextBox.TabIndex = 1;
            this.titleTextBox.TextChanged += titleTextBox_TextChanged;
            // 
            // typeComboBox
            // 
            this.typeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.typeComboBox.FormattingEnabled = true;
            this.typeComboBox.Location = new Point(32, 28);
            this.typeComboBox.Name = "typeComboBox";
            this.typeComboBox.Size = new Size(196, 21);
            this.typeComboBox.TabIndex = 5;
            this.typeComboBox.DrawItem += typeComboBox_DrawItem;
            this.typeComboBox.SelectedIndexChanged += typeComboBox_SelectedIndexChanged;
            // 
            // chartPreview
            // 
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Series series2 = new Series();
            DataPoint dataPoint1 = new DataPoint(0D, 4D);
            DataPoint dataPoint2 = new DataPoint(1D, 10D);
            DataPoint dataPoint3 = new DataPoint(2D, 50D);
            DataPoint dataPoint4 = new DataPoint(0D, 30D);
            DataPoint dataPoint5 = new DataPoint(1D, 70D);
            Title title1 = new Title();
            chartArea1.Name = "ChartArea1";
            this.chartPreview.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chartPreview.Legends.Add(legend1);
            this.chartPreview.Location = new Point(0, 48);
            this.chartPreview.Name = "chartPreview";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = SeriesChartType.Line;
            series1.Color = Color.Red;
            series1.Legend = "Legend1";
            series1.Name = "Red Series";
            dataPoint1.AxisLabel = "Sunday";
            dataPoint2.AxisLabel = "Monday";
            dataPoint3.AxisLabel = "Tuesday";
            series1.Points.Add(dataPoint1);
            series1.Points.Add(dataPoint2);
            series1.Points.Add(dataPoint3);
            series2.ChartArea = "ChartArea1";
            series2.ChartType = SeriesChartType.Line;
            series2.Color = Color.DodgerBlue;
            series2.Legend = "Legend1";
            series2.Name = "Blue Series";
            series2.Points.Add(dataPoint4);
            series2.Points.Add(dataPoint5);
            this.chartPreview.Series.Add(series1);
            this.chartPreview.Series.Add(series2);
            this.chartPreview.Size = new Size(400, 209);
            this.chartPreview.TabIndex = 9;
            this.chartPreview.TabStop = false;
            this.chartPreview.Text = "chart1";
            title1.Alignment = ContentAlignment.TopCenter;
            title1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            title1.Name = "Title1";
            title1.Visible = false;
            this.chartPreview.Titles.Add(title1);
            // 
            // chartDataButton
            // 
            this.chartDataButton.Image = ((Image)(resources.GetObject("chartDataButton.Image")));
            this.chartDataButton.ImageAlign = ContentAlignment.MiddleRight;
            this.chartDataButton.Location = new Point(234, 1);
            this.chartDataButton.Name = "chartDataButton";
            this.chartDataButton.Size = new Size(78, 23);
            this.chartDataButton.TabIndex = 2;
            this.chartDataButton.Text = "Enter Data";
            this.chartDataButton.TextAlign = ContentAlignment.MiddleLeft;
            this.chartDataButton.UseVisualStyleBackColor = true;
            this.chartDataButton.Click += ChartDataButton_Click;
            // 
            // yAxisTextBox
            // 
            this.yAxisTextBox.Location = new Point(38, 253);
            this.yAxisTextBox.Name = "yAxisTextBox";
            this.yAxisTextBox.Size = new Size(108, 20);
            this.yAxisTextBox.TabIndex = 11;
            this.yAxisTextBox.TextChanged += yAxisTextBox_TextChanged;
            // 
            // xAxisTextBox
            // 
            this.xAxisTextBox.Location = new Point(190, 254);
            this.xAxisTextBox.Name = "xAxisTextBox";
            this.xAxisTextBox.Size = new Size(206, 20);
            this.xAxisTextBox.TabIndex = 13;
            this.xAxisTextBox.TextChanged += xAxisTextBox_TextChanged;
            // 
            // yAxisLabel
            // 
            this.yAxisLabel.AutoSize = true;
            this.yAxisLabel.Location = new Point(-1, 256);
            this.yAxisLabel.Name = "yAxisLabel";
            this.yAxisLabel.Size = new Size(39, 13);
            this.yAxisLabel.TabIndex = 10;
            this.yAxisLabel.Text = "Y-Axis:";
            // 
            // xAxisLabel
            // 
            this.xAxisLabel.AutoSize = true;
            this.xAxisLabel.Location = new Point(150, 256);
            this.xAxisLabel.Name = "xAxisLabel";
            this.xAxisLabel.Size = new Size(39, 13);
            this.xAxisLabel.TabIndex = 12;
            this.xAxisLabel.Text = "X-Axis:";
            // 
            // threeDimCheckBox
            // 
            this.threeDimCheckBox.AutoSize = true;
            this.threeDimCheckBox.Location = new Point(235, 32);
            this.threeDimCheckBox.Name = "threeDimCheckBox";
            this.threeDimCheckBox.Size = new Size(40, 17);
            this.threeDimCheckBox.TabIndex = 6;
            this.threeDimCheckBox.Text = "3D";
            this.threeDimCheckBox.UseVisualStyleBackColor = true;
            this.threeDimCheckBox.CheckedChanged += threeDimCheckBox_CheckedChanged;
            // 
            // keyCheckBox
            // 
            this.keyCheckBox.AutoSize = true;
            this.keyCheckBox.Location = new Point(275, 32);
            this.keyCheckBox.Name = "keyCheckBox";
            this.keyCheckBox.Size = new Size(44, 17);
            this.keyCheckBox.TabIndex = 7;
            this.keyCheckBox.Text = "Key";
            this.keyCheckBox.UseVisualStyleBackColor = true;
            this.keyCheckBox.CheckedChanged += keyCheckBox_CheckedChanged;
            // 
            // SaveDataButton
            // 
            this.SaveDataButton.BackgroundImageLayout = ImageLayout.None;
            this.SaveDataButton.Image = ((Image)(resources.GetObject("SaveDataButton.Image")));
            this.SaveDataButton.ImageAlign = ContentAlignment.MiddleRight;
            this.SaveDataButton.Location = new Point(318, 27);
            this.SaveDataButton.Name = "SaveDataButton";
            this.SaveDataButton.Size = new Size(78, 23);
            this.SaveDataButton.TabIndex = 8;
            this.SaveDataButton.Text = "Save Data";
            this.SaveDataButton.TextAlign = ContentAlignment.MiddleLeft;
            this.SaveDataButton.UseVisualStyleBackColor = true;
            this.SaveDataButton.Click += SaveDataButton_Click;
            // 
            // LoadDataButton
            // 
            this.LoadDataButton.Image = ((Image)(resources.GetObject("LoadDataButton.Image")));
            this.LoadDataButton.ImageAlign = ContentAlignment.MiddleRight;
            this.LoadDataButton.Location = new Point(318, 1);
            this.LoadDataButton.Name = "LoadDataButton";
            this.LoadDataButton.Size = new Size(78, 23);
            this.LoadDataButton.TabIndex = 3;
            this.LoadDataButton.Text = "Load Data";
            this.LoadDataButton.TextAlign = ContentAlignment.MiddleLeft;
            this.LoadDataButton.UseVisualStyleBackColor = true;
            this.LoadDataButton.Click += LoadDataButton_Click;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "XML Files (*.xml) | *.xml";
            this.openFileDialog1.Title = "Load Chart Data";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileName = "UntitledChart";
            this.saveFileDialog1.Filter = "XML Files (*.xml) | *.xml";
            this.saveFileDialog1.Title = "Save Chart Data";
            // 
            // explodeBox
            // 
            this.explodeBox.FormattingEnabled = true;
            this.explodeBox.Location = new Point(314, 205);
            this.explodeBox.Name = "explodeBox";
            this.explodeBox.SelectionMode = SelectionMode.MultiExtended;
            this.explodeBox.Size = new Size(82, 69);
            this.explodeBox.TabIndex = 15;
            this.explodeBox.Visible = false;
            this.explodeBox.SelectedIndexChanged += this.ExplodeBox_SelectedIndexChanged;
            // 
            // explodeLabel
            // 
            this.explodeLabel.AutoSize = true;
            this.explodeLabel.Location = new Point(263, 257);
            this.explodeLabel.Name = "explodeLabel";
            this.explodeLabel.Size = new Size(48, 13);
            this.explodeLabel.TabIndex = 14;
            this.explodeLabel.Text = "Explode:";
            // 
            // ChartBuilder
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.explodeBox);
            this.Controls.Add(this.LoadDataButton);
            this.Controls.Add(this.SaveDataButton);
            this.Controls.Add(this.typeComboBox);
            this.Controls.Add(this.keyCheckBox);
            this.Controls.Add(this.threeDimCheckBox);
            this.Controls.Add(this.xAxisLabel);
            this.Controls.Add(this.yAxisLabel);
            this.Controls.Add(this.yAxisTextBox);
            this.Controls.Add(this.chartDataButton);
            this.Controls.Add(this.titleTextBox);
            this.Controls.Add(this.chartTypeLabel);
            this.Controls.Add(this.chartTitleLabel);
            this.Controls.Add(this.xAxisTextBox);
            this.Controls.Add(this.explodeLabel);
            this.Controls.Add(this.chartPreview);
            this.Name = "ChartBuilder";
            this.Size = new Size(400, 275);
            ((System.ComponentModel.ISupportInitialize)(this.chartPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label chartTitleLabel;
        private System.Windows.Forms.TextBox titleTextBox;
        private System.Windows.Forms.Label chartTypeLabel;
        private System.Windows.Forms.ComboBox typeComboBox;
        private System.Windows.Forms.Button chartDataButton;
        private System.Windows.Forms.TextBox yAxisTextBox;
        private System.Windows.Forms.TextBox xAxisTextBox;
        private System.Windows.Forms.Label yAxisLabel;
        private System.Windows.Forms.Label xAxisLabel;
        private System.Windows.Forms.CheckBox threeDimCheckBox;
        private System.Windows.Forms.CheckBox keyCheckBox;
        /// <summary>
        /// The chart is public, so code outside this control can read or render it directly, for
        /// example when ChartUpdated is raised.
        /// </summary>
        public System.Windows.Forms.DataVisualization.Charting.Chart chartPreview;
        private System.Windows.Forms.Button SaveDataButton;
        private System.Windows.Forms.Button LoadDataButton;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ListBox explodeBox;
        private System.Windows.Forms.Label explodeLabel;
    }
}
