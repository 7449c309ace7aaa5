namespace ScanPlugin
{
	partial class ScanControlPlugin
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanControlPlugin));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.chkTwoParameter = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ctrlSecondParameter = new ScanPlugin.ControlScanDefinition();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cmbOutputs = new System.Windows.Forms.CheckedListBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tblTimeCourse = new System.Windows.Forms.TableLayoutPanel();
			this.txtTimeStart = new System.Windows.Forms.TextBox();
			this.txtTimeEnd = new System.Windows.Forms.TextBox();
			this.txtNumPoints = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.chkSteadyState = new System.Windows.Forms.CheckBox();
			this.ctrlFirstParameter = new ScanPlugin.ControlScanDefinition();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.cmdRun = new System.Windows.Forms.Button();
			this.cmdDefineOutput = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tblTimeCourse.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
			this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.ctrlFirstParameter, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 5);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 6;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 94F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 116F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 116F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(243, 453);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.chkTwoParameter);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(3, 272);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(237, 28);
			this.panel3.TabIndex = 10;
			// 
			// chkTwoParameter
			// 
			this.chkTwoParameter.AutoSize = true;
			this.chkTwoParameter.Location = new System.Drawing.Point(8, 5);
			this.chkTwoParameter.Name = "chkTwoParameter";
			this.chkTwoParameter.Size = new System.Drawing.Size(155, 17);
			this.chkTwoParameter.TabIndex = 6;
			this.chkTwoParameter.Text = "Enable two parameter scan";
			this.chkTwoParameter.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.ctrlSecondParameter);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(3, 306);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(237, 110);
			this.panel1.TabIndex = 1;
			// 
			// ctrlSecondParameter
			// 
			this.ctrlSecondParameter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlSecondParameter.Location = new System.Drawing.Point(0, 0);
			this.ctrlSecondParameter.Logarithmic = false;
			this.ctrlSecondParameter.Max = 10;
			this.ctrlSecondParameter.Min = 1E-05;
			this.ctrlSecondParameter.MinimumSize = new System.Drawing.Size(200, 115);
			this.ctrlSecondParameter.Name = "ctrlSecondParameter";
			this.ctrlSecondParameter.NumSteps = 100;
			this.ctrlSecondParameter.Parameters = ((System.Collections.Generic.List<string>)(resources.GetObject("ctrlSecondParameter.Parameters")));
			this.ctrlSecondParameter.SelectedParameter = null;
			this.ctrlSecondParameter.Size = new System.Drawing.Size(237, 115);
			this.ctrlSecondParameter.TabIndex = 7;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.cmbOutputs);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Location = new System.Drawing.Point(3, 3);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Padding = new System.Windows.Forms.Padding(5);
			this.groupBox2.Size = new System.Drawing.Size(237, 53);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = " Output Species: ";
			// 
			// cmbOutputs
			// 
			this.cmbOutputs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmbOutputs.Location = new System.Drawing.Point(5, 18);
			this.cmbOutputs.Name = "cmbOutputs";
			this.cmbOutputs.Size = new System.Drawing.Size(227, 30);
			this.cmbOutputs.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tblTimeCourse);
			this.groupBox1.Controls.Add(this.chkSteadyState);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(3, 62);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(5);
			this.groupBox1.Size = new System.Drawing.Size(237, 88);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " Simulation Definition: ";
			// 
			// tblTimeCourse
			// 
			this.tblTimeCourse.ColumnCount = 3;
			this.tblTimeCourse.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tblTimeCourse.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tblTimeCourse.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tblTimeCourse.Controls.Add(this.txtTimeStart, 0, 1);
			this.tblTimeCourse.Controls.Add(this.txtTimeEnd, 1, 1);
			this.tblTimeCourse.Controls.Add(this.txtNumPoints, 2, 1);
			this.tblTimeCourse.Controls.Add(this.label4, 0, 0);
			this.tblTimeCourse.Controls.Add(this.label5, 1, 0);
			this.tblTimeCourse.Controls.Add(this.label6, 2, 0);
			this.tblTimeCourse.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tblTimeCourse.Location = new System.Drawing.Point(5, 35);
			this.tblTimeCourse.Name = "tblTimeCourse";
			this.tblTimeCourse.RowCount = 2;
			this.tblTimeCourse.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tblTimeCourse.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tblTimeCourse.Size = new System.Drawing.Size(227, 48);
			this.tblTimeCourse.TabIndex = 1;
			// 
			// txtTimeStart
			// 
			this.txtTimeStart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtTimeStart.Location = new System.Drawing.Point(3, 23);
			this.txtTimeStart.Name = "txtTimeStart";
			this.txtTimeStart.Size = new System.Drawing.Size(69, 20);
			this.txtTimeStart.TabIndex = 2;
			// 
			// txtTimeEnd
			// 
			this.txtTimeEnd.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtTimeEnd.Location = new System.Drawing.Point(78, 23);
			this.txtTimeEnd.Name = "txtTimeEnd";
			this.txtTimeEnd.Size = new System.Drawing.Size(69, 20);
			this.txtTimeEnd.TabIndex = 3;
			// 
			// txtNumPoints
			// 
			this.txtNumPoints.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtNumPoints.Location = new System.Drawing.Point(153, 23);
			this.txtNumPoints.Name = "txtNumPoints";
			this.txtNumPoints.Size = new System.Drawing.Size(71, 20);
			this.txtNumPoints.TabIndex = 4;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label4.Location = new System.Drawing.Point(3, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(69, 20);
			this.label4.TabIndex = 3;
			this.label4.Text = "Start";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label5.Location = new System.Drawing.Point(78, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(69, 20);
			this.label5.TabIndex = 4;
			this.label5.Text = "End";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label6.Location = new System.Drawing.Point(153, 0);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(71, 20);
			this.label6.TabIndex = 5;
			this.label6.Text = "NumPoints";
			this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// chkSteadyState
			// 
			this.chkSteadyState.AutoSize = true;
			this.chkSteadyState.Checked = true;
			this.chkSteadyState.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSteadyState.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkSteadyState.Location = new System.Drawing.Point(5, 18);
			this.chkSteadyState.Name = "chkSteadyState";
			this.chkSteadyState.Size = new System.Drawing.Size(227, 17);
			this.chkSteadyState.TabIndex = 1;
			this.chkSteadyState.Text = "Calculate Steady State";
			this.toolTip1.SetToolTip(this.chkSteadyState, "If enabled, a steady state simulation will be performed when performing the param" +
        "eter scan. otherwise a time course simulation will be carried out.");
			this.chkSteadyState.UseVisualStyleBackColor = true;
			this.chkSteadyState.CheckedChanged += new System.EventHandler(this.chkSteadyState_CheckedChanged);
			// 
			// ctrlFirstParameter
			// 
			this.ctrlFirstParameter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlFirstParameter.Location = new System.Drawing.Point(3, 156);
			this.ctrlFirstParameter.Logarithmic = false;
			this.ctrlFirstParameter.Max = 10;
			this.ctrlFirstParameter.Min = 1E-05;
			this.ctrlFirstParameter.MinimumSize = new System.Drawing.Size(200, 115);
			this.ctrlFirstParameter.Name = "ctrlFirstParameter";
			this.ctrlFirstParameter.NumSteps = 100;
			this.ctrlFirstParameter.Parameters = ((System.Collections.Generic.List<string>)(resources.GetObject("ctrlFirstParameter.Parameters")));
			this.ctrlFirstParameter.SelectedParameter = null;
			this.ctrlFirstParameter.Size = new System.Drawing.Size(237, 115);
			this.ctrlFirstParameter.TabIndex = 5;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 4;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel2.Controls.Add(this.cmdRun, 3, 0);
			this.tableLayoutPanel2.Controls.Add(this.cmdDefineOutput, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.progressBar1, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.cmdCancel, 2, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 422);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(237, 28);
			this.tableLayoutPanel2.TabIndex = 11;
			// 
			// cmdRun
			// 
			this.cmdRun.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmdRun.Location = new System.Drawing.Point(180, 3);
			this.cmdRun.Name = "cmdRun";
			this.cmdRun.Size = new System.Drawing.Size(54, 22);
			this.cmdRun.TabIndex = 9;
			this.cmdRun.Text = "&Run";
			this.toolTip1.SetToolTip(this.cmdRun, "Run");
			this.cmdRun.UseVisualStyleBackColor = true;
			this.cmdRun.Click += new System.EventHandler(this.cmdRun_Click);
			// 
			// cmdDefineOutput
			// 
			this.cmdDefineOutput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmdDefineOutput.Location = new System.Drawing.Point(3, 3);
			this.cmdDefineOutput.Name = "cmdDefineOutput";
			this.cmdDefineOutput.Size = new System.Drawing.Size(53, 22);
			this.cmdDefineOutput.TabIndex = 8;
			this.cmdDefineOutput.Text = "...";
			this.toolTip1.SetToolTip(this.cmdDefineOutput, "Customize output selection.");
			this.cmdDefineOutput.UseVisualStyleBackColor = true;
			this.cmdDefineOutput.Click += new System.EventHandler(this.cmdDefineOutput_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.progressBar1.Location = new System.Drawing.Point(62, 3);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(53, 22);
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressBar1.TabIndex = 2;
			this.progressBar1.Visible = false;
			// 
			// cmdCancel
			// 
			this.cmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmdCancel.Location = new System.Drawing.Point(121, 3);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(53, 22);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "Cancel";
			this.toolTip1.SetToolTip(this.cmdCancel, "Cancel Scan");
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Visible = false;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// backgroundWorker1
			// 
			this.backgroundWorker1.WorkerSupportsCancellation = true;
			this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
			this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
			// 
			// ScanControlPlugin
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.tableLayoutPanel1);
			this.MinimumSize = new System.Drawing.Size(243, 453);
			this.Name = "ScanControlPlugin";
			this.Size = new System.Drawing.Size(243, 453);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tblTimeCourse.ResumeLayout(false);
			this.tblTimeCourse.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckedListBox cmbOutputs;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button cmdRun;
		private ScanPlugin.ControlScanDefinition ctrlSecondParameter;
		private System.Windows.Forms.TableLayoutPanel tblTimeCourse;
		private System.Windows.Forms.TextBox txtTimeStart;
		private System.Windows.Forms.TextBox txtTimeEnd;
		private System.Windows.Forms.TextBox txtNumPoints;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox chkSteadyState;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox chkTwoParameter;
		private ScanPlugin.ControlScanDefinition ctrlFirstParameter;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button cmdDefineOutput;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button cmdCancel;
		private System.ComponentModel.BackgroundWorker backgroundWorker1;

	}
}
