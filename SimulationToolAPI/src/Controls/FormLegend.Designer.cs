using System.Windows.Forms;
namespace SimulationToolAPI.Controls
{
    partial class FormLegend
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLegend));
            this.controlLegend1 = new SimulationToolAPI.Controls.ControlLegend ();
            this.SuspendLayout ();
            // 
            // controlLegend1
            // 
            this.controlLegend1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlLegend1.Location = new System.Drawing.Point (0, 0);
            this.controlLegend1.Name = "controlLegend1";
            this.controlLegend1.Size = new System.Drawing.Size (687, 457);
            this.controlLegend1.TabIndex = 0;
            // 
            // FormLegend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size (687, 457);
            this.Controls.Add (this.controlLegend1);
            this.Icon = ((System.Drawing.Icon) (resources.GetObject ("$this.Icon")));
            this.Name = "FormLegend";
            this.Text = "Legend";
            this.TopMost = true;
            this.ResumeLayout (false);

        }

        #endregion

        private ControlLegend controlLegend1;
    }
}
