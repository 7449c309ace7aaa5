/*
 * Lets the user define pulse signals on model parameters and run a stepped time course with those
 * signals applied, then save the signals back into the model. LoadFinished reads the pulses from
 * the model's SBML into _pulses and the checked list, and the list, grid, combo boxes and check
 * box then edit that same collection in place. RunTask simulates step by step, setting every
 * pulsed parameter before each step, plots the result, and draws one draggable box per enabled
 * pulse. A drag goes through the mouse handlers and _move, and releasing the mouse calls RunTask
 * again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SimulationToolAPI.SimControl;
using SimulationToolAPI.Utils;
using ZedGraph;

namespace ExtendedPulsePlugin
{
    /// <summary>
    /// Plug-in that reads the pulse signals of the model's annotation, lets the user add, edit and
    /// drag them, runs a time course with them applied and saves them back into the model.
    /// </summary>
    public partial class PulseControlPlugin : SimDriverUserControl
    {
        /// <summary>
        /// This is the single collection that the list items, RunTask and the save button all
        /// share; the items in lstPulses are these same Pulse objects.
        /// </summary>
        private ListOfPulses _pulses = new ListOfPulses();
        /// <summary>
        /// Holds the drag in progress; it is non-null only between a mouse-down on a pulse box and
        /// the matching mouse-up.
        /// </summary>
        private MoveObjectArgs _move;

        public PulseControlPlugin()
        {
            InitializeComponent();
            cboPulseType.Items.AddRange(Pulse.AvailablePulseClasses.ToArray());
        }

        public override string Title
        {
            get { return "Extended Pulse"; }
        }

        public override string Description
        {
            get { return "Applies pulse signals (pulse, ramp, sine, square or a custom function) to parameters during a time course"; }
        }

        public override string Category
        {
            get { return "Timecourse"; }
        }

        private Pulse SelectedPulse
        {
            get { return lstPulses.SelectedItem as Pulse; }
        }

        public override void LoadFinished()
        {
            // The collection is replaced, so pulses added earlier without saving are lost on
            // reload.
            _pulses = ListOfPulses.ReadFromSBML(ControlProvider.GetChangedSBML());
            chkAdditive.Checked = _pulses.Additive;
            cboParameter.Items.Clear();
            // The parameter choices are the model's global parameters followed by its boundary
            // species.
            cboParameter.Items.AddRange(SBWSimulator.getGlobalParameterNames().ToArray());
            cboParameter.Items.AddRange(SBWSimulator.getBoundarySpeciesNames().ToArray());
            lstPulses.Items.Clear();
            foreach (Pulse pulse in _pulses)
            {
                lstPulses.Items.Add(pulse, pulse.Enabled);
            }
        }

        /// <summary>
        /// Steps the time course and, before each step, sets every pulsed parameter to the value
        /// its enabled pulses give for that time.
        /// </summary>
        public override void RunTask()
        {
            double timeStart = Util.SafeToDouble(edtTimeStart.Text);
            double timeEnd = Util.SafeToDouble(edtTimeEnd.Text);
            int numPoints = Util.SafeToInt(edtNumPoints.Text);
            // With the defaults of 0, 10 and 101 points, step is 0.1, and the loop below runs 100
            // steps covering [0, 0.1] up to [9.9, 10].
            double step = (timeEnd - timeStart) / (numPoints - 1);

            // A new simulator is created for every run and loaded with the current model, so each
            // run starts from the model's own initial state.
            var simulator = new RoadRunner();
            simulator.loadSBML(ControlProvider.GetChangedSBML());
            var selection = simulator.getSelectionList();
            var enabled = _pulses.Signals.Where(pulse => pulse.Enabled).ToList();
            // Each pulsed parameter is read once, before any step changes it, and that value is
            // the base its pulses start from at every step.
            var initialValues = enabled.Select(pulse => pulse.Parameter).Distinct().ToDictionary(name => name, name => simulator.getValue(name));

            var result = new double[numPoints, selection.Count];
            // Two points per call, so every simulate returns exactly the start and end rows of one
            // step.
            simulator.setNumPoints(2);
            for (int i = 0; i < numPoints - 1; i++)
            {
                double time = timeStart + i * step;
                foreach (var parameter in initialValues)
                {
                    // Only the enabled pulses that target this parameter are combined for it.
                    simulator.setValue(parameter.Key, GetValueForTime(enabled.Where(pulse => pulse.Parameter == parameter.Key), time, step, parameter.Value));
                }
                simulator.setTimeStart(time);
                simulator.setTimeEnd(time + step);
                var stepResult = simulator.simulate();
                for (int j = 0; j < selection.Count; j++)
                {
                    // Row 0 is filled once, from the start of the first step; every step's end row
                    // goes to row i+1, so the result has numPoints rows.
                    if (i == 0) result[0, j] = stepResult[0, j];
                    result[i + 1, j] = stepResult[1, j];
                }
            }

            CurrentResult = result;
            CurrentHeaders = selection.Cast<string>().ToList();
            // The first selected column is left out of the plotted curves.
            Util.Graph(Graph, result, CurrentHeaders.Skip(1).ToList(), true, false);
            DrawPulses();
        }

        /// <summary>
        /// With Additive the offsets of all pulses add up; otherwise the last pulse that applies
        /// sets the value.
        /// </summary>
        private double GetValueForTime(IEnumerable<Pulse> pulses, double time, double step, double initialValue)
        {
            // In additive mode each pulse receives the value produced by the one before it;
            // otherwise each applying pulse starts from initialValue, and a pulse that does not
            // apply leaves the value unchanged.
            double value = initialValue;
            foreach (var pulse in pulses)
            {
                if (_pulses.Additive)
                    value = pulse.GetValueForTime(time, step, value);
                else if (pulse.AppliesForTime(time))
                    value = pulse.GetValueForTime(time, step, initialValue);
            }
            return value;
        }

        /// <summary>
        /// One box per enabled pulse, from zero to its height across its window; the box's Tag is
        /// the pulse so that dragging it changes the pulse.
        /// </summary>
        private void DrawPulses()
        {
            // The handlers are removed before they are added, so repeated calls from RunTask leave
            // each one subscribed once.
            Graph.MouseDownEvent -= Graph_MouseDownEvent;
            Graph.MouseDownEvent += Graph_MouseDownEvent;
            Graph.MouseMoveEvent -= Graph_MouseMoveEvent;
            Graph.MouseMoveEvent += Graph_MouseMoveEvent;
            Graph.MouseUpEvent -= Graph_MouseUpEvent;
            Graph.MouseUpEvent += Graph_MouseUpEvent;
            foreach (var pulse in _pulses.Signals.Where(pulse => pulse.Enabled))
            {
                // A box is positioned by its top edge, so a negative height gives a box from 0
                // down to that height; for example, a height of -2 gives a top of 0 and an extent
                // of 2.
                var box = new BoxObj(pulse.StartTime, Math.Max(pulse.Height, 0), pulse.EndTime - pulse.StartTime, Math.Abs(pulse.Height),
                                     Color.Red, Color.FromArgb(60, Color.Red)) { Tag = pulse, ZOrder = ZOrder.E_BehindCurves };
                Graph.GraphPane.GraphObjList.Add(box);
            }
            GraphProvider.UpdateConstraints(Graph);
            Graph.Refresh();
        }

        private bool Graph_MouseDownEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            double x, y;
            // Converts the click from pixels to graph coordinates, which are the units the boxes
            // use.
            Graph.GraphPane.ReverseTransform(e.Location, out x, out y);
            foreach (var box in Graph.GraphPane.GraphObjList.OfType<BoxObj>().Where(box => box.Tag is Pulse))
            {
                if (!PulseUtil.IsPointInBox(box, x, y)) continue;
                // The first box containing the point wins; its sides are tested in the order left,
                // right, top, bottom, each with the same 0.1 tolerance, and a point on none of
                // them moves the whole box.
                var operation = PulseUtil.IsPointOnOutside(box, Side.Left, x, y, 0.1) ? MoveOperation.MoveLeft
                              : PulseUtil.IsPointOnOutside(box, Side.Right, x, y, 0.1) ? MoveOperation.MoveRight
                              : PulseUtil.IsPointOnOutside(box, Side.Top, x, y, 0.1) ? MoveOperation.MoveTop
                              : PulseUtil.IsPointOnOutside(box, Side.Bottom, x, y, 0.1) ? MoveOperation.MoveBottom
                              : MoveOperation.Move;
                _move = new MoveObjectArgs(box, operation) { StartPoint = new PointF((float)x, (float)y) };
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shift drags slowly and Control fast; both change only the pulse's frequency.
        /// </summary>
        private bool Graph_MouseMoveEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            if (_move == null) return false;
            double x, y;
            Graph.GraphPane.ReverseTransform(e.Location, out x, out y);
            // The x offset is start minus current while the y offset is current minus start; the
            // Shift and Control tests need that key alone, so pressing both counts as neither.
            _move.MoveObject(_move.StartPoint.X - x, y - _move.StartPoint.Y, ModifierKeys == Keys.Shift, ModifierKeys == Keys.Control);
            Graph.Refresh();
            return true;
        }

        /// <summary>
        /// Releasing a dragged box runs the time course again with the changed pulse.
        /// </summary>
        private bool Graph_MouseUpEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            if (_move == null) return false;
            // The drag is cleared before RunTask so that no further mouse moves change the pulse.
            _move = null;
            RunTask();
            return true;
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            var pulse = Pulse.GetPulseForName(cboPulseType.Text);
            if (pulse == null) return;
            pulse.Parameter = cboParameter.Text;
            pulse.Enabled = true;
            _pulses.Add(pulse);
            // Selecting the new item triggers lstPulses_SelectedIndexChanged, which fills the
            // value grid for it.
            lstPulses.Items.Add(pulse, true);
            lstPulses.SelectedItem = pulse;
        }

        private void lstPulses_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            ((Pulse)lstPulses.Items[e.Index]).Enabled = e.NewValue == CheckState.Checked;
        }

        private void lstPulses_SelectedIndexChanged(object sender, EventArgs e)
        {
            gridValues.Rows.Clear();
            var pulse = SelectedPulse;
            if (pulse == null) return;
            // Setting the text raises cboParameter_TextChanged, which writes the same name back to
            // this pulse.
            cboParameter.Text = pulse.Parameter;
            var values = pulse.GetCurrentValues();
            // StartTime and EndTime always come first, followed by the pulse's own parameter
            // names; a name with no current value gets an empty cell.
            foreach (var name in new[] { "StartTime", "EndTime" }.Concat(pulse.GetParameterNames()))
            {
                string value;
                values.TryGetValue(name, out value);
                gridValues.Rows.Add(name, value);
            }
        }

        private void cboParameter_TextChanged(object sender, EventArgs e)
        {
            if (SelectedPulse != null) SelectedPulse.Parameter = cboParameter.Text;
        }

        private void gridValues_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (SelectedPulse == null) return;
            var values = new Dictionary<string, string>();
            foreach (DataGridViewRow row in gridValues.Rows)
            {
                // Every row is collected on each edit, so InitializeFrom always receives the
                // complete set and not only the cell that changed.
                values[(string)row.Cells[0].Value] = Convert.ToString(row.Cells[1].Value);
            }
            SelectedPulse.InitializeFrom(values);
        }

        private void chkAdditive_CheckedChanged(object sender, EventArgs e)
        {
            _pulses.Additive = chkAdditive.Checked;
        }

        /// <summary>
        /// Writes the pulses into the model's annotation and hands the model to the host.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            // AddToModel returns the updated SBML, and that updated model, not the one loaded at
            // the start, is what the host analyses.
            FormProvider.doAnalysis(_pulses.AddToModel(ControlProvider.GetChangedSBML()));
        }
    }
}
