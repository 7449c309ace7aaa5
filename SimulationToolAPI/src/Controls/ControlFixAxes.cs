/*
 * Lets the user pin the Y axis of a ZedGraph chart to a typed range, or hand it back to automatic
 * scaling. Each edit of the check box or of either text box calls UpdateConstraints, which applies
 * the setting to the last graph it was given and then refreshes that graph. The graph is stored
 * only when UpdateConstraints(graph) receives a non-null control, so edits change nothing on
 * screen until then.
 */
#region Using Directives

using System;
using System.ComponentModel.Composition;
using System.Windows.Forms;

using ZedGraph;

using SimulationToolAPI.Utils;

#endregion

namespace SimulationToolAPI.Controls
{
    [Export]
    public partial class ControlFixAxes : UserControl
    {
        public bool FixYAxis
        {
            get { return chkFixY.Checked; }
            set { chkFixY.Checked = value; }
        }

        public ZedGraphControl Graph { get; set; }

        /// <summary>
        /// Reads the lower bound box as a number, passing 0 as the fallback value to
        /// Util.SafeToDouble, and returns 0 while the text box does not exist yet.
        /// </summary>
        public double MinY
        {
            get
            {
                if (txtMinY == null)
                    return 0;
                return Util.SafeToDouble (txtMinY.Text, 0d);
            }
            set
            {
                if (txtMinY != null)
                {
                    txtMinY.Text = value.ToString ();
                }
            }
        }

        /// <summary>
        /// Works the same way as MinY, but for the upper bound box.
        /// </summary>
        public double MaxY
        {
            get
            {
                if (txtMaxY == null)
                    return 0;
                return Util.SafeToDouble (txtMaxY.Text, 0d);
            }
            set
            {
                if (txtMaxY != null)
                {
                    txtMaxY.Text = value.ToString ();
                }
            }
        }

        #region Public functions

        public ControlFixAxes ()
        {
            InitializeComponent ();            
        }

        private void txtMinY_TextChanged (object sender, EventArgs e)
        {
            UpdateConstraints ();
            if (Graph != null)
                Graph.Refresh ();
        }

        /// <summary>
        /// When the box is checked, this turns MinAuto and MaxAuto off and writes both bounds.
        /// Otherwise it turns them back on. Either way it then recalculates the axes. If either
        /// parse throws, the catch leaves the scale as it was and AxisChange still runs. Storing
        /// the graph last is what lets the parameterless overload and the three event handlers
        /// reach it later.
        /// </summary>
        public void UpdateConstraints (ZedGraphControl graph)
        {
            if (graph == null)
                return;
            if (chkFixY.Checked == true)
            {
                try
                {
                    double min = Util.SafeToDouble (txtMinY.Text);
                    double max = Util.SafeToDouble (txtMaxY.Text);
                    graph.GraphPane.YAxis.Scale.MinAuto = false;
                    graph.GraphPane.YAxis.Scale.MaxAuto = false;
                    graph.GraphPane.YAxis.Scale.Min = min;
                    graph.GraphPane.YAxis.Scale.Max = max;
                }
                catch (Exception)
                {
                }
            }
            else
            {
                graph.GraphPane.YAxis.Scale.MinAuto = true;
                graph.GraphPane.YAxis.Scale.MaxAuto = true;
            }
            graph.AxisChange ();
            this.Graph = graph;
        }

        /// <summary>
        /// Does nothing while no graph has been stored, because the overload it calls returns on
        /// null.
        /// </summary>
        public void UpdateConstraints ()
        {
            UpdateConstraints (Graph);
        }

        private void txtMaxY_TextChanged (object sender, EventArgs e)
        {
            UpdateConstraints ();
            if (Graph != null)
                Graph.Refresh ();
        }

        private void chkFixY_CheckedChanged (object sender, EventArgs e)
        {
            UpdateConstraints ();
            if (Graph != null)
                Graph.Refresh ();
        }

        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        #endregion 
    }
}
