/*
 * Report data shapes for a set of devices and settings, held as plain auto-property classes with
 * no logic of their own, so values are stored exactly as assigned and nothing is checked or
 * converted. Most fields are strings, and a few are int, double or bool, which default to 0 or
 * false when left unset. One static class keeps a single set of user fields for the whole process.
 * One helper method turns an integer code into a flag.
 */
using System;
using System.Data.OleDb;

public class TouchPRDLC
{
    public int Id { get; set; }
    public string name { get; set; }

}
/// <summary>
/// Four event slots as separate properties rather than a collection, so the count is fixed at four.
/// </summary>
public class EventButtonMapRDLC
{
    public int Id { get; set; }
    public string Event_One { get; set; }
    public string Event_Two { get; set; }
    public string Event_Three { get; set; }
    public string Event_Four { get; set; }

}
public class ReportHelper
{
    /// <summary>
    /// Returns true only when input is exactly 1. For example, 1 gives true, while 0, 2 or -1 give
    /// false.
    /// </summary>
    public static bool IsSCCC01Used(int input)
    {
        // Starts false, so the method returns false unless the comparison below sets it.
        bool result = false;

        try
        {
             result =  (input == 1);

        }
        catch (Exception ex)
        {
        }

        // The comparison cannot throw, so the value returned always equals input == 1.
        return result;
    }
}
/// <summary>
/// Only macValidated, instId and hc5mCnt are typed. The temperature and actuator fields are text,
/// so any numeric formatting must already be applied when they are set.
/// </summary>
public class ValmeRaSystemRDLC
{
    public string macAddress { get; set; }
    public bool macValidated { get; set; }
    public string instName { get; set; }
    public int instId { get; set; }
    public int hc5mCnt { get; set; }
    public string hotWaterName { get; set; }
    public string wizType { get; set; }
    public string HotTemp { get; set; }
    public string HotActuator { get; set; }
    public string Shotname { get; set; }
    public string ShotTemp { get; set; }
    public string ShotActuator { get; set; }
    public string HotwaterHeader { get; set; }
    public string controllersType { get; set; }
   
}
public class HeatCtrlRDLC
{
    public string name { get; set; }
    public string tempInput { get; set; }
    public string tempOutput { get; set; }
    public string humidInput { get; set; }
    public string extraOutput { get; set; }
    public string extraTempSens { get; set; }
    public string triggerEventCfg { get; set; }

}

/// <summary>
/// Static, so every caller in the process reads and writes the same single user record. Setting it
/// for one user replaces it for everyone.
/// </summary>
public static class UserRdlc
{
   /// <summary>
   /// Starts as an empty string, while name, cellPhone, eMail, password and Roles stay null until
   /// assigned.
   /// </summary>
   public static string userName { get; set; } = "";
   public static string name { get; set; }
   public static string cellPhone { get; set; }
   public static string eMail { get; set; }
   public static string password { get; set; }
   public static string[] Roles { get; set; }
   /// <summary>
   /// Starts empty, so a check for an empty TokenId tells whether one has been assigned yet.
   /// </summary>
   public static string TokenId { get; set; } = "";
   /// <summary>
   /// The setter is internal, so only code in the same assembly can assign this value. Others can
   /// only read it.
   /// </summary>
   public static int InstallationId { get; internal set; }
}

/// <summary>
/// Unlike WaterMeterRDLC, input, adr, pulseScale and typecode are numeric here, so an unset meter
/// shows 0 rather than a blank.
/// </summary>
public class PowerMeterRDLC
{
    public string name { get; set; }
    public string type { get; set; }
    public int input { get; set; }
    public int adr { get; set; }
    public double pulseScale { get; set; }
    public int typecode { get; set; }
    public string index { get; set; }
    public bool hideIndex { get; set; }
}
/// <summary>
/// Every field is a string, including pulseScale, which is a double on PowerMeterRDLC.
/// </summary>
public class WaterMeterRDLC
{
    public string name { get; set; }
    public string type { get; set; }
    public string input { get; set; }
    public string pulseScale { get; set; }
    public string serial { get; set; }
    public string pulsetext { get; set; }
    public string inputtext { get; set; }
}

public class EnergyMetersRDLC
{
    public string name { get; set; }
    public string type { get; set; }
    public string serial { get; set; }
}

public class EnOceanDevicesRDLC
{
    public string type { get; set; }
    public string enoId { get; set; }
    public int idx { get; set; }
    public string name { get; set; }
}

/// <summary>
/// Seven trigger slots are spelled out as NameTrggr1-7 and OutputTrggr1-7, so adding an eighth
/// means adding a pair of new properties.
/// </summary>
public class OnOffCtrlRDLC
{
    public string name { get; set; }
    public int output { get; set; }

    public string NameTrggr1 { get; set; }
    public string NameTrggr2 { get; set; }
    public string NameTrggr3 { get; set; }
    public string NameTrggr4 { get; set; }
    public string NameTrggr5 { get; set; }
    public string NameTrggr6 { get; set; }
    public string NameTrggr7 { get; set; }

    public string OutputTrggr1 { get; set; }
    public string OutputTrggr2 { get; set; }
    public string OutputTrggr3 { get; set; }
    public string OutputTrggr4 { get; set; }
    public string OutputTrggr5 { get; set; }
    public string OutputTrggr6 { get; set; }
    public string OutputTrggr7 { get; set; }

}
public class TriggerEventCnfRDLC
{
    public string Name { get; set; }
    public string output { get; set; }
    public string onOffTriggerName { get; set; }
    public string onOffTriggerOutput { get; set; }
}
public class VentilationRDLC
{
    public string name { get; set; }
    public string Type { get; set; }
    public string ModbusAdres { get; set; }
    public string ModbusChannel { get; set; }
    public string triggerEventCfg { get; set; }
}
/// <summary>
/// Holds eight out/outname pairs and thirteen in/inname pairs, each as separate string properties,
/// so the slot counts are fixed by the class.
/// </summary>
public class IM04RDLC
{
    public string name { get; set; }
    public string type { get; set; }
    public string address { get; set; }
    public string index { get; set; }
    public string out1 { get; set; }
    public string out2 { get; set; }
    public string out3 { get; set; }
    public string out4 { get; set; }
    public string out5 { get; set; }
    public string out6 { get; set; }
    public string out7 { get; set; }
    public string out8 { get; set; }
    public string outname1 { get; set; }
    public string outname2 { get; set; }
    public string outname3 { get; set; }
    public string outname4 { get; set; }
    public string outname5 { get; set; }
    public string outname6 { get; set; }
    public string outname7 { get; set; }
    public string outname8 { get; set; }
    /// <summary>
    /// The inputs run to 13, while the outputs stop at 8.
    /// </summary>
    public string in1 { get; set; }
    public string in2 { get; set; }
    public string in3 { get; set; }
    public string in4 { get; set; }
    public string in5 { get; set; }
    public string in6 { get; set; }
    public string in7 { get; set; }
    public string in8 { get; set; }
    public string in9 { get; set; }
    public string in10 { get; set; }
    public string in11 { get; set; }
    public string in12 { get; set; }
    public string in13 { get; set; }
    public string inname1 { get; set; }
    public string inname2 { get; set; }
    public string inname3 { get; set; }
    public string inname4 { get; set; }
    public string inname5 { get; set; }
    public string inname6 { get; set; }
    public string inname7 { get; set; }
    public string inname8 { get; set; }
    public string inname9 { get; set; }
    public string inname10 { get; set; }
    public string inname11 { get; set; }
    public string inname12 { get; set; }
    public string inname13 { get; set; }

}

public class GH04RDLC
{
    public string name { get; set; }
    public string eui { get; set; }
}

public class MixersRDLC

{
    public string name { get; set; }
    public string forward { get; set; }
    public string retrn { get; set; }
    public string open { get; set; }
    public string close { get; set; }
    public string pump { get; set; }
}

public class CurtainCtrlRDLC
{
    public string name { get; set; }
    public string outputup { get; set; }
    public string outputdown { get; set; }
    public string triggerEventCfg { get; set; }
}
public class CardReaderRDLC
{
    public string name { get; set; }
    public string address { get; set; }
}

/// <summary>
/// All four fields are strings, with eui as the device key, in the same form as GH04RDLC.
/// </summary>
public class ZigbeeRDLC
{
    public string name { get; set; }
    public string eui { get; set; }
    public string type { get; set; }
    public string ScGH { get; set; }
}
