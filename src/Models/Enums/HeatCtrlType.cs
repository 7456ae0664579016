namespace TelriVex.Models
{
    /// <summary>
    /// The controller's heating type, sent as a number when the installation is created.
    /// </summary>
    public enum HeatCtrlType
    {
        HWPP,
        WTVENT
    }
}
