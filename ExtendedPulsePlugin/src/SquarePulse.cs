using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using SimulationToolAPI.Utils;

namespace ExtendedPulsePlugin
{
    [Serializable]
    public class SquarePulse : Pulse
    {
        private double _Amplitude;
        private double _AngularFrequency;
        private double _Phase;

        private const double DefaultAmplitude = 1.0;
        private const double DefaultAngularFrequency = 3.14;
        private const double DefaultPhase = 0.0;

        /// <summary>
        /// Square Pulse is AmbiDirectional. i.e. Height is added to the value.
        /// 
        /// "value + Pulse.Height" if CalculateVal returns true for time
        /// 
        /// value, if CalculateVal returns false for time
        /// </summary>
        public override bool IsAmbiDirectional
        {
            // The height is added on either side of the value, so a drag on the chart flips the
            // sign handling when the height is negative.
            get { return true; }
        }

        /// <summary>
        /// Angular frequency of the square wave
        /// </summary>
        public override double Second
        {
            // Second maps to the angular frequency, so the fast and slow chart drags change the
            // frequency rather than the time window.
            get { return _AngularFrequency; }
            set { _AngularFrequency = value; }
        }

        /// <summary>
        /// Amplitude of the square wave
        /// </summary>
        public override double Height
        {
            get { return _Amplitude; }
            set { _Amplitude = value; }
        }

        /// <summary> No need to override. Pulse base class already serializes child classes.
        /// 
        /// 
        /// <see cref="info" /> the <see cref="SerializationInfo" /> to Populate the data.
        /// <see cref="context" /> the <see cref="StreamingContext" /> to Populate the data(dest).
        /// <see cref="ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext)" />
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        /// 
        protected SquarePulse(SerializationInfo info, StreamingContext context)
        {
            _Amplitude = info.GetDouble("_Amplitude");
            _AngularFrequency = info.GetDouble("_AngularFrequency");
            _Phase = info.GetDouble("_Phase");
        }

        public SquarePulse(double amplitude, double angularFrequency,double phase)
        {
            _Amplitude = amplitude;
            _AngularFrequency = angularFrequency;
            _Phase = phase;
        }
        
        /// <summary>
        /// Default Ctor
        /// </summary>
        public SquarePulse()
            : this(DefaultAmplitude,DefaultAngularFrequency,DefaultPhase)
        {
        }

        /// <summary>
        /// Ctor to be used when there are dependent variables in the given model
        /// 
        /// Initializes the Waveform pulse from the given parameter
        /// </summary>
        /// <param name="parameter">Not to be <CODE>null</CODE> -species name in the model. Pulse is applied sto this species</param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="amplitude"></param>
        /// <param name="phase"></param>
        public SquarePulse(string parameter, double startTime, double endTime,double amplitude,double angularFrequency,double phase)
            : base(parameter, startTime, endTime)
        {
            _Amplitude = amplitude;
            _AngularFrequency = angularFrequency;
            _Phase = phase;
        }
        /// <summary>
        /// Ctor to be used when there are dependent variables in the given model
        /// 
        /// Initializes the Waveform pulse from the given parameter
        /// </summary>
        /// <param name="parameter">species name in the model. Pulse is applied sto this species</param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        public SquarePulse(string parameter, double startTime, double endTime)
            : this(parameter, startTime, endTime, DefaultAmplitude,DefaultAngularFrequency,DefaultPhase)
        {
        }


        public override string Type
        {
            get { return Name; }
        }

        public static string Name
        {
            get { return "Square"; }
        }

        /// <summary>
        /// Height of the square wave (peak-to-peak)
        /// </summary>
        public double Amplitude
        {
            get { return _Amplitude; }
            set { _Amplitude = value; }
        }

        /// <summary>
        /// Frequency of the square wave
        /// </summary>
        public double AngularFrequency
        {
            get { return _AngularFrequency; }
            set { _AngularFrequency = value; }
        }

        /// <summary>
        /// Phase of the same wave, from 0 to 2*pi
        /// </summary>
        public double Phase
        {
            get { return _Phase; }
            set { _Phase = value; }
        }
        public override void ReadFrom(XmlElement element)
        {
            base.ReadFrom(element);
            // A missing attribute comes back as an empty string and goes to SafeToDouble as such.
            Amplitude = Util.SafeToDouble(element.GetAttribute("amplitude"));
            AngularFrequency = Util.SafeToDouble(element.GetAttribute("angularFrequency"));
            Phase = Util.SafeToDouble(element.GetAttribute("phase"));
        }

        public override void WriteTo(XmlWriter writer)
        {
            // The element name "square" must match the case ListOfPulses.ReadFrom uses to recreate
            // this type.
            writer.WriteStartElement("square");

            WriteBaseAttributes(writer);

            // ToString uses the current culture, so a comma decimal separator can end up in the
            // file.
            writer.WriteAttributeString("amplitude", Amplitude.ToString());
            writer.WriteAttributeString("angularFrequency", AngularFrequency.ToString());
            writer.WriteAttributeString("phase", Phase.ToString());
            
            writer.WriteEndElement();
        }

        /// <summary>
        /// A human readble representation of the Square Pulse
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("Square {0} Amplitude: {1}, AngularFrequency: {2}, Phase: {3}", base.ToString(), Amplitude, AngularFrequency, Phase);
        }

        #region IPulseControl

        public override List<string> GetDefaultValues()
        {
            List<string> retVal = base.GetDefaultValues();

            // The order here must follow GetParameterNames: base entries first, then Amplitude,
            // AngularFrequency, Phase.
            retVal.Add(Convert.ToString(DefaultAmplitude));
            retVal.Add(Convert.ToString(DefaultAngularFrequency));
            retVal.Add(Convert.ToString(DefaultPhase));

            return retVal;
        }

        public override List<string> GetParameterNames()
        {
            List<string> retVal = base.GetParameterNames();
            retVal.Add("Amplitude");
            retVal.Add("AngularFrequency");
            retVal.Add("Phase");

            return retVal;
        }

        /// <summary>
        /// Unknown parameter names are ignored, and a value that fails to convert leaves the field
        /// unchanged because the exception is swallowed.
        /// </summary>
        public override void ChangeValue(string parameterName, string value)
        {
            try
            {
                var doubleValue = Util.SafeToDouble(value);
                switch (parameterName)
                {
                    case "Amplitude":
                        _Amplitude = doubleValue;
                        break;
                    case "AngularFrequency":
                        _AngularFrequency = doubleValue;
                        break;
                    case "Phase":
                        _Phase = doubleValue;                        
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// stepSize input is valid. Can be zero as well.
        /// 
        /// Calulates new value for species
        /// </summary>
        /// <param name="time"></param>
        /// <param name="stepSize"></param>
        /// <param name="initialValue"></param>
        /// <returns></returns>
        public override double GetValueForTime(double time, double stepSize, double initialValue)
        {
            // Outside the window the input value passes through unchanged.
            if (!AppliesForTime(time))
            {
                return initialValue;
            }

            // Math.Sign makes the wave jump between initialValue + Amplitude and initialValue -
            // Amplitude, and gives exactly initialValue where the sine is zero. Example:
            // AngularFrequency 3.14 and Phase 0 give about half a sine period over the whole
            // window, so the signal stays at +Amplitude almost to EndTime.
            return initialValue + Amplitude * Math.Sign(Math.Sin((AngularFrequency * WindowFraction(time)) + Phase));
        }

        /// <summary>
        /// String names in the given Dictionary(parameterNames) should be in GetParameterNames return parameters
        /// </summary>
        /// <param name="dictionary"></param>
        public override void InitializeFrom(Dictionary<string, string> dictionary)
        {
            // Keys that are absent leave the current value in place, so a partial dictionary only
            // updates what it names.
            base.InitializeFrom(dictionary);

            if (dictionary.ContainsKey("Amplitude"))
            {
                _Amplitude = Util.SafeToDouble(dictionary["Amplitude"]);
            }

            if (dictionary.ContainsKey("AngularFrequency"))
            {
                _AngularFrequency = Util.SafeToDouble(dictionary["AngularFrequency"]);
            }

            if (dictionary.ContainsKey("Phase"))
            {
                _Phase = Util.SafeToDouble(dictionary["Phase"]);
            }
        }

        /// <summary>
        /// String names in the returned Dictionary(parameterNames) should be in GetParameterNames return parameters
        /// </summary>
        /// <returns>Dictionary<string,string> - parameter names,current value</returns>
        public override Dictionary<string, string> GetCurrentValues()
        {
            Dictionary<string, string> retVal = base.GetCurrentValues();

            // The keys match the names in GetParameterNames so InitializeFrom can read this
            // dictionary back.
            retVal["Amplitude"] = Amplitude.ToString();
            retVal["AngularFrequency"] = AngularFrequency.ToString();
            retVal["Phase"] = Phase.ToString();
            return retVal;
        }

        #endregion
    }
}
