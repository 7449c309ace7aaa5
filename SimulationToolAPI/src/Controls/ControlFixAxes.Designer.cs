using System.Windows.Forms;


namespace SimulationToolAPI.Controls
{
    partial class ControlFixAxes
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            this.components = new System.ComponentModel.Container ();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel ();
            this.chkFixY = new System.Windows.Forms.CheckBox ();
            this.txtMinY = new System.Windows.Forms.TextBox ();
            this.txtMaxY = new System.Windows.Forms.TextBox ();
            this.toolTip1 = new System.Windows.Forms.ToolTip (this.components);
            this.tableLayoutPanel1.SuspendLayout ();
            this.SuspendLayout ();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 79F));
            this.tableLayoutPanel1.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add (this.chkFixY, 0, 0);
            this.tableLayoutPanel1.Controls.Add (this.txtMinY, 1, 0);
            this.tableLayoutPanel1.Controls.Add (this.txtMaxY, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point (0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size (184, 27);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // chkFixY
            // 
            this.chkFixY.AutoSize = true;
            this.chkFixY.Location = new System.Drawing.Point (3, 3);
            this.chkFixY.Name = "chkFixY";
            this.chkFixY.Size = new System.Drawing.Size (71, 17);
            this.chkFixY.TabIndex = 0;
            this.chkFixY.Text = "Fix Y Axis";
            this.toolTip1.SetToolTip (this.chkFixY, "If enabled the Y Axis of the Graph will be limited to the range specified here.");
            this.chkFixY.UseVisualStyleBackColor = true;
            this.chkFixY.CheckedChanged += new System.EventHandler (this.chkFixY_CheckedChanged);
            // 
            // txtMinY
            // 
            this.txtMinY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMinY.Location = new System.Drawing.Point (82, 3);
            this.txtMinY.Name = "txtMinY";
            this.txtMinY.Size = new System.Drawing.Size (46, 20);
            this.txtMinY.TabIndex = 1;
            this.txtMinY.Text = "0";
            this.txtMinY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip (this.txtMinY, "The lower bounds of the y axis.");
            this.txtMinY.TextChanged += new System.EventHandler (this.txtMinY_TextChanged);
            // 
            // txtMaxY
            // 
            this.txtMaxY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMaxY.Location = new System.Drawing.Point (134, 3);
            this.txtMaxY.Name = "txtMaxY";
            this.txtMaxY.Size = new System.Drawing.Size (47, 20);
            this.txtMaxY.TabIndex = 2;
            this.txtMaxY.Text = "10";
            this.txtMaxY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip (this.txtMaxY, "The upper bound of the y axis.");
            this.txtMaxY.TextChanged += new System.EventHandler (this.txtMaxY_TextChanged);
            // 
            // ControlFixAxes
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add (this.tableLayoutPanel1);
            this.Name = "ControlFixAxes";
            this.Size = new System.Drawing.Size (184, 27);
            this.tableLayoutPanel1.ResumeLayout (false);
            this.tableLayoutPanel1.PerformLayout ();
            this.ResumeLayout (false);

        }

        TableLayoutPanel tableLayoutPanel1;
        CheckBox chkFixY;
        TextBox txtMinY;
        TextBox txtMaxY;
        ToolTip toolTip1;
        #endregion
    }
}
