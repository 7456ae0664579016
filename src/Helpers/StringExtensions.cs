using System.Linq;

namespace TelriVex.Helpers
{
    public static class StringExtensions
    {
        /// <summary>
        /// True for a dotted IPv4 address of four numbers 0 to 255, e.g. "192.168.1.10".
        /// </summary>
        public static bool IsIpAddress(this string text)
        {
            string[] parts = (text ?? "").Split('.');
            return parts.Length == 4 && parts.All(p => p.Length > 0 && p.Length <= 3 && p.All(char.IsDigit) && int.Parse(p) <= 255);
        }

        /// <summary>
        /// The IPv4 address as one number, first byte highest: "192.168.1.10" gives 0xC0A8010A,
        /// which as an int is negative; UintExtensions.ToIpString reads it back through a uint.
        /// Text that is no IPv4 address gives 0.
        /// </summary>
        public static int ToIpInt(this string text)
        {
            if (!text.IsIpAddress())
            {
                return 0;
            }
            uint ip = 0;
            foreach (string part in text.Split('.'))
            {
                ip = (ip << 8) | uint.Parse(part);
            }
            return unchecked((int)ip);
        }

        /// <summary>
        /// A MAC as it is stored, without separators: "AA-BB-CC-DD-EE-FF" and "AA:BB:CC:DD:EE:FF"
        /// both give "AABBCCDDEEFF".
        /// </summary>
        public static string FromMac(this string mac)
        {
            return mac.Replace("-", "").Replace(":", "");
        }

        /// <summary>
        /// A stored MAC as it is shown, the inverse of FromMac: "AABBCCDDEEFF" gives
        /// "AA-BB-CC-DD-EE-FF".
        /// </summary>
        public static string ToMac(this string mac)
        {
            return ScUtil.InsertDash(mac.FromMac(), 2);
        }
    }
}
