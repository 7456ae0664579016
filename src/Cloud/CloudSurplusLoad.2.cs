using System.Collections.Generic;

namespace TelriVex.Cloud
{
    public class CloudSurplusLoad
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public SurplusLoadType Type { get; set; }
        public int Priority { get; set; }
        public int Output { get; set; }
        public float Effect { get; set; }
        public int HysteresisTime { get; set; }
        public SurplusLoadSetpoint Setpoint { get; set; }
        public List<CloudSurplusConstraint> SurplusConstraints { get; set; }
        public SurplusPhase Phases { get; set; }
        public CloudDataPoint Status { get; set; }
        public string Config { get; set; }

        /// <summary>
        /// MemberwiseClone is shallow: the copy shares Setpoint, the SurplusConstraints list and
        /// Status with this instance, so editing a constraint on the copy also changes the
        /// original.
        /// </summary>
        public CloudSurplusLoad Clone()
        {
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
