/*
 * Serves as the base class for timed changes to a named parameter. Each pulse holds a window, an
 * enabled flag and an initial value, and subclasses compute the value for a given time.
 * GetPulseForName builds a concrete type from its name. Settings move through a string dictionary,
 * paired parameter-name and default lists, and XML attributes, with subclasses extending these
 * virtual members after calling the base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using SimulationToolAPI.Utils;
using System.Xml;

namespace ExtendedPulsePlugin
{
    [Serializable]
    public abstract class Pulse
    {
        public abstract string Type { get; }
        public abstract double GetValueForTime(double time, double stepSize, double initialValue);
        public abstract void ChangeValue(string parameterName, string value);
        public abstract void WriteTo(XmlWriter writer);

        public virtual double Height { get; set; }

        public virtual bool IsAmbiDirectional
        {
            get
            {
                return false;
            }
        }

        public double InitialValue { get; set; }

        /// <summary>
        /// Restores only StartTime and EndTime from serialization info. Parameter, Enabled and
        /// InitialValue keep their defaults.
        /// </summary>
        protected Pulse(SerializationInfo info, StreamingContext context)
        {
            StartTime = info.GetDouble("StartTime");
            EndTime = info.GetDouble("EndTime");
        }

        protected Pulse(string parameter, double startTime, double endTime)
        {
            this.Parameter = parameter;
            this.StartTime = startTime;
            this.EndTime = endTime;
        }

        /// <summary>
        /// Default window from 0.1 to 1 on an empty parameter name.
        /// </summary>
        protected Pulse() : this("", 0.1, 1d)
        {

        }

        /// <summary>
        /// Builds a new list on each call. The entries match the names GetPulseForName accepts.
        /// </summary>
        public static List<string> AvailablePulseClasses
        {
            get
            {
                return new List<string> {
                    "Pulse",
                    "Ramp",
                    "Sine",
                    "Square",
                    "CustomFunction"
                };
            }
        }

        public double StartTime { get; set; }
        public double EndTime { get; set; }

        public string Parameter { get; set; }

        /// <summary>
        /// Matching is case-sensitive, and any unlisted name returns null.
        /// </summary>
        public static Pulse GetPulseForName(string name)
        {
            switch(name)
            {
                case "Pulse":
                    return new SinglePulse();
                case "Ramp":
                    return new RampPulse();
                case "Sine":
                    return new SinePulse();
                case "Square":
                    return new SquarePulse();
                case "CustomFunction":
                    return new CustomFunctionPulse();
            }
            return null;
        }

        /// <summary>
        /// Both ends are inclusive. A window whose StartTime exceeds EndTime never applies.
        /// </summary>
        public virtual bool AppliesForTime(double time)
        {
            return time <= EndTime && time >= StartTime;
        }

        /// <summary>
        /// The fraction of the window elapsed at the given time: 0 at StartTime, 1 at EndTime, and
        /// 0 in a window of no length.
        /// </summary>
        protected double WindowFraction(double time)
        {
            double length = EndTime - StartTime;
            return length == 0 ? 0 : (time - StartTime) / length;
        }

        /// <summary>
        /// Uses the stored InitialValue as the baseline for the abstract overload.
        /// </summary>
        public double GetValueForTime(double time, double stepSize)
        {
            return GetValueForTime(time, stepSize, InitialValue);
        }

        public virtual List<string> GetParameterNames()
        {
            return new List<string>();
        }

        public virtual List<string> GetDefaultValues()
        {
            return new List<string>();
        }

        /// <summary>
        /// Keys that are absent leave the current times in place. Parameter and Enabled are not
        /// read here.
        /// </summary>
        public virtual void InitializeFrom(Dictionary<string, string> dictionary)
        {
            if (dictionary.ContainsKey("StartTime"))
            {
                StartTime = Util.SafeToDouble(dictionary["StartTime"]);
            }
            if (dictionary.ContainsKey("EndTime"))
            {
                EndTime = Util.SafeToDouble(dictionary["EndTime"]);
            }
        }

        /// <summary>
        /// Formats the times with the current culture's double formatting.
        /// </summary>
        public virtual Dictionary<string, string> GetCurrentValues()
        {
            var dict = new Dictionary<string, string>();
            dict["StartTime"] = StartTime.ToString();
            dict["EndTime"] = EndTime.ToString();
            return dict;
        }

        public virtual double Second { get; set; }

        public virtual void ReadFrom(XmlElement element)
        {
            Parameter = element.GetAttribute("parameter");
            StartTime = Util.SafeToDouble(element.GetAttribute("startTime"));
            EndTime = Util.SafeToDouble(element.GetAttribute("endTime"));
            Enabled = Util.SafeToBool(element.GetAttribute("enabled"));
        }

        /// <summary>
        /// Writes attributes only, so the caller must already have opened the element. Enabled is
        /// lowercased to "true" or "false".
        /// </summary>
        public virtual void WriteBaseAttributes(XmlWriter writer)
        {
            writer.WriteAttributeString("parameter", Parameter);
            writer.WriteAttributeString("startTime", StartTime.ToString());
            writer.WriteAttributeString("endTime", EndTime.ToString());
            writer.WriteAttributeString("enabled", Enabled.ToString().ToLowerInvariant());
        }

        public bool Enabled { get; set; }

        /// <summary>
        /// The trailing "with " is there for subclasses to append their own details.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: from: {1} to: {2} with ", Parameter, StartTime, EndTime);
        }
    }
}
