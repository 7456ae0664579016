/*
 * Plain data holder pairing a name string with an integer id.
 */
namespace TelriVex.Models.ReportData
{
    public class EnoceanRelayData
    {
        public string name { get; set; }
        public int id { get; set; }
        public EnoceanRelayData()
        { }
    }
}
