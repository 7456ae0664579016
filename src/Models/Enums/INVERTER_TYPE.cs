/*
 * Maps inverter models to fixed integer codes that are neither sequential nor ordered, so each
 * value must stay as written. Most members carry a Description attribute holding display text,
 * which code can read through System.ComponentModel.
 */
using System.ComponentModel;

namespace TelriVex.Models.Enums
{
   public enum INVERTER_TYPE
   {
      [Description("GROWATT MOD 13KTL3-X")]
      GROWATT_MOD_13KTL3_X = 83,
      [Description("GROWATT MOD 15KTL3-X")]
      GROWATT_MOD_15KTL3_X = 114,
      [Description("GROWATT MID 20KTL3-X")]
      GROWATT_MID_20KTL3_X = 119,
      [Description("GROWATT MID 25KTL3-X1")]
      GROWATT_MID_25KTL3_X1 = 110,
      [Description("GROWATT MID 30KTL3-X")]
      GROWATT_MID_30KTL3_X = 84,
      [Description("GROWATT MAX 15KTL3-LV")]
      GROWATT_MAX_15KTL3_LV = 118,
      [Description("GROWATT MAX 50KTL3-LV")]
      GROWATT_MAX_50KTL3_LV = 85,
      [Description("GROWATT MAX 60KTL3-LV")]
      GROWATT_MAX_60KTL3_LV = 128,
      [Description("GROWATT MAX 100KTL3-X LV")]
      GROWATT_MAX_100KTL3_X_LV = 127,
      [Description("GROWATT SPH 6000TL3 BH")]
      GROWATT_SPH_6000TL3_BH = 79,
      /// <summary>
      /// This member has no Description attribute, so a description lookup finds none for it.
      /// </summary>
      Sunny_Boy_3600TL_21 = 76,
      [Description("KSTAR BLUE-S-3680D")]
      KSTAR_BLUE_S_3680D = 111,
      [Description("KSTAR BLUE-S-3680D")]
      KSTAR_BLUE_S_5000D = 112,
      [Description("KSTAR E10KT")]
      KSTAR_E10KT = 131,
      /// <summary>
      /// No Description attribute here either, unlike its KSTAR neighbours.
      /// </summary>
      KSTAR_BLUE_G3000S = 132,
      [Description("KSTAR BLUE-25KT-M1")]
      KSTAR_BLUE_25KT_M1 = 129,
      [Description("KSTAR KSG-40KT-M1")]
      KSTAR_KSG_40KT_M1 = 130,
      [Description("KSTAR KAC50DP")]
      KSTAR_KAC50DP = 133,
      /// <summary>
      /// The description text ends with a space, as several below do, so an exact string match on
      /// it must include that space.
      /// </summary>
      [Description("AEG AS-ICHO2-2-HV ")]
      AEG_AS_ICHO2_2_HV = 148,
      [Description("ASTRONEGY CHPI-12KTL ")]
      ASTRONEGY_CHPI_12KTL = 14,

      [Description("KSTAR BLUE-12KT-M1 ")]
      KSTAR_BLUE_12KT_M1 = 150,
      [Description("KSTAR BLUE-15KT-M1 ")]
      KSTAR_BLUE_15KT_M1 = 151,

      [Description("ASTRONEGY CHPI-18KTL ")]
      ASTRONEGY_CHPI_18KTL = 13,
      [Description("ASTRONEGY CHPI-10KTL ")]
      ASTRONEGY_CHPI_10KTL = 81,
      [Description("WEIHENG TIANWU 100 ")]
      WEIHENG_TIANWU_100 = 157,
      [Description("SE3500 ")]
      SE3500 = 158,
      [Description("WEIHENG EMS100 ")]
      WEIHENG_EMS100 = 159,
      [Description("APSystems_SunSpec")]
      APSystems_SunSpec = 161,
      [Description("APSystems_DS3")]
      APSystems_DS3 = 162,
      /// <summary>
      /// UNKNOWN is the only negative code, kept apart from every model's positive value.
      /// </summary>
      [Description("UNKNOWN")]
      UNKNOWN = -1
   }
}
