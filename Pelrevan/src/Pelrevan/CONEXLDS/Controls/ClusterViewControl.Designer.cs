namespace Pelrevan.CONEXLDS.Controls
{
	partial class ClusterViewControl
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
			this.m_chartPositionsXY = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.buttonClear = new System.Windows.Forms.Button();
			this.buttonZoomMoins = new System.Windows.Forms.Button();
			this.buttonZoomPlus = new System.Windows.Forms.Button();
			this.timerRefreshPositionsChart = new System.Windows.Forms.Timer(this.components);
			this.buttonSave = new System.Windows.Forms.Button();
			this.textBoxComment = new System.Windows.Forms.TextBox();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.trackBarVerticalZoom = new System.Windows.Forms.TrackBar();
			this.buttonFreeze = new System.Windows.Forms.Button();
			this.buttonReset = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_chartPositionsXY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarVerticalZoom)).BeginInit();
			this.SuspendLayout();
			// 
			// m_chartPositionsXY
			// 
			this.m_chartPositionsXY.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_chartPositionsXY.BackColor = System.Drawing.Color.Transparent;
			this.m_chartPositionsXY.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.LeftRight;
			this.m_chartPositionsXY.BorderlineColor = System.Drawing.Color.Transparent;
			chartArea1.AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
			chartArea1.AxisX.IsLabelAutoFit = false;
			chartArea1.AxisX.LabelAutoFitMaxFontSize = 7;
			chartArea1.AxisX.LabelAutoFitMinFontSize = 7;
			chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Arial", 7F);
			chartArea1.AxisX.LabelStyle.Interval = 0D;
			chartArea1.AxisX.LineColor = System.Drawing.Color.Transparent;
			chartArea1.AxisX.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
			chartArea1.AxisX.LineWidth = 0;
			chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Gray;
			chartArea1.AxisX.MajorTickMark.Enabled = false;
			chartArea1.AxisX.MajorTickMark.LineColor = System.Drawing.Color.Transparent;
			chartArea1.AxisX.MajorTickMark.TickMarkStyle = System.Windows.Forms.DataVisualization.Charting.TickMarkStyle.None;
			chartArea1.AxisX.ScaleBreakStyle.BreakLineStyle = System.Windows.Forms.DataVisualization.Charting.BreakLineStyle.None;
			chartArea1.AxisX.Title = "****** X (µrad) ******";
			chartArea1.AxisY.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
			chartArea1.AxisY.IsLabelAutoFit = false;
			chartArea1.AxisY.LabelAutoFitMaxFontSize = 7;
			chartArea1.AxisY.LabelAutoFitMinFontSize = 7;
			chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Arial", 7F);
			chartArea1.AxisY.LabelStyle.Interval = 0D;
			chartArea1.AxisY.LineColor = System.Drawing.Color.Transparent;
			chartArea1.AxisY.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
			chartArea1.AxisY.LineWidth = 0;
			chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Gray;
			chartArea1.AxisY.MajorTickMark.Enabled = false;
			chartArea1.AxisY.MajorTickMark.LineColor = System.Drawing.Color.Transparent;
			chartArea1.AxisY.MajorTickMark.TickMarkStyle = System.Windows.Forms.DataVisualization.Charting.TickMarkStyle.None;
			chartArea1.AxisY.ScaleBreakStyle.BreakLineStyle = System.Windows.Forms.DataVisualization.Charting.BreakLineStyle.None;
			chartArea1.AxisY.Title = "******* Y (µrad) *******";
			chartArea1.BackColor = System.Drawing.Color.Transparent;
			chartArea1.BorderColor = System.Drawing.Color.Transparent;
			chartArea1.BorderWidth = 0;
			chartArea1.InnerPlotPosition.Auto = false;
			chartArea1.InnerPlotPosition.Height = 85F;
			chartArea1.InnerPlotPosition.Width = 85F;
			chartArea1.InnerPlotPosition.X = 14F;
			chartArea1.InnerPlotPosition.Y = 3F;
			chartArea1.IsSameFontSizeForAllAxes = true;
			chartArea1.Name = "ChartArea1";
			this.m_chartPositionsXY.ChartAreas.Add(chartArea1);
			this.m_chartPositionsXY.Location = new System.Drawing.Point(130, 0);
			this.m_chartPositionsXY.Name = "m_chartPositionsXY";
			series1.BorderColor = System.Drawing.Color.Transparent;
			series1.ChartArea = "ChartArea1";
			series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
			series1.Color = System.Drawing.Color.Black;
			series1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			series1.Legend = "Legend1";
			series1.MarkerBorderColor = System.Drawing.Color.Black;
			series1.MarkerColor = System.Drawing.Color.Transparent;
			series1.MarkerSize = 4;
			series1.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
			series1.Name = "Positions";
			series2.BorderColor = System.Drawing.Color.Transparent;
			series2.ChartArea = "ChartArea1";
			series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series2.Color = System.Drawing.Color.Red;
			series2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			series2.Legend = "Legend1";
			series2.Name = "Zone1";
			series3.BorderColor = System.Drawing.Color.Transparent;
			series3.ChartArea = "ChartArea1";
			series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series3.Color = System.Drawing.Color.Red;
			series3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			series3.Legend = "Legend1";
			series3.Name = "Zone2";
			series4.ChartArea = "ChartArea1";
			series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series4.Color = System.Drawing.Color.Red;
			series4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			series4.Legend = "Legend1";
			series4.Name = "Zone3";
			series5.BorderColor = System.Drawing.Color.Red;
			series5.ChartArea = "ChartArea1";
			series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
			series5.Color = System.Drawing.Color.Red;
			series5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			series5.Legend = "Legend1";
			series5.MarkerBorderColor = System.Drawing.Color.Red;
			series5.MarkerColor = System.Drawing.Color.Red;
			series5.MarkerSize = 4;
			series5.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
			series5.Name = "CurrentPosition";
			this.m_chartPositionsXY.Series.Add(series1);
			this.m_chartPositionsXY.Series.Add(series2);
			this.m_chartPositionsXY.Series.Add(series3);
			this.m_chartPositionsXY.Series.Add(series4);
			this.m_chartPositionsXY.Series.Add(series5);
			this.m_chartPositionsXY.Size = new System.Drawing.Size(312, 315);
			this.m_chartPositionsXY.TabIndex = 44;
			this.m_chartPositionsXY.Text = "m_chartXY";
			// 
			// buttonClear
			// 
			this.buttonClear.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonClear.Location = new System.Drawing.Point(3, 4);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size(81, 23);
			this.buttonClear.TabIndex = 45;
			this.buttonClear.Text = "Clear";
			this.buttonClear.UseVisualStyleBackColor = true;
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			// 
			// buttonZoomMoins
			// 
			this.buttonZoomMoins.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonZoomMoins.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonZoomMoins.Location = new System.Drawing.Point(92, 240);
			this.buttonZoomMoins.Name = "buttonZoomMoins";
			this.buttonZoomMoins.Size = new System.Drawing.Size(17, 25);
			this.buttonZoomMoins.TabIndex = 45;
			this.buttonZoomMoins.Text = "-";
			this.buttonZoomMoins.UseVisualStyleBackColor = true;
			this.buttonZoomMoins.Click += new System.EventHandler(this.buttonZoomMoins_Click);
			// 
			// buttonZoomPlus
			// 
			this.buttonZoomPlus.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonZoomPlus.Location = new System.Drawing.Point(92, 21);
			this.buttonZoomPlus.Name = "buttonZoomPlus";
			this.buttonZoomPlus.Size = new System.Drawing.Size(17, 25);
			this.buttonZoomPlus.TabIndex = 45;
			this.buttonZoomPlus.Text = "+";
			this.buttonZoomPlus.UseVisualStyleBackColor = true;
			this.buttonZoomPlus.Click += new System.EventHandler(this.buttonZoomPlus_Click);
			// 
			// timerRefreshPositionsChart
			// 
			this.timerRefreshPositionsChart.Interval = 50;
			this.timerRefreshPositionsChart.Tick += new System.EventHandler(this.timerRefreshPositionsChart_Tick);
			// 
			// buttonSave
			// 
			this.buttonSave.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonSave.Location = new System.Drawing.Point(3, 59);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(81, 23);
			this.buttonSave.TabIndex = 45;
			this.buttonSave.Text = "Save";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// textBoxComment
			// 
			this.textBoxComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.textBoxComment.BackColor = System.Drawing.SystemColors.Control;
			this.textBoxComment.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxComment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxComment.Location = new System.Drawing.Point(3, 115);
			this.textBoxComment.Multiline = true;
			this.textBoxComment.Name = "textBoxComment";
			this.textBoxComment.Size = new System.Drawing.Size(83, 197);
			this.textBoxComment.TabIndex = 46;
			this.textBoxComment.Text = "Type comment here";
			this.textBoxComment.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxComment.Enter += new System.EventHandler(this.textBoxComment_Enter);
			this.textBoxComment.Leave += new System.EventHandler(this.textBoxComment_Leave);
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
			// 
			// trackBarVerticalZoom
			// 
			this.trackBarVerticalZoom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.trackBarVerticalZoom.Location = new System.Drawing.Point(89, 44);
			this.trackBarVerticalZoom.Maximum = 12;
			this.trackBarVerticalZoom.Minimum = 1;
			this.trackBarVerticalZoom.Name = "trackBarVerticalZoom";
			this.trackBarVerticalZoom.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBarVerticalZoom.Size = new System.Drawing.Size(45, 199);
			this.trackBarVerticalZoom.TabIndex = 47;
			this.trackBarVerticalZoom.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarVerticalZoom.Value = 1;
			this.trackBarVerticalZoom.ValueChanged += new System.EventHandler(this.trackBarVerticalZoom_ValueChanged);
			// 
			// buttonFreeze
			// 
			this.buttonFreeze.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonFreeze.Location = new System.Drawing.Point(3, 31);
			this.buttonFreeze.Name = "buttonFreeze";
			this.buttonFreeze.Size = new System.Drawing.Size(81, 23);
			this.buttonFreeze.TabIndex = 45;
			this.buttonFreeze.Text = "Freeze";
			this.buttonFreeze.UseVisualStyleBackColor = true;
			this.buttonFreeze.Click += new System.EventHandler(this.buttonFreeze_Click);
			// 
			// buttonReset
			// 
			this.buttonReset.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonReset.Location = new System.Drawing.Point(3, 86);
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.Size = new System.Drawing.Size(81, 23);
			this.buttonReset.TabIndex = 45;
			this.buttonReset.Text = "Reset zoom";
			this.buttonReset.UseVisualStyleBackColor = true;
			this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
			// 
			// ClusterViewControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.buttonZoomPlus);
			this.Controls.Add(this.buttonZoomMoins);
			this.Controls.Add(this.trackBarVerticalZoom);
			this.Controls.Add(this.m_chartPositionsXY);
			this.Controls.Add(this.buttonReset);
			this.Controls.Add(this.textBoxComment);
			this.Controls.Add(this.buttonFreeze);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonClear);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Name = "ClusterViewControl";
			this.Size = new System.Drawing.Size(442, 315);
			((System.ComponentModel.ISupportInitialize)(this.m_chartPositionsXY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarVerticalZoom)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.DataVisualization.Charting.Chart m_chartPositionsXY;
		private System.Windows.Forms.Button buttonClear;
		private System.Windows.Forms.Button buttonZoomMoins;
		private System.Windows.Forms.Button buttonZoomPlus;
		private System.Windows.Forms.Timer timerRefreshPositionsChart;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.TextBox textBoxComment;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.TrackBar trackBarVerticalZoom;
		private System.Windows.Forms.Button buttonFreeze;
		private System.Windows.Forms.Button buttonReset;
	}
}
