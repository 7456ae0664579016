/*
 * Holds one surplus load as exchanged in JSON, together with the constraint records attached to
 * it. The constructor fills in defaults for a load that has not been stored yet. Clone gives a
 * shallow copy. Callers such as the load dialog write into these properties directly.
 */
using TelriVex.Extensions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TelriVex.Cloud
{
    public class CloudSurplusLoad
    {
        [JsonProperty(PropertyName = "Id")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "Priority")]
        public int Priority { get; set; }

        /// <summary>
        /// Type and Phases are read and written through PythonEnumConverter rather than the default
        /// enum handling.
        /// </summary>
        [JsonProperty(PropertyName = "Type")]
        [JsonConverter(typeof(PythonEnumConverter))]
        public SurplusLoadType Type { get; set; }

        [JsonProperty(PropertyName = "Phases")]
        [JsonConverter(typeof(PythonEnumConverter))]
        public SurplusPhase Phases { get; set; }

        [JsonProperty(PropertyName = "Output")]
        public int Output { get; set; }

        [JsonProperty(PropertyName = "Effect")]
        public float Effect { get; set; }

        [JsonProperty(PropertyName = "HysteresisTime")]
        public int HysteresisTime { get; set; }

        [JsonProperty(PropertyName = "SurplusConstraints")]
        public List<CloudSurplusConstraint> SurplusConstraints { get; set; }

        [JsonProperty(PropertyName = "Setpoint")]
        public SurplusLoadSetpoint Setpoint { get; set; }

        [JsonProperty(PropertyName = "Status")]
        public CloudDataPoint Status { get; set; }

        [JsonProperty(PropertyName = "Config")]
        public string Config { get; set; }

        public CloudSurplusLoad()
        {
            // Id, Priority and Output use -1 to mean unset; the form turns a negative Priority
            // into 0 before showing it.
            Id = -1;
            Name = "Surplus Load";
            Priority = -1;
            Type = SurplusLoadType.OnOff;
            Phases = SurplusPhase.NA;
            Output = -1;
            Effect = 1;
            // In seconds: the form splits this into minutes and seconds, so the default shows as 1
            // min 0 sec.
            HysteresisTime = 60;
            SurplusConstraints = new List<CloudSurplusConstraint>();
        }

        public CloudSurplusLoad Clone()
        {
            // MemberwiseClone copies references, so the clone shares the same SurplusConstraints
            // list, Setpoint and Status objects as the original.
            return (CloudSurplusLoad)MemberwiseClone();
        }
    }

    public class CloudSurplusConstraint
    {
        public int Id { get; set; }
        public SurplusConstraintType Type { get; set; }
        public SurplusConstraints Constraints { get; set; }
        public int Input { get; set; }
        public float Setpoint { get; set; }
    }
}
