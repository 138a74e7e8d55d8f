namespace PT32USB
{
    partial class GraphControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphControl));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.labelZpet = new System.Windows.Forms.Label();
            this.graphChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.openButton = new System.Windows.Forms.Button();
            this.openFile = new System.Windows.Forms.OpenFileDialog();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.printLabel = new System.Windows.Forms.Label();
            this.pozLabel = new System.Windows.Forms.Label();
            this.namLabel = new System.Windows.Forms.Label();
            this.graphInfoTool = new System.Windows.Forms.ToolTip(this.components);
            this.nactiBar1 = new System.Windows.Forms.ProgressBar();
            this.nacistButton = new System.Windows.Forms.Button();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.printBox = new System.Windows.Forms.PictureBox();
            this.BackBox = new System.Windows.Forms.PictureBox();
            this.zapLabel = new System.Windows.Forms.Label();
            this.pathTimer = new System.Windows.Forms.Timer(this.components);
            this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
            ((System.ComponentModel.ISupportInitialize)(this.graphChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackBox)).BeginInit();
            this.SuspendLayout();
            // 
            // labelZpet
            // 
            resources.ApplyResources(this.labelZpet, "labelZpet");
            this.labelZpet.BackColor = System.Drawing.Color.Transparent;
            this.labelZpet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelZpet.Name = "labelZpet";
            this.labelZpet.Click += new System.EventHandler(this.BackBox_Click);
            this.labelZpet.MouseEnter += new System.EventHandler(this.BackBox_MouseEnter);
            this.labelZpet.MouseLeave += new System.EventHandler(this.BackBox_MouseLeave);
            // 
            // graphChart
            // 
            resources.ApplyResources(this.graphChart, "graphChart");
            this.graphChart.BackColor = System.Drawing.Color.Transparent;
            this.graphChart.BackImageTransparentColor = System.Drawing.Color.Transparent;
            this.graphChart.BorderlineColor = System.Drawing.Color.Transparent;
            chartArea1.AlignmentOrientation = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentOrientations.Horizontal;
            chartArea1.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelAutoFitMinFontSize = 9;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            chartArea1.AxisX.LabelStyle.Format = "HH:mm \n dd.MM.yyyy";
            chartArea1.AxisX.LabelStyle.IntervalOffset = 0D;
            chartArea1.AxisX.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.ScaleView.MinSizeType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Minutes;
            chartArea1.AxisX.ScrollBar.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            chartArea1.AxisX.ScrollBar.Size = 18D;
            chartArea1.AxisX.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            chartArea1.AxisX2.ScrollBar.BackColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.AxisX2.ScrollBar.Size = 18D;
            chartArea1.AxisY.ScaleView.Zoomable = false;
            chartArea1.AxisY.Title = "T[°C]";
            chartArea1.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            chartArea1.BackColor = System.Drawing.Color.Transparent;
            chartArea1.BackSecondaryColor = System.Drawing.Color.Transparent;
            chartArea1.CursorX.IsUserSelectionEnabled = true;
            chartArea1.Name = "ChartArea1";
            this.graphChart.ChartAreas.Add(chartArea1);
            this.graphChart.IsSoftShadows = false;
            this.graphChart.Name = "graphChart";
            this.graphChart.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Color = System.Drawing.Color.Red;
            series1.CustomProperties = "EmptyPointValue=Zero";
            series1.IsVisibleInLegend = false;
            series1.IsXValueIndexed = true;
            series1.LabelFormat = "#VALX{dd.MM.yyyy}\\n #VALX{HH:mm}";
            series1.LegendText = "T [°C]";
            series1.MarkerColor = System.Drawing.Color.Red;
            series1.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series1.Name = "namerana";
            series1.ToolTip = "#VALX{dd.MM.yyyy HH:mm} \\n#VAL{N1}°C";
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            series1.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StepLine;
            series2.Color = System.Drawing.Color.DarkBlue;
            series2.CustomProperties = "EmptyPointValue=Zero";
            series2.IsVisibleInLegend = false;
            series2.IsXValueIndexed = true;
            series2.LabelFormat = "#VALX{dd.MM.yyyy HH:mm}";
            series2.MarkerColor = System.Drawing.Color.DarkBlue;
            series2.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series2.Name = "pozadovana";
            series2.ToolTip = "#VALX{dd.MM.yyyy HH:mm} \\n#VAL{N1}°C";
            series2.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            series2.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series3.BackSecondaryColor = System.Drawing.Color.FromArgb(255, 255, 128);
            series3.ChartArea = "ChartArea1";
            series3.Color = System.Drawing.Color.FromArgb(127, 255, 255, 0);
            series3.IsVisibleInLegend = false;
            series3.IsXValueIndexed = true;
            series3.Name = "kotel";
            series3.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            series3.YValuesPerPoint = 2;
            series3.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Single;
            this.graphChart.Series.Add(series1);
            this.graphChart.Series.Add(series2);
            this.graphChart.Series.Add(series3);
            this.graphChart.SuppressExceptions = true;
            this.graphChart.TabStop = false;
            this.graphChart.AxisViewChanged += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ViewEventArgs>(this.graphChart_AxisViewChanged);
            this.graphChart.MouseClick += new System.Windows.Forms.MouseEventHandler(this.graphChart_MouseClick);
            this.graphChart.MouseEnter += new System.EventHandler(this.graphChart_MouseEnter);
            // 
            // openButton
            // 
            resources.ApplyResources(this.openButton, "openButton");
            this.openButton.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.openButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.openButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 162, 232);
            this.openButton.FlatAppearance.BorderSize = 3;
            this.openButton.Name = "openButton";
            this.openButton.UseVisualStyleBackColor = false;
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
            // 
            // openFile
            // 
            this.openFile.DefaultExt = "grd";
            resources.ApplyResources(this.openFile, "openFile");
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printDocument;
            this.printDialog.ShowNetwork = false;
            // 
            // printDocument
            // 
            this.printDocument.DocumentName = "graph";
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // printLabel
            // 
            resources.ApplyResources(this.printLabel, "printLabel");
            this.printLabel.BackColor = System.Drawing.Color.Transparent;
            this.printLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.printLabel.Name = "printLabel";
            this.printLabel.Click += new System.EventHandler(this.printLabel_Click);
            this.printLabel.MouseEnter += new System.EventHandler(this.printBox_MouseEnter);
            this.printLabel.MouseLeave += new System.EventHandler(this.printBox_MouseLeave);
            // 
            // pozLabel
            // 
            resources.ApplyResources(this.pozLabel, "pozLabel");
            this.pozLabel.BackColor = System.Drawing.Color.Transparent;
            this.pozLabel.Name = "pozLabel";
            // 
            // namLabel
            // 
            resources.ApplyResources(this.namLabel, "namLabel");
            this.namLabel.BackColor = System.Drawing.Color.Transparent;
            this.namLabel.Name = "namLabel";
            // 
            // graphInfoTool
            // 
            this.graphInfoTool.AutoPopDelay = 5000;
            this.graphInfoTool.InitialDelay = 500;
            this.graphInfoTool.ReshowDelay = 500;
            // 
            // nactiBar1
            // 
            resources.ApplyResources(this.nactiBar1, "nactiBar1");
            this.nactiBar1.Maximum = 790;
            this.nactiBar1.Name = "nactiBar1";
            // 
            // nacistButton
            // 
            resources.ApplyResources(this.nacistButton, "nacistButton");
            this.nacistButton.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.nacistButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nacistButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.nacistButton.FlatAppearance.BorderSize = 3;
            this.nacistButton.Name = "nacistButton";
            this.nacistButton.UseVisualStyleBackColor = false;
            this.nacistButton.Click += new System.EventHandler(this.nacistButton_Click);
            // 
            // printPreviewDialog
            // 
            resources.ApplyResources(this.printPreviewDialog, "printPreviewDialog");
            this.printPreviewDialog.Document = this.printDocument;
            this.printPreviewDialog.Name = "printPreviewDialog";
            this.printPreviewDialog.ShowIcon = false;
            this.printPreviewDialog.UseAntiAlias = true;
            // 
            // printBox
            // 
            resources.ApplyResources(this.printBox, "printBox");
            this.printBox.BackColor = System.Drawing.Color.Transparent;
            this.printBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.printBox.Image = PT32USB.Properties.Resources.Print;
            this.printBox.Name = "printBox";
            this.printBox.TabStop = false;
            this.printBox.Click += new System.EventHandler(this.printBox_Click);
            this.printBox.MouseEnter += new System.EventHandler(this.printBox_MouseEnter);
            this.printBox.MouseLeave += new System.EventHandler(this.printBox_MouseLeave);
            // 
            // BackBox
            // 
            resources.ApplyResources(this.BackBox, "BackBox");
            this.BackBox.BackColor = System.Drawing.Color.Transparent;
            this.BackBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BackBox.Image = PT32USB.Properties.Resources.Back;
            this.BackBox.Name = "BackBox";
            this.BackBox.TabStop = false;
            this.BackBox.Click += new System.EventHandler(this.BackBox_Click);
            this.BackBox.MouseEnter += new System.EventHandler(this.BackBox_MouseEnter);
            this.BackBox.MouseLeave += new System.EventHandler(this.BackBox_MouseLeave);
            // 
            // zapLabel
            // 
            resources.ApplyResources(this.zapLabel, "zapLabel");
            this.zapLabel.BackColor = System.Drawing.Color.Transparent;
            this.zapLabel.Name = "zapLabel";
            // 
            // pathTimer
            // 
            this.pathTimer.Interval = 500;
            this.pathTimer.Tick += new System.EventHandler(this.pathTimer_Tick);
            // 
            // GraphControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.Controls.Add(this.zapLabel);
            this.Controls.Add(this.nacistButton);
            this.Controls.Add(this.nactiBar1);
            this.Controls.Add(this.namLabel);
            this.Controls.Add(this.pozLabel);
            this.Controls.Add(this.printLabel);
            this.Controls.Add(this.printBox);
            this.Controls.Add(this.openButton);
            this.Controls.Add(this.graphChart);
            this.Controls.Add(this.labelZpet);
            this.Controls.Add(this.BackBox);
            this.DoubleBuffered = true;
            this.Name = "GraphControl";
            this.SizeChanged += new System.EventHandler(this.GraphControl_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphControl_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.graphChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelZpet;
        private System.Windows.Forms.PictureBox BackBox;
        private System.Windows.Forms.DataVisualization.Charting.Chart graphChart;
        private System.Windows.Forms.Button openButton;
        private System.Windows.Forms.OpenFileDialog openFile;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Drawing.Printing.PrintDocument printDocument;
        private System.Windows.Forms.PictureBox printBox;
        private System.Windows.Forms.Label printLabel;
        private System.Windows.Forms.Label pozLabel;
        private System.Windows.Forms.Label namLabel;
        private System.Windows.Forms.ToolTip graphInfoTool;
        private System.Windows.Forms.Timer pathTimer;
        private System.Windows.Forms.ProgressBar nactiBar1;
        private System.Windows.Forms.Button nacistButton;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog;
        private System.Windows.Forms.Label zapLabel;
    }
}
