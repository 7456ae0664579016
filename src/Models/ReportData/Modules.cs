/*
 * Plain data holder wrapping a single Module string, with a parameterless constructor.
 */
namespace TelriVex.Models.ReportData
{
    public class Modules
    {
        public string Module { get; set; }
        public Modules() { }
    }
}
