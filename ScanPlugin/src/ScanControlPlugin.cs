/*
 * Runs one- and two-parameter scans of an SBW simulator model from a WinForms panel, as either
 * steady-state or time-course simulations. RunTask snapshots the panel settings into ScanArguments
 * on the UI thread, and backgroundWorker1 passes them to ComputeScans.ComputeScan. The completion
 * handler plots the returned ScanResult with ZedGraph, or in the gnuplot form when it has more
 * than two dimensions. Cancellation flows both ways through the two delegates the constructor
 * installs on ComputeScans. _resetEvent lets a new RunTask wait until the previous run's
 * completion handler has finished.
 */
namespace ScanPlugin
{
	#region Using Directives

	using SimulationToolAPI.Utils;
	using System;
	using System.Collections.Generic;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Threading;
	using System.Windows.Forms;
	using ZedGraph;

	#endregion 

	public partial class ScanControlPlugin : SimulationToolAPI.SimControl.SimDriverUserControl
	{
		#region Private Fields

		/// <summary>
		/// Signalled by backgroundWorker1_RunWorkerCompleted and waited on in RunTask. It starts
		/// unsignalled and resets itself after each wait it releases.
		/// </summary>
		private AutoResetEvent _resetEvent = new AutoResetEvent(false);

		/// <summary>
		/// Contains headers with current result data.
		/// </summary>
		private List<string> _headers;

		/// <summary>
		/// Gnuplot engine instance.
		/// </summary>
		private FormGnuPlot _gnuplot;
		#endregion

		#region Class Constructors

		public ScanControlPlugin()
		{
			InitializeComponent();
			
			// Created once per panel and reused for every scan with more than two result
			// dimensions.
			_gnuplot = new FormGnuPlot();

			// The scan code polls this to stop early; it reports true once Cancel or a new RunTask
			// has called CancelAsync.
			ComputeScans.GetCancelOperation = delegate()
			                                  {
			                                  	return backgroundWorker1.CancellationPending;
			                                  };

			// Lets the scan code request cancellation of the worker itself; a false argument is
			// ignored.
			ComputeScans.SetCancelOperation = delegate(bool b)
			                                  {
			                                  	if (b)
			                                  	{
			                                  		backgroundWorker1.CancelAsync();
			                                  	}
			                                  };


			// Set before the binding below so the checkbox starts checked and the time-course
			// table starts disabled.
			CalculateSteadyState = true;

			// These auto-properties raise no change events, so each binding reads its property
			// when created; later changes made in code do not refresh the bound control.
			chkSteadyState.DataBindings.Add("Checked", this, "CalculateSteadyState");

			//' "Data Binding to disable time course textboxes when the user wants to calculate steady state."
			tblTimeCourse.DataBindings.Add("Enabled", this, "TimeCourseEnabled");

			// "Set up initial values for the timecourse definition is this tab."
			NumPoints = 100;
			// Assigned before the text bindings below so the boxes first show 100, 0 and 10.
			StartTime = 0.0;
			EndTime = 10.0;

			// The second-parameter editor is usable only while the two-parameter checkbox is
			// checked.
			ctrlSecondParameter.DataBindings.Add("Enabled", chkTwoParameter, "Checked");
			
			txtNumPoints.DataBindings.Add("Text", this, "NumPoints");
			txtTimeStart.DataBindings.Add("Text", this, "StartTime");
			txtTimeEnd.DataBindings.Add("Text", this, "EndTime");
		}
		#endregion

		#region User settings properties

		public double StartTime { get; set; }

		public double EndTime { get; set; }

		public int NumPoints { get; set; }

		/// <summary>
		/// Gets or sets whether the Time Course tab should be enabled.
		/// </summary>
		public bool TimeCourseEnabled
		{
			// The inverse of CalculateSteadyState, with no storage of its own; setting it to true
			// switches the panel to time-course mode.
			get { return (!CalculateSteadyState); }
			set { CalculateSteadyState = (!value); }
		}
		
		public bool CalculateSteadyState { get; set; }

		#endregion

		#region Tool Title, Description and Current State

		/// <summary>
		/// Gets the title that should be displayed in the Simulation Tools list box.
		/// </summary>
		public override string Title
		{
			get { return "General Scan"; }
		}

		/// <summary>
		/// Gets the category that the graphic should be displayed in.
		/// </summary>
		public override string Category
		{
			get { return "Analysis"; }
		}

		/// <summary>
		/// Gets the description text that will be displayed in the Simulation Tools list box.
		/// </summary>
		public override string Description
		{
			get { return "Allows 1 and 2 dimensional parameter Scans.";}
		}

		/// <summary>
		/// Gets the small icon to be displayed next to the plugin.
		/// </summary>
		public override Image SmallIcon
		{
			get { return Properties.Resources.ParameterScan16; }
		}

		/// <summary>
		/// Gets the large icon to be displayed in the plugin.
		/// </summary>
		public override Image Icon
		{
			get { return Properties.Resources.ParameterScan32; }
		}


		#endregion

		#region Reading and Writing Settings

		public override void ReadSettings()
		{
			// Nothing is read when the per-user application registry key is unavailable.
			Microsoft.Win32.RegistryKey key = Application.UserAppDataRegistry;
			if (key == null) return;

			// Each value falls back to its current setting when it is absent. NumPoints comes back
			// as an int because WriteSettings stores it as an int, while the times are stored as
			// strings and parsed back.
			NumPoints = (int)key.GetValue("scan_numPoints", NumPoints);
			StartTime = Util.SafeToDouble((string) key.GetValue("scan_timeStart", StartTime.ToString()));
			EndTime = Util.SafeToDouble((string) key.GetValue("scan_timeEnd", EndTime.ToString()));

			// The gnuplot form loads its own settings, while WriteSettings here saves only the
			// three scan values.
			_gnuplot.ReadSettings();
		}

		public override void WriteSettings()
		{
			Microsoft.Win32.RegistryKey key = Application.UserAppDataRegistry;
			if (key == null) return;

			key.SetValue("scan_numPoints", NumPoints);
			key.SetValue("scan_timeStart", StartTime.ToString());
			key.SetValue("scan_timeEnd", EndTime.ToString());
		}

		#endregion

		#region Private Event Handlers

		private void cmdRun_Click(object sender, EventArgs e)
		{
			// RunTask only starts the background worker, so this refresh happens before the scan
			// results exist; the plot itself is refreshed later from the completion handler.
			RunTask();
			Graph.Refresh();
		}

		#endregion

		#region Overriden public classes and methods

		public override void LoadFinished()
		{
			// The output list and parameter names come from the loaded model, so they can only be
			// filled in once loading has finished.
			Initialize();
		}

		public List<string> SelectedValues
		{
			get
			{
				// Returns the checked outputs as strings in list order.
				List<string> result = new List<string>();
				for (int i = 0; i < cmbOutputs.Items.Count; i++){
					if (cmbOutputs.GetItemChecked(i)) result.Add((string)cmbOutputs.Items[i]);
				}
				return result;
			}
			set
			{
				// Clears every check first, then checks each given name that is in the list. Names
				// not in the list are ignored, so an empty input leaves nothing checked.
				for (int j = 0; j < cmbOutputs.Items.Count; j++) cmbOutputs.SetItemChecked(j, false);
				foreach (string valStr in value)
				{
					int index = cmbOutputs.Items.IndexOf(valStr);
					if (index != -1)
					{
						cmbOutputs.SetItemChecked(index, true);
					}
				}
			}
		}

		public List<string> Parameters { get; set; }


		private void Initialize()
		{
			// Layout is suspended while both parameter editors and the output list are refilled,
			// and resumed in finally even when the simulator throws.
			SuspendLayout();
			try
			{
				Parameters = new List<string>();
				cmbOutputs.Items.Clear();

				var simulator = SBWSimulator;

				// The current selections are read before the editors receive the new parameter
				// list, so they can be restored when the new model still has them.
				string selectedParameter = ctrlFirstParameter.SelectedParameter;
				string selectedParameter2 = ctrlSecondParameter.SelectedParameter;
				List<string> selectedValues = SelectedValues;

				//' "Populate the Parameters"
				Parameters.AddRange((string[])simulator.getBoundarySpeciesNames().ToArray(typeof(string)));

				// The order is boundary species, then global parameters, then floating-species
				// initial conditions; both editors share this one list.
				Parameters.AddRange((string[])simulator.getGlobalParameterNames().ToArray(typeof(string)));

				Parameters.AddRange((string[])simulator.getFloatingSpeciesInitialConditionNames().ToArray(typeof(string)));

				ctrlFirstParameter.Parameters = Parameters;
				ctrlSecondParameter.Parameters = Parameters;

				//' "Update the dialogs with their preivous selections."
				if (Parameters.Contains(selectedParameter))
				{
					ctrlFirstParameter.SelectedParameter = selectedParameter;
				}
				else if (Parameters.Count > 0)
				{
					// If the previous choice is gone, the first name is used, and the selection
					// stays untouched when the model has no parameters.
					ctrlFirstParameter.SelectedParameter = Parameters[0];
				}

				if (Parameters.Contains(selectedParameter2))
				{
					ctrlSecondParameter.SelectedParameter = selectedParameter2;
				}
				else if (Parameters.Count > 0)
				{
					ctrlSecondParameter.SelectedParameter = Parameters[0];
				}

				//' "Update the output"
				ArrayList outputs;
				if (CalculateSteadyState)
				{
					// The offered outputs depend on the mode: the steady-state selection list in
					// steady-state mode and the time-course selection list otherwise.
					outputs = simulator.getSteadyStateSelectionList();
				}
				else
				{
					outputs = simulator.getSelectionList();
				}
				cmbOutputs.Items.AddRange(outputs.ToArray());

				//' "Set the defaults"
				for (int i = 0; i < cmbOutputs.Items.Count; i++)
				{
					// Every output except the time column starts checked. The comparison is exact,
					// so only "time" in that case is left unchecked.
					if ((string)cmbOutputs.Items[i] != "time")
					{
						cmbOutputs.SetItemChecked(i, true);
					}
				}

				Enabled = true;
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.Fail(ex.ToString());
				// A failure to query the simulator disables the whole panel until a later
				// Initialize call succeeds.
				Enabled = false;
			}
			finally
			{
				cmbOutputs.Invalidate();
				ResumeLayout();
			}
		}

		/**
	' ****************************************************************************
	' Subroutine:  ComputeSteadyStateScan
	' 
	' Inputs:
	'     None
	'
	' Returns:
	'     None
	'
	' Modifies:
	'     chart (and the data associated with it)
	'
	' Does:
	'     Calculates the results of a scan of one or two parameters and their effect
	'     on concentrations in steady state.
	' ****************************************************************************
		**/
		private void ComputeSteadyStateScan()
		{
			// The current values and the steady-state selection list are saved first so the
			// finally block can put them back after the scan changes them.
			double oldFirst = SBWSimulator.getValue(ctrlFirstParameter.SelectedParameter);
			double oldSecond = SBWSimulator.getValue(ctrlSecondParameter.SelectedParameter);
			var oldSelections = SBWSimulator.getSteadyStateSelectionList();

			try
			{
				var pane = Graph.GraphPane;

				var headers = new List<string>();

				////' "Setup the plot"
				pane.YAxis.Title.Text = "Concentration(s)";
				// Results are plotted against the first parameter, so it becomes the x axis title.
				pane.XAxis.Title.Text = ctrlFirstParameter.SelectedParameter;

				List<double> firstValues = GetValues(ctrlFirstParameter.Min, ctrlFirstParameter.Max, ctrlFirstParameter.NumSteps,
				                                     ctrlFirstParameter.Logarithmic);
				headers.Add(ctrlFirstParameter.SelectedParameter);

				List<double> secondValues = new List<double>();
				if (chkTwoParameter.Checked)
				{
					secondValues = GetValues(ctrlSecondParameter.Min, ctrlSecondParameter.Max, ctrlSecondParameter.NumSteps,
					                         ctrlSecondParameter.Logarithmic);
					headers.Add(ctrlSecondParameter.SelectedParameter);
				}

				////' "Setup the filtering"
				foreach (string str in oldSelections)
				{
					// The selection list becomes the scanned parameters first, then the previous
					// outputs, with "time" and duplicates dropped. For example, scanning k1 over
					// outputs [time, S1, k1] gives [k1, S1].
					if (str != "time" && !headers.Contains(str)) headers.Add(str);
				}

				SBWSimulator.setSteadyStateSelectionList(new ArrayList(headers.ToArray()));
				////' "Create the array to store the results in"

				var data = new List<double[]>();

				foreach (double firstValue in firstValues)
				{
					SBWSimulator.setValue(ctrlFirstParameter.SelectedParameter, firstValue);
					foreach (double secondValue in secondValues)
					{
						SBWSimulator.setValue(ctrlSecondParameter.SelectedParameter, secondValue);
					}
					//'            "Calculate the steady state"
					SBWSimulator.steadyState();

					//'            "Retrieve the row of results."
					data.Add(SBWSimulator.computeSteadyStateValues());
				}

				////' "Print some headers"
				_headers = new List<string>();
				// Curve names are read back from the simulator's list, which was set above, so
				// they match the columns that computeSteadyStateValues returns.
				_headers.AddRange((string[]) SBWSimulator.getSteadyStateSelectionList().ToArray(typeof (string)));

				////' "Display the results"
				Util.Graph(Graph, data, _headers);
				GraphProvider.UpdateConstraints(
					Graph
					);
			}
			finally
			{
				////' Restore original values.
				SBWSimulator.setValue(ctrlFirstParameter.SelectedParameter, oldFirst);
				SBWSimulator.setValue(ctrlSecondParameter.SelectedParameter, oldSecond);
				SBWSimulator.setSteadyStateSelectionList(oldSelections);
			}
		}

		/// <summary>
		/// Returns numSteps + 1 evenly spaced values from min to max, both ends included.
		/// Logarithmic spacing is even in ln space, so min must be positive. For example, (1, 10,
		/// 2, false) gives 1, 5.5, 10, and (1, 100, 2, true) gives 1, 10, 100.
		/// </summary>
		public static List<double> GetValues(double min, double max, int numSteps, bool logarithmic)
		{
			var values = new List<double>();
			if (logarithmic)
			{
				min = Math.Log(min);
				max = Math.Log(max);
			}

			double stepSize = (max - min) / numSteps;
			for (int i = 0; i <= numSteps; i++)
			{
				double value = min + stepSize * i;
				if (logarithmic)
				{
					value = Math.Exp(value);
				}
				values.Add(value);
			}
			return values;
		}

		private void ComputeTimeCourseScan()
		{
			var simulator = SBWSimulator;
			var firstParam = ctrlFirstParameter.SelectedParameter;
			var secondParam = ctrlSecondParameter.SelectedParameter;
			var oldFirst = simulator.getValue(firstParam);
			var oldSecond = simulator.getValue(secondParam);

			try
			{
				var pane = Graph.GraphPane;
				// "Setup the plot"
				pane.YAxis.Title.Text = "Concentration(s)";
				pane.XAxis.Title.Text = "Time";

				List<double> firstValues = GetValues(ctrlFirstParameter.Min, ctrlFirstParameter.Max, ctrlFirstParameter.NumSteps,
				                                     ctrlFirstParameter.Logarithmic);

				List<double> secondValues = new List<double>();
				if (chkTwoParameter.Checked)
				{
					secondValues = GetValues(ctrlSecondParameter.Min, ctrlSecondParameter.Max, ctrlSecondParameter.NumSteps,
					                         ctrlSecondParameter.Logarithmic);
				}

				// One rotator is shared by all runs, so each new curve gets the next colour and
				// the runs can be told apart.
				var rotator = new ColorSymbolRotator();

				foreach (double firstValue in firstValues)
				{
					RunSimulationForParameter(firstValue, firstParam, StartTime, EndTime, NumPoints, pane, rotator);

					foreach (double secondValue in secondValues)
					{
						RunSimulationForParameter(secondValue, secondParam, StartTime, EndTime, NumPoints, pane, rotator);
					}
				}
			}
			finally
			{
				// Each run changes the scanned parameters on the shared simulator, so their
				// original values are restored even after an exception.
				simulator.setValue(firstParam, oldFirst);
				simulator.setValue(secondParam, oldSecond);
			}
		}

		private ScanArguments GetScanArguments()
		{
			// Settings are copied here on the UI thread and passed as the worker argument, so
			// DoWork reads only this object and never the controls.
			return new ScanArguments
			       	{
			       		Simulator = SBWSimulator,
						CalculateSteadyState = CalculateSteadyState,
			       		NumPoints = NumPoints,
			       		TimeStart = StartTime,
			       		TimeEnd = EndTime,
			       		Output = SelectedValues,
			       		IsTwoParameter = chkTwoParameter.Checked,
			       		FirstParameter = ctrlFirstParameter.SelectedParameter,
			       		FirstValues = ctrlFirstParameter.Values,
			       		SecondParameter = ctrlSecondParameter.SelectedParameter,
			       		SecondValues = ctrlSecondParameter.Values,
			       		LogX = ctrlFirstParameter.Logarithmic,
			       		LogY = ctrlSecondParameter.Logarithmic
			       	};
		}

		public override void RunTask()
		{
			// The Run button stays disabled, and Cancel and the progress bar stay shown, until
			// backgroundWorker1_RunWorkerCompleted undoes this in its finally block.
			cmdRun.Enabled = false;
			cmdCancel.Visible = true;
			progressBar1.Visible = true;
			if (backgroundWorker1.IsBusy)
			{
				backgroundWorker1.CancelAsync();
				// The completion handler is delivered back on this UI thread, so DoEvents lets it
				// run. It sets _resetEvent, which ends the 200 ms wait early.
				while (backgroundWorker1.IsBusy)
				{
					_resetEvent.WaitOne(200);
					Application.DoEvents();
				}
			}
			// Clears any leftover signal before the next run starts.
			_resetEvent.Reset();
			backgroundWorker1.RunWorkerAsync(GetScanArguments());
		}

		// ' ****************************************************************************
		// ' Subroutine:  OldRunTask
		// ' 
		// ' Inputs:
		// '     None
		// '
		// ' Returns:
		// '     None
		// '
		// ' Modifies:
		// '     chart (and the data associated with it)
		// '
		// ' Does:
		// '     Calculates the results of a scan of one or two parameters and their effect
		// '     on concentrations.
		// ' ****************************************************************************
		private void OldRunTask()
		{
			// Runs the scan synchronously on the UI thread, with a wait cursor that is restored in
			// finally, and then draws into a fresh master pane.
			Cursor = Cursors.WaitCursor;
			try
			{
				//' "Initialize Graph"
				Graph.MasterPane.PaneList.Clear();

				GraphPane pane = Util.NewGraphPane();
				pane.Title.IsVisible = false;

				pane.XAxis.Scale.MinAuto = true;
				pane.XAxis.Scale.MaxAuto = true;

				pane.YAxis.Scale.MinAuto = true;
				pane.YAxis.Scale.MaxAuto = true;

				// The new pane is shown before the scan so that ComputeSteadyStateScan and
				// ComputeTimeCourseScan draw into Graph.GraphPane.
				FormProvider.SetMasterPane(pane, "Scan Result");

				if (CalculateSteadyState)
				{
					ComputeSteadyStateScan();
				}
				else
				{
					ComputeTimeCourseScan();
				}

				GraphProvider.UpdateConstraints(Graph);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.Fail(ex.ToString());
			}
			finally
			{
				Cursor = Cursors.Arrow;
			}
		}

		private void RunSimulationForParameter(double value, string parameter, double timeStart, double timeEnd, int numPoints, GraphPane graphPane,
		                                       ColorSymbolRotator rotator)
		{
			CurrentHeaders = new List<string>();

			var simulator = SBWSimulator;

			// The simulator is reset before each run, so every curve starts from the model's
			// initial state with only this one parameter changed.
			simulator.reset();
			simulator.setValue(parameter, value);
			simulator.setTimeStart(timeStart);
			simulator.setTimeEnd(timeEnd);
			simulator.setNumPoints(numPoints);

			// CurrentResult holds the latest run only, and GetPointLists reads from it.
			CurrentResult = simulator.simulate();

			// Create and add the lines
			var lines = GetPointLists();

			// Add the output to the chart.
			for (int i = 0; i < cmbOutputs.CheckedIndices.Count; i++)
			{
				// lines[i] was built from CheckedIndices[i], so curve i and its label refer to the
				// same output. For example, "S1 (k1 = 0.5)".
				string curveDescr = string.Format("{0} ({1} = {2})", cmbOutputs.Items[cmbOutputs.CheckedIndices[i]],
				                                  parameter, value);
				CurrentHeaders.Add(curveDescr);

				LineItem item = graphPane.AddCurve(curveDescr, lines[i], rotator.NextColor, SymbolType.None);
				item.Line.Width *= 2f;
				item.Line.IsSmooth = true;
				item.Line.SmoothTension = 0f;
			}
		}

		private PointPairList[] GetPointLists()
		{
			var lines = new PointPairList[cmbOutputs.CheckedIndices.Count];
			for (int j = 0; j < cmbOutputs.CheckedIndices.Count; j++)
			{
				lines[j] = new PointPairList();
				var index = cmbOutputs.CheckedIndices[j];
				// create a line for each of the selected outputs
				for (int i = 0; i < CurrentResult.GetLength(0); i++)
				{
					lines[j].Add(CurrentResult[i, 0], CurrentResult[i, index]);
				}
			}
			return lines;
		}

		private void chkSteadyState_CheckedChanged(object sender, EventArgs e)
		{
			// Set directly because the table's binding does not refresh when the checkbox changes.
			tblTimeCourse.Enabled = (!chkSteadyState.Checked);
			//' "Repopulate the output selection"
			var selectedValues = SelectedValues;
			// Initialize reloads the output list for the new mode and re-checks its defaults. The
			// saved choices are then applied, so any old output that exists in the new list keeps
			// its check.
			Initialize();
			SelectedValues = selectedValues;
		}

		private void DefineTimeCourseOutput()
		{
			ArrayList selectionList = SBWSimulator.getSelectionList();
			// The dialog edits the list through ref. Only when it returns true is the list written
			// back to the simulator and the checklist rebuilt from it.
			if (ControlProvider.GetSelectionList(ref selectionList))
			{
				SBWSimulator.setSelectionList(selectionList);
				Initialize();
			}
		}

		private void DefineSteadyStateOutput()
		{
			ArrayList selectionList = SBWSimulator.getSteadyStateSelectionList();
			if (ControlProvider.GetSteadySelectionList(ref selectionList))
			{
				SBWSimulator.setSteadyStateSelectionList(selectionList);
				Initialize();
			}
		}

		/// <summary>
		/// Opens the selection dialog that matches the current mode. Any exception from the dialog
		/// or the simulator is discarded here.
		/// </summary>
		private void cmdDefineOutput_Click(object sender, EventArgs e)
		{
			try
			{
				if (CalculateSteadyState)
				{
					DefineSteadyStateOutput();
				}
				else
				{
					DefineTimeCourseOutput();
				}
			}
			catch {}
		}

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			backgroundWorker1.CancelAsync();
		}

		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			var options = (ScanArguments) e.Argument;

			// Runs on the worker thread. The result travels to
			// backgroundWorker1_RunWorkerCompleted through e.Result.
			e.Result = ComputeScans.ComputeScan(options);
		}

		private void Plot1DSteadyStateScan(ScanResult result)
		{
			Graph.MasterPane.PaneList.Clear();
			// A copy, so the appends below leave result.Headers[0] as it is.
			_headers = new List<string>(result.Headers[0]);
			// Column names are the headers from group 0 followed by those from group 1, and the
			// first name of group 0 becomes the x axis title.
			_headers.AddRange(result.Headers[1]);

			var pane = Util.GetPaneForData(result.Data2D, _headers);

			// setup title and labels
			pane.XAxis.Title.Text = result.Headers[0][0]; // we assume that the first column is the x-axis
			// A logarithmic first parameter switches the x axis to a log scale.
			if (result.Operation != null && result.Operation.LogX)
			{
				pane.XAxis.Type = result.Operation.LogX ? AxisType.Log : AxisType.Linear;
			}

			Graph.MasterPane.PaneList.Add(pane);

			Graph.MasterPane.Title.Text = "Scan Result";

			Graph.AxisChange();
			GraphProvider.UpdateConstraints(Graph);
			Graph.Refresh();
		}

		private List<double[]> RemoveColumn(List<double[]> originalData, int index)
		{
			// When the index is negative or past the first row's length, or there are no rows, the
			// input list itself is returned unchanged.
			if (index < 0 || originalData.Count == 0 || originalData[0].Length <= index)
		{
				return originalData;
			}

			var data = new List<double[]>();
			foreach (double[] dataRow in originalData)
			{
				var cols = new List<double>(dataRow);
				// Each row is copied before the column is removed, so the caller's rows are left
				// intact. For example, [t, k1, S1] with index 1 becomes [t, S1].
				cols.RemoveAt(index);
				data.Add(cols.ToArray());
			}
			return data;
		}
		
		private void Plot1dTimeCourse(ScanResult result)
		{
			Graph.MasterPane.PaneList.Clear();

			_headers = new List<string>(result.Headers[0]);
			_headers.AddRange(result.Headers[1]);
			_headers.AddRange(result.Headers[2]);

			var rotator = new ColorSymbolRotator();
			var pane = Util.NewGraphPane();
			int i = 0;
			// Each entry in Data3D is one time-course run, and i counts the runs in step with
			// Operation.FirstValues to label each curve with its parameter value.
			foreach (List<double[]> data in result.Data3D)
			{
				var curveHeaders = new List<string>(_headers);
				// The scanned parameter's own column is dropped from the data and from the names
				// together. If it is not among the headers, IndexOf gives -1 and both are left as
				// they are.
				var data2 = RemoveColumn(data, curveHeaders.IndexOf(result.Operation.FirstParameter));
				
				curveHeaders.Remove(result.Operation.FirstParameter);

				for (int j = 0; j < curveHeaders.Count; j++)
				{
					curveHeaders[j] = string.Format("{0} ({1} = {2})", curveHeaders[j], result.Operation.FirstParameter,
					                                result.Operation.FirstValues[i]);
				}
				Util.AddDataToPane(pane, data2, curveHeaders, rotator);
				i++;
			}
			pane.XAxis.Title.Text = result.Headers[0][0]; // we assume that the first column is the x-axis
			
			Graph.MasterPane.PaneList.Add(pane);

			Graph.MasterPane.Title.Text = "Scan Result";

			Graph.AxisChange();
			GraphProvider.UpdateConstraints(Graph);
			Graph.Refresh();
		}

		private void PlotResult(ScanResult result)
		{
			try
			{
				if (result == null) return;

				// Two-dimensional results are drawn as a single x-y plot.
				if (result.Dimensions == 2)
			{
					Plot1DSteadyStateScan(result);
			}


				if ((result.Dimensions == 3) && (!result.Operation.CalculateSteadyState))
				{
					Plot1dTimeCourse(result);
				}

				List<string> headers;
				// Every result is also flattened into CurrentResult and CurrentHeaders, whichever
				// plot was chosen.
				CurrentResult = result.ToArray(out headers);
				CurrentHeaders = headers;

				if (result.Dimensions > 2)
				{
					// Results with more than two dimensions are additionally handed to the gnuplot
					// form. Any exception from plotting is discarded by the catch below.
					_gnuplot.CurrentResult = result;
					_gnuplot.Show();
				}
		}
			catch { }
		}

		private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
				{
			try
			{
				var result = ((ScanResult) e.Result);
				// A null result is reported to the user as a cancelled scan. In either case,
				// answering No skips plotting.
				if (result == null)
				{
					if (MessageBox.Show("You have canceled the scan, would you like to see the partial results?",
					                    "Error during scan", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					{
						return;
					}
				}
				else if (result.HasError &&
				         MessageBox.Show(
				         	string.Format(
				         		"An error occurred during the scan operation. The error message was: {0}. {1}{1}Would you like to see the partial results?",
				         		result.LastError.Message, Environment.NewLine), "Error during scan", MessageBoxButtons.YesNo,
				         	MessageBoxIcon.Question) == DialogResult.No) return;
				
				PlotResult(result);
				}
			finally
				{
					// Always runs, even after an early return, so the panel is re-enabled and a
					// RunTask waiting on _resetEvent is released.
					cmdRun.Enabled = true;
					cmdCancel.Visible = false;
					progressBar1.Visible = false;
					_resetEvent.Set();
				}
			}
		#endregion

	}
}
