/*
 * Adds a constant height to the initial value while the time is inside the window, leaving it
 * unchanged elsewhere. The height lives in one field that constructors, the Height property,
 * ChangeValue, InitializeFrom and ReadFrom all set. GetCurrentValues and InitializeFrom both use
 * the key "Height", and WriteTo and ReadFrom both use the "height" attribute, so values survive a
 * round trip.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using SimulationToolAPI.Utils;

namespace ExtendedPulsePlugin
{
    /// <summary>
    /// Adds a constant Height to the initial value for the whole window.
    /// </summary>
    [Serializable]
    public class SinglePulse : Pulse
    {
        /// <summary>
        /// Backs Height; ReadFrom and WriteTo use the field directly rather than the property.
        /// </summary>
        private double _height;

        /// <summary>
        /// Reads the key "_Height", with a capital H, unlike the field name; the window comes from
        /// the implicit base constructor as 0.1 to 1.
        /// </summary>
        protected SinglePulse(SerializationInfo info, StreamingContext context)
        {
            this._height = info.GetDouble("_Height");
        }

        /// <summary>
        /// The default height of 1 matches the "1.0" reported by GetDefaultValues.
        /// </summary>
        public SinglePulse()
            : this(1f)
        {

        }

        /// <summary>
        /// Leaves the window at the base defaults of 0.1 to 1 with an empty parameter name.
        /// </summary>
        public SinglePulse(double height)
        {
            this._height = height;
        }

        /// <summary>
        /// If startTime is greater than endTime, AppliesForTime is never true and the pulse never
        /// changes the value.
        /// </summary>
        public SinglePulse(string parameter, double startTime, double endTime, double height)
            : base(parameter, startTime, endTime)
        {
            this._height = height;
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one defaults the height to 0, so the pulse
        /// has no effect until Height is set.
        /// </summary>
        public SinglePulse(string parameter, double startTime, double endTime) : this(parameter, startTime, endTime, 0f)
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
                return "Pulse";
            }
        }

        public override double Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }

        public override void ReadFrom(XmlElement element)
        {
            base.ReadFrom(element);
            // A missing height attribute yields an empty string, which is passed to SafeToDouble.
            _height = Util.SafeToDouble(element.GetAttribute("height"));
        }

        public override void WriteTo(XmlWriter writer)
        {
            writer.WriteStartElement("pulse");
            WriteBaseAttributes(writer);
            writer.WriteAttributeString("height", _height.ToString());
            writer.WriteEndElement();
        }

        public override string ToString()
        {
            return string.Format("Pulse {0} height: {1}", base.ToString(), Height);
        }

        public override List<string> GetDefaultValues()
        {
            var values = base.GetDefaultValues();
            // Written as literal text, so it must be kept equal to the height used by the
            // parameterless constructor.
            values.Add("1.0");
            return values;
        }

        public override List<string> GetParameterNames()
        {
            var list = base.GetParameterNames();
            list.Add("Height");
            return list;
        }

        /// <summary>
        /// Names other than Height are ignored, and parse failures are swallowed, keeping the
        /// previous height.
        /// </summary>
        public override void ChangeValue(string parameterName, string value)
        {
            try
            {
                var dValue = Util.SafeToDouble(value);
                switch (parameterName)
                {
                    case "Height":
                        this.Height = dValue;
                        break;
                }
            }
            catch
            {

            }
        }

        public override double GetValueForTime(double time, double stepSize, double initialValue)
        {
            if(!AppliesForTime(time))
            {
                return initialValue;
            }
            // Produces a rectangular step, including both window edges, as AppliesForTime defines
            // them.
            return initialValue + this.Height;
        }

        public override void InitializeFrom(Dictionary<string, string> dictionary)
        {
            base.InitializeFrom(dictionary);
            if (dictionary.ContainsKey("Height"))
            {
                // A missing key leaves the current height in place.
                Height = Util.SafeToDouble(dictionary["Height"]);
            }
        }

        public override Dictionary<string, string> GetCurrentValues()
        {
            var dict = base.GetCurrentValues();
            dict["Height"] = Height.ToString();
            return dict;
        }
    }
}
