/*
 * Builds a tree of named nodes in which type 0 marks a folder and type 1 marks a sensor leaf.
 * Parents hold their children in the child list. Leaves carry an index, a channel, a module type
 * and a module name.
 */
using TelriVex.GuiComponents;
using System.Collections.Generic;

namespace TelriVex.Models
{
    public class TempSensNode
    {
        public List<TempSensNode> child;
        public int type;
        public string name;
        public string nameLong;
        public int idx;
        public int channel { get; set; }
        public string iomodulelname { get; set; }
        public IOModuleType IOModuleType { get; set; }

        /// <summary>
        /// Every node starts as a folder with an empty child list and idx -1. The add methods then
        /// overwrite type and the other fields on the new child.
        /// </summary>
        public TempSensNode(string aName)
        {
            this.child = new List<TempSensNode>();
            this.name = aName;
            this.type = 0;  // folder-node
            this.idx = -1;  // no idx
        }

        /// <summary>
        /// Appends the new leaf to this node without returning it. When the optional arguments are
        /// left out, the leaf gets IOModuleType.none, channel 0 and an empty module name.
        /// </summary>
        public void AddTempSensNode(string aName, string nameLong, int idx, IOModuleType IOModuleType = IOModuleType.none, int channel = 0, string mname = "")
        {
            TempSensNode child = new TempSensNode(aName);
            child.type = 1;  // temp-node
            child.idx = idx;
            child.channel = channel;
            child.IOModuleType = IOModuleType;
            child.nameLong = nameLong;
            child.iomodulelname = mname;
            this.child.Add(child);
        }

        /// <summary>
        /// The new node gets type 0, a folder node, and keeps idx -1 from the constructor.
        /// </summary>
        public void AddFolderNode(string aName)
        {
            TempSensNode child = new TempSensNode(aName);
            child.type = 0;  // folder-node
            this.child.Add(child);
        }
    }
}
