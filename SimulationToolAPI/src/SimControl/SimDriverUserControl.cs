using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Windows.Forms;
using SimulationToolAPI.Controls;
using SimulationToolAPI.Utils;
using ZedGraph;

namespace SimulationToolAPI.SimControl
{
    /// <summary>
    /// Services of the host's main window that a plugin may call.
    /// </summary>
    public interface IFormProvider
    {
        void SetMasterPane(GraphPane pane, string title);
        /// <summary>
        /// Loads the given SBML as the current model, as File > Open does.
        /// </summary>
        void doAnalysis(string sbml);
    }

    /// <summary>
    /// Selection dialogs and the current model text, offered by the host.
    /// </summary>
    public interface IControlProvider
    {
        bool GetSelectionList(ref ArrayList selectionList);
        bool GetSteadySelectionList(ref ArrayList selectionList);
        string GetChangedSBML();
    }

    /// <summary>
    /// Base of every simulation tool the host lists. Derived classes are exported to MEF through
    /// InheritedExport, so a plugin needs no attribute of its own. The host sets Graph,
    /// SBWSimulator and the providers before it shows a plugin.
    /// </summary>
    [InheritedExport(typeof(SimDriverUserControl))]
    public class SimDriverUserControl : UserControl
    {
        /// <summary>
        /// Null here, so CategorizePlugins leaves the base itself out.
        /// </summary>
        public virtual string Title { get { return null; } }

        public virtual string Category { get { return null; } }

        public virtual string Description { get { return null; } }

        public virtual Image Icon { get { return null; } }

        public virtual Image SmallIcon { get { return Icon; } }

        public virtual void ReadSettings() { }

        public virtual void WriteSettings() { }

        /// <summary>
        /// Called by the host after every model load.
        /// </summary>
        public virtual void LoadFinished() { }

        /// <summary>
        /// Called by the host when the user clicks 'Run'.
        /// </summary>
        public virtual void RunTask() { }

        public virtual List<string> CurrentHeaders { get; set; }

        public double[,] CurrentResult { get; set; }

        public ISimulator SBWSimulator { get; set; }

        public ZedGraphControl Graph { get; set; }

        public IFormProvider FormProvider { get; set; }

        public IControlProvider ControlProvider { get; set; }

        public ControlFixAxes GraphProvider { get; set; }
    }
}
