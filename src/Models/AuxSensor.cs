/*
 * Holds a sensor's index and name as public settable properties.
 */
namespace TelriVex.Models
{
    public class AuxSensor
    {
        public int idx { get; set; }
        public string name { get; set; }
        int used { get; set; }
    }
}
