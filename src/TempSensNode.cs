/*
 * Builds a tree in which each node owns a list of children, and the Add methods append a new child
 * to the node they are called on. Children from AddTempSensNode get type 1 with index, channel and
 * module data, while the constructor alone gives type 0 and idx -1.
 */
using TelriVex.GuiComponents;
using System.Collections.Generic;

namespace TelriVex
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
    public TempSensNode(string aName)
    {
      this.child = new List<TempSensNode>();
      this.name = aName;
      this.type = 0;
      this.idx = -1;
    }

    /// <summary>
    /// Omitted arguments leave channel 0, module type none and an empty module name; names are not
    /// checked for duplicates, so the same name can be added twice.
    /// </summary>
    public void AddTempSensNode(string aName, string nameLong, int idx, IOModuleType IOModuleType = IOModuleType.none, int channel = 0, string mname = "")
    {
      TempSensNode tempSensNode = new TempSensNode(aName);
      tempSensNode.type = 1;
      tempSensNode.idx = idx;
      tempSensNode.channel = channel;
      tempSensNode.IOModuleType = IOModuleType;
      tempSensNode.nameLong = nameLong;
      tempSensNode.iomodulelname = mname;
      this.child.Add(tempSensNode);
    }

    /// <summary>
    /// A folder child gets type 0, keeps idx -1, channel 0 and module type none.
    /// </summary>
    public void AddFolderNode(string aName)
    {
      TempSensNode tempSensNode = new TempSensNode(aName);
      tempSensNode.type = 0;
      this.child.Add(tempSensNode);
    }
  }
}
