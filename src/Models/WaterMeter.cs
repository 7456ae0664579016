/*
 * Water meter record holding cloud id, name, type, input number, a double pulse scale and an
 * unsigned serial number.
 */
namespace TelriVex.Models
{
    public class WaterMeter
    {
        public int cloudId { get; set; }
        public string name { get; set; }
        public int type { get; set; }
        public int input { get; set; }
        public double pulseScale { get; set; }
        public uint  serial { get; set; }
    }
}
