using TelriVex.GuiComponents;

namespace TelriVex.Models
{
    /// <summary>
    /// An output that a control can switch; for I/O module outputs IO, pin, Ioname and
    /// IOMoudelType tell which channel of which module it is.
    /// </summary>
    public class DigOut
    {
        public int idx { get; set; }
        public string name { get; set; }
        public int pin { get; set; }
        public string IO { get; set; }
        public string Ioname { get; set; }
        public IOModuleType IOMoudelType { get; set; }
    }
}
