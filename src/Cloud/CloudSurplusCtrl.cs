using System.Collections.Generic;

namespace TelriVex.Cloud
{
    /// <summary>
    /// A solar surplus controller as sent to the cloud; Id -1 asks the cloud to create it.
    /// </summary>
    public class CloudSurplusCtrl
    {
        public int Id { get; set; }
        public float AllowedPurchase { get; set; }
        public SurplusCtrlType Type { get; set; }
        public CloudPowerMeter PowerMeter { get; set; }
        public List<CloudSurplusLoad> SurplusLoads { get; set; }
        public CloudDevice Device { get; set; }
    }

    /// <summary>
    /// How the controller measures surplus: the sum over all phases, or per phase.
    /// </summary>
    public enum SurplusCtrlType
    {
        Summation,
        Vector
    }

    public enum SurplusLoadType
    {
        Simple,
        OnOff,
        Variable
    }

    /// <summary>
    /// The phase a load is on; NA when the controller sums the phases.
    /// </summary>
    public enum SurplusPhase
    {
        NA,
        L1,
        L2,
        L3
    }

    /// <summary>
    /// None is -1, so a list in value order puts Temperature at position 1 and Event at 2.
    /// </summary>
    public enum SurplusConstraintType
    {
        None = -1,
        Temperature,
        Event
    }

    public enum SurplusConstraints
    {
        Below,
        Above
    }

    /// <summary>
    /// The setpoint of a load; nothing in the wizard sets it.
    /// </summary>
    public class SurplusLoadSetpoint
    {
    }
}
