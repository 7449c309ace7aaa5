namespace StochasticGUI
{
    partial class ControlPlugin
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.progBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.button1 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.edtRandomSeed = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbSelectionList = new System.Windows.Forms.CheckedListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboXAxis = new System.Windows.Forms.ComboBox();
            this.edtEndTime = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.edtTimeStart = new System.Windows.Forms.TextBox();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.cmdRun = new System.Windows.Forms.Button();
            this.grpMoreOptions = new System.Windows.Forms.GroupBox();
            this.grpPopBox = new System.Windows.Forms.GroupBox();
            this.rdoMeanPlusSD = new System.Windows.Forms.RadioButton();
            this.rdoOverlay = new System.Windows.Forms.RadioButton();
            this.rdoMean = new System.Windows.Forms.RadioButton();
            this.edtPopulation = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkMoreOptions = new System.Windows.Forms.CheckBox();
            this.rdoSelectGrid = new System.Windows.Forms.RadioButton();
            this.rdoPeriod = new System.Windows.Forms.RadioButton();
            this.edtGridStep = new System.Windows.Forms.TextBox();
            this.edtPeriod = new System.Windows.Forms.TextBox();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.lblGridStep = new System.Windows.Forms.Label();
            this.chkOverlay = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.edtRawData = new System.Windows.Forms.TextBox();
            this.myToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progBar.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpMoreOptions.SuspendLayout();
            this.grpPopBox.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(239, 611);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(231, 585);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Simulate";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.panel1.Controls.Add(this.progBar);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtRandomSeed);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.edtEndTime);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtTimeStart);
            this.panel1.Controls.Add(this.lblStartTime);
            this.panel1.Controls.Add(this.cmdRun);
            this.panel1.Controls.Add(this.grpMoreOptions);
            this.panel1.Controls.Add(this.chkOverlay);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(225, 579);
            this.panel1.TabIndex = 8;
            // 
            // progBar
            // 
            this.progBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progBar.Location = new System.Drawing.Point(10, 120);
            this.progBar.Name = "progBar";
            this.progBar.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.progBar.Properties.Appearance.BackColor2 = System.Drawing.Color.White;
            this.progBar.Properties.Appearance.ForeColor = System.Drawing.Color.ForestGreen;
            this.progBar.Properties.Appearance.ForeColor2 = System.Drawing.Color.White;
            this.progBar.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.White;
            this.progBar.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.White;
            this.progBar.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.progBar.Properties.EndColor = System.Drawing.Color.White;
            this.progBar.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.progBar.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progBar.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.progBar.Properties.ShowTitle = true;
            this.progBar.Properties.StartColor = System.Drawing.Color.Maroon;
            this.progBar.Size = new System.Drawing.Size(206, 18);
            this.progBar.TabIndex = 29;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(10, 91);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 28;
            this.button1.Text = "C&ancel";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 27;
            this.label3.Text = "Set  Seed:";
            // 
            // edtRandomSeed
            // 
            this.edtRandomSeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtRandomSeed.Location = new System.Drawing.Point(67, 71);
            this.edtRandomSeed.Name = "edtRandomSeed";
            this.edtRandomSeed.Size = new System.Drawing.Size(55, 20);
            this.edtRandomSeed.TabIndex = 26;
            this.edtRandomSeed.Text = "0";
            this.myToolTip.SetToolTip(this.edtRandomSeed, "Manually set the random number generator seed. If set to zero then the\r\nseed is c" +
                    "hosen for the current computer time.\r\n\r\n");
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.lbSelectionList);
            this.groupBox2.Location = new System.Drawing.Point(11, 194);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(204, 129);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " Y Axis: ";
            // 
            // lbSelectionList
            // 
            this.lbSelectionList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSelectionList.CheckOnClick = true;
            this.lbSelectionList.FormattingEnabled = true;
            this.lbSelectionList.Location = new System.Drawing.Point(7, 23);
            this.lbSelectionList.Name = "lbSelectionList";
            this.lbSelectionList.Size = new System.Drawing.Size(186, 94);
            this.lbSelectionList.TabIndex = 16;
            this.lbSelectionList.SelectedIndexChanged += new System.EventHandler(this.lbSelectionList_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.cboXAxis);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(12, 143);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(204, 45);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " X Axis: ";
            // 
            // cboXAxis
            // 
            this.cboXAxis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboXAxis.FormattingEnabled = true;
            this.cboXAxis.Location = new System.Drawing.Point(7, 15);
            this.cboXAxis.Name = "cboXAxis";
            this.cboXAxis.Size = new System.Drawing.Size(189, 21);
            this.cboXAxis.TabIndex = 17;
            // 
            // edtEndTime
            // 
            this.edtEndTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtEndTime.Location = new System.Drawing.Point(67, 45);
            this.edtEndTime.Name = "edtEndTime";
            this.edtEndTime.Size = new System.Drawing.Size(149, 20);
            this.edtEndTime.TabIndex = 4;
            this.edtEndTime.Text = "10.0";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "End Time:";
            // 
            // edtTimeStart
            // 
            this.edtTimeStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtTimeStart.Location = new System.Drawing.Point(67, 19);
            this.edtTimeStart.Name = "edtTimeStart";
            this.edtTimeStart.Size = new System.Drawing.Size(149, 20);
            this.edtTimeStart.TabIndex = 2;
            this.edtTimeStart.Text = "0.0";
            // 
            // lblStartTime
            // 
            this.lblStartTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.Location = new System.Drawing.Point(9, 22);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(58, 13);
            this.lblStartTime.TabIndex = 1;
            this.lblStartTime.Text = "Start Time:";
            // 
            // cmdRun
            // 
            this.cmdRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRun.Location = new System.Drawing.Point(141, 91);
            this.cmdRun.Name = "cmdRun";
            this.cmdRun.Size = new System.Drawing.Size(75, 23);
            this.cmdRun.TabIndex = 0;
            this.cmdRun.Text = "&Run";
            this.cmdRun.UseVisualStyleBackColor = true;
            this.cmdRun.Click += new System.EventHandler(this.cmdRun_Click);
            // 
            // grpMoreOptions
            // 
            this.grpMoreOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpMoreOptions.Controls.Add(this.grpPopBox);
            this.grpMoreOptions.Controls.Add(this.chkMoreOptions);
            this.grpMoreOptions.Controls.Add(this.rdoSelectGrid);
            this.grpMoreOptions.Controls.Add(this.rdoPeriod);
            this.grpMoreOptions.Controls.Add(this.edtGridStep);
            this.grpMoreOptions.Controls.Add(this.edtPeriod);
            this.grpMoreOptions.Controls.Add(this.lblPeriod);
            this.grpMoreOptions.Controls.Add(this.lblGridStep);
            this.grpMoreOptions.Location = new System.Drawing.Point(12, 329);
            this.grpMoreOptions.Name = "grpMoreOptions";
            this.grpMoreOptions.Size = new System.Drawing.Size(204, 22);
            this.grpMoreOptions.TabIndex = 14;
            this.grpMoreOptions.TabStop = false;
            // 
            // grpPopBox
            // 
            this.grpPopBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpPopBox.Controls.Add(this.rdoMeanPlusSD);
            this.grpPopBox.Controls.Add(this.rdoOverlay);
            this.grpPopBox.Controls.Add(this.rdoMean);
            this.grpPopBox.Controls.Add(this.edtPopulation);
            this.grpPopBox.Controls.Add(this.label2);
            this.grpPopBox.Location = new System.Drawing.Point(7, 115);
            this.grpPopBox.Name = "grpPopBox";
            this.grpPopBox.Size = new System.Drawing.Size(190, 126);
            this.grpPopBox.TabIndex = 25;
            this.grpPopBox.TabStop = false;
            this.grpPopBox.Text = " Population Simulation ";
            // 
            // rdoMeanPlusSD
            // 
            this.rdoMeanPlusSD.AutoSize = true;
            this.rdoMeanPlusSD.Location = new System.Drawing.Point(15, 75);
            this.rdoMeanPlusSD.Name = "rdoMeanPlusSD";
            this.rdoMeanPlusSD.Size = new System.Drawing.Size(155, 17);
            this.rdoMeanPlusSD.TabIndex = 26;
            this.rdoMeanPlusSD.Text = "Compute mean and std dev";
            this.myToolTip.SetToolTip(this.rdoMeanPlusSD, "Compute the mean and standard deviation");
            this.rdoMeanPlusSD.UseVisualStyleBackColor = true;
            // 
            // rdoOverlay
            // 
            this.rdoOverlay.AutoSize = true;
            this.rdoOverlay.Checked = true;
            this.rdoOverlay.Location = new System.Drawing.Point(15, 98);
            this.rdoOverlay.Name = "rdoOverlay";
            this.rdoOverlay.Size = new System.Drawing.Size(177, 17);
            this.rdoOverlay.TabIndex = 25;
            this.rdoOverlay.TabStop = true;
            this.rdoOverlay.Text = "Overlay independent simulations";
            this.rdoOverlay.UseVisualStyleBackColor = true;
            // 
            // rdoMean
            // 
            this.rdoMean.AutoSize = true;
            this.rdoMean.Location = new System.Drawing.Point(15, 53);
            this.rdoMean.Name = "rdoMean";
            this.rdoMean.Size = new System.Drawing.Size(96, 17);
            this.rdoMean.TabIndex = 24;
            this.rdoMean.Text = "Compute mean";
            this.rdoMean.UseVisualStyleBackColor = true;
            // 
            // edtPopulation
            // 
            this.edtPopulation.Location = new System.Drawing.Point(101, 25);
            this.edtPopulation.Name = "edtPopulation";
            this.edtPopulation.Size = new System.Drawing.Size(53, 20);
            this.edtPopulation.TabIndex = 23;
            this.edtPopulation.Text = "1";
            this.myToolTip.SetToolTip(this.edtPopulation, "Set the number of simulations to carry out. Simulation run returns the mean run.");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 13);
            this.label2.TabIndex = 22;
            this.label2.Text = "Population size:";
            // 
            // chkMoreOptions
            // 
            this.chkMoreOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkMoreOptions.AutoSize = true;
            this.chkMoreOptions.Location = new System.Drawing.Point(9, -1);
            this.chkMoreOptions.Name = "chkMoreOptions";
            this.chkMoreOptions.Size = new System.Drawing.Size(92, 17);
            this.chkMoreOptions.TabIndex = 13;
            this.chkMoreOptions.Text = "More Options ";
            this.chkMoreOptions.UseVisualStyleBackColor = true;
            this.chkMoreOptions.CheckedChanged += new System.EventHandler(this.chkMoreOptions_CheckedChanged);
            // 
            // rdoSelectGrid
            // 
            this.rdoSelectGrid.AutoSize = true;
            this.rdoSelectGrid.Location = new System.Drawing.Point(14, 51);
            this.rdoSelectGrid.Name = "rdoSelectGrid";
            this.rdoSelectGrid.Size = new System.Drawing.Size(108, 17);
            this.rdoSelectGrid.TabIndex = 20;
            this.rdoSelectGrid.Text = "Select grid output";
            this.myToolTip.SetToolTip(this.rdoSelectGrid, "Select output on a grid. That is data is output at regular intervals.\r\n");
            this.rdoSelectGrid.UseVisualStyleBackColor = true;
            this.rdoSelectGrid.CheckedChanged += new System.EventHandler(this.rdoSelectGrid_CheckedChanged);
            // 
            // rdoPeriod
            // 
            this.rdoPeriod.AutoSize = true;
            this.rdoPeriod.Checked = true;
            this.rdoPeriod.Location = new System.Drawing.Point(14, 27);
            this.rdoPeriod.Name = "rdoPeriod";
            this.rdoPeriod.Size = new System.Drawing.Size(123, 17);
            this.rdoPeriod.TabIndex = 19;
            this.rdoPeriod.TabStop = true;
            this.rdoPeriod.Text = "Select sample period";
            this.myToolTip.SetToolTip(this.rdoPeriod, "Select output sample period. To sample every point, set period to one.\r\nTo sampl" +
                    "e every second point, set period to two, etc. ");
            this.rdoPeriod.UseVisualStyleBackColor = true;
            this.rdoPeriod.CheckedChanged += new System.EventHandler(this.rdoPeriod_CheckedChanged);
            // 
            // edtGridStep
            // 
            this.edtGridStep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtGridStep.Location = new System.Drawing.Point(129, 79);
            this.edtGridStep.Name = "edtGridStep";
            this.edtGridStep.Size = new System.Drawing.Size(67, 20);
            this.edtGridStep.TabIndex = 18;
            this.edtGridStep.Text = "1";
            this.myToolTip.SetToolTip(this.edtGridStep, "Set the grid size at which output will be generated.");
            this.edtGridStep.Visible = false;
            // 
            // edtPeriod
            // 
            this.edtPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtPeriod.Location = new System.Drawing.Point(129, 79);
            this.edtPeriod.Name = "edtPeriod";
            this.edtPeriod.Size = new System.Drawing.Size(68, 20);
            this.edtPeriod.TabIndex = 15;
            this.edtPeriod.Text = "1";
            this.myToolTip.SetToolTip(this.edtPeriod, "Set the period at which output will be generated, eg 2 = produce one output every" +
                    " two time steps.\r\n");
            // 
            // lblPeriod
            // 
            this.lblPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPeriod.AutoSize = true;
            this.lblPeriod.Location = new System.Drawing.Point(83, 82);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(40, 13);
            this.lblPeriod.TabIndex = 14;
            this.lblPeriod.Text = "Period:";
            // 
            // lblGridStep
            // 
            this.lblGridStep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGridStep.AutoSize = true;
            this.lblGridStep.Location = new System.Drawing.Point(72, 82);
            this.lblGridStep.Name = "lblGridStep";
            this.lblGridStep.Size = new System.Drawing.Size(54, 13);
            this.lblGridStep.TabIndex = 17;
            this.lblGridStep.Text = "Grid Step:";
            this.lblGridStep.Visible = false;
            // 
            // chkOverlay
            // 
            this.chkOverlay.AutoSize = true;
            this.chkOverlay.Location = new System.Drawing.Point(19, 407);
            this.chkOverlay.Name = "chkOverlay";
            this.chkOverlay.Size = new System.Drawing.Size(176, 17);
            this.chkOverlay.TabIndex = 7;
            this.chkOverlay.Text = "Overlay Deterministic Simulation";
            this.chkOverlay.UseVisualStyleBackColor = true;
            this.chkOverlay.Visible = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.edtRawData);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(12);
            this.tabPage2.Size = new System.Drawing.Size(231, 585);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "View Raw Data";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // edtRawData
            // 
            this.edtRawData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtRawData.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtRawData.Location = new System.Drawing.Point(12, 12);
            this.edtRawData.Margin = new System.Windows.Forms.Padding(12);
            this.edtRawData.MaxLength = 0;
            this.edtRawData.Multiline = true;
            this.edtRawData.Name = "edtRawData";
            this.edtRawData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.edtRawData.Size = new System.Drawing.Size(207, 532);
            this.edtRawData.TabIndex = 0;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tabControl1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(239, 611);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(239, 636);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // ControlPlugin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "ControlPlugin";
            this.Size = new System.Drawing.Size(239, 636);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progBar.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.grpMoreOptions.ResumeLayout(false);
            this.grpMoreOptions.PerformLayout();
            this.grpPopBox.ResumeLayout(false);
            this.grpPopBox.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkOverlay;
        private System.Windows.Forms.TextBox edtEndTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox edtTimeStart;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.Button cmdRun;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox edtRawData;
        private System.Windows.Forms.CheckBox chkMoreOptions;
        private System.Windows.Forms.GroupBox grpMoreOptions;
        private System.Windows.Forms.TextBox edtGridStep;
        private System.Windows.Forms.Label lblGridStep;
        private System.Windows.Forms.TextBox edtPeriod;
        private System.Windows.Forms.Label lblPeriod;
        private System.Windows.Forms.RadioButton rdoSelectGrid;
        private System.Windows.Forms.RadioButton rdoPeriod;
        private System.Windows.Forms.ToolTip myToolTip;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cboXAxis;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckedListBox lbSelectionList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox edtRandomSeed;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private DevExpress.XtraEditors.ProgressBarControl progBar;
        private System.Windows.Forms.GroupBox grpPopBox;
        private System.Windows.Forms.RadioButton rdoOverlay;
        private System.Windows.Forms.RadioButton rdoMean;
        private System.Windows.Forms.TextBox edtPopulation;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rdoMeanPlusSD;
    }
}
