/*
 * Tree of trigger nodes in which type 0 folders hold children and type 1 leaves carry a
 * TriggerEvent reference.
 */
using System.Collections.Generic;

namespace TelriVex.Models
{
    public class TriggerNode
    {
        public List<TriggerNode> child;
        public TriggerEvent te;
        public int type;
        public string name;

        public TriggerNode(string aName)
        {
            this.child = new List<TriggerNode>();
            this.name = aName;
            this.type = 0;  // folder-node
        }
        /// <summary>
        /// The constructor leaves te null, so only leaves built here, or nodes given an event
        /// later, carry one.
        /// </summary>
        public void AddTriggerNode(TriggerEvent aTe, string aName)
        {
            TriggerNode child = new TriggerNode(aName);
            child.type = 1;  // trigger-node
            child.te = aTe;
            this.child.Add(child);
        }
    }
}
