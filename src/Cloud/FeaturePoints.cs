using System;
using System.Collections.Generic;
using System.Configuration;

namespace TelriVex.Cloud
{
    /// <summary>
    /// The features that cost points; the names appear in the notes of the point transactions.
    /// </summary>
    public enum FeaturePointEnum
    {
        SccG120,
        EnOceanDevice,
        IoModules,
        SquidLink,
        CardReader,
        ZigBeeDevice,
        HeatCtrl1,
        StageComponent,
        MixerPump,
        HeatPump,
        Ventilation3,
        OnOffCtrl,
        PriceAwareEnergySwitch,
        KeyLockCtrl,
        Curtain,
        SecurityAlarmCtrl,
        TempetureSensor5,
        WaterLeakage,
        AuxMeasuredValue,
        HeatMeter,
        WaterMeter,
        CarCharger,
        PowerMeter,
        VirtualPowerPlant,
        PowerNetwork,
        SurplusCtrl
    }

    public enum TransactionType
    {
        Debit
    }

    /// <summary>
    /// What a point transaction was spent on.
    /// </summary>
    public enum ResourceType
    {
        Installation_SccG120,
        Installation_EnOceanDevice,
        Installation_IO_Module,
        Installation_SquidLink,
        Installation_CardReader,
        Installation_ZigBeeDevice,
        Installation_HeatControl1,
        Installation_StagePart,
        Installation_MixerPump,
        Installation_HeatPump,
        Installation_VentilationControl,
        Installation_OnOffControl,
        Installation_PriceAwareEnergySwitch,
        Installation_KeyLockCtrl,
        Installation_Curtain,
        Installation_SecurityAlarm,
        Installation_TempSensor5,
        Installation_WaterLeakage,
        Installation_AuxMeasuredValue,
        Installation_HeatMeter,
        Installation_WaterMeter,
        Installation_CarCharger,
        Installation_PowerMeter,
        Installation_VirtualPowerPlant,
        Installation_PowerNetwork,
        Installation_Surplus
    }

    /// <summary>
    /// One point transaction on the installer's point account.
    /// </summary>
    public class PointUsee
    {
        public int Amount { get; set; }
        public TransactionType TransactionType { get; set; }
        public int InstallationId { get; set; }
        public string InstallationName { get; set; }
        public int PointAccountId { get; set; }
        public int User_Id { get; set; }
        public ResourceType ResourceType { get; set; }
        public string Note { get; set; }
    }

    /// <summary>
    /// The points service's answer to a balance request; Code 0 means Balance is valid, else Msg
    /// says why not.
    /// </summary>
    public class PointAccountBalance
    {
        public int Code { get; set; }
        public int Balance { get; set; }
        public string Msg { get; set; }
    }

    /// <summary>
    /// The installer's point account and the points this wizard session has used.
    /// FeaturePoint, the cost of each feature, stays null until it is fetched from the points
    /// service.
    /// </summary>
    public static class GlobalFeaturePoints
    {
        /// <summary>
        /// The installer's point account and user, from App.config's PointAccountId and
        /// PointUserId.
        /// </summary>
        public static int PointAccountId { get; set; } = Convert.ToInt32(ConfigurationManager.AppSettings["PointAccountId"]);
        public static int PointUserId { get; set; } = Convert.ToInt32(ConfigurationManager.AppSettings["PointUserId"]);
        public static int PointsAvailable { get; set; }
        public static int PointUsed { get; set; }
        public static int PointInstallation { get; set; }
        public static Dictionary<FeaturePointEnum, int> FeaturePoint { get; set; }
    }

    public static class PointSysemLoic
    {
        /// <summary>
        /// The points one unit of the feature costs. Throws while the costs are not fetched or
        /// lack the feature, so nothing is added without its price.
        /// </summary>
        public static int GetPerUnitCost(FeaturePointEnum feature)
        {
            return GlobalFeaturePoints.FeaturePoint[feature];
        }
    }
}
