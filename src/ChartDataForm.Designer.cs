using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace RaldaRa
{
    partial class ChartDataForm
    {
        private System.ComponentModel.IContainer components;
        private Chart chart1;
        private DataGridView dataGrid;
        private Button OkButton;
        private Button cancelButton;
        private DataGridViewImageColumn ColumnIcon;
        private DataGridViewTextBoxColumn ColumnColor;
        private DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem renameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem addColumnLeftMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addColumnRightMenuItem;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                chartData?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ChartArea chartArea = new ChartArea();
            Legend legend = new Legend();
            Series series = new Series();
            Title title = new Title();
            this.chart1 = new Chart();
            this.dataGrid = new DataGridView();
            this.ColumnIcon = new DataGridViewImageColumn();
            this.ColumnColor = new DataGridViewTextBoxColumn();
            this.ColumnName = new DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.renameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.addColumnLeftMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addColumnRightMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OkButton = new Button();
            this.cancelButton = new Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart1
            // 
            chartArea.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea);
            this.chart1.Dock = DockStyle.Fill;
            legend.Name = "Legend1";
            this.chart1.Legends.Add(legend);
            this.chart1.Location = new Point(0, 0);
            this.chart1.Name = "chart1";
            series.ChartArea = "ChartArea1";
            series.Legend = "Legend1";
            series.Name = "Series1";
            this.chart1.Series.Add(series);
            this.chart1.Size = new Size(534, 295);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            title.Name = "Title1";
            this.chart1.Titles.Add(title);
            // 
            // dataGrid
            // 
            this.dataGrid.AllowDrop = true;
            this.dataGrid.BackgroundColor = SystemColors.ControlLightLight;
            this.dataGrid.BorderStyle = BorderStyle.None;
            this.dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Columns.AddRange(new DataGridViewColumn[] { this.ColumnIcon, this.ColumnColor, this.ColumnName });
            this.dataGrid.Dock = DockStyle.Fill;
            this.dataGrid.Location = new Point(0, 0);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.Size = new Size(534, 115);
            this.dataGrid.TabIndex = 0;
            this.dataGrid.CellBeginEdit += this.dataGridView1_CellBeginEdit;
            this.dataGrid.CellClick += this.dataGridView1_CellClick;
            this.dataGrid.CellEndEdit += this.dataGridView1_CellEndEdit;
            this.dataGrid.CellFormatting += this.dataGridView1_CellFormatting;
            this.dataGrid.DefaultValuesNeeded += this.dataGridView1_DefaultValuesNeeded;
            this.dataGrid.RowsRemoved += this.dataGridView1_RowsRemoved;
            this.dataGrid.SortCompare += DataGrid_SortCompare;
            this.dataGrid.Sorted += DataGrid_Sorted;
            this.dataGrid.UserAddedRow += this.dataGridView1_UserAddedRow;
            this.dataGrid.DragDrop += this.dataGridView1_DragDrop;
            this.dataGrid.DragOver += this.dataGridView1_DragOver;
            this.dataGrid.MouseDown += this.dataGridView1_MouseDown;
            this.dataGrid.MouseMove += this.dataGridView1_MouseMove;
            // 
            // ColumnIcon
            // 
            this.ColumnIcon.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.ColumnIcon.Frozen = true;
            this.ColumnIcon.HeaderText = "";
            this.ColumnIcon.Name = "ColumnIcon";
            this.ColumnIcon.ReadOnly = true;
            this.ColumnIcon.Resizable = DataGridViewTriState.False;
            this.ColumnIcon.Width = 21;
            // 
            // ColumnColor
            // 
            this.ColumnColor.Frozen = true;
            this.ColumnColor.HeaderText = "colorValue";
            this.ColumnColor.Name = "ColumnColor";
            this.ColumnColor.Visible = false;
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnName.Frozen = true;
            this.ColumnName.HeaderText = "Name";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.Width = 60;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.renameMenuItem, this.deleteMenuItem, this.toolStripSeparator1, this.addColumnLeftMenuItem, this.addColumnRightMenuItem });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(188, 98);
            // 
            // renameMenuItem
            // 
            this.renameMenuItem.Name = "renameMenuItem";
            this.renameMenuItem.Size = new Size(187, 22);
            this.renameMenuItem.Text = "Rename";
            this.renameMenuItem.Click += this.renameMenuItem_Click;
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Name = "deleteMenuItem";
            this.deleteMenuItem.Size = new Size(187, 22);
            this.deleteMenuItem.Text = "Delete";
            this.deleteMenuItem.Click += this.deleteMenuItem_Click;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(184, 6);
            // 
            // addColumnLeftMenuItem
            // 
            this.addColumnLeftMenuItem.Name = "addColumnLeftMenuItem";
            this.addColumnLeftMenuItem.Size = new Size(187, 22);
            this.addColumnLeftMenuItem.Text = "Add Column to Left";
            this.addColumnLeftMenuItem.Click += this.addColumnLeftMenuItem_Click;
            // 
            // addColumnRightMenuItem
            // 
            this.addColumnRightMenuItem.Name = "addColumnRightMenuItem";
            this.addColumnRightMenuItem.Size = new Size(187, 22);
            this.addColumnRightMenuItem.Text = "Add Column to Right";
            this.addColumnRightMenuItem.Click += this.addColumnRightMenuItem_Click;
            // 
            // OkButton
            // 
            this.OkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.OkButton.DialogResult = DialogResult.OK;
            this.OkButton.Location = new Point(366, 9);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new Size(75, 23);
            this.OkButton.TabIndex = 0;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(447, 9);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = Color.Transparent;
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel2;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dataGrid);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new Size(534, 462);
            this.splitContainer1.SplitterDistance = 115;
            this.splitContainer1.TabIndex = 4;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = Color.Transparent;
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.FixedPanel = FixedPanel.Panel2;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.chart1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = Color.Transparent;
            this.splitContainer2.Panel2.Controls.Add(this.cancelButton);
            this.splitContainer2.Panel2.Controls.Add(this.OkButton);
            this.splitContainer2.Size = new Size(534, 343);
            this.splitContainer2.SplitterDistance = 295;
            this.splitContainer2.TabIndex = 0;
            // 
            // ChartDataForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(534, 462);
            this.Controls.Add(this.splitContainer1);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(550, 501);
            this.Name = "ChartDataForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Edit Chart Data      (Right-click on column names to change them.)";
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
