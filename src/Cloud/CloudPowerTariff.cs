namespace TelriVex.Cloud
{
    /// <summary>
    /// A power supplier's tariff that an installation can be connected to.
    /// </summary>
    public class CloudPowerTariff
    {
        public int Id { get; set; }
        public string SupplierName { get; set; }
    }

    /// <summary>
    /// The installation's customer type for the power tariff; None when none is chosen.
    /// </summary>
    public enum CloudCustomerType
    {
        None,
        C,
        B_High,
        B_20_Gwh,
        B_Low
    }
}
