 using System;
 using System.ComponentModel;
 using System.Drawing;
 using System.Windows.Forms;
 
 
 using SimulationToolAPI.SimControl;
 
 // DESCRIPTION: 
 //   This plugin demonstrates how to plugin a control for the simulation tool.
 //   As an example it defines a control that reads a SED-ML file using libSedML 
 //   and based on it executes a simulation experiment. If required plots will 
 //   be produced.
 namespace SedMLPlugin
 {
     public partial class ControlSedML : SimDriverUserControl
     {
         public ControlSedML()
         {
             InitializeComponent();
         }
 
         #region User Control defining this plugin
         /// <summary>
         /// Return the Title of this Plugin (will be shown in the title bar of the control)
         /// </summary>
         public override string Title
         {
             get { return "SED-ML Support";  }
         }
         /// <summary>
         /// Return the Description of this plugin (shown in the description box)
         /// </summary>
         public override string Description
         {
             get
             {
                 return "Plug-in that allows to execute Simulation Experiments encoded in SED-ML files";
             }
         }
 
         /// <summary>
         /// Returns the category of the plugin (which defines the listbox in which this plugin will register).
         /// </summary>
         public override string Category
         {
             get
             {
                 return "SED-ML";
             }
         }
 
         /// <summary>
         /// Return the icon of this plugin
         /// </summary>
         public override Image Icon
         {
             get
             {
                 return Properties.Resources.sedml32;
             }
         }
 
         public override Image SmallIcon
         {
             get
             {
                 return Properties.Resources.sedml16;
             }
         }
         #endregion
 
         /// <summary>
         /// Returns the current, already opened SED-ML file
         /// </summary>
         libSedML.SedMLInfo Current { get; set; }
 
         private void cmdOpenSEDML_Click(object sender, EventArgs e)
         {
             // Set before the try so the error message can always format it, even when the failure
             // comes before a file is chosen.
             string filename = string.Empty;
             try
             {
                 // The dialog is released when the file is loaded or the dialog cancelled.
                 using (OpenFileDialog dialog = new OpenFileDialog
                                         {
                                             Title = "Open SED-ML file",
                                             AutoUpgradeEnabled = true,
                                             Filter = "All Supported files|*.xml;*.omex;*.sedx;*.sedml;*.miase|"
                                                    + "SED-ML files|*.sedx;*.omex;*.miase;*.sedml;*.xml|"
                                                    + "All files|*.*"
                                         })
 
                 // On cancel, the previous file and its model list stay as they were.
                 if(dialog.ShowDialog() == DialogResult.OK)
                 {
                     // Cleared before loading, so a failed load leaves an empty list alongside a
                     // null Current.
                     listBox1.Items.Clear();
 
                     filename = dialog.FileName;
                     Current = new libSedML.SedMLInfo(filename);
                     if(Current != null)
                     {
                         foreach (var item in Current.ListOfModels)
                         {
                             // Models without a name are listed by their Id.
                             listBox1.Items.Add(string.IsNullOrEmpty(item.Name) ? item.Id : item.Name);    
                         }
                     }
 
                 }
             }
             catch(Exception ec)
             {
                 SimDriverNET.Utils.ErrorDialog.Show("SED-ML file could not be loaded",
                     string.Format("An error occured while loading '{0}'.{1}" +
                                                  "Please verify that it is indeed a valid SED-ML file.{1}", filename, Environment.NewLine), ec);
                                         
                 // Resetting Current makes the run and open-selected buttons do nothing until a
                 // file loads successfully.
                 Current = null;
             }
         }
 
         private void cmRunSedML_Click(object sender, EventArgs e)
         {
             try
             {
                 // Returning here still runs the finally block, which sets the cursor back to the
                 // arrow.
                 if(Current == null) return;
                 this.Cursor = Cursors.WaitCursor;
                 
                 //How to execute the SED-ML
                 libSedMLRunner.SimpleRunner.RunAndGraphSedML(Current, Graph);
               
                 // Axis ranges are recalculated after the runner has added its curves, then the
                 // panes are stacked in one column.
                 Graph.AxisChange();
                 // SetLayout needs a Graphics object, which is disposed right after use.
                 using (var g = CreateGraphics())
                 {
                     Graph.MasterPane.SetLayout(g, ZedGraph.PaneLayout.SingleColumn);
                 }
                 Graph.Refresh();
                 
             }
             catch (Exception ec)
             {
                 SimDriverNET.Utils.ErrorDialog.Show("SED-ML file could not be executed",
                     string.Format("An error occured while executing the SED-ML description.{0}" +
                     "Please verify that it is indeed a valid SED-ML file.{0}", Environment.NewLine), ec);
             }
             finally
             {
                 this.Cursor = Cursors.Arrow;
             }
         }
 
         private void cmdOpenSelected_Click(object sender, EventArgs e)
         {
             if (Current == null) return;
             // SelectedIndex is -1 when nothing is selected, so the click does nothing.
             if (listBox1.SelectedIndex < 0) return;
             // The list box holds one entry per model, added in ListOfModels order, so its
             // selected index addresses the same model here.
             string modelContent = Current.ListOfModels[listBox1.SelectedIndex].ModelContent;
 
             FormProvider.doAnalysis(modelContent);
 
         }
     }
 }
