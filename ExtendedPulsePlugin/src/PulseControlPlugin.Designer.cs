namespace ExtendedPulsePlugin
{
    partial class PulseControlPlugin
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblPulseType;
        private System.Windows.Forms.Label lblParameter;
        private System.Windows.Forms.Label lblTimeStart;
        private System.Windows.Forms.Label lblTimeEnd;
        private System.Windows.Forms.Label lblNumPoints;
        private System.Windows.Forms.ComboBox cboPulseType;
        private System.Windows.Forms.Button cmdAdd;
        private System.Windows.Forms.CheckedListBox lstPulses;
        private System.Windows.Forms.ComboBox cboParameter;
        private System.Windows.Forms.DataGridView gridValues;
        private System.Windows.Forms.CheckBox chkAdditive;
        private System.Windows.Forms.TextBox edtTimeStart;
        private System.Windows.Forms.TextBox edtTimeEnd;
        private System.Windows.Forms.TextBox edtNumPoints;
        private System.Windows.Forms.Button cmdSave;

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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPulseType = new System.Windows.Forms.Label();
            this.lblParameter = new System.Windows.Forms.Label();
            this.lblTimeStart = new System.Windows.Forms.Label();
            this.lblTimeEnd = new System.Windows.Forms.Label();
            this.lblNumPoints = new System.Windows.Forms.Label();
            this.cboPulseType = new System.Windows.Forms.ComboBox();
            this.cmdAdd = new System.Windows.Forms.Button();
            this.lstPulses = new System.Windows.Forms.CheckedListBox();
            this.cboParameter = new System.Windows.Forms.ComboBox();
            this.gridValues = new System.Windows.Forms.DataGridView();
            this.chkAdditive = new System.Windows.Forms.CheckBox();
            this.edtTimeStart = new System.Windows.Forms.TextBox();
            this.edtTimeEnd = new System.Windows.Forms.TextBox();
            this.edtNumPoints = new System.Windows.Forms.TextBox();
            this.cmdSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridValues)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblPulseType, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboPulseType, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmdAdd, 0, 1);
            this.tableLayoutPanel1.SetColumnSpan(this.cmdAdd, 2);
            this.tableLayoutPanel1.Controls.Add(this.lstPulses, 0, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.lstPulses, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblParameter, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cboParameter, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.gridValues, 0, 4);
            this.tableLayoutPanel1.SetColumnSpan(this.gridValues, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkAdditive, 0, 5);
            this.tableLayoutPanel1.SetColumnSpan(this.chkAdditive, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblTimeStart, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.edtTimeStart, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblTimeEnd, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.edtTimeEnd, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblNumPoints, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.edtNumPoints, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.cmdSave, 0, 9);
            this.tableLayoutPanel1.SetColumnSpan(this.cmdSave, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 10;
            // 
            // lblPulseType
            // 
            this.lblPulseType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPulseType.AutoSize = true;
            this.lblPulseType.Name = "lblPulseType";
            this.lblPulseType.Text = "Pulse type:";
            // 
            // cboPulseType
            // 
            this.cboPulseType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPulseType.Name = "cboPulseType";
            // 
            // cmdAdd
            // 
            this.cmdAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Text = "Add Pulse";
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // lstPulses
            // 
            this.lstPulses.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lstPulses.Name = "lstPulses";
            this.lstPulses.Height = 120;
            this.lstPulses.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstPulses_ItemCheck);
            this.lstPulses.SelectedIndexChanged += new System.EventHandler(this.lstPulses_SelectedIndexChanged);
            // 
            // lblParameter
            // 
            this.lblParameter.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblParameter.AutoSize = true;
            this.lblParameter.Name = "lblParameter";
            this.lblParameter.Text = "Parameter:";
            // 
            // cboParameter
            // 
            this.cboParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboParameter.Name = "cboParameter";
            this.cboParameter.TextChanged += new System.EventHandler(this.cboParameter_TextChanged);
            // 
            // gridValues
            // 
            this.gridValues.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gridValues.Name = "gridValues";
            this.gridValues.Height = 150;
            this.gridValues.AllowUserToAddRows = false;
            this.gridValues.AllowUserToDeleteRows = false;
            this.gridValues.RowHeadersVisible = false;
            this.gridValues.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridValues.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridValues_CellValueChanged);
            this.gridValues.Columns.Add("Name", "Name");
            this.gridValues.Columns.Add("Value", "Value");
            this.gridValues.Columns[0].ReadOnly = true;
            // 
            // chkAdditive
            // 
            this.chkAdditive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAdditive.Name = "chkAdditive";
            this.chkAdditive.Text = "Additive";
            this.chkAdditive.CheckedChanged += new System.EventHandler(this.chkAdditive_CheckedChanged);
            // 
            // lblTimeStart
            // 
            this.lblTimeStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTimeStart.AutoSize = true;
            this.lblTimeStart.Name = "lblTimeStart";
            this.lblTimeStart.Text = "Time start:";
            // 
            // edtTimeStart
            // 
            this.edtTimeStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.edtTimeStart.Name = "edtTimeStart";
            this.edtTimeStart.Text = "0";
            // 
            // lblTimeEnd
            // 
            this.lblTimeEnd.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTimeEnd.AutoSize = true;
            this.lblTimeEnd.Name = "lblTimeEnd";
            this.lblTimeEnd.Text = "Time end:";
            // 
            // edtTimeEnd
            // 
            this.edtTimeEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.edtTimeEnd.Name = "edtTimeEnd";
            this.edtTimeEnd.Text = "10";
            // 
            // lblNumPoints
            // 
            this.lblNumPoints.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNumPoints.AutoSize = true;
            this.lblNumPoints.Name = "lblNumPoints";
            this.lblNumPoints.Text = "Points:";
            // 
            // edtNumPoints
            // 
            this.edtNumPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.edtNumPoints.Name = "edtNumPoints";
            this.edtNumPoints.Text = "101";
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Text = "Save Pulses to Model";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // PulseControlPlugin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "PulseControlPlugin";
            this.Size = new System.Drawing.Size(239, 500);
            ((System.ComponentModel.ISupportInitialize)(this.gridValues)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
