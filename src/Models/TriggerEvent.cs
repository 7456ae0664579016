/*
 * Data record for one trigger event, holding its database id, index, name, panel name, type, event
 * type, pin and IO module type.
 */
using TelriVex.GuiComponents;
using System;

namespace TelriVex.Models
{
    public class TriggerEvent
    {
        public int dbId { get; set; }
        public int idx { get; set; }
        public string name { get; set; }
        private int used { get; set; }
        public string panelname { get; set; }
        public int Type { get; set; }
        public string EventType { get; set; }
        public int pin { get; set; }
        public IOModuleType IOMoudelType { get; set; }
        public TriggerEvent() { }
    }
}
