/*
 * Hosts a legend in an always-on-top window, and the graph constructor binds it to that graph's
 * curves.
 */
using System.Windows.Forms;

namespace SimulationToolAPI.Controls
{
    public partial class FormLegend : Form
    {
        public FormLegend ()
        {
            InitializeComponent ();
        }

        public FormLegend (ZedGraph.ZedGraphControl graph) :
            this ()
        {
            controlLegend1.AttachToGraph (graph);
        }
    }
}
