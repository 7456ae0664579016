/*
 * ZigBee group record that takes a negative temporary Id from its own static counter, separate
 * from ZigBeeDevice's. It starts with an empty device list, a new CloudSquidLink and a fixed
 * LastChanged default.
 */
using TelriVex.Cloud;
using System;
using System.Collections.Generic;

namespace TelriVex.Models
{
    public class ZigBeeGroup : IComparable
    {
        private static int cnt = -1;
        public List<ZigBeeDevice> SquidLinkDevice { get; set; }
        public int Idx { get; set; }
        public string Type { get; set; }
        public DateTime LastChanged { get; set; }
        public string Name { get; set; }
        public int Id { get; set; }
        public bool delete { get; set; }
        public CloudSquidLink Squidlink { get; set; }
        public ZigBeeGroup()
        {
            Id = ZigBeeGroup.cnt;
            ZigBeeGroup.cnt--;
            SquidLinkDevice = new List<ZigBeeDevice>();
            Squidlink = new CloudSquidLink();
            LastChanged = new DateTime(2000, 1, 1);
        }
        /// <summary>
        /// Orders groups by Id, so an ascending sort puts later-created local groups, which have
        /// more negative Ids, first. obj must be a ZigBeeGroup; any other type makes the cast
        /// throw, and null throws on the Id access.
        /// </summary>
        public int CompareTo(object obj)
        {
            return Id.CompareTo(((ZigBeeGroup)obj).Id);
        }
    }
}
