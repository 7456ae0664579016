namespace TelriVex.Models
{
    /// <summary>
    /// A relay switched by the power price; Id is -1 until the switch is created in the cloud.
    /// </summary>
    public class PriceAwareEnergySwitch
    {
        public int Id { get; set; }
        public int InstallationId { get; set; }
        public string Name { get; set; }
        public int RelayOutput { get; set; }
        public int CtrlMode { get; set; }
        public float Setpoint { get; set; }
        public int Config1 { get; set; }
        public int Config2 { get; set; }
        public int Config3 { get; set; }
        public int Config4 { get; set; }
        public int Config5 { get; set; }
    }
}
