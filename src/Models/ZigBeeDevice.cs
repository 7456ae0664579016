/*
 * ZigBee device record whose Id starts as a negative number from a shared static counter. UpdateId
 * later replaces it with the cloud device's Id.
 */
using TelriVex.Cloud;

namespace TelriVex.Models
{
    public class ZigBeeDevice
    {
        private static int cnt = -1;
        public int Id { get; set; }
        public ZigBeeDevTypes.ZigBeeDevType devType { get; set; }
        public int idx { get; set; }
        public string name { get; set; }
        public string eui { get; set; }
        public CloudSquidLink cloudSquidLink { get; set; }
        public ZigBeeDevice()
        {
            // The first device built gets -1, the next gets -2, and so on, so locally created ids
            // stay negative and distinct.
            Id = ZigBeeDevice.cnt;
            ZigBeeDevice.cnt--;
        }
        public void UpdateId(CloudSquidLinkDevice zbd)
        {
            Id = zbd.Id;
        }
    }
}
