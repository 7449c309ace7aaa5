using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZedGraph;
using libsbmlcs;
using SimulationToolAPI.Utils;
using System.Xml;


namespace ExtendedPulsePlugin
{
    [Serializable]
    public class RampPulse : Pulse
    {
        private double _Height;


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
        protected RampPulse(SerializationInfo info, StreamingContext context)
        {
            _Height = info.GetDouble("_Height");
        }

        /// <summary>
        /// Default Ctor
        /// </summary>
        public RampPulse()
            : this(1)
        {
        }

        public RampPulse(double height)
        {
            _Height = height;
        }

        /// <summary>
        /// Ctor to be used when there are dependent variables in the given model
        /// 
        /// Initializes the Waveform pulse from the given parameter
        /// </summary>
        /// <param name="parameter">Not to be <CODE>null</CODE> -species name in the model. Pulse is applied sto this species</param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="height"></param>
        public RampPulse(string parameter, double startTime, double endTime, double height)
            : base(parameter, startTime, endTime)
        {

            _Height = height;
        }

        /// <summary>
        /// Ctor to be used when there are dependent variables in the given model
        /// 
        /// Initializes the Waveform pulse from the given parameter
        /// </summary>
        /// <param name="parameter">species name in the model. Pulse is applied sto this species</param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        public RampPulse(string parameter, double startTime, double endTime)
            : this(parameter, startTime, endTime, 0)
        {
        }


        public override string Type
        {
            get { return Name; }
        }

        public static string Name
        {
            get { return "Ramp"; }
        }

        /// <summary>
        /// Height of the ramp
        /// </summary>
        public override double Height
        {
            get { return _Height; }
            set { _Height = value; }
        }

        public override void ReadFrom(XmlElement element)
        {
            base.ReadFrom(element);
            _Height = Util.SafeToDouble(element.GetAttribute("height"));
        }

        public override void WriteTo(XmlWriter writer)
        {
            writer.WriteStartElement("ramp");

            WriteBaseAttributes(writer);

            // The attribute name must match "height" in ReadFrom, and the element name must match
            // the "ramp" case in ListOfPulses.
            writer.WriteAttributeString("height", _Height.ToString());

            writer.WriteEndElement();
        }


        /// <summary>
        /// A human readble representation of the Ramp Pulse
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("Ramp {0} height: {1}", base.ToString(), Height);
        }

        public override List<string> GetDefaultValues()
        {
            List<string> retVal = base.GetDefaultValues();
            // Only the height default is added, while GetParameterNames adds two names, so the two
            // lists differ in length.
            retVal.Add("1.0");

            return retVal;
        }

        public override List<string> GetParameterNames()
        {
            List<string> retVal = base.GetParameterNames();
            retVal.Add("Height");
            // RemainAtLastValue is listed as a name, yet ChangeValue, InitializeFrom and
            // GetCurrentValues never handle it.
            retVal.Add("RemainAtLastValue");

            return retVal;
        }

        public override void ChangeValue(string parameterName, string value)
        {
            try
            {
                var doubleValue = Util.SafeToDouble(value);
                switch (parameterName)
                {
                    case "Height":
                        Height = doubleValue;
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
            if (!AppliesForTime(time))
            {
                return initialValue;
            }

            // The value rises linearly from initialValue at StartTime to initialValue + Height at
            // EndTime. Example: StartTime 0, EndTime 10, Height 2, time 5 gives initialValue + 1.
            return initialValue + Height * WindowFraction(time);
        }

        /// <summary>
        /// String names in the given Dictionary(parameterNames) should be in GetParameterNames return parameters
        /// </summary>
        /// <param name="dictionary"></param>
        public override void InitializeFrom(Dictionary<string, string> dictionary)
        {
            base.InitializeFrom(dictionary);
            if (dictionary.ContainsKey("Height"))
            {
                Height = Util.SafeToDouble(dictionary["Height"]);
            }
        }

        /// <summary>
        /// String names in the returned Dictionary(parameterNames) should be in GetParameterNames return parameters
        /// </summary>
        /// <returns>Dictionary<string,string> - parameter names,current value</returns>
        public override Dictionary<string, string> GetCurrentValues()
        {
            Dictionary<string, string> retVal = base.GetCurrentValues();

            retVal["Height"] = Height.ToString();

            return retVal;
        }

    }
}
