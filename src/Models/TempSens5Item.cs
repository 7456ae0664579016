namespace TelriVex.Models
{
    /// <summary>
    /// One of the five inputs of an auxiliary temperature sensor group.
    /// </summary>
    public class TempSens5Item
    {
        public string name { get; set; }
        public bool active { get; set; }
        public int tempInput { get; set; }
        public int tempDpId { get; set; }
    }
}
