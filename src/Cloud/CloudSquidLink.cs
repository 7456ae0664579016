/*
 * Holds link devices and their groups, where a link's identity rests on its device name and Eui
 * rather than on Id. New links get negative Ids from a shared static counter, and UpdateId later
 * copies in another link's Id and device Id without changing what Equals compares. Groups compare
 * by deviceId and Name.
 */
using System.Collections.Generic;

namespace TelriVex.Cloud
{
    public class CloudSquidLink
    {
        /// <summary>
        /// Shared by every instance: the first link built gets -1, the next -2 and so on. DeepCopy
        /// copies Id rather than drawing a new one.
        /// </summary>
        private static int internIdCnt = -1;
        public int Id { get; set; }
        public CloudDevice Device { get; set; }
        /// <summary>
        /// Throws if Device is null, and the constructor does not create one.
        /// </summary>
        public string DeviceName => Device.Name;
        public string Eui { get; set; }
        public bool AutomaticSquidlinkSelector { get; set; }
        public CloudSquidLink()
        {
            Id = internIdCnt;
            internIdCnt--;
            AutomaticSquidlinkSelector = false;
        }

        public CloudSquidLink DeepCopy()
        {
            CloudSquidLink other = (CloudSquidLink)this.MemberwiseClone();
            other.Device = new CloudDevice() { Name = Device.Name, Id = Device.Id };
            return other;
        }
        /// <summary>
        /// Compares only Device.Name and Eui, so two links with different Ids still count as equal.
        /// GetHashCode hashes the same two.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool differs = false;
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            // Type safety checked above
            CloudSquidLink other = (CloudSquidLink)obj;
            differs |= Device.Name != other.Device.Name;
            differs |= Eui != other.Eui;
            return !differs;
        }

        public override int GetHashCode()
        {
            return (Device?.Name ?? "").GetHashCode() ^ (Eui ?? "").GetHashCode();
        }

        /// <summary>
        /// Requires both Devices to be non-null. Name and Eui stay unchanged, so the link still
        /// equals whatever it equaled before.
        /// </summary>
        public void UpdateId(CloudSquidLink csl)
        {
            Id = csl.Id;
            Device.Id = csl.Device.Id;
        }
    }

    public class CloudSquidlinkGroup
    {
        public int Id { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public System.DateTime LastChanged { get; set; }
        public int Idx { get; set; }
        public int deviceId { get; set; }
        public List<int> squidlinkDevices { get; set; }


        /// <summary>
        /// Shallow: the copy shares the squidlinkDevices list with the source, so adding an id to
        /// one list shows in both.
        /// </summary>
        public CloudSquidlinkGroup DeepCopy()
        {
            return (CloudSquidlinkGroup)this.MemberwiseClone();
        }


        /// <summary>
        /// Only deviceId and Name count. Two groups with deviceId 5 and Name "A" are equal even
        /// with different Id, Type or members, and GetHashCode uses the same pair.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            // Type safety checked above
            CloudSquidlinkGroup other = (CloudSquidlinkGroup)obj;
            bool differs = false;
            differs |= deviceId != other.deviceId;
            differs |= Name != other.Name;
            return !differs;
        }

        public override int GetHashCode()
        {
            return deviceId.GetHashCode() ^ (Name ?? "").GetHashCode();
        }
    }

    public class CloudSquidLinkDevice
    {
        public int Id { get; set; }
        public CloudSquidLink SquidLink { get; set; }
        public int Idx { get; set; }
        public int Type { get; set; }
        public string Name { get; set; }
        public string Eui { get; set; }
    }
    public class CloudSldGeneral
    {
        public CloudSquidLinkDevice SquidLinkDevice { get; set; }
        public int type { get; set; }
    }
}
