/*
 * Adds a sine-shaped offset to the initial value while the time is inside the window and returns
 * the initial value unchanged outside it. The amplitude, angular frequency and phase live in three
 * fields, which are reachable through their own properties, through the base Height and Second
 * overrides, through string-keyed ChangeValue and InitializeFrom, and through XML with ReadFrom
 * and WriteTo. GetParameterNames, GetDefaultValues and GetCurrentValues use the same three names,
 * so the lists and dictionary keys line up.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using SimulationToolAPI.Utils;

namespace ExtendedPulsePlugin
{
    /// <summary>
    /// Offset = Amplitude * sin(AngularFrequency * u + Phase), where u runs from 0 to 1 across the
    /// window.
    /// </summary>
    [Serializable]
    public class SinePulse : Pulse
    {
        /// <summary>
        /// Backs both Height and Amplitude, so setting either one changes the other.
        /// </summary>
        private double _Amplitude;
        /// <summary>
        /// Backs both Second and AngularFrequency.
        /// </summary>
        private double _AngularFrequency;
        /// <summary>
        /// Added inside the sine argument, so it is in radians like the rest of that argument.
        /// </summary>
        private double _Phase;
        private const double DefaultAmplitude = 1f;
        /// <summary>
        /// With u in [0, 1], a frequency of 3.14 covers about half a period, one positive hump.
        /// </summary>
        private const double DefaultAngularFrequency = 3.14;
        /// <summary>
        /// With a zero phase the offset is 0 at StartTime, because sin(0) is 0.
        /// </summary>
        private const double DefaultPhase = 0f;

        public override bool IsAmbiDirectional
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Second exposes the angular frequency under the name shared by the base class.
        /// </summary>
        public override double Second
        {
            get
            {
                return _AngularFrequency;
            }
            set
            {
                _AngularFrequency = value;
            }
        }

        public override double Height
        {
            get
            {
                return _Amplitude;
            }
            set
            {
                _Amplitude = value;
            }
        }

        /// <summary>
        /// Reads only the three shape fields under their field names; the implicit parameterless
        /// base constructor leaves the window at 0.1 to 1 with an empty parameter name.
        /// </summary>
        protected SinePulse(SerializationInfo info, StreamingContext context)
        {
            _Amplitude = info.GetDouble("_Amplitude");
            _AngularFrequency = info.GetDouble("_AngularFrequency");
            _Phase = info.GetDouble("_Phase");
        }

        /// <summary>
        /// Leaves the window at the base defaults of 0.1 to 1.
        /// </summary>
        public SinePulse(double amplitude, double angularFrequency, double phase)
        {
            this._Amplitude = amplitude;
            this._AngularFrequency = angularFrequency;
            this._Phase = phase;
        }

        public SinePulse()
            : this(DefaultAmplitude, DefaultAngularFrequency, DefaultPhase)
        {

        }

        /// <summary>
        /// No check orders startTime and endTime; if startTime is greater, AppliesForTime is never
        /// true and the pulse has no effect.
        /// </summary>
        public SinePulse(string parameter, double startTime, double endTime,
                        double amplitude, double angularFrequency, double phase)
            : base(parameter, startTime, endTime)
        {
            this._Amplitude = amplitude;
            this._AngularFrequency = angularFrequency;
            this._Phase = phase;
        }

        /// <summary>
        /// Takes its shape from the same defaults as the parameterless constructor.
        /// </summary>
        public SinePulse(string parameter, double startTime, double endTime) : this(parameter, startTime, endTime, DefaultAmplitude, DefaultAngularFrequency, DefaultPhase)
        {

        }

        public override string Type
        {
            get
            {
                return Name;
            }
        }

        public static string Name
        {
            get
            {
                return "Sine";
            }
        }

        public double Amplitude
        {
            get
            {
                return _Amplitude; 
            }
            set
            {
                _Amplitude = value;
            }
        }
        public double AngularFrequency
        {
            get
            {
                return _AngularFrequency;
            }
            set
            {
                _AngularFrequency = value;
            }
        }
        public double Phase
        {
            get
            {
                return _Phase;
            }
            set
            {
                _Phase = value;
            }
        }

        /// <summary>
        /// The attribute names match the ones WriteTo emits, so an element written here reads back
        /// into the same values.
        /// </summary>
        public override void ReadFrom(XmlElement element)
        {
            base.ReadFrom(element);
            Amplitude = Util.SafeToDouble(element.GetAttribute("amplitude"));
            AngularFrequency = Util.SafeToDouble(element.GetAttribute("angularFrequency"));
            Phase = Util.SafeToDouble(element.GetAttribute("phase"));
        }

        /// <summary>
        /// Numbers are written with the parameterless double.ToString, which follows the current
        /// culture.
        /// </summary>
        public override void WriteTo(XmlWriter writer)
        {
            writer.WriteStartElement("sine");
            WriteBaseAttributes(writer);
            writer.WriteAttributeString("amplitude", Amplitude.ToString());
            writer.WriteAttributeString("angularFrequency", AngularFrequency.ToString());
            writer.WriteAttributeString("phase", Phase.ToString());
            writer.WriteEndElement();
        }

        public override string ToString()
        {
            return string.Format("Sine {0} Amplitude: {1}, AngularFrequency: {2}, Phase: {3}", base.ToString(), Amplitude, AngularFrequency, Phase);
        }

        /// <summary>
        /// The order Amplitude, AngularFrequency, Phase must match GetParameterNames entry by
        /// entry.
        /// </summary>
        public override List<string> GetDefaultValues()
        {
            var values = base.GetDefaultValues();
            values.Add(DefaultAmplitude.ToString());
            values.Add(DefaultAngularFrequency.ToString());
            values.Add(DefaultPhase.ToString());
            return values;
        }

        public override List<string> GetParameterNames()
        {
            var list = base.GetParameterNames();
            list.Add("Amplitude");
            list.Add("AngularFrequency");
            list.Add("Phase");
            return list;
        }

        /// <summary>
        /// Names it does not recognize are ignored, and conversion errors are swallowed, leaving
        /// the old value in place.
        /// </summary>
        public override void ChangeValue(string parameterName, string value)
        {
            try
            {
                // The value is converted before the name is checked, so an unknown name with bad
                // text also ends in the empty catch.
                var dValue = Util.SafeToDouble(value);
                switch (parameterName)
                {
                    case "Amplitude":
                        _Amplitude = dValue;
                        break;
                    case "AngularFrequency":
                        _AngularFrequency = dValue;
                        break;
                    case "Phase":
                        _Phase = dValue;
                        break;
                }
            }
            catch (Exception)
            {

            }
        }

        public override double GetValueForTime(double time, double stepSize, double initialValue)
        {
            if (!AppliesForTime(time))
            {
                return initialValue;
            }
            // u is the fraction of the window elapsed. With a window of 0 to 2 and time 1, u is 0.5,
            // and the default settings give sin(1.57), about 1 times Amplitude.
            return initialValue + Amplitude * Math.Sin(AngularFrequency * WindowFraction(time) + Phase);
        }

        /// <summary>
        /// Each key is optional; a missing key leaves that field at its current value.
        /// </summary>
        public override void InitializeFrom(Dictionary<string, string> dictionary)
        {
            base.InitializeFrom(dictionary);
            if (dictionary.ContainsKey("Amplitude"))
            {
                this._Amplitude = Util.SafeToDouble(dictionary["Amplitude"]);
            }
            if (dictionary.ContainsKey("AngularFrequency"))
            {
                this._AngularFrequency = Util.SafeToDouble(dictionary["AngularFrequency"]);
            }
            if (dictionary.ContainsKey("Phase"))
            {
                this._Phase = Util.SafeToDouble(dictionary["Phase"]);
            }
        }

        /// <summary>
        /// The keys match those read by InitializeFrom, so passing this dictionary back restores
        /// the same shape.
        /// </summary>
        public override Dictionary<string, string> GetCurrentValues()
        {
            var dict = base.GetCurrentValues();
            dict["Amplitude"] = Amplitude.ToString();
            dict["AngularFrequency"] = AngularFrequency.ToString();
            dict["Phase"] = Phase.ToString();
            return dict;
        }
    }
}
