/*
 * Shows one checkable, colour-coded entry per curve of a ZedGraph pane, so the user can hide or
 * show curves and filter entries by name. AttachToGraph rebuilds the entries from the pane's curve
 * list, with each ListViewItem carrying its curve in Tag. It then subscribes the check handler,
 * which writes back to CurveItem.IsVisible and redraws the graph. Items keeps every entry, while
 * the ListView holds only those that pass the filter. Filtering therefore adds and removes the
 * same item objects without losing their check state.
 */
using SimulationToolAPI.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using ZedGraph;

namespace SimulationToolAPI.Controls
{
    public class ControlLegend : UserControl
    {

        /// <summary>
        /// Draws a swatch in the curve's colour as an ellipse inset 2 pixels on each side, so a 32
        /// by 32 bitmap gets a 28 by 28 circle at (2, 2). The caller owns the returned bitmap.
        /// </summary>
        Bitmap CreateImage (CurveItem curve, int width, int height)
        {
            Bitmap bm = new Bitmap (width, height);
            using (Graphics g = Graphics.FromImage (bm))
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                using (SolidBrush brush = new SolidBrush (curve.Color))
                {
                    g.FillEllipse (brush, 2, 2, width - 4, height - 4);
                }
            }
            return bm;
        }

        /// <summary>
        /// Holds every entry built for the current graph, including those hidden by the filter.
        /// view.Items is only the filtered subset.
        /// </summary>
        List<ListViewItem> Items { get; set; }

        /// <summary>
        /// Selects the entry whose Tag is the same CurveItem instance as nearest and deselects all
        /// others, including entries that are currently filtered out.
        /// </summary>
        void SelectItem (ZedGraphControl graph, CurveItem nearest)
        {
            foreach (ListViewItem item in Items)
            {
                item.Selected = (item.Tag == nearest);
            }
        }

        ZedGraphControl Graph { get; set; }

        /// <summary>
        /// Attaches the list to the supplied Zed Graph control. 
        /// Attaches the event handler necessary to get the legend to update properly
        /// Be sure to call this after the Simulation has been run.
        /// </summary>
        public void AttachToGraph (ZedGraphControl graph)
        {
            // The check handler is subscribed only after a graph has been attached, so it is
            // removed here to keep a single subscription when another graph replaces it.
            if (Graph != null)
                view.ItemChecked -= OnViewItemChecked;

            Graph = graph;

            view.Items.Clear ();
            Items.Clear ();

            // Swatches are added in curve order, and each entry stores the index its image
            // received. The list is created inside the control's container.
            ImageList images = new ImageList (components);
            foreach (CurveItem curve in graph.GraphPane.CurveList)
            {
                Bitmap bm = CreateImage (curve, 32, 32);
                int index = images.Images.Add (bm, Color.Transparent);

                ListViewItem item = new ListViewItem (curve.Label.Text)
                {
                    Checked = curve.IsVisible,
                    Tag = curve,
                    ImageIndex = index
                };

                Items.Add (item);
                view.Items.Add (item);
            }

            // The previous list is released here, and the last one with the control.
            if (view.SmallImageList != null)
                view.SmallImageList.Dispose ();
            view.SmallImageList = images;

            // Subscribed only after the entries are filled, so adding items with their initial
            // Checked state does not go through the handler.
            view.ItemChecked += OnViewItemChecked;
            // Clears any old filter text. An empty filter matches every name, so all the new
            // entries stay shown.
            txtFilter.Text = "";
        }

        /// <summary>
        /// Mirrors an entry's check box into its curve's IsVisible, recalculates the axes so the
        /// scale follows the visible curves, and repaints. Entries whose Tag is not a CurveItem are
        /// ignored.
        /// </summary>
        void OnViewItemChecked (
            object sender,
            ItemCheckedEventArgs e
            )
        {
            if (Graph == null)
                return;
            CurveItem curve = e.Item.Tag as CurveItem;
            if (curve != null)
            {
                curve.IsVisible = e.Item.Checked;
                Graph.GraphPane.AxisChange ();
                Graph.AxisChange ();
                Graph.Refresh ();
            }
        }

        public ControlLegend ()
        {
            InitializeComponent ();
            // Removes the sample entries the designer adds, so the list stays empty until
            // AttachToGraph runs.
            view.Items.Clear ();
            Items = new List<ListViewItem> ();
        }

        /// <summary>
        /// Matches each entry's text against the filter as a case-insensitive substring. For
        /// example, with "temp", entries named "Temperature" and "TEMP_out" stay or return while
        /// others leave the view. Re-added entries take their place from the view's ascending sort,
        /// not from curve order.
        /// </summary>
        void OnFilterTextChanged (object sender, EventArgs e)
        {
            // lower case everything
            foreach (ListViewItem listViewItem in Items)
            {
                if (listViewItem.Text.ToLowerInvariant ().Contains (
                    txtFilter.Text.ToLowerInvariant()) == true)
                {
                    if (view.Items.Contains (listViewItem) == false)
                        view.Items.Add (listViewItem);
                }
                else
                {
                    view.Items.Remove (listViewItem);
                }
            }            
        }

        #region Dispose functions
        /// <summary>
        /// Disposing the container also disposes the tooltip and the ImageList currently registered
        /// in it.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }
        #endregion

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            this.components = new System.ComponentModel.Container ();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem ("Test1");
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem ("Test2");
            this.view = new System.Windows.Forms.ListView ();
            this.txtFilter = new System.Windows.Forms.TextBox ();
            this.toolTip1 = new System.Windows.Forms.ToolTip (this.components);
            this.SuspendLayout ();
            // 
            // view
            // 
            this.view.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // Each entry's check box is the visibility switch that OnViewItemChecked reads.
            this.view.CheckBoxes = true;
            this.view.Dock = System.Windows.Forms.DockStyle.Fill;
            this.view.HideSelection = false;
            listViewItem1.Checked = true;
            listViewItem1.StateImageIndex = 1;
            listViewItem2.StateImageIndex = 0;
            this.view.Items.AddRange (new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2});
            this.view.LabelWrap = false;
            this.view.Location = new System.Drawing.Point (5, 5);
            this.view.Name = "view";
            this.view.Size = new System.Drawing.Size (468, 221);
            this.view.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.view.TabIndex = 0;
            this.view.UseCompatibleStateImageBehavior = false;
            this.view.View = System.Windows.Forms.View.SmallIcon;
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilter.Location = new System.Drawing.Point (370, 203);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size (100, 20);
            this.txtFilter.TabIndex = 1;
            this.toolTip1.SetToolTip (this.txtFilter, "Filter all displayed items.");
            this.txtFilter.TextChanged += new System.EventHandler (this.OnFilterTextChanged);
            // 
            // ControlLegend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add (this.txtFilter);
            this.Controls.Add (this.view);
            this.ForeColor = System.Drawing.SystemColors.Control;
            this.Name = "ControlLegend";
            this.Padding = new System.Windows.Forms.Padding (5);
            this.Size = new System.Drawing.Size (478, 231);
            this.ResumeLayout (false);
            this.PerformLayout ();

        }
        #endregion


        private System.ComponentModel.IContainer components;
        private ListView view;
        private TextBox txtFilter;
        private ToolTip toolTip1;

    }
}
