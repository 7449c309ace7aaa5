 namespace SedMLPlugin
 {
     partial class ControlSedML
     {
         /// <summary> 
         /// Required designer variable.
         /// </summary>
         private System.ComponentModel.IContainer components = null;
         private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
         private System.Windows.Forms.GroupBox groupBox2;
         private System.Windows.Forms.ListBox listBox1;
         private System.Windows.Forms.Button cmdOpenSelected;
         private System.Windows.Forms.Button cmRunSedML;
         private System.Windows.Forms.Button cmdOpenSEDML;
         private System.Windows.Forms.ToolTip toolTip1;
 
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
             this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
             this.cmdOpenSelected = new System.Windows.Forms.Button();
             this.groupBox2 = new System.Windows.Forms.GroupBox();
             this.listBox1 = new System.Windows.Forms.ListBox();
             this.cmRunSedML = new System.Windows.Forms.Button();
             this.cmdOpenSEDML = new System.Windows.Forms.Button();
             this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
             this.tableLayoutPanel1.SuspendLayout();
             this.groupBox2.SuspendLayout();
             this.SuspendLayout();
             // 
             // tableLayoutPanel1
             // 
             this.tableLayoutPanel1.ColumnCount = 1;
             this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
             this.tableLayoutPanel1.Controls.Add(this.cmdOpenSelected, 0, 2);
             this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 3);
             this.tableLayoutPanel1.Controls.Add(this.cmRunSedML, 0, 1);
             this.tableLayoutPanel1.Controls.Add(this.cmdOpenSEDML, 0, 0);
             this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
             this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
             this.tableLayoutPanel1.Name = "tableLayoutPanel1";
             this.tableLayoutPanel1.RowCount = 4;
             this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
             this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
             this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
             this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
             this.tableLayoutPanel1.Size = new System.Drawing.Size(239, 431);
             this.tableLayoutPanel1.TabIndex = 0;
             // 
             // cmdOpenSelected
             // 
             this.cmdOpenSelected.Dock = System.Windows.Forms.DockStyle.Fill;
             this.cmdOpenSelected.Location = new System.Drawing.Point(3, 63);
             this.cmdOpenSelected.Name = "cmdOpenSelected";
             this.cmdOpenSelected.Size = new System.Drawing.Size(233, 24);
             this.cmdOpenSelected.TabIndex = 2;
             this.cmdOpenSelected.Text = "Open Selected SBML file";
             this.toolTip1.SetToolTip(this.cmdOpenSelected, "Open the Selected SBML file and load it into the Simulation Tool. ");
             this.cmdOpenSelected.UseVisualStyleBackColor = true;
             this.cmdOpenSelected.Click += new System.EventHandler(this.cmdOpenSelected_Click);
             // 
             // groupBox2
             // 
             this.groupBox2.Controls.Add(this.listBox1);
             this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
             this.groupBox2.Location = new System.Drawing.Point(3, 93);
             this.groupBox2.Name = "groupBox2";
             this.groupBox2.Padding = new System.Windows.Forms.Padding(5);
             this.groupBox2.Size = new System.Drawing.Size(233, 335);
             this.groupBox2.TabIndex = 3;
             this.groupBox2.TabStop = false;
             this.groupBox2.Text = " Contained Models:";
             // 
             // listBox1
             // 
             this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
             this.listBox1.FormattingEnabled = true;
             this.listBox1.Location = new System.Drawing.Point(5, 18);
             this.listBox1.Name = "listBox1";
             this.listBox1.Size = new System.Drawing.Size(223, 312);
             this.listBox1.TabIndex = 3;
             // 
             // cmRunSedML
             // 
             this.cmRunSedML.Dock = System.Windows.Forms.DockStyle.Fill;
             this.cmRunSedML.Location = new System.Drawing.Point(3, 33);
             this.cmRunSedML.Name = "cmRunSedML";
             this.cmRunSedML.Size = new System.Drawing.Size(233, 24);
             this.cmRunSedML.TabIndex = 1;
             this.cmRunSedML.Text = "Run SED-ML file";
             this.toolTip1.SetToolTip(this.cmRunSedML, "Run the simulation experiment encoded in the SED-ML file.");
             this.cmRunSedML.UseVisualStyleBackColor = true;
             this.cmRunSedML.Click += new System.EventHandler(this.cmRunSedML_Click);
             // 
             // cmdOpenSEDML
             // 
             this.cmdOpenSEDML.Dock = System.Windows.Forms.DockStyle.Fill;
             this.cmdOpenSEDML.Location = new System.Drawing.Point(3, 3);
             this.cmdOpenSEDML.Name = "cmdOpenSEDML";
             this.cmdOpenSEDML.Size = new System.Drawing.Size(233, 24);
             this.cmdOpenSEDML.TabIndex = 0;
             this.cmdOpenSEDML.Text = "Open SED-ML File";
             this.toolTip1.SetToolTip(this.cmdOpenSEDML, "Open a SED-ML file");
             this.cmdOpenSEDML.UseVisualStyleBackColor = true;
             this.cmdOpenSEDML.Click += new System.EventHandler(this.cmdOpenSEDML_Click);
             // 
             // ControlSedML
             // 
             this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
             this.Controls.Add(this.tableLayoutPanel1);
             this.Name = "ControlSedML";
             this.Size = new System.Drawing.Size(239, 431);
             this.tableLayoutPanel1.ResumeLayout(false);
             this.groupBox2.ResumeLayout(false);
             this.ResumeLayout(false);

         }

         #endregion
     }
 }
