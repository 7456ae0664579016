namespace TelriVex.Helpers
{
    public static class UintExtensions
    {
        /// <summary>
        /// The dotted form of an IPv4 address kept as a number, first byte highest: 0xC0A8010A
        /// gives "192.168.1.10". The inverse of StringExtensions.ToIpInt.
        /// </summary>
        public static string ToIpString(this uint ip)
        {
            return string.Format("{0}.{1}.{2}.{3}", ip >> 24, (ip >> 16) & 0xFF, (ip >> 8) & 0xFF, ip & 0xFF);
        }
    }
}
