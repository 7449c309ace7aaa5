/*
 * A Windows Forms control that runs stochastic simulations of the loaded model and shows the
 * results. LoadFinished fills the Y-axis check list and X-axis dropdown from the simulator's
 * selection list, and setCurrentSelectionList turns the checked entries into currentSelectionList.
 * RunTask then reads the time range, seed, sampling mode and population options, loads the changed
 * SBML into the shared TGillespie, runs a single, overlaid, mean or mean-plus-SD simulation, plots
 * it, writes the numbers as comma-separated text and publishes CurrentResult and headers. The
 * fields for times, step and population size are read later by the progress handlers and by the
 * BackgroundWorker path through Simulate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SimulationToolAPI;
using SimulationToolAPI.SimControl;
using ZedGraph;
using System.Collections;
using SimulationToolAPI.Utils;
using LibGillespie;
using Pelrotra;
using System.ComponentModel;

namespace StochasticGUI
{
    public partial class ControlPlugin : SimDriverUserControl
    {
        #region Data Area

        /// <summary>
        /// One simulator instance is reused for every run; RunTask reloads SBML into it each time,
        /// and the Cancel button stops it.
        /// </summary>
        private TGillespie gil = new TGillespie();
        private List<string> _headers;
        private double startTime;
        private double endTime;
        /// <summary>
        /// Only assigned when grid output is selected, so a period-mode run keeps the previous
        /// run's step, or 0, which RunTask turns into 1.
        /// </summary>
        private double gridStep;
        private int populationSize;
        /// <summary>
        /// Only assigned when period output is selected, so a grid-mode run leaves the previous
        /// value here.
        /// </summary>
        private int samplePeriod;
        private int initSeed;
        ArrayList selectionList;
        /// <summary>
        /// Names of the checked Y-axis entries in list order, rebuilt by setCurrentSelectionList;
        /// it may include "time" if that entry is checked.
        /// </summary>
        string[] currentSelectionList;
        private double[,] result;

        #endregion

        public ControlPlugin()
        {
            // Errors during construction are shown in a message box instead of propagating, so the
            // control can still be created.
            try
            {
                InitializeComponent();

                #region ToolBar Renderer

                // Must run after InitializeComponent, because it sets the render mode on
                // toolStripContainer1's top panel, which only exists afterwards.
                FixToolRenderer();
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

      

    #region Properties Area

        public override string Title
        {
            get { return "Stochastic"; }
        }

        public override string Description
        {
            get { return "Stoichastic Frontend to the Stochastic Simulator"; }
        }

        public override string Category
        {
            get { return "Timecourse"; }
        }

        public override System.Drawing.Image Icon
        {
            get 
            {
                // If the resource cannot be loaded, the error is shown and null is returned as the
                // icon.
                try
                {
                    return StochasticGUI.Properties.Resources.myFirstIcon;
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return null;
                }
            }
        }

        public override List<string> CurrentHeaders
        {
            get
            {
                // Stays null until RunTask completes a run, because only RunTask assigns it.
                return _headers;
            }
        }
        #endregion

        #region Initialize

        private void Initialize()
        {
            this.SuspendLayout();
        }

        #endregion

        public override void LoadFinished()
        {
            try
            {
                // The list of species is only refreshed when a model is loaded;
                // setCurrentSelectionList still runs either way, against whatever entries the list
                // already holds.
                if (SBWSimulator.HasModel)
                {
                    lbSelectionList.Items.Clear();
                    cboXAxis.Items.Clear();
                    // Entry 0 of this list is not copied; "time" takes its place at index 0, and
                    // entries 1 to Count-1 follow at the same indices, so the check loop below
                    // leaves only "time" unchecked.
                    selectionList = SBWSimulator.getSelectionList();
                    // Choose which floating species we are going to add, add them to Y-axis
                    lbSelectionList.Items.Add("time");
                    for (int i = 1; i < selectionList.Count; i++)
                        lbSelectionList.Items.Add(selectionList[i]);
                    // Set all species to be checked - ie we will display these speicies
                    for (int i = 1; i < selectionList.Count; i++)
                        lbSelectionList.SetItemChecked(i, true);

                    // Populate the dropdown list
                    for (int i = 0; i < lbSelectionList.Items.Count; i++)
                    {
                        // The dropdown mirrors the check list entry for entry, so
                        // cboXAxis.SelectedIndex doubles as an index into lbSelectionList.Items
                        // when RunTask builds the headers.
                        cboXAxis.Items.Add(lbSelectionList.Items[i]);
                    }
                    // Index 0 is "time", so time is the default X axis; with no entries this
                    // assignment would throw and be caught below.
                    cboXAxis.SelectedIndex = 0;
                }
                setCurrentSelectionList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #region Simple Set Progress Method

        private void setProgressBar(double value, int max)
        {
            try
            {
                // value is a double, so the division is floating point; for example value 3 and
                // max 10 give 30. The result is clamped to 0..100 before it is shown.
                int progress = (int)((value / max) * 100);
                if (progress > 100) progress = 100;
                if (progress < 0) progress = 0;
                progBar.Position = progress;
                progBar.Refresh();
                // Runs happen on the UI thread, so this call pumps pending messages, letting the
                // bar repaint and the Cancel button's click be handled mid-run.
                Application.DoEvents();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Event Handler Methods for Progressing Through Simulation

        public void gil_SimulationProgressed(double value)
        {
            try
            {
                
                // Progress is measured as the fraction of endTime reached, for example value 2.5
                // with endTime 10 gives 25; clamping keeps any out-of-range value inside 0..100.
                int progress = (int)((value / endTime) * 100);
                if (progress > 100) progress = 100;
                if (progress < 0) progress = 0;
                progBar.Position = progress;
                progBar.Refresh();
                Application.DoEvents();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        public void gil_PopulationProgress(int value)
        {
            try
            {
                // value is shifted by one and one more percent is added, so with populationSize 10
                // a value of 4 shows (5/10)*100+1 = 51, clamped at 100.
                value++;
                int progress = (int)((value / (double)populationSize) * 100) + 1;
                if (progress > 100) progress = 100;
                if (progress < 0) progress = 0;
                progBar.Position = progress;
                progBar.Refresh();
                Application.DoEvents();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        private List<string> createLegendCaptions(int length)
        {
            List<string> legendList = new List<string>();
            try
            {
                // Takes the first length-1 checked names and appends "dummy" as the last caption,
                // so the list always has length entries. If currentSelectionList is shorter, the
                // indexing throws, the message is shown and the partial list is returned.
                for (int i = 0; i < length - 1; i++)
                {
                    legendList.Add(currentSelectionList[i]);
                }
                legendList.Add("dummy");
                return legendList;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return legendList;
            }
        }
        /// <summary>
        /// Program Entry Point for all simuations
        /// This method is called when user clicks 'Run'
        /// </summary>
        public override void RunTask()
        {
            try
            {
                #region Set MouseCursor to a WaitCursor
                Cursor crs = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                #endregion

                try
                {
                    #region Yada Yada
                    // Convert throws on text that is not a number; the outer catch shows the
                    // message and the cursor is restored by the finally block.
                    startTime = Convert.ToDouble(edtTimeStart.Text);
                    endTime = Convert.ToDouble(edtEndTime.Text);
                    populationSize = Convert.ToInt32(edtPopulation.Text);
                #endregion

                    #region Set Up The Gillespie Simulator
                    initSeed = Convert.ToInt32(edtRandomSeed.Text);
                    gil.loadSBML(ControlProvider.GetChangedSBML());
                    // Read from the check boxes now, since checking an entry need not change the selection.
                    setCurrentSelectionList();
                    gil.setSelectionList(currentSelectionList);
                    gil.setXAxisSelection(cboXAxis.SelectedIndex);
                    // Only a positive seed is used as typed; zero or a negative value falls back
                    // to the clock, truncating DateTime.Now.Ticks to int.
                    if (initSeed > 0)
                        gil.setSeed(initSeed);
                    else
                        gil.setSeed((int)DateTime.Now.Ticks);
                    if(rdoSelectGrid.Checked)
                        gridStep = Convert.ToDouble(edtGridStep.Text);
                    else
                        samplePeriod = Convert.ToInt32(edtPeriod.Text);
                    // Guards the mean paths, which always pass gridStep: after a first period-mode
                    // run it is still 0, so the step becomes 1.
                    if (gridStep == 0) gridStep = 1;
                    #endregion

                    // Subscriptions are added later only in the mean and single-run branches, so
                    // removing them here keeps handlers from piling up over repeated runs; the
                    // overlay branch updates the bar itself through setProgressBar.
                    gil.PopulationProgress -= new Action<int>(gil_PopulationProgress);
                    gil.SimulationProgress -= new Action<double>(gil_SimulationProgressed);
                    

                    #region Run The Requested Simulation
                    // A population of 1 or less takes the single-run branch. The three population
                    // options are checked separately, so each radio button that is checked runs
                    // its own branch.
                    if (populationSize > 1)  //Population Analysis
                    {
                        if (rdoOverlay.Checked) //Overlay population sims
                        {
                            setProgressBar(0, populationSize);
                            if(rdoSelectGrid.Checked)
                                result = gil.simulateOnGrid(startTime, endTime, gridStep);
                            else
                                result = gil.simulate(startTime, endTime, samplePeriod);
                            // The first overlay curve is drawn with a single false flag, the later
                            // ones with two false flags, and the last through plotResults with
                            // legend captions.
                            SimulationToolAPI.Utils.Util.Graph(Graph, result, false);
                            for (int i = 1; i < populationSize; i++)
                            {
                                setProgressBar(i+1, populationSize);
                                // Every run after the first reseeds from the clock, so only the
                                // first curve of an overlay follows the seed the user typed; i keeps
                                // the seeds of runs within one clock tick apart.
                                gil.setSeed((int)DateTime.Now.Ticks + i);
                                if(rdoSelectGrid.Checked)
                                    result = gil.simulateOnGrid(startTime, endTime, gridStep);
                                else
                                    result = gil.simulate(startTime, endTime, samplePeriod);
                                // On the final run every existing curve's legend label is hidden
                                // so that only the legend captions from plotResults remain.
                                if (i == populationSize - 1)
                                {
                                    foreach (CurveItem item in Graph.GraphPane.CurveList)
                                    {
                                        item.Label.IsVisible = false;
                                    }
                                    plotResults(result);
                                }
                                else
                                    SimulationToolAPI.Utils.Util.Graph(Graph, result, false, false);
                            }
                        }
                        if (rdoMeanPlusSD.Checked)  //Mean Plus Error Bar Stuff
                        {
                            gil.PopulationProgress += new Action<int>(gil_PopulationProgress);
                            // The returned list holds the mean matrix at index 0 and the standard
                            // deviation matrix at index 1.
                            ArrayList resultAr = gil.generateMeanAndSD(startTime, endTime, gridStep, populationSize);
                            double[,] values = (double[,])resultAr[0];
                            // The copy keeps every column but drops the last row of the mean
                            // matrix, so a 101-row result becomes 100 rows before plotting.
                            double[,] truncResult = new double[values.GetLength(0) - 1, values.GetLength(1)];
                            for (int i = 0; i < truncResult.GetLength(0); i++)
                            {
                                for (int j = 0; j < truncResult.GetLength(1); j++)
                                    truncResult[i, j] = values[i, j];
                            }
                            values = truncResult;
                            plotAndClearResults(values);

                            double[,] SD = (double[,])resultAr[1];
                            // Column 0 holds x values, so each later column gets its own orange
                            // error bar series spanning mean plus and minus one standard deviation
                            // at every row.
                            for (int i = 1; i < values.GetLength(1); i++)
                            {
                                PointPairList list = new PointPairList();
                                for (int j = 0; j < SD.GetLength(0) - 1; j++)
                                    list.Add(values[j, 0], values[j, i] + SD[j, i], values[j, i] - SD[j, i]);
                                ErrorBarItem eb = Graph.GraphPane.AddErrorBar("e", list, Color.Orange);
                                eb.Label.IsVisible = false;
                            }
                            // The truncated mean matrix, not the standard deviations, becomes the
                            // result shown as raw data and published.
                            result = values;
                        }
                        if (rdoMean.Checked)    //Mean only 
                        {
                            gil.PopulationProgress += new Action<int>(gil_PopulationProgress);
                            result = gil.generateMean(startTime, endTime, gridStep, populationSize);
                            plotAndClearResults(result);
                        }
                    }
                    else
                    {
                        // Only the single-run path reports progress as simulated time; the handler
                        // turns it into a percentage of endTime.
                        gil.SimulationProgress += new Action<double>(gil_SimulationProgressed);
                        if(rdoSelectGrid.Checked)
                            result = gil.simulateOnGrid(startTime, endTime, gridStep);
                        else
                            result = gil.simulate(startTime, endTime, samplePeriod);
                        plotAndClearResults(result);
                    }
                    #endregion
                    
                    #region Clear and Display the Raw Data
                    edtRawData.Clear();
                    int rows = result.GetLength(0);
                    int cols = result.GetLength(1);
                    
                    StringBuilder sb = new StringBuilder();
                    // Each row becomes one line of comma-separated values, for example "0, 10, 5".
                    for (int i = 0; i < rows; i++)
                    {
                        sb.Append(result[i, 0].ToString());
                        for (int j = 1; j < cols; j++)
                        {
                            sb.Append(", " + result[i, j].ToString());
                        }
                        sb.AppendLine();
                    }
                    edtRawData.Text = sb.ToString();
                    #endregion

                    #region Refresh the Graph
                    // Refreshes axis constraints after all curves, error bars and label changes
                    // have been added, and before the graph is redrawn.
                    GraphProvider.UpdateConstraints(Graph);
                    Graph.Refresh();
                    #endregion

                    CurrentResult = result;

                    #region Populate _headers
                    // The first header is the name of the chosen X-axis entry, followed by the
                    // checked Y names, giving Length+1 entries.
                    _headers = new List<string>(currentSelectionList.Length + 1);
                    _headers.Add((string)lbSelectionList.Items[cboXAxis.SelectedIndex]);
                    for (int i = 0; i < currentSelectionList.Length; i++)
                        _headers.Add(currentSelectionList[i]);
                    #endregion
                }
                finally
                {
                    // Restores the cursor saved before the run whether the run succeeded or threw.
                    Cursor.Current = crs;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void plotAndClearResults(double[,] result)
        {
            // Differs from plotResults only in the flags passed to Util.Graph: a single true here,
            // two false flags there.
            List<string> legendList = createLegendCaptions(result.GetLength(1));
            SimulationToolAPI.Utils.Util.Graph(Graph, result, legendList, true);
        }

        private void plotResults(double[,] result)
        {
            List<string> legendList = createLegendCaptions(result.GetLength(1));
            SimulationToolAPI.Utils.Util.Graph(Graph, result, legendList, false, false);
        }


        private double[,] Simulate(TGillespie gil)
        {
            try
            {
                // Setting the event to null first drops any earlier handlers, so a cancel request
                // reaches only this simulator.
                CancelSimulation = null;
                CancelSimulation += (() => gil.stopRun());
                if (populationSize > 1)
                {
                    // Integer arithmetic: value 3 of population 8 reports 300/8 = 37 percent.
                    // Unlike RunTask, this path computes only the mean for populations.
                    gil.PopulationProgress +=
                        ((value) => { backgroundWorker1.ReportProgress(100 * value / populationSize); });
                    return gil.generateMean(startTime, endTime, gridStep, populationSize);
                }
                else
                {
                    gil.SimulationProgress +=
                        ((value) => { backgroundWorker1.ReportProgress((int)(100.0 * value / (endTime - startTime))); });
                    if (rdoSelectGrid.Checked)
                        return gil.simulateOnGrid(startTime, endTime, gridStep);
                    else
                        return gil.simulate(startTime, endTime, samplePeriod);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        #region Plot Deterministic Solution

        /// <summary>
        /// Plot the Deterministic Solution on top of the Gillepsie Solution
        /// </summary>
        private void PlotDeterministic(double startTime, double endTime, double gridStep, string[] variableNames)
        {
            SimulationToolAPI.Utils.RoadRunner rr = new SimulationToolAPI.Utils.RoadRunner();
            rr.loadSBML(ControlProvider.GetChangedSBML());
            ArrayList list = new ArrayList();
            list.Add("time");
            list.AddRange(variableNames);
            rr.setSelectionList(list);
            // Number of points over the span; for example 0 to 10 with step 0.5 gives 20. A zero
            // step gives a division by zero or an infinite count.
            int numPoints = (int)((endTime - startTime) / gridStep);
            double[,] result = rr.simulateEx(startTime, endTime, numPoints);
            SimulationToolAPI.Utils.Util.Graph(Graph, result, false, false);
        }

        #endregion


        #region User Interface Event Handlers

        private void cmdRun_Click(object sender, EventArgs e)
        {
            try
            {
                // RunTask reads the model's SBML, so a run is only started once a model is loaded.
                if (SBWSimulator.HasModel)
                    RunTask();
                else
                    MessageBox.Show("Please load a model first", "Load Model");
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void chkMoreOptions_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMoreOptions.Checked)
            {
                // 232 pixels makes room for the sampling options and the population box; 20 leaves
                // only the check box header visible.
                grpMoreOptions.Height = 232;
                grpPopBox.Visible = true;
            }
            else
            {
                grpMoreOptions.Height = 20;
                grpPopBox.Visible = false;
            }
        }

        /// <summary>
        /// The period box and grid box share position 129,79, so only one of each label and edit
        /// pair is shown at a time.
        /// </summary>
        private void rdoPeriod_CheckedChanged(object sender, EventArgs e)
        {
            edtGridStep.Visible = false;
            lblGridStep.Visible = false;
            edtPeriod.Visible = true;
            lblPeriod.Visible = true;
        }

        private void rdoSelectGrid_CheckedChanged(object sender, EventArgs e)
        {
            edtGridStep.Visible = true;
            lblGridStep.Visible = true;
            edtPeriod.Visible = false;
            lblPeriod.Visible = false;
        }

        #endregion


        #region Background Work Event Handlers

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker argument must be a TGillespie; any other type throws on this cast.
            var gil = (TGillespie)e.Argument;
            
            // The result packs the simulation matrix, or null if Simulate failed, together with
            // the simulator that produced it.
            e.Result = new object[] { Simulate(gil), gil };
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
           
            // Clamped to 0..100 because the reported percentage can lie outside that range, for
            // example when the simulated time passes endTime.
            int progress = e.ProgressPercentage;
            if (progress < 0) progress = 0;
            if (progress > 100) progress = 100;
            progBar.Position = progress;
            progBar.Refresh();
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }


        #endregion

        public event Action CancelSimulation;

        private void button1_Click(object sender, EventArgs e)
        {
            // Stops the shared simulator; during a RunTask run this click is handled through the
            // Application.DoEvents calls in the progress handlers.
            gil.stopRun();
        }

        #region Toolbar Fix

        /// <summary>
        /// Method called to change the render mode of the toolbar. This is required for
        /// older operating systems
        /// </summary>
        /// <param name="renderMode"></param>
        private void SetToolRenderer(ToolStripRenderMode renderMode)
        {
            try
            {
                toolStripContainer1.TopToolStripPanel.RenderMode = renderMode;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// We need to call this function after the visualstyles setup code due to a bug in
        /// that code
        /// </summary>
        private void FixToolRenderer()
        {
            try
            {
                // Major version above 5 uses the manager renderer, otherwise the system renderer.
                if (Environment.OSVersion.Version.Major > 5)
                    SetToolRenderer(ToolStripRenderMode.ManagerRenderMode);
                else SetToolRenderer(ToolStripRenderMode.System);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Data Viewer Project Stuff


        //Histogram function that requires a number of columns. The bin limits will span
        //the whole range of the data.
        private Matrix localHistMethod(Matrix v, double dMin, double dMax, int nBins)
        {
            // This check lies outside the try, so an invalid range throws to the caller instead of
            // being reported in a message box.
            if (dMin >= dMax) throw new Exception("Data range invalid in hist");
            Matrix h = new Matrix(nBins, 2);
            try
            {
                // Bin width; with dMin 0, dMax 10 and nBins 10 each bin is 1 wide, and rows from 1
                // upward get lower edges dMin+(i-1)*bw.
                double bw = (dMax - dMin) / nBins;
                for (int i = 1; i < nBins; i++)
                {
                    h[i, 1] = dMin + (i - 1) * bw;
                    h[i, 2] = 0;
                }

                for (int i = 1; i < v.r; i++)
                {
                    // A value maps to bin (v-dMin)/bw truncated and clamped to 0..nBins-1, then
                    // shifted by one; 3.7 gives row 4, and dMax itself, 10, clamps to 9 and lands
                    // in row 10.
                    int k = (int)Math.Truncate((v[i, 0] - dMin) / bw);
                    if (k <= 0) k = 0;
                    if (k >= nBins) k = nBins - 1;
                    k++;//Make sure we avoid the top row
                    h[k, 2] = h[k, 2] + 1;
                }

            }
            catch(Exception ex)
            {
                MessageBox.Show("Error in localHistMethod: " + ex.Message);
            }
            return h;
        }

        //Returns a PDF based on the data given in the input vector

        private Matrix computePdf(Matrix vec)
        {
            // The extremes start at plus and minus 1e12, so only column 0 values inside that range
            // are found by the scan.
            double dMax, dMin;
            //assume column vector
            dMax = -1e12;
            dMin = 1e12;
            for (int i = 0; i < vec.r; i++)
            {
                if (vec[i, 0] > dMax) dMax = vec[i, 0];
                if (vec[i, 0] < dMin) dMin = vec[i, 0];
            }

            Matrix p;
            // The bin count is the truncated data range, so values from 2.3 to 7.9 give 5 bins; a
            // range below 1 gives 0 bins and throws.
            if (Math.Truncate(dMax - dMin) > 0)
            {
                p = localHistMethod(vec, dMin, dMax, (int)Math.Truncate(dMax - dMin));
                //Make sure total area = 1
                double total = 0;
                for (int i = 1; i < p.r; i++) total += p[i, 2];
                double totalx = 0;
                for (int j = 1; j < p.r; j++) totalx += p[2, j];
                // Dividing each count by the total count scales the bins so that they sum to 1.
                for (int j = 1; j < p.r; j++)
                {
                    p[j, 2] = p[j, 2] / total;
                }
            }
            else
            {
                throw new Exception("Values in vector must be greater than one");
            }
            return p;
        }

        #endregion

        private void setCurrentSelectionList()
        {
            // Two passes over the list: the first counts the checked entries to size the array,
            // the second fills it in list order.
            int count = 0;
            for (int i = 0; i < lbSelectionList.Items.Count; i++)
                if (lbSelectionList.GetItemChecked(i)) count++;
            currentSelectionList = new string[count];
            count = 0;
            for(int i = 0; i < lbSelectionList.Items.Count; i++)
            {
                if(lbSelectionList.GetItemChecked(i))
                {
                    currentSelectionList[count] = (string)lbSelectionList.Items[i];
                    count++;
                }
            }
        }

        private void lbSelectionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            // Keeps currentSelectionList in step with the check list whenever the selected entry
            // changes.
            setCurrentSelectionList();
        }
    }
}
