namespace Pelrevan.CONEXLDS.Controls
{
    partial class CalibrationControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelLastCalibrationDate = new System.Windows.Forms.Label();
            this.labelNextRecommendedCalibrationDate = new System.Windows.Forms.Label();
            this.LastCalibrationDate = new System.Windows.Forms.TextBox();
            this.NextRecommendedCalibrationDate = new System.Windows.Forms.TextBox();
            this.groupBoxCalibrationInformation = new System.Windows.Forms.GroupBox();
            this.ReferenceAngle = new System.Windows.Forms.TextBox();
            this.labelReferenceAngle = new System.Windows.Forms.Label();
            this.buttonGetPositions1 = new System.Windows.Forms.Button();
            this.PositionX1 = new System.Windows.Forms.TextBox();
            this.PositionY1 = new System.Windows.Forms.TextBox();
            this.PositionX2 = new System.Windows.Forms.TextBox();
            this.PositionY2 = new System.Windows.Forms.TextBox();
            this.PositionX3 = new System.Windows.Forms.TextBox();
            this.PositionY3 = new System.Windows.Forms.TextBox();
            this.PositionX4 = new System.Windows.Forms.TextBox();
            this.PositionY4 = new System.Windows.Forms.TextBox();
            this.labelPosition1 = new System.Windows.Forms.Label();
            this.labelPosition2 = new System.Windows.Forms.Label();
            this.labelPosition3 = new System.Windows.Forms.Label();
            this.labelError = new System.Windows.Forms.Label();
            this.labelAngularPosY = new System.Windows.Forms.Label();
            this.labelAngularPosX = new System.Windows.Forms.Label();
            this.groupBoxPerformanceVerification = new System.Windows.Forms.GroupBox();
            this.labelPercent = new System.Windows.Forms.Label();
            this.groupBoxCurrentAngularPositions = new System.Windows.Forms.GroupBox();
            this.labelCalibrationEnd = new System.Windows.Forms.Label();
            this.labelCalibrationStep1 = new System.Windows.Forms.Label();
            this.buttonNext = new System.Windows.Forms.Button();
            this.labelPosition4 = new System.Windows.Forms.Label();
            this.buttonGetPositions4 = new System.Windows.Forms.Button();
            this.buttonGetPositions3 = new System.Windows.Forms.Button();
            this.buttonGetPositions2 = new System.Windows.Forms.Button();
            this.stateLedControllerStatus = new Pelrevan.CONEXLDS.AppletToolBox.StateLed();
            this.groupBoxExpectedAngularPositions = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelExpectedAngularPosX = new System.Windows.Forms.Label();
            this.labelExpectedAngularPosY = new System.Windows.Forms.Label();
            this.ExpectedPositionY4 = new System.Windows.Forms.TextBox();
            this.ExpectedPositionX4 = new System.Windows.Forms.TextBox();
            this.ExpectedPositionY3 = new System.Windows.Forms.TextBox();
            this.ExpectedPositionX3 = new System.Windows.Forms.TextBox();
            this.ExpectedPositionY2 = new System.Windows.Forms.TextBox();
            this.ExpectedPositionX2 = new System.Windows.Forms.TextBox();
            this.ExpectedPositionY1 = new System.Windows.Forms.TextBox();
            this.ExpectedPositionX1 = new System.Windows.Forms.TextBox();
            this.buttonCalibrationStart = new System.Windows.Forms.Button();
            this.ErrorY = new System.Windows.Forms.TextBox();
            this.ErrorX = new System.Windows.Forms.TextBox();
            this.labelResultMessage = new System.Windows.Forms.Label();
            this.timerPositionUpdating = new System.Windows.Forms.Timer( this.components );
            this.textBoxCoefX = new System.Windows.Forms.TextBox();
            this.textBoxCoefY = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBoxCalibrationInformation.SuspendLayout();
            this.groupBoxPerformanceVerification.SuspendLayout();
            this.groupBoxCurrentAngularPositions.SuspendLayout();
            this.groupBoxExpectedAngularPositions.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelLastCalibrationDate
            // 
            this.labelLastCalibrationDate.AutoSize = true;
            this.labelLastCalibrationDate.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelLastCalibrationDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelLastCalibrationDate.Location = new System.Drawing.Point( 8, 25 );
            this.labelLastCalibrationDate.Name = "labelLastCalibrationDate";
            this.labelLastCalibrationDate.Size = new System.Drawing.Size( 102, 13 );
            this.labelLastCalibrationDate.TabIndex = 0;
            this.labelLastCalibrationDate.Text = "Last calibration date";
            // 
            // labelNextRecommendedCalibrationDate
            // 
            this.labelNextRecommendedCalibrationDate.AutoSize = true;
            this.labelNextRecommendedCalibrationDate.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelNextRecommendedCalibrationDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelNextRecommendedCalibrationDate.Location = new System.Drawing.Point( 8, 47 );
            this.labelNextRecommendedCalibrationDate.Name = "labelNextRecommendedCalibrationDate";
            this.labelNextRecommendedCalibrationDate.Size = new System.Drawing.Size( 174, 13 );
            this.labelNextRecommendedCalibrationDate.TabIndex = 0;
            this.labelNextRecommendedCalibrationDate.Text = "Next recommended calibration date";
            // 
            // LastCalibrationDate
            // 
            this.LastCalibrationDate.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.LastCalibrationDate.Location = new System.Drawing.Point( 189, 20 );
            this.LastCalibrationDate.Name = "LastCalibrationDate";
            this.LastCalibrationDate.Size = new System.Drawing.Size( 86, 20 );
            this.LastCalibrationDate.TabIndex = 1;
            this.LastCalibrationDate.Text = "09-09-2011";
            this.LastCalibrationDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // NextRecommendedCalibrationDate
            // 
            this.NextRecommendedCalibrationDate.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.NextRecommendedCalibrationDate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.NextRecommendedCalibrationDate.Location = new System.Drawing.Point( 189, 42 );
            this.NextRecommendedCalibrationDate.Name = "NextRecommendedCalibrationDate";
            this.NextRecommendedCalibrationDate.Size = new System.Drawing.Size( 86, 20 );
            this.NextRecommendedCalibrationDate.TabIndex = 1;
            this.NextRecommendedCalibrationDate.Text = "00/00/0000";
            this.NextRecommendedCalibrationDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBoxCalibrationInformation
            // 
            this.groupBoxCalibrationInformation.Controls.Add( this.ReferenceAngle );
            this.groupBoxCalibrationInformation.Controls.Add( this.NextRecommendedCalibrationDate );
            this.groupBoxCalibrationInformation.Controls.Add( this.LastCalibrationDate );
            this.groupBoxCalibrationInformation.Controls.Add( this.labelNextRecommendedCalibrationDate );
            this.groupBoxCalibrationInformation.Controls.Add( this.labelLastCalibrationDate );
            this.groupBoxCalibrationInformation.Controls.Add( this.labelReferenceAngle );
            this.groupBoxCalibrationInformation.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.groupBoxCalibrationInformation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxCalibrationInformation.Location = new System.Drawing.Point( 5, 0 );
            this.groupBoxCalibrationInformation.Name = "groupBoxCalibrationInformation";
            this.groupBoxCalibrationInformation.Size = new System.Drawing.Size( 295, 97 );
            this.groupBoxCalibrationInformation.TabIndex = 3;
            this.groupBoxCalibrationInformation.TabStop = false;
            this.groupBoxCalibrationInformation.Text = "Calibration Information";
            // 
            // ReferenceAngle
            // 
            this.ReferenceAngle.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.ReferenceAngle.Location = new System.Drawing.Point( 189, 65 );
            this.ReferenceAngle.Name = "ReferenceAngle";
            this.ReferenceAngle.Size = new System.Drawing.Size( 86, 20 );
            this.ReferenceAngle.TabIndex = 1;
            this.ReferenceAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelReferenceAngle
            // 
            this.labelReferenceAngle.AutoSize = true;
            this.labelReferenceAngle.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelReferenceAngle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelReferenceAngle.Location = new System.Drawing.Point( 8, 69 );
            this.labelReferenceAngle.Name = "labelReferenceAngle";
            this.labelReferenceAngle.Size = new System.Drawing.Size( 175, 13 );
            this.labelReferenceAngle.TabIndex = 5;
            this.labelReferenceAngle.Text = "CONEX-LDS-VER Reference angle";
            // 
            // buttonGetPositions1
            // 
            this.buttonGetPositions1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonGetPositions1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.buttonGetPositions1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonGetPositions1.Location = new System.Drawing.Point( 170, 33 );
            this.buttonGetPositions1.Name = "buttonGetPositions1";
            this.buttonGetPositions1.Size = new System.Drawing.Size( 86, 23 );
            this.buttonGetPositions1.TabIndex = 2;
            this.buttonGetPositions1.Text = "Get positions";
            this.buttonGetPositions1.UseVisualStyleBackColor = true;
            this.buttonGetPositions1.Visible = false;
            this.buttonGetPositions1.Click += new System.EventHandler( this.buttonGetPositions1_Click );
            // 
            // PositionX1
            // 
            this.PositionX1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.PositionX1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.PositionX1.Location = new System.Drawing.Point( 28, 35 );
            this.PositionX1.Name = "PositionX1";
            this.PositionX1.ReadOnly = true;
            this.PositionX1.Size = new System.Drawing.Size( 64, 20 );
            this.PositionX1.TabIndex = 4;
            this.PositionX1.Visible = false;
            // 
            // PositionY1
            // 
            this.PositionY1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.PositionY1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.PositionY1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.PositionY1.Location = new System.Drawing.Point( 98, 35 );
            this.PositionY1.Name = "PositionY1";
            this.PositionY1.ReadOnly = true;
            this.PositionY1.Size = new System.Drawing.Size( 64, 20 );
            this.PositionY1.TabIndex = 4;
            this.PositionY1.Visible = false;
            // 
            // PositionX2
            // 
            this.PositionX2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.PositionX2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.PositionX2.Location = new System.Drawing.Point( 28, 59 );
            this.PositionX2.Name = "PositionX2";
            this.PositionX2.ReadOnly = true;
            this.PositionX2.Size = new System.Drawing.Size( 64, 20 );
            this.PositionX2.TabIndex = 4;
            this.PositionX2.Visible = false;
            // 
            // PositionY2
            // 
            this.PositionY2.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.PositionY2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.PositionY2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.PositionY2.Location = new System.Drawing.Point( 98, 59 );
            this.PositionY2.Name = "PositionY2";
            this.PositionY2.ReadOnly = true;
            this.PositionY2.Size = new System.Drawing.Size( 64, 20 );
            this.PositionY2.TabIndex = 4;
            this.PositionY2.Visible = false;
            // 
            // PositionX3
            // 
            this.PositionX3.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.PositionX3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.PositionX3.Location = new System.Drawing.Point( 28, 84 );
            this.PositionX3.Name = "PositionX3";
            this.PositionX3.ReadOnly = true;
            this.PositionX3.Size = new System.Drawing.Size( 64, 20 );
            this.PositionX3.TabIndex = 4;
            this.PositionX3.Visible = false;
            // 
            // PositionY3
            // 
            this.PositionY3.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.PositionY3.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.PositionY3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.PositionY3.Location = new System.Drawing.Point( 98, 84 );
            this.PositionY3.Name = "PositionY3";
            this.PositionY3.ReadOnly = true;
            this.PositionY3.Size = new System.Drawing.Size( 64, 20 );
            this.PositionY3.TabIndex = 4;
            this.PositionY3.Visible = false;
            // 
            // PositionX4
            // 
            this.PositionX4.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.PositionX4.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.PositionX4.Location = new System.Drawing.Point( 28, 109 );
            this.PositionX4.Name = "PositionX4";
            this.PositionX4.ReadOnly = true;
            this.PositionX4.Size = new System.Drawing.Size( 64, 20 );
            this.PositionX4.TabIndex = 4;
            this.PositionX4.Visible = false;
            // 
            // PositionY4
            // 
            this.PositionY4.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.PositionY4.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.PositionY4.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.PositionY4.Location = new System.Drawing.Point( 98, 109 );
            this.PositionY4.Name = "PositionY4";
            this.PositionY4.ReadOnly = true;
            this.PositionY4.Size = new System.Drawing.Size( 64, 20 );
            this.PositionY4.TabIndex = 4;
            this.PositionY4.Visible = false;
            // 
            // labelPosition1
            // 
            this.labelPosition1.AutoSize = true;
            this.labelPosition1.Font = new System.Drawing.Font( "Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelPosition1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPosition1.Location = new System.Drawing.Point( 8, 37 );
            this.labelPosition1.Name = "labelPosition1";
            this.labelPosition1.Size = new System.Drawing.Size( 17, 15 );
            this.labelPosition1.TabIndex = 5;
            this.labelPosition1.Text = "#1";
            this.labelPosition1.Visible = false;
            // 
            // labelPosition2
            // 
            this.labelPosition2.AutoSize = true;
            this.labelPosition2.Font = new System.Drawing.Font( "Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelPosition2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPosition2.Location = new System.Drawing.Point( 8, 62 );
            this.labelPosition2.Name = "labelPosition2";
            this.labelPosition2.Size = new System.Drawing.Size( 17, 15 );
            this.labelPosition2.TabIndex = 5;
            this.labelPosition2.Text = "#2";
            this.labelPosition2.Visible = false;
            // 
            // labelPosition3
            // 
            this.labelPosition3.AutoSize = true;
            this.labelPosition3.Font = new System.Drawing.Font( "Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelPosition3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPosition3.Location = new System.Drawing.Point( 8, 87 );
            this.labelPosition3.Name = "labelPosition3";
            this.labelPosition3.Size = new System.Drawing.Size( 17, 15 );
            this.labelPosition3.TabIndex = 5;
            this.labelPosition3.Text = "#3";
            this.labelPosition3.Visible = false;
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.labelError.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelError.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelError.Location = new System.Drawing.Point( 175, 188 );
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size( 29, 13 );
            this.labelError.TabIndex = 5;
            this.labelError.Text = "Error";
            this.labelError.Visible = false;
            // 
            // labelAngularPosY
            // 
            this.labelAngularPosY.AutoSize = true;
            this.labelAngularPosY.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelAngularPosY.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelAngularPosY.Location = new System.Drawing.Point( 123, 21 );
            this.labelAngularPosY.Name = "labelAngularPosY";
            this.labelAngularPosY.Size = new System.Drawing.Size( 14, 13 );
            this.labelAngularPosY.TabIndex = 5;
            this.labelAngularPosY.Text = "Y";
            this.labelAngularPosY.Visible = false;
            // 
            // labelAngularPosX
            // 
            this.labelAngularPosX.AutoSize = true;
            this.labelAngularPosX.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelAngularPosX.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelAngularPosX.Location = new System.Drawing.Point( 55, 21 );
            this.labelAngularPosX.Name = "labelAngularPosX";
            this.labelAngularPosX.Size = new System.Drawing.Size( 14, 13 );
            this.labelAngularPosX.TabIndex = 5;
            this.labelAngularPosX.Text = "X";
            this.labelAngularPosX.Visible = false;
            // 
            // groupBoxPerformanceVerification
            // 
            this.groupBoxPerformanceVerification.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.groupBoxPerformanceVerification.Controls.Add( this.labelPercent );
            this.groupBoxPerformanceVerification.Controls.Add( this.groupBoxCurrentAngularPositions );
            this.groupBoxPerformanceVerification.Controls.Add( this.stateLedControllerStatus );
            this.groupBoxPerformanceVerification.Controls.Add( this.groupBoxExpectedAngularPositions );
            this.groupBoxPerformanceVerification.Controls.Add( this.labelError );
            this.groupBoxPerformanceVerification.Controls.Add( this.buttonCalibrationStart );
            this.groupBoxPerformanceVerification.Controls.Add( this.ErrorY );
            this.groupBoxPerformanceVerification.Controls.Add( this.ErrorX );
            this.groupBoxPerformanceVerification.Controls.Add( this.labelResultMessage );
            this.groupBoxPerformanceVerification.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.groupBoxPerformanceVerification.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxPerformanceVerification.Location = new System.Drawing.Point( 5, 100 );
            this.groupBoxPerformanceVerification.Name = "groupBoxPerformanceVerification";
            this.groupBoxPerformanceVerification.Size = new System.Drawing.Size( 452, 233 );
            this.groupBoxPerformanceVerification.TabIndex = 6;
            this.groupBoxPerformanceVerification.TabStop = false;
            this.groupBoxPerformanceVerification.Text = "Performance verification";
            // 
            // labelPercent
            // 
            this.labelPercent.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.labelPercent.AutoSize = true;
            this.labelPercent.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelPercent.Location = new System.Drawing.Point( 349, 189 );
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size( 15, 13 );
            this.labelPercent.TabIndex = 37;
            this.labelPercent.Text = "%";
            this.labelPercent.Visible = false;
            // 
            // groupBoxCurrentAngularPositions
            // 
            this.groupBoxCurrentAngularPositions.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.groupBoxCurrentAngularPositions.Controls.Add( this.labelCalibrationEnd );
            this.groupBoxCurrentAngularPositions.Controls.Add( this.labelCalibrationStep1 );
            this.groupBoxCurrentAngularPositions.Controls.Add( this.buttonNext );
            this.groupBoxCurrentAngularPositions.Controls.Add( this.labelPosition4 );
            this.groupBoxCurrentAngularPositions.Controls.Add( this.labelPosition3 );
            this.groupBoxCurrentAngularPositions.Controls.Add( this.labelPosition2 );
            this.groupBoxCurrentAngularPositions.Controls.Add( this.labelAngularPosX );
            this.groupBoxCurrentAngularPositions.Controls.Add( this.labelAngularPosY );
            this.groupBoxCurrentAngularPositions.Controls.Add( this.labelPosition1 );
            this.groupBoxCurrentAngularPositions.Controls.Add( this.PositionY4 );
            this.groupBoxCurrentAngularPositions.Controls.Add( this.PositionX4 );
            this.groupBoxCurrentAngularPositions.Controls.Add( this.PositionY3 );
            this.groupBoxCurrentAngularPositions.Controls.Add( this.PositionX3 );
            this.groupBoxCurrentAngularPositions.Controls.Add( this.PositionY2 );
            this.groupBoxCurrentAngularPositions.Controls.Add( this.PositionX2 );
            this.groupBoxCurrentAngularPositions.Controls.Add( this.PositionY1 );
            this.groupBoxCurrentAngularPositions.Controls.Add( this.PositionX1 );
            this.groupBoxCurrentAngularPositions.Controls.Add( this.buttonGetPositions4 );
            this.groupBoxCurrentAngularPositions.Controls.Add( this.buttonGetPositions3 );
            this.groupBoxCurrentAngularPositions.Controls.Add( this.buttonGetPositions2 );
            this.groupBoxCurrentAngularPositions.Controls.Add( this.buttonGetPositions1 );
            this.groupBoxCurrentAngularPositions.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.groupBoxCurrentAngularPositions.Location = new System.Drawing.Point( 179, 22 );
            this.groupBoxCurrentAngularPositions.Name = "groupBoxCurrentAngularPositions";
            this.groupBoxCurrentAngularPositions.Size = new System.Drawing.Size( 263, 152 );
            this.groupBoxCurrentAngularPositions.TabIndex = 36;
            this.groupBoxCurrentAngularPositions.TabStop = false;
            this.groupBoxCurrentAngularPositions.Text = "Current angular positions";
            this.groupBoxCurrentAngularPositions.Visible = false;
            // 
            // labelCalibrationEnd
            // 
            this.labelCalibrationEnd.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.labelCalibrationEnd.AutoSize = true;
            this.labelCalibrationEnd.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelCalibrationEnd.Location = new System.Drawing.Point( 167, 14 );
            this.labelCalibrationEnd.Name = "labelCalibrationEnd";
            this.labelCalibrationEnd.Size = new System.Drawing.Size( 29, 13 );
            this.labelCalibrationEnd.TabIndex = 6;
            this.labelCalibrationEnd.Text = "End";
            // 
            // labelCalibrationStep1
            // 
            this.labelCalibrationStep1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.labelCalibrationStep1.AutoSize = true;
            this.labelCalibrationStep1.Location = new System.Drawing.Point( 6, 23 );
            this.labelCalibrationStep1.Name = "labelCalibrationStep1";
            this.labelCalibrationStep1.Size = new System.Drawing.Size( 35, 13 );
            this.labelCalibrationStep1.TabIndex = 6;
            this.labelCalibrationStep1.Text = "Step1";
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonNext.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.buttonNext.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonNext.Location = new System.Drawing.Point( 87, 109 );
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size( 77, 23 );
            this.buttonNext.TabIndex = 2;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler( this.buttonNext_Click );
            // 
            // labelPosition4
            // 
            this.labelPosition4.AutoSize = true;
            this.labelPosition4.Font = new System.Drawing.Font( "Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelPosition4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPosition4.Location = new System.Drawing.Point( 8, 112 );
            this.labelPosition4.Name = "labelPosition4";
            this.labelPosition4.Size = new System.Drawing.Size( 17, 15 );
            this.labelPosition4.TabIndex = 5;
            this.labelPosition4.Text = "#4";
            this.labelPosition4.Visible = false;
            // 
            // buttonGetPositions4
            // 
            this.buttonGetPositions4.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonGetPositions4.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.buttonGetPositions4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonGetPositions4.Location = new System.Drawing.Point( 170, 109 );
            this.buttonGetPositions4.Name = "buttonGetPositions4";
            this.buttonGetPositions4.Size = new System.Drawing.Size( 86, 23 );
            this.buttonGetPositions4.TabIndex = 2;
            this.buttonGetPositions4.Text = "Get positions";
            this.buttonGetPositions4.UseVisualStyleBackColor = true;
            this.buttonGetPositions4.Visible = false;
            this.buttonGetPositions4.Click += new System.EventHandler( this.buttonGetPositions4_Click );
            // 
            // buttonGetPositions3
            // 
            this.buttonGetPositions3.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonGetPositions3.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.buttonGetPositions3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonGetPositions3.Location = new System.Drawing.Point( 170, 84 );
            this.buttonGetPositions3.Name = "buttonGetPositions3";
            this.buttonGetPositions3.Size = new System.Drawing.Size( 86, 23 );
            this.buttonGetPositions3.TabIndex = 2;
            this.buttonGetPositions3.Text = "Get positions";
            this.buttonGetPositions3.UseVisualStyleBackColor = true;
            this.buttonGetPositions3.Visible = false;
            this.buttonGetPositions3.Click += new System.EventHandler( this.buttonGetPositions3_Click );
            // 
            // buttonGetPositions2
            // 
            this.buttonGetPositions2.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonGetPositions2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.buttonGetPositions2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonGetPositions2.Location = new System.Drawing.Point( 170, 58 );
            this.buttonGetPositions2.Name = "buttonGetPositions2";
            this.buttonGetPositions2.Size = new System.Drawing.Size( 86, 23 );
            this.buttonGetPositions2.TabIndex = 2;
            this.buttonGetPositions2.Text = "Get positions";
            this.buttonGetPositions2.UseVisualStyleBackColor = true;
            this.buttonGetPositions2.Visible = false;
            this.buttonGetPositions2.Click += new System.EventHandler( this.buttonGetPositions2_Click );
            // 
            // stateLedControllerStatus
            // 
            this.stateLedControllerStatus.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.stateLedControllerStatus.BlinkInterval = System.TimeSpan.Parse( "00:00:00.5000000" );
            this.stateLedControllerStatus.Location = new System.Drawing.Point( 390, 183 );
            this.stateLedControllerStatus.Name = "stateLedControllerStatus";
            this.stateLedControllerStatus.OffColor = System.Drawing.Color.Empty;
            this.stateLedControllerStatus.OnColor = System.Drawing.Color.Empty;
            this.stateLedControllerStatus.Size = new System.Drawing.Size( 25, 25 );
            this.stateLedControllerStatus.TabIndex = 32;
            this.stateLedControllerStatus.Visible = false;
            // 
            // groupBoxExpectedAngularPositions
            // 
            this.groupBoxExpectedAngularPositions.Controls.Add( this.label1 );
            this.groupBoxExpectedAngularPositions.Controls.Add( this.label2 );
            this.groupBoxExpectedAngularPositions.Controls.Add( this.label3 );
            this.groupBoxExpectedAngularPositions.Controls.Add( this.label4 );
            this.groupBoxExpectedAngularPositions.Controls.Add( this.labelExpectedAngularPosX );
            this.groupBoxExpectedAngularPositions.Controls.Add( this.labelExpectedAngularPosY );
            this.groupBoxExpectedAngularPositions.Controls.Add( this.ExpectedPositionY4 );
            this.groupBoxExpectedAngularPositions.Controls.Add( this.ExpectedPositionX4 );
            this.groupBoxExpectedAngularPositions.Controls.Add( this.ExpectedPositionY3 );
            this.groupBoxExpectedAngularPositions.Controls.Add( this.ExpectedPositionX3 );
            this.groupBoxExpectedAngularPositions.Controls.Add( this.ExpectedPositionY2 );
            this.groupBoxExpectedAngularPositions.Controls.Add( this.ExpectedPositionX2 );
            this.groupBoxExpectedAngularPositions.Controls.Add( this.ExpectedPositionY1 );
            this.groupBoxExpectedAngularPositions.Controls.Add( this.ExpectedPositionX1 );
            this.groupBoxExpectedAngularPositions.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.groupBoxExpectedAngularPositions.Location = new System.Drawing.Point( 9, 22 );
            this.groupBoxExpectedAngularPositions.Name = "groupBoxExpectedAngularPositions";
            this.groupBoxExpectedAngularPositions.Size = new System.Drawing.Size( 159, 152 );
            this.groupBoxExpectedAngularPositions.TabIndex = 34;
            this.groupBoxExpectedAngularPositions.TabStop = false;
            this.groupBoxExpectedAngularPositions.Text = "Expected angular positions";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font( "Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point( 6, 112 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 17, 15 );
            this.label1.TabIndex = 8;
            this.label1.Text = "#4";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font( "Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point( 6, 87 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 17, 15 );
            this.label2.TabIndex = 9;
            this.label2.Text = "#3";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font( "Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point( 6, 62 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 17, 15 );
            this.label3.TabIndex = 6;
            this.label3.Text = "#2";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font( "Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point( 6, 37 );
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size( 17, 15 );
            this.label4.TabIndex = 7;
            this.label4.Text = "#1";
            // 
            // labelExpectedAngularPosX
            // 
            this.labelExpectedAngularPosX.AutoSize = true;
            this.labelExpectedAngularPosX.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelExpectedAngularPosX.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelExpectedAngularPosX.Location = new System.Drawing.Point( 47, 21 );
            this.labelExpectedAngularPosX.Name = "labelExpectedAngularPosX";
            this.labelExpectedAngularPosX.Size = new System.Drawing.Size( 14, 13 );
            this.labelExpectedAngularPosX.TabIndex = 5;
            this.labelExpectedAngularPosX.Text = "X";
            // 
            // labelExpectedAngularPosY
            // 
            this.labelExpectedAngularPosY.AutoSize = true;
            this.labelExpectedAngularPosY.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelExpectedAngularPosY.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelExpectedAngularPosY.Location = new System.Drawing.Point( 113, 21 );
            this.labelExpectedAngularPosY.Name = "labelExpectedAngularPosY";
            this.labelExpectedAngularPosY.Size = new System.Drawing.Size( 14, 13 );
            this.labelExpectedAngularPosY.TabIndex = 5;
            this.labelExpectedAngularPosY.Text = "Y";
            // 
            // ExpectedPositionY4
            // 
            this.ExpectedPositionY4.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ExpectedPositionY4.Location = new System.Drawing.Point( 89, 109 );
            this.ExpectedPositionY4.Name = "ExpectedPositionY4";
            this.ExpectedPositionY4.ReadOnly = true;
            this.ExpectedPositionY4.Size = new System.Drawing.Size( 61, 20 );
            this.ExpectedPositionY4.TabIndex = 4;
            this.ExpectedPositionY4.Text = "0";
            this.ExpectedPositionY4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ExpectedPositionX4
            // 
            this.ExpectedPositionX4.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ExpectedPositionX4.Location = new System.Drawing.Point( 24, 109 );
            this.ExpectedPositionX4.Name = "ExpectedPositionX4";
            this.ExpectedPositionX4.ReadOnly = true;
            this.ExpectedPositionX4.Size = new System.Drawing.Size( 61, 20 );
            this.ExpectedPositionX4.TabIndex = 4;
            this.ExpectedPositionX4.Text = "0";
            this.ExpectedPositionX4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ExpectedPositionY3
            // 
            this.ExpectedPositionY3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ExpectedPositionY3.Location = new System.Drawing.Point( 89, 84 );
            this.ExpectedPositionY3.Name = "ExpectedPositionY3";
            this.ExpectedPositionY3.ReadOnly = true;
            this.ExpectedPositionY3.Size = new System.Drawing.Size( 61, 20 );
            this.ExpectedPositionY3.TabIndex = 4;
            this.ExpectedPositionY3.Text = "0";
            this.ExpectedPositionY3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ExpectedPositionX3
            // 
            this.ExpectedPositionX3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ExpectedPositionX3.Location = new System.Drawing.Point( 24, 84 );
            this.ExpectedPositionX3.Name = "ExpectedPositionX3";
            this.ExpectedPositionX3.ReadOnly = true;
            this.ExpectedPositionX3.Size = new System.Drawing.Size( 61, 20 );
            this.ExpectedPositionX3.TabIndex = 4;
            this.ExpectedPositionX3.Text = "0";
            this.ExpectedPositionX3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ExpectedPositionY2
            // 
            this.ExpectedPositionY2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ExpectedPositionY2.Location = new System.Drawing.Point( 89, 59 );
            this.ExpectedPositionY2.Name = "ExpectedPositionY2";
            this.ExpectedPositionY2.ReadOnly = true;
            this.ExpectedPositionY2.Size = new System.Drawing.Size( 61, 20 );
            this.ExpectedPositionY2.TabIndex = 4;
            this.ExpectedPositionY2.Text = "0";
            this.ExpectedPositionY2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ExpectedPositionX2
            // 
            this.ExpectedPositionX2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ExpectedPositionX2.Location = new System.Drawing.Point( 24, 59 );
            this.ExpectedPositionX2.Name = "ExpectedPositionX2";
            this.ExpectedPositionX2.ReadOnly = true;
            this.ExpectedPositionX2.Size = new System.Drawing.Size( 61, 20 );
            this.ExpectedPositionX2.TabIndex = 4;
            this.ExpectedPositionX2.Text = "0";
            this.ExpectedPositionX2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ExpectedPositionY1
            // 
            this.ExpectedPositionY1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ExpectedPositionY1.Location = new System.Drawing.Point( 89, 35 );
            this.ExpectedPositionY1.Name = "ExpectedPositionY1";
            this.ExpectedPositionY1.ReadOnly = true;
            this.ExpectedPositionY1.Size = new System.Drawing.Size( 61, 20 );
            this.ExpectedPositionY1.TabIndex = 4;
            this.ExpectedPositionY1.Text = "0";
            this.ExpectedPositionY1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ExpectedPositionX1
            // 
            this.ExpectedPositionX1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ExpectedPositionX1.Location = new System.Drawing.Point( 24, 35 );
            this.ExpectedPositionX1.Name = "ExpectedPositionX1";
            this.ExpectedPositionX1.ReadOnly = true;
            this.ExpectedPositionX1.Size = new System.Drawing.Size( 61, 20 );
            this.ExpectedPositionX1.TabIndex = 4;
            this.ExpectedPositionX1.Text = "0";
            this.ExpectedPositionX1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // buttonCalibrationStart
            // 
            this.buttonCalibrationStart.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.buttonCalibrationStart.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonCalibrationStart.Location = new System.Drawing.Point( 13, 182 );
            this.buttonCalibrationStart.Name = "buttonCalibrationStart";
            this.buttonCalibrationStart.Size = new System.Drawing.Size( 150, 41 );
            this.buttonCalibrationStart.TabIndex = 2;
            this.buttonCalibrationStart.Text = "Start performance verification";
            this.buttonCalibrationStart.UseVisualStyleBackColor = true;
            this.buttonCalibrationStart.Click += new System.EventHandler( this.buttonCalibrationStart_Click );
            // 
            // ErrorY
            // 
            this.ErrorY.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.ErrorY.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.ErrorY.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ErrorY.Location = new System.Drawing.Point( 278, 185 );
            this.ErrorY.Name = "ErrorY";
            this.ErrorY.ReadOnly = true;
            this.ErrorY.Size = new System.Drawing.Size( 67, 20 );
            this.ErrorY.TabIndex = 4;
            this.ErrorY.Visible = false;
            // 
            // ErrorX
            // 
            this.ErrorX.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.ErrorX.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ErrorX.Location = new System.Drawing.Point( 208, 185 );
            this.ErrorX.Name = "ErrorX";
            this.ErrorX.ReadOnly = true;
            this.ErrorX.Size = new System.Drawing.Size( 64, 20 );
            this.ErrorX.TabIndex = 4;
            this.ErrorX.Visible = false;
            // 
            // labelResultMessage
            // 
            this.labelResultMessage.AutoSize = true;
            this.labelResultMessage.Font = new System.Drawing.Font( "Arial Narrow", 8.25F, ( (System.Drawing.FontStyle)( ( System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic ) ) ), System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelResultMessage.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelResultMessage.Location = new System.Drawing.Point( 178, 210 );
            this.labelResultMessage.Name = "labelResultMessage";
            this.labelResultMessage.Size = new System.Drawing.Size( 233, 15 );
            this.labelResultMessage.TabIndex = 35;
            this.labelResultMessage.Text = "Green OK and Red consider factory recalibration.";
            this.labelResultMessage.Visible = false;
            // 
            // timerPositionUpdating
            // 
            this.timerPositionUpdating.Tick += new System.EventHandler( this.timerPositionUpdating_Tick );
            // 
            // textBoxCoefX
            // 
            this.textBoxCoefX.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.textBoxCoefX.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxCoefX.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.textBoxCoefX.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxCoefX.Location = new System.Drawing.Point( 56, 30 );
            this.textBoxCoefX.Name = "textBoxCoefX";
            this.textBoxCoefX.ReadOnly = true;
            this.textBoxCoefX.Size = new System.Drawing.Size( 69, 20 );
            this.textBoxCoefX.TabIndex = 4;
            this.textBoxCoefX.Text = "1000";
            // 
            // textBoxCoefY
            // 
            this.textBoxCoefY.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.textBoxCoefY.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.textBoxCoefY.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxCoefY.Location = new System.Drawing.Point( 56, 57 );
            this.textBoxCoefY.Name = "textBoxCoefY";
            this.textBoxCoefY.ReadOnly = true;
            this.textBoxCoefY.Size = new System.Drawing.Size( 69, 20 );
            this.textBoxCoefY.TabIndex = 4;
            this.textBoxCoefY.Text = "1000";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point( 12, 33 );
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size( 39, 13 );
            this.label5.TabIndex = 5;
            this.label5.Text = "Coef X";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point( 12, 60 );
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size( 39, 13 );
            this.label6.TabIndex = 5;
            this.label6.Text = "Coef Y";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.groupBox1.Controls.Add( this.textBoxCoefY );
            this.groupBox1.Controls.Add( this.textBoxCoefX );
            this.groupBox1.Controls.Add( this.label6 );
            this.groupBox1.Controls.Add( this.label5 );
            this.groupBox1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.groupBox1.Location = new System.Drawing.Point( 319, 0 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size( 138, 96 );
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Coefficients";
            // 
            // CalibrationControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add( this.groupBox1 );
            this.Controls.Add( this.groupBoxPerformanceVerification );
            this.Controls.Add( this.groupBoxCalibrationInformation );
            this.Name = "CalibrationControl";
            this.Size = new System.Drawing.Size( 466, 336 );
            this.groupBoxCalibrationInformation.ResumeLayout( false );
            this.groupBoxCalibrationInformation.PerformLayout();
            this.groupBoxPerformanceVerification.ResumeLayout( false );
            this.groupBoxPerformanceVerification.PerformLayout();
            this.groupBoxCurrentAngularPositions.ResumeLayout( false );
            this.groupBoxCurrentAngularPositions.PerformLayout();
            this.groupBoxExpectedAngularPositions.ResumeLayout( false );
            this.groupBoxExpectedAngularPositions.PerformLayout();
            this.groupBox1.ResumeLayout( false );
            this.groupBox1.PerformLayout();
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.Label labelLastCalibrationDate;
        private System.Windows.Forms.Label labelNextRecommendedCalibrationDate;
        private System.Windows.Forms.TextBox LastCalibrationDate;
        private System.Windows.Forms.TextBox NextRecommendedCalibrationDate;
        private System.Windows.Forms.GroupBox groupBoxCalibrationInformation;
        private System.Windows.Forms.Button buttonGetPositions1;
        private System.Windows.Forms.TextBox PositionX1;
        private System.Windows.Forms.TextBox PositionY1;
        private System.Windows.Forms.TextBox PositionX2;
        private System.Windows.Forms.TextBox PositionY2;
        private System.Windows.Forms.TextBox PositionX3;
        private System.Windows.Forms.TextBox PositionY3;
        private System.Windows.Forms.TextBox PositionX4;
        private System.Windows.Forms.TextBox PositionY4;
        private System.Windows.Forms.Label labelPosition1;
        private System.Windows.Forms.Label labelPosition2;
        private System.Windows.Forms.Label labelPosition3;
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.Label labelAngularPosY;
        private System.Windows.Forms.Label labelAngularPosX;
        private System.Windows.Forms.GroupBox groupBoxPerformanceVerification;
        private System.Windows.Forms.TextBox ReferenceAngle;
        private System.Windows.Forms.Label labelReferenceAngle;
        private Pelrevan.CONEXLDS.AppletToolBox.StateLed stateLedControllerStatus;
        private System.Windows.Forms.Label labelPosition4;
        private System.Windows.Forms.TextBox ErrorY;
        private System.Windows.Forms.TextBox ErrorX;
        private System.Windows.Forms.Button buttonGetPositions4;
        private System.Windows.Forms.Button buttonGetPositions3;
        private System.Windows.Forms.Button buttonGetPositions2;
        private System.Windows.Forms.Button buttonCalibrationStart;
        private System.Windows.Forms.Label labelResultMessage;
        private System.Windows.Forms.GroupBox groupBoxCurrentAngularPositions;
        private System.Windows.Forms.GroupBox groupBoxExpectedAngularPositions;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelExpectedAngularPosX;
        private System.Windows.Forms.Label labelExpectedAngularPosY;
        private System.Windows.Forms.TextBox ExpectedPositionY4;
        private System.Windows.Forms.TextBox ExpectedPositionX4;
        private System.Windows.Forms.TextBox ExpectedPositionY3;
        private System.Windows.Forms.TextBox ExpectedPositionX3;
        private System.Windows.Forms.TextBox ExpectedPositionY2;
        private System.Windows.Forms.TextBox ExpectedPositionX2;
        private System.Windows.Forms.TextBox ExpectedPositionY1;
        private System.Windows.Forms.TextBox ExpectedPositionX1;
        private System.Windows.Forms.Label labelPercent;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Label labelCalibrationStep1;
        private System.Windows.Forms.Timer timerPositionUpdating;
        private System.Windows.Forms.Label labelCalibrationEnd;
        private System.Windows.Forms.TextBox textBoxCoefX;
        private System.Windows.Forms.TextBox textBoxCoefY;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
