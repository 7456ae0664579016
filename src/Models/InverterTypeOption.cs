using TelriVex.Models.Enums;

namespace TelriVex.Models
{
    /// <summary>
    /// One choice in the inverter type list.
    /// </summary>
    public class InverterTypeOption
    {
        public string Name { get; set; }
        public INVERTER_TYPE Type { get; set; }
        public bool IsMicroInverter { get; set; }
        public bool IsDisabled { get; set; }
        public bool Through_SC_CC_04 { get; set; }
    }
}
