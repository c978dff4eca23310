namespace Pelrevan.CONEXLDS.Controls
{
    partial class AcquisitionControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.m_textBoxPeriod = new System.Windows.Forms.TextBox();
            this.m_textBoxNbPoints = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonOneShot = new System.Windows.Forms.Button();
            this.buttonRun = new System.Windows.Forms.Button();
            this.buttonAcquisitionSave = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.timerRefreshPositionsChart = new System.Windows.Forms.Timer(this.components);
            this.m_tabControlAcquisition = new System.Windows.Forms.TabControl();
            this.m_tabPageAcquisitionLDS = new System.Windows.Forms.TabPage();
            this.buttonReset = new System.Windows.Forms.Button();
            this.m_tabGraphSelection = new System.Windows.Forms.TabControl();
            this.tabPage = new System.Windows.Forms.TabPage();
            this.m_splitContainer_XAndY = new System.Windows.Forms.SplitContainer();
            this.m_chartPositionsX = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.m_chartPositionsY = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.m_chartXYClusterView = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.m_tabPageXPSDataLogger = new System.Windows.Forms.TabPage();
            this.labelXPSMessage = new System.Windows.Forms.Label();
            this.labelMessage = new System.Windows.Forms.Label();
            this.groupBoxAcquisitionXPS = new System.Windows.Forms.GroupBox();
            this.textBoxPeriod = new System.Windows.Forms.TextBox();
            this.textBoxNbPoints = new System.Windows.Forms.TextBox();
            this.buttonRunXPS = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxTriggerList = new System.Windows.Forms.ComboBox();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.timerRefreshPositionsChartXPS = new System.Windows.Forms.Timer(this.components);
            this.saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.m_tabControlAcquisition.SuspendLayout();
            this.m_tabPageAcquisitionLDS.SuspendLayout();
            this.m_tabGraphSelection.SuspendLayout();
            this.tabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer_XAndY)).BeginInit();
            this.m_splitContainer_XAndY.Panel1.SuspendLayout();
            this.m_splitContainer_XAndY.Panel2.SuspendLayout();
            this.m_splitContainer_XAndY.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_chartPositionsX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chartPositionsY)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_chartXYClusterView)).BeginInit();
            this.m_tabPageXPSDataLogger.SuspendLayout();
            this.groupBoxAcquisitionXPS.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_textBoxPeriod
            // 
            this.m_textBoxPeriod.BackColor = System.Drawing.Color.White;
            this.m_textBoxPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_textBoxPeriod.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_textBoxPeriod.Location = new System.Drawing.Point(63, 20);
            this.m_textBoxPeriod.Name = "m_textBoxPeriod";
            this.m_textBoxPeriod.Size = new System.Drawing.Size(59, 20);
            this.m_textBoxPeriod.TabIndex = 38;
            this.m_textBoxPeriod.Text = "100";
            this.m_textBoxPeriod.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_textBoxNbPoints
            // 
            this.m_textBoxNbPoints.BackColor = System.Drawing.Color.White;
            this.m_textBoxNbPoints.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_textBoxNbPoints.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_textBoxNbPoints.Location = new System.Drawing.Point(63, 0);
            this.m_textBoxNbPoints.Name = "m_textBoxNbPoints";
            this.m_textBoxNbPoints.Size = new System.Drawing.Size(59, 20);
            this.m_textBoxNbPoints.TabIndex = 37;
            this.m_textBoxNbPoints.Text = "1000";
            this.m_textBoxNbPoints.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label10.Location = new System.Drawing.Point(3, 4);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(52, 13);
            this.label10.TabIndex = 41;
            this.label10.Text = "Nb points";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label9.Location = new System.Drawing.Point(3, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(56, 13);
            this.label9.TabIndex = 42;
            this.label9.Text = "Delay (ms)";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonOneShot
            // 
            this.buttonOneShot.Location = new System.Drawing.Point(232, 2);
            this.buttonOneShot.Name = "buttonOneShot";
            this.buttonOneShot.Size = new System.Drawing.Size(98, 21);
            this.buttonOneShot.TabIndex = 43;
            this.buttonOneShot.Text = "Manual trigger";
            this.buttonOneShot.UseVisualStyleBackColor = true;
            this.buttonOneShot.Click += new System.EventHandler(this.buttonOneShot_Click);
            this.buttonOneShot.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonOneShot_KeyPress);
            // 
            // buttonRun
            // 
            this.buttonRun.Location = new System.Drawing.Point(128, 2);
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.Size = new System.Drawing.Size(98, 21);
            this.buttonRun.TabIndex = 43;
            this.buttonRun.Text = "Dynamic trigger";
            this.buttonRun.UseVisualStyleBackColor = true;
            this.buttonRun.Click += new System.EventHandler(this.buttonRun_Click);
            // 
            // buttonAcquisitionSave
            // 
            this.buttonAcquisitionSave.Location = new System.Drawing.Point(337, 2);
            this.buttonAcquisitionSave.Name = "buttonAcquisitionSave";
            this.buttonAcquisitionSave.Size = new System.Drawing.Size(49, 21);
            this.buttonAcquisitionSave.TabIndex = 43;
            this.buttonAcquisitionSave.Text = "Save";
            this.buttonAcquisitionSave.UseVisualStyleBackColor = true;
            this.buttonAcquisitionSave.Click += new System.EventHandler(this.buttonAcquisitionSave_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClear.Location = new System.Drawing.Point(393, 2);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(49, 21);
            this.buttonClear.TabIndex = 43;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // timerRefreshPositionsChart
            // 
            this.timerRefreshPositionsChart.Tick += new System.EventHandler(this.timerRefreshPositionsChart_Tick);
            // 
            // m_tabControlAcquisition
            // 
            this.m_tabControlAcquisition.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.m_tabControlAcquisition.Controls.Add(this.m_tabPageAcquisitionLDS);
            this.m_tabControlAcquisition.Controls.Add(this.m_tabPageXPSDataLogger);
            this.m_tabControlAcquisition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControlAcquisition.Location = new System.Drawing.Point(0, 13);
            this.m_tabControlAcquisition.Name = "m_tabControlAcquisition";
            this.m_tabControlAcquisition.SelectedIndex = 0;
            this.m_tabControlAcquisition.Size = new System.Drawing.Size(460, 321);
            this.m_tabControlAcquisition.TabIndex = 44;
            // 
            // m_tabPageAcquisitionLDS
            // 
            this.m_tabPageAcquisitionLDS.Controls.Add(this.buttonReset);
            this.m_tabPageAcquisitionLDS.Controls.Add(this.buttonClear);
            this.m_tabPageAcquisitionLDS.Controls.Add(this.m_tabGraphSelection);
            this.m_tabPageAcquisitionLDS.Controls.Add(this.buttonAcquisitionSave);
            this.m_tabPageAcquisitionLDS.Controls.Add(this.m_textBoxPeriod);
            this.m_tabPageAcquisitionLDS.Controls.Add(this.label9);
            this.m_tabPageAcquisitionLDS.Controls.Add(this.m_textBoxNbPoints);
            this.m_tabPageAcquisitionLDS.Controls.Add(this.buttonRun);
            this.m_tabPageAcquisitionLDS.Controls.Add(this.buttonOneShot);
            this.m_tabPageAcquisitionLDS.Controls.Add(this.label10);
            this.m_tabPageAcquisitionLDS.Location = new System.Drawing.Point(4, 4);
            this.m_tabPageAcquisitionLDS.Name = "m_tabPageAcquisitionLDS";
            this.m_tabPageAcquisitionLDS.Padding = new System.Windows.Forms.Padding(3);
            this.m_tabPageAcquisitionLDS.Size = new System.Drawing.Size(452, 295);
            this.m_tabPageAcquisitionLDS.TabIndex = 0;
            this.m_tabPageAcquisitionLDS.Text = "LDS";
            this.m_tabPageAcquisitionLDS.UseVisualStyleBackColor = true;
            // 
            // buttonReset
            // 
            this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReset.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonReset.Location = new System.Drawing.Point(337, 29);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(105, 21);
            this.buttonReset.TabIndex = 49;
            this.buttonReset.Text = "Reset zoom";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // m_tabGraphSelection
            // 
            this.m_tabGraphSelection.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.m_tabGraphSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tabGraphSelection.Controls.Add(this.tabPage);
            this.m_tabGraphSelection.Controls.Add(this.tabPage2);
            this.m_tabGraphSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tabGraphSelection.Location = new System.Drawing.Point(0, 56);
            this.m_tabGraphSelection.Multiline = true;
            this.m_tabGraphSelection.Name = "m_tabGraphSelection";
            this.m_tabGraphSelection.SelectedIndex = 0;
            this.m_tabGraphSelection.Size = new System.Drawing.Size(452, 236);
            this.m_tabGraphSelection.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.m_tabGraphSelection.TabIndex = 49;
            this.m_tabGraphSelection.SelectedIndexChanged += new System.EventHandler(this.m_tabGraphSelection_SelectedIndexChanged);
            // 
            // tabPage
            // 
            this.tabPage.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage.Controls.Add(this.m_splitContainer_XAndY);
            this.tabPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPage.Location = new System.Drawing.Point(23, 4);
            this.tabPage.Name = "tabPage";
            this.tabPage.Size = new System.Drawing.Size(425, 228);
            this.tabPage.TabIndex = 0;
            this.tabPage.Text = "X and Y";
            // 
            // m_splitContainer_XAndY
            // 
            this.m_splitContainer_XAndY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_splitContainer_XAndY.Location = new System.Drawing.Point(0, 0);
            this.m_splitContainer_XAndY.Name = "m_splitContainer_XAndY";
            this.m_splitContainer_XAndY.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // m_splitContainer_XAndY.Panel1
            // 
            this.m_splitContainer_XAndY.Panel1.Controls.Add(this.m_chartPositionsX);
            // 
            // m_splitContainer_XAndY.Panel2
            // 
            this.m_splitContainer_XAndY.Panel2.Controls.Add(this.m_chartPositionsY);
            this.m_splitContainer_XAndY.Size = new System.Drawing.Size(425, 228);
            this.m_splitContainer_XAndY.SplitterDistance = 114;
            this.m_splitContainer_XAndY.TabIndex = 50;
            // 
            // m_chartPositionsX
            // 
            this.m_chartPositionsX.BackColor = System.Drawing.Color.Transparent;
            this.m_chartPositionsX.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.LeftRight;
            chartArea1.AlignmentOrientation = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentOrientations.Horizontal;
            chartArea1.Area3DStyle.PointGapDepth = 0;
            chartArea1.Area3DStyle.Rotation = 0;
            chartArea1.Area3DStyle.WallWidth = 10;
            chartArea1.AxisX.IsStartedFromZero = false;
            chartArea1.AxisX.LabelAutoFitMaxFontSize = 7;
            chartArea1.AxisX.LabelAutoFitMinFontSize = 7;
            chartArea1.AxisX.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisX.ScaleBreakStyle.CollapsibleSpaceThreshold = 10;
            chartArea1.AxisX.Title = "Time (sec)";
            chartArea1.AxisX.TitleForeColor = System.Drawing.SystemColors.ControlDarkDark;
            chartArea1.AxisY.LabelAutoFitMaxFontSize = 6;
            chartArea1.AxisY.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.Title = "Unit";
            chartArea1.AxisY.TitleForeColor = System.Drawing.SystemColors.ControlDarkDark;
            chartArea1.AxisY2.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.DashDot;
            chartArea1.BackColor = System.Drawing.Color.Transparent;
            chartArea1.IsSameFontSizeForAllAxes = true;
            chartArea1.Name = "Positions";
            this.m_chartPositionsX.ChartAreas.Add(chartArea1);
            this.m_chartPositionsX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_chartPositionsX.Location = new System.Drawing.Point(0, 0);
            this.m_chartPositionsX.Name = "m_chartPositionsX";
            this.m_chartPositionsX.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            this.m_chartPositionsX.PaletteCustomColors = new System.Drawing.Color[] {
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Lime};
            series1.ChartArea = "Positions";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            series1.MarkerColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            series1.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series1.Name = "X";
            this.m_chartPositionsX.Series.Add(series1);
            this.m_chartPositionsX.Size = new System.Drawing.Size(425, 114);
            this.m_chartPositionsX.TabIndex = 45;
            this.m_chartPositionsX.Text = "X";
            title1.BackColor = System.Drawing.Color.Transparent;
            title1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Left;
            title1.Name = "TitleX";
            title1.Text = "X";
            title1.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Horizontal;
            this.m_chartPositionsX.Titles.Add(title1);
            this.m_chartPositionsX.SelectionRangeChanged += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.CursorEventArgs>(this.m_chartPositionsX_SelectionRangeChanged);
            // 
            // m_chartPositionsY
            // 
            this.m_chartPositionsY.BackColor = System.Drawing.Color.Transparent;
            this.m_chartPositionsY.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.LeftRight;
            chartArea2.AlignmentOrientation = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentOrientations.Horizontal;
            chartArea2.Area3DStyle.PointDepth = 1000;
            chartArea2.Area3DStyle.PointGapDepth = 0;
            chartArea2.Area3DStyle.Rotation = 0;
            chartArea2.AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Seconds;
            chartArea2.AxisX.IsStartedFromZero = false;
            chartArea2.AxisX.LabelAutoFitMaxFontSize = 7;
            chartArea2.AxisX.LabelAutoFitMinFontSize = 7;
            chartArea2.AxisX.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea2.AxisX.LineColor = System.Drawing.Color.Silver;
            chartArea2.AxisX.MajorGrid.Enabled = false;
            chartArea2.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea2.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea2.AxisX.Title = "Time (sec)";
            chartArea2.AxisX.TitleForeColor = System.Drawing.SystemColors.ControlDarkDark;
            chartArea2.AxisY.LabelAutoFitMaxFontSize = 6;
            chartArea2.AxisY.LineColor = System.Drawing.Color.Silver;
            chartArea2.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea2.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea2.AxisY.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea2.AxisY.Title = "Unit";
            chartArea2.AxisY.TitleForeColor = System.Drawing.SystemColors.ControlDarkDark;
            chartArea2.AxisY2.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.DashDot;
            chartArea2.BackColor = System.Drawing.Color.Transparent;
            chartArea2.IsSameFontSizeForAllAxes = true;
            chartArea2.Name = "Positions";
            this.m_chartPositionsY.ChartAreas.Add(chartArea2);
            this.m_chartPositionsY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_chartPositionsY.Location = new System.Drawing.Point(0, 0);
            this.m_chartPositionsY.Name = "m_chartPositionsY";
            this.m_chartPositionsY.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            this.m_chartPositionsY.PaletteCustomColors = new System.Drawing.Color[] {
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Lime};
            series2.ChartArea = "Positions";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            series2.MarkerColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            series2.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series2.Name = "Y";
            this.m_chartPositionsY.Series.Add(series2);
            this.m_chartPositionsY.Size = new System.Drawing.Size(425, 110);
            this.m_chartPositionsY.TabIndex = 45;
            this.m_chartPositionsY.Text = "Y";
            title2.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Left;
            title2.Name = "TitleY";
            title2.Text = "Y";
            title2.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Horizontal;
            this.m_chartPositionsY.Titles.Add(title2);
            this.m_chartPositionsY.SelectionRangeChanged += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.CursorEventArgs>(this.m_chartPositionsY_SelectionRangeChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.m_chartXYClusterView);
            this.tabPage2.Location = new System.Drawing.Point(23, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(425, 228);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "X= f(Y)";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // m_chartXYClusterView
            // 
            this.m_chartXYClusterView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_chartXYClusterView.BackColor = System.Drawing.Color.Transparent;
            this.m_chartXYClusterView.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.VerticalCenter;
            chartArea3.AlignmentOrientation = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentOrientations.Horizontal;
            chartArea3.AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea3.AxisX.LabelAutoFitMaxFontSize = 6;
            chartArea3.AxisX.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea3.AxisX.LineColor = System.Drawing.Color.Silver;
            chartArea3.AxisX.MajorGrid.Interval = 0D;
            chartArea3.AxisX.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea3.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea3.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea3.AxisX.Maximum = 2000D;
            chartArea3.AxisX.Minimum = -2000D;
            chartArea3.AxisX.Title = "X";
            chartArea3.AxisX.TitleForeColor = System.Drawing.SystemColors.ControlDarkDark;
            chartArea3.AxisY.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea3.AxisY.LabelAutoFitMaxFontSize = 6;
            chartArea3.AxisY.LineColor = System.Drawing.Color.Silver;
            chartArea3.AxisY.MajorGrid.Interval = 0D;
            chartArea3.AxisY.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea3.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea3.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea3.AxisY.Maximum = 2000D;
            chartArea3.AxisY.Minimum = -2000D;
            chartArea3.AxisY.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea3.AxisY.Title = "Y";
            chartArea3.AxisY.TitleForeColor = System.Drawing.SystemColors.ControlDarkDark;
            chartArea3.AxisY2.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.DashDot;
            chartArea3.BackColor = System.Drawing.Color.Transparent;
            chartArea3.IsSameFontSizeForAllAxes = true;
            chartArea3.Name = "Positions";
            this.m_chartXYClusterView.ChartAreas.Add(chartArea3);
            this.m_chartXYClusterView.Location = new System.Drawing.Point(72, 0);
            this.m_chartXYClusterView.Name = "m_chartXYClusterView";
            this.m_chartXYClusterView.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            this.m_chartXYClusterView.PaletteCustomColors = new System.Drawing.Color[] {
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Lime};
            series3.ChartArea = "Positions";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            series3.MarkerColor = System.Drawing.Color.DimGray;
            series3.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series3.Name = "XY";
            this.m_chartXYClusterView.Series.Add(series3);
            this.m_chartXYClusterView.Size = new System.Drawing.Size(270, 228);
            this.m_chartXYClusterView.TabIndex = 46;
            this.m_chartXYClusterView.Text = "Cluster view";
            // 
            // m_tabPageXPSDataLogger
            // 
            this.m_tabPageXPSDataLogger.Controls.Add(this.labelXPSMessage);
            this.m_tabPageXPSDataLogger.Controls.Add(this.labelMessage);
            this.m_tabPageXPSDataLogger.Controls.Add(this.groupBoxAcquisitionXPS);
            this.m_tabPageXPSDataLogger.Location = new System.Drawing.Point(4, 4);
            this.m_tabPageXPSDataLogger.Name = "m_tabPageXPSDataLogger";
            this.m_tabPageXPSDataLogger.Padding = new System.Windows.Forms.Padding(3);
            this.m_tabPageXPSDataLogger.Size = new System.Drawing.Size(452, 295);
            this.m_tabPageXPSDataLogger.TabIndex = 1;
            this.m_tabPageXPSDataLogger.Text = "XPS Data Logger";
            this.m_tabPageXPSDataLogger.UseVisualStyleBackColor = true;
            // 
            // labelXPSMessage
            // 
            this.labelXPSMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelXPSMessage.AutoSize = true;
            this.labelXPSMessage.Location = new System.Drawing.Point(21, 192);
            this.labelXPSMessage.Name = "labelXPSMessage";
            this.labelXPSMessage.Size = new System.Drawing.Size(0, 13);
            this.labelXPSMessage.TabIndex = 51;
            // 
            // labelMessage
            // 
            this.labelMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMessage.AutoSize = true;
            this.labelMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMessage.Location = new System.Drawing.Point(21, 137);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(289, 13);
            this.labelMessage.TabIndex = 50;
            this.labelMessage.Text = "The acquisition result can be displayed with the XPS applet.";
            // 
            // groupBoxAcquisitionXPS
            // 
            this.groupBoxAcquisitionXPS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxAcquisitionXPS.Controls.Add(this.textBoxPeriod);
            this.groupBoxAcquisitionXPS.Controls.Add(this.textBoxNbPoints);
            this.groupBoxAcquisitionXPS.Controls.Add(this.buttonRunXPS);
            this.groupBoxAcquisitionXPS.Controls.Add(this.label6);
            this.groupBoxAcquisitionXPS.Controls.Add(this.label5);
            this.groupBoxAcquisitionXPS.Controls.Add(this.label3);
            this.groupBoxAcquisitionXPS.Controls.Add(this.comboBoxTriggerList);
            this.groupBoxAcquisitionXPS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxAcquisitionXPS.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxAcquisitionXPS.Location = new System.Drawing.Point(11, 12);
            this.groupBoxAcquisitionXPS.Name = "groupBoxAcquisitionXPS";
            this.groupBoxAcquisitionXPS.Size = new System.Drawing.Size(428, 115);
            this.groupBoxAcquisitionXPS.TabIndex = 49;
            this.groupBoxAcquisitionXPS.TabStop = false;
            this.groupBoxAcquisitionXPS.Text = "XPS Acquisition Configuration";
            // 
            // textBoxPeriod
            // 
            this.textBoxPeriod.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxPeriod.Location = new System.Drawing.Point(98, 79);
            this.textBoxPeriod.Name = "textBoxPeriod";
            this.textBoxPeriod.Size = new System.Drawing.Size(56, 20);
            this.textBoxPeriod.TabIndex = 2;
            this.textBoxPeriod.Text = "1";
            this.textBoxPeriod.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxNbPoints
            // 
            this.textBoxNbPoints.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxNbPoints.Location = new System.Drawing.Point(98, 53);
            this.textBoxNbPoints.Name = "textBoxNbPoints";
            this.textBoxNbPoints.Size = new System.Drawing.Size(56, 20);
            this.textBoxNbPoints.TabIndex = 2;
            this.textBoxNbPoints.Text = "100";
            this.textBoxNbPoints.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // buttonRunXPS
            // 
            this.buttonRunXPS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRunXPS.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonRunXPS.Location = new System.Drawing.Point(315, 23);
            this.buttonRunXPS.Name = "buttonRunXPS";
            this.buttonRunXPS.Size = new System.Drawing.Size(69, 23);
            this.buttonRunXPS.TabIndex = 44;
            this.buttonRunXPS.Text = "Run";
            this.buttonRunXPS.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonRunXPS.UseVisualStyleBackColor = true;
            this.buttonRunXPS.Click += new System.EventHandler(this.buttonRunXPS_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(15, 82);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Period (ms)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(15, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Nb points";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(15, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Trigger";
            // 
            // comboBoxTriggerList
            // 
            this.comboBoxTriggerList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxTriggerList.ForeColor = System.Drawing.SystemColors.ControlText;
            this.comboBoxTriggerList.FormattingEnabled = true;
            this.comboBoxTriggerList.Items.AddRange(new object[] {
            "Immediate",
            "Start on TRIG",
            "Synchronized on TRIG"});
            this.comboBoxTriggerList.Location = new System.Drawing.Point(98, 26);
            this.comboBoxTriggerList.Name = "comboBoxTriggerList";
            this.comboBoxTriggerList.Size = new System.Drawing.Size(201, 21);
            this.comboBoxTriggerList.TabIndex = 0;
            this.comboBoxTriggerList.SelectedIndexChanged += new System.EventHandler(this.comboBoxTriggerList_SelectedIndexChanged);
            // 
            // textBoxComment
            // 
            this.textBoxComment.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxComment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxComment.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxComment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxComment.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxComment.Location = new System.Drawing.Point(0, 0);
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new System.Drawing.Size(460, 13);
            this.textBoxComment.TabIndex = 48;
            this.textBoxComment.Text = "Type comment here";
            this.textBoxComment.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxComment.Enter += new System.EventHandler(this.textBoxComment_Enter);
            this.textBoxComment.Leave += new System.EventHandler(this.textBoxComment_Leave);
            // 
            // timerRefreshPositionsChartXPS
            // 
            this.timerRefreshPositionsChartXPS.Interval = 50;
            // 
            // saveFileDlg
            // 
            this.saveFileDlg.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            this.saveFileDlg.InitialDirectory = "C:\\Program Files\\Pelrevan\\Instrument Manager\\NSTRUCT\\Instruments";
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // AcquisitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_tabControlAcquisition);
            this.Controls.Add(this.textBoxComment);
            this.Name = "AcquisitionControl";
            this.Size = new System.Drawing.Size(460, 334);
            this.m_tabControlAcquisition.ResumeLayout(false);
            this.m_tabPageAcquisitionLDS.ResumeLayout(false);
            this.m_tabPageAcquisitionLDS.PerformLayout();
            this.m_tabGraphSelection.ResumeLayout(false);
            this.tabPage.ResumeLayout(false);
            this.m_splitContainer_XAndY.Panel1.ResumeLayout(false);
            this.m_splitContainer_XAndY.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer_XAndY)).EndInit();
            this.m_splitContainer_XAndY.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_chartPositionsX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chartPositionsY)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_chartXYClusterView)).EndInit();
            this.m_tabPageXPSDataLogger.ResumeLayout(false);
            this.m_tabPageXPSDataLogger.PerformLayout();
            this.groupBoxAcquisitionXPS.ResumeLayout(false);
            this.groupBoxAcquisitionXPS.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox m_textBoxPeriod;
        private System.Windows.Forms.TextBox m_textBoxNbPoints;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button buttonOneShot;
        private System.Windows.Forms.Button buttonRun;
        private System.Windows.Forms.Button buttonAcquisitionSave;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Timer timerRefreshPositionsChart;
        private System.Windows.Forms.TabControl m_tabControlAcquisition;
        private System.Windows.Forms.TabPage m_tabPageAcquisitionLDS;
        private System.Windows.Forms.TabPage m_tabPageXPSDataLogger;
        private System.Windows.Forms.TextBox textBoxPeriod;
        private System.Windows.Forms.TextBox textBoxNbPoints;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxTriggerList;
        private System.Windows.Forms.Button buttonRunXPS;
        private System.Windows.Forms.Timer timerRefreshPositionsChartXPS;
        private System.Windows.Forms.DataVisualization.Charting.Chart m_chartPositionsY;
        private System.Windows.Forms.DataVisualization.Charting.Chart m_chartPositionsX;
        private System.Windows.Forms.DataVisualization.Charting.Chart m_chartXYClusterView;
        private System.Windows.Forms.SaveFileDialog saveFileDlg;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.GroupBox groupBoxAcquisitionXPS;
        private System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Label labelXPSMessage;
        private System.Windows.Forms.TabControl m_tabGraphSelection;
        private System.Windows.Forms.TabPage tabPage;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.SplitContainer m_splitContainer_XAndY;
    }
}
