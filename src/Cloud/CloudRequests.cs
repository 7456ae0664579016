/*
 * Data carriers for cloud-side records of heating, charging, power-plant, metering, sensor and
 * Modbus settings, many of them holding an Id and a CloudDevice. Most DeepCopy methods clone
 * memberwise and then give the copy its own CloudDevice built from the source's Name and Id, while
 * other references stay shared. The Equals overrides compare a chosen subset of fields by OR-ing
 * each difference into a differs flag and returning its negation. The mixer-pump and five-sensor
 * classes expose named data points as views onto fixed slots of Device.DataPoints, so that list is
 * the state those properties read and write.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelriVex.Cloud
{
    public class CloudHeatCtrl
    {
        public int Id { get; set; }
        public CloudDevice Device { get; set; }
        public int TemperatureInput { get; set; }
        public string TemperatureInputExtra { get; set; }
        public int ActuatorOutput { get; set; }
        public string ActuatorOutputExtra { get; set; }
        public int ActuatorOutputCooling { get; set; }
        public int TimedOnActiveOutput { get; set; }
        public int HumidityInput { get; set; }
        public int Type { get; set; }
        public int RegulatingMode { get; set; }
    }

    public class CloudHeatPump
    {
        public int Id { get; set; }
        public CloudDevice Device { get; set; }
        public int type { get; set; }
    }

    public class CloudCarCharger
    {
        public int Id { get; set; }
        public CloudDevice Device { get; set; }
        public int Type { get; set; }
        public string Identifier { get; set; }
        public System.DateTime NextChargedTime { get; set; }
        public float NextChargedLevel { get; set; }
        public float DefaultBatteryLevel { get; set; }
        public float ActualSessionBatteryLevel { get; set; }
        public bool ManualCharge { get; set; }
        public int CtrlMode { get; set; }
        public int RequestState { get; set; }
        public bool WeekPrgModeEnabled { get; set; }
        public int ActiveWeekProgramme { get; set; }
        public int Functions { get; set; }
        public CloudPowerMeter PowerCharger { get; set; }
        public System.DateTime LastChanged { get; set; }

        /// <summary>
        /// Only Device is created here; PowerCharger and the other references start null, so code
        /// using them has to check for null first.
        /// </summary>
        public CloudCarCharger()
        {
            Device = new CloudDevice();
        }
    }

    /// <summary>
    /// Each limit has its own Enabled flag. CloudPowerPlantDTO below repeats the limit and inverter
    /// fields, but it refers to the main meter by MainPowerMeterId instead of holding the meter
    /// object.
    /// </summary>
    public class CloudVirtualPowerPlant
    {
        public int Id { get; set; }
        public int Mode { get; set; }
        public int BuyChargeAllowedPercentage { get; set; }
        public int BuyBelowPercentageAverage { get; set; }
        public int HourCountAllowedDischarge { get; set; }
        public int PreventChargeAbovePrice { get; set; }
        public int PreventDischargeBelowPrice { get; set; }
        public CloudPowerMeter MainPowerMeter { get; set; }
        public System.DateTime LastChanged { get; set; }
        public List<CloudPowerInverter> PowerInverters { get; set; }
        public CloudDevice Device { get; set; }

        public int ExportLimit { get; set; }
        public bool ExportLimitEnabled { get; set; }
        public int ExportPriceLimit { get; set; }
        public bool ExportPriceLimitEnabled { get; set; }
        public int ImportLimit { get; set; }
        public bool ImportLimitEnabled { get; set; }
        public int ActivePowerSetting { get; set; }
        public int MinimumSOC { get; set; }
        public int ActiveWeekProgram { get; set; }
        public CloudWeekProgramme2 WeekProgramme1 { get; set; }

        /// <summary>
        /// Device is created here, but MainPowerMeter, PowerInverters and WeekProgramme1 start
        /// null.
        /// </summary>
        public CloudVirtualPowerPlant()
        {
            Device = new CloudDevice();
        }

        /// <summary>
        /// Shallow copy: value fields such as ExportLimit are independent, but the clone shares
        /// Device, MainPowerMeter, the PowerInverters list and WeekProgramme1 with the source.
        /// Adding an inverter through the clone therefore changes the source's list too.
        /// </summary>
        public CloudVirtualPowerPlant Clone()
        {
            return (CloudVirtualPowerPlant)MemberwiseClone();
        }
    }

    public class CloudWeekProgramme2
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<CloudWeekProgrammeEvent2> WeekProgrammeEvents { get; set; }
        public CloudDevice device { get; set; }
        public System.DateTime LastChanged { get; set; }

    }

    public class CloudWeekProgrammeEvent2
    {
        public int Id { get; set; }
        public bool Enabled { get; set; }
        public System.DateTime time { get; set; }
        public float Value { get; set; }
        public int Value2 { get; set; }

        public bool Mon { get; set; }
        public bool Tue { get; set; }
        public bool Wed { get; set; }
        public bool Thu { get; set; }
        public bool Fri { get; set; }
        public bool Sat { get; set; }
        public bool Sun { get; set; }
        public System.DateTime LastChange { get; set; }
    }

    public class CloudPowerNetwork
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Country { get; set; }
        public List<CloudPowerPrice> Prices { get; set; }

        /// <summary>
        /// Returns Name unchanged, so the result is null when Name is null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    public class CloudPowerPrice
    {
        public int Id { get; set; }
        public decimal PricePerKwh { get; set; }
        public System.DateTime StartTimeUTC { get; set; }
        public CloudCurrencyRate Rate { get; set; }
        public CloudPowerNetwork PowerNetwork { get; set; }
    }

    public class CloudCurrencyRate
    {
        public int Id { get; set; }
        public decimal Rate { get; set; }
        public string Unit { get; set; }
    }

    public class CloudPowerPlantDTO
    {
        public int InstId { get; set; }
        public int MainPowerMeterId { get; set; }
        public int ExportLimit { get; set; }
        public bool ExportLimitEnabled { get; set; }
        public int ImportLimit { get; set; }
        public bool ImportLimitEnabled { get; set; }
        public int ExportPriceLimit { get; set; }
        public bool ExportPriceLimitEnabled { get; set; }
        public int ActivePowerSetting { get; set; }
        public List<CloudPowerInverter> PowerInverters { get; set; }
    }

    public class CloudPowerInverter : System.ICloneable
    {
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Both percentages start at 100 for a new inverter, and MemberwiseClone carries their
        /// current values into copies.
        /// </summary>
        public int ActivePowerSetting { get; set; } = 100;
        public long Address { get; set; }
        public int Type { get; set; }
        public CloudRS485 RS485 { get; set; }

        /// <summary>
        /// Set only through SetReadOnly and never cleared in this class. A Clone of a read-only
        /// inverter is read-only too, because MemberwiseClone copies this flag.
        /// </summary>
        private bool _readOnly { get; set; }
        public void SetReadOnly()
        {
            _readOnly = true;
        }

        public bool GetIsReadOnly()
        {
            return _readOnly;
        }

        public float UserDefinedPowerOutputLimit { get; set; } = 100;

        /// <summary>
        /// True only when the other inverter is non-null, both sides have an RS485, and Type, Name,
        /// Address, the RS485 MacAddress and ActivePowerSetting all match; Id and
        /// UserDefinedPowerOutputLimit are ignored. Without an RS485 on either side the result is
        /// false, even when an inverter is compared with itself.
        /// </summary>
        public bool IsSimilar(CloudPowerInverter inverter)
        {
            if (inverter != null)
            {
                bool differs = false;
                // Each check sets differs on a difference; the result is its negation.
                differs |= inverter.Type != Type;
                differs |= inverter.Name != Name;
                differs |= inverter.Address != Address;
                // ActivePowerSetting is compared only inside this branch, so it matters only when
                // both RS485 objects exist.
                if (inverter.RS485 != null && RS485 != null)
                {
                    differs |= inverter.RS485.MacAddress != RS485.MacAddress;
                    differs |= inverter.ActivePowerSetting != ActivePowerSetting;
                }
                else
                {
                    return false;
                }
                // Reached only when both RS485 objects are present. Example: the same Type, Name,
                // Address and MAC but ActivePowerSetting 100 against 80 sets differs and returns
                // false.
                return !differs;
            }
            return false;
        }

        /// <summary>
        /// A null, empty or blank Name falls back to the Address; Name "  " with Address 17 gives
        /// "17".
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrWhiteSpace(Name))
            {
                return Address.ToString();
            }
            else
            {
                return Name ?? "";
            }
        }

        /// <summary>
        /// Forwards to the typed Clone, so the ICloneable route gives the same shallow copy, which
        /// shares the RS485 object.
        /// </summary>
        object System.ICloneable.Clone()
        {
            return this.Clone();
        }

        public CloudPowerInverter Clone()
        {
            return (CloudPowerInverter)MemberwiseClone();
        }
    }

    public class CloudRS485
    {
        public int Id { get; set; }
        public string MacAddress { get; set; }
    }

    public class CloudCarChargerCommon
    {
        public int Id { get; set; }
        public float CurrentMax { get; set; }
        public int TimePreventStart { get; set; }
        public int TimePreventStop { get; set; }
        public CloudInstallation Installation { get; set; }
        public CloudPowerMeter PowerSun { get; set; }
        public CloudPowerMeter PowerTotal { get; set; }
        public int Functions { get; set; }

        /// <summary>
        /// Memberwise only: the copy shares Installation, PowerSun and PowerTotal with the source,
        /// and only the number fields are independent.
        /// </summary>
        public CloudCarChargerCommon DeepCopy()
        {
            return (CloudCarChargerCommon)this.MemberwiseClone();
        }
    }

    public class CloudSmsToSend
    {
        public string PhoneNumber { get; set; }
        public string Text { get; set; }
    }

    public class CloudVentilationCtrl
    {
        public int Id { get; set; }
        public CloudDevice Device { get; set; }
        public int type { get; set; }
    }

    public class CloudOnOffCtrlOld
    {
        public int Id { get; set; }
        public CloudDevice Device { get; set; }
        public int type { get; set; }
        public int RelayOutput { get; set; }
    }

    public class CloudOnOffCtrl
    {
        public int Id { get; set; }
        public CloudDevice Device { get; set; }
        public int Type { get; set; }
        public int RelayOutput { get; set; }
        public int RelayOutput2 { get; set; }
        public float CfgConditionLimit { get; set; }
        public int CfgConditionSelection { get; set; }
        public int CfgConditionSelectionIdx { get; set; }
        public int CfgConditionDirection { get; set; }
        public int CfgActivityTime { get; set; }
    }
    public class CloudSecurityAlarmCtrl
    {
        public int Id { get; set; }
        public CloudDevice Device { get; set; }
        public int Type { get; set; }
        public float Setpoint { get; set; }
        public int CtrlMode { get; set; }
        public int DelayTime { get; set; }
        public int RelayOutput { get; set; }
        public int RelayOutputTime { get; set; }
        public string IndicationOutput { get; set; }
        public System.DateTime NextOneTime { get; set; }
        public float NextOneTimeValue { get; set; }
        public int ActiveWeekProgramme { get; set; }
        public CloudCardReader CardReader { get; set; }

        public System.DateTime LastChanged { get; set; }
    }

    public class CloudMixerPump
    {
        public int Id { get; set; }
        public CloudDevice Device { get; set; }
        public int Type { get; set; }
        public int Type1 { get; set; }
        public float cfgRefMan { get; set; }
        public int cfgCtrlMode { get; set; }
        public int cfgAntiStuckMode { get; set; }
        public int cfgAntiFreezeMode { get; set; }
        public float cfgAntiFreezeLimit { get; set; }
        public float cfgForwardTempMinTemp { get; set; }
        public float cfgForwardTempMaxTemp { get; set; }
        public float cfgForwardTempTempFactor { get; set; }
        public float cfgForwardTempTempStart { get; set; }
        public float cfgForwardTempWindFactor { get; set; }
        public int cfgFunctions { get; set; }
        public float TempLimLo { get; set; }
        public float TempLimHi { get; set; }
        public int TempLimLoMode { get; set; }
        public int TempLimHiMode { get; set; }
        public CloudDevice HeatSource { get; set; }

        public System.DateTime LastChanged { get; set; }

        /// <summary>
        /// Requires a non-null Device. The copy's Device carries just Name and Id, so the source's
        /// data points are not brought across. TemperatureForward and the other slot properties on
        /// the copy read whatever DataPoints a new CloudDevice starts with. HeatSource stays
        /// shared.
        /// </summary>
        public CloudMixerPump DeepCopy()
        {
            CloudMixerPump other = (CloudMixerPump)MemberwiseClone();
            other.Device = new CloudDevice() { Name = Device.Name, Id = Device.Id };
            return other;
        }
        /// <summary>
        /// Each named point is a fixed index into Device.DataPoints, from forward temperature at 0
        /// to heat energy at 6. The device's list must hold its points in that order for these
        /// names to fit.
        /// </summary>
        public CloudDataPoint TemperatureForward
        {
            get { return GetDP(0); }
            set { SetDP(0, value); }
        }
        public CloudDataPoint TemperatureReverse
        {
            get { return GetDP(1); }
            set { SetDP(1, value); }
        }
        public CloudDataPoint TemperatureReference
        {
            get { return GetDP(2); }
            set { SetDP(2, value); }
        }
        public CloudDataPoint CtrlState
        {
            get { return GetDP(3); }
            set { SetDP(3, value); }
        }
        public CloudDataPoint PumpSpeed
        {
            get { return GetDP(4); }
            set { SetDP(4, value); }
        }
        public CloudDataPoint HeatPower
        {
            get { return GetDP(5); }
            set { SetDP(5, value); }
        }
        public CloudDataPoint HeatEnergy
        {
            get { return GetDP(6); }
            set { SetDP(6, value); }
        }


        /// <summary>
        /// Returns null when Device or its list is missing or the list is too short. With five
        /// points, HeatPower (index 5) and HeatEnergy (index 6) both read null.
        /// </summary>
        private CloudDataPoint GetDP(int id)
        {
            if (Device != null && Device.DataPoints != null && Device.DataPoints.Count() > id)
            {
                return Device.DataPoints[id];
            }
            return null;
        }
        /// <summary>
        /// Only replaces an existing slot and never grows the list, so writing PumpSpeed on a
        /// device with three points is silently ignored.
        /// </summary>
        private void SetDP(int id, CloudDataPoint dp)
        {
            if (Device != null && Device.DataPoints != null && Device.DataPoints.Count() > id)
            {
                Device.DataPoints[id] = dp;
            }
        }
    }

    public class CloudKeyLockCtrl
    {
        public int Id { get; set; }
        public CloudDevice Device { get; set; }
        public int Type { get; set; }
        public int RelayOutput { get; set; }
        public int RelayOutput2 { get; set; }
        public float AutoLockTime { get; set; }
        public float RelayOutputPulseTime { get; set; }
        public float DigInLockDelay { get; set; }
        public CloudCardReader CardReader { get; set; }

        /// <summary>
        /// Requires a non-null Device. The copy's device has only Name and Id, and CardReader stays
        /// shared with the source.
        /// </summary>
        public CloudKeyLockCtrl DeepCopy()
        {
            CloudKeyLockCtrl other = (CloudKeyLockCtrl)MemberwiseClone();
            other.Device = new CloudDevice() { Name = Device.Name, Id = Device.Id };
            return other;
        }
        /// <summary>
        /// Compares Device.Name, CardReader via !=, the three timing values, both relay outputs and
        /// Type; Id and Device.Id do not count. Both sides need a non-null Device. A DeepCopy
        /// equals its source because it keeps the device name and the same CardReader.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool differs = false;
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            // Type safety checked above
            CloudKeyLockCtrl other = (CloudKeyLockCtrl)obj;
            differs |= Device.Name != other.Device.Name;
            differs |= CardReader != other.CardReader;
            differs |= AutoLockTime != other.AutoLockTime;
            differs |= DigInLockDelay != other.DigInLockDelay;
            differs |= RelayOutput != other.RelayOutput;
            differs |= RelayOutput2 != other.RelayOutput2;
            differs |= RelayOutputPulseTime != other.RelayOutputPulseTime;
            differs |= Type != other.Type;
            return !differs;
        }
    }

    public class CloudWaterLeakage
    {
        public int Id { get; set; }
        public int Type { get; set; }
        public int TimeCnf { get; set; }
        public float QuickSearchReference { get; set; }
        public float SlowSearchReference { get; set; }
        public bool QuickSearchEnabled { get; set; }
        public bool SlowSearchEnabled { get; set; }
        public bool SmartSearchEnabled { get; set; }
        public bool SmartSearchReset { get; set; }
        public CloudDevice Device { get; set; }
        public CloudDataPoint ErrorState { get; set; }
        public CloudDataPoint Temperature { get; set; }
        /// <summary>
        /// New records start with quick and slow search enabled, smart search off, TimeCnf 300 and
        /// the two reference values below. Temperature is a fresh data point, while Device and
        /// ErrorState stay null.
        /// </summary>
        public CloudWaterLeakage()
        {
            Temperature = new CloudDataPoint();
            TimeCnf = 300;
            QuickSearchEnabled = true;
            QuickSearchReference = 288.15f;
            SlowSearchEnabled = true;
            SlowSearchReference = 290.15f;
            SmartSearchEnabled = false;
        }
    }

    public class CloudAuxMeasuredValue
    {
        public int Id { get; set; }
        public CloudDevice Device { get; set; }
        public int Type { get; set; }
        public string Idx { get; set; }

        public int Cnf1 { get; set; }
        public int Cnf2 { get; set; }
        /// <summary>
        /// A new sensor gets Id -1 both on itself and on its placeholder device named "Sensor",
        /// with Type 28 and Idx "0". Two fresh instances therefore compare equal.
        /// </summary>
        public CloudAuxMeasuredValue()
        {
            Device = new CloudDevice() { Name = "Sensor", Id = -1 };
            Id = -1;
            Type = 28;
            Idx = "0";
        }
        /// <summary>
        /// Requires a non-null Device. The copy's device carries only Name and Id, and Cnf1 and
        /// Cnf2 copy over as values.
        /// </summary>
        public CloudAuxMeasuredValue DeepCopy()
        {
            CloudAuxMeasuredValue other = (CloudAuxMeasuredValue)MemberwiseClone();
            other.Device = new CloudDevice() { Name = Device.Name, Id = Device.Id };
            return other;
        }
        /// <summary>
        /// Only Device.Name, Type and Idx count, so two sensors that differ only in Cnf1, Cnf2 or
        /// Id are equal. Idx is compared as a string, so "1" and "01" differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool differs = false;
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            // Type safety checked above
            CloudAuxMeasuredValue other = (CloudAuxMeasuredValue)obj;
            differs |= Device.Name != other.Device.Name;
            differs |= Type != other.Type;
            differs |= Idx != other.Idx;
            return !differs;
        }
    }

    public class CloudCurtainCtrl
    {
        public int Id { get; set; }
        public CloudDevice Device { get; set; }
        public int Type { get; set; }
        public int OutputUp { get; set; }
        public int OutputDown { get; set; }

        /// <summary>
        /// Requires a non-null Device; only its Name and Id reach the copy.
        /// </summary>
        public CloudCurtainCtrl DeepCopy()
        {
            CloudCurtainCtrl other = (CloudCurtainCtrl)MemberwiseClone();
            other.Device = new CloudDevice() { Name = Device.Name, Id = Device.Id };
            return other;
        }
        /// <summary>
        /// Compares Device.Name, OutputUp, OutputDown and Type and ignores Id. Both sides need a
        /// non-null Device.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool differs = false;
            if (obj == null || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            // Type safety checked above
            CloudCurtainCtrl other = (CloudCurtainCtrl)obj;
            differs |= Device.Name != other.Device.Name;
            differs |= OutputUp != other.OutputUp;
            differs |= OutputDown != other.OutputDown;
            differs |= Type != other.Type;
            return !differs;
        }
    }

    public class CloudHotWaterCtrl
    {
        public CloudDevice Device { get; set; }
    }

    public class CloudPowerMeter
    {
        public int Id { get; set; }
        public CloudDevice Device { get; set; }
        public int type { get; set; }
        public double pulseScale { get; set; }
        public int Cnf1 { get; set; }

        /// <summary>
        /// Device is created up front, so a new meter never has a null Device; the heat and water
        /// meters below do the same.
        /// </summary>
        public CloudPowerMeter()
        {
            Device = new CloudDevice();
        }
    }

    public class CloudHeatMeter
    {
        public int Id { get; set; }
        public CloudDevice Device { get; set; }
        public int type { get; set; }

        public CloudHeatMeter()
        {
            Device = new CloudDevice();
        }
    }

    public class CloudWaterMeter
    {
        public int Id { get; set; }
        public CloudDevice Device { get; set; }
        public int type { get; set; }
        public double pulseScale { get; set; }

        public CloudWaterMeter()
        {
            Device = new CloudDevice();
        }
    }

    public class CloudTemperatureSensor5
    {
        public int Id { get; set; }
        public CloudDevice Device { get; set; }
        public bool Temperature1Available { get; set; }
        public bool Temperature2Available { get; set; }
        public bool Temperature3Available { get; set; }
        public bool Temperature4Available { get; set; }
        public bool Temperature5Available { get; set; }
        public int Temperature1Input { get; set; }
        public int Temperature2Input { get; set; }
        public int Temperature3Input { get; set; }
        public int Temperature4Input { get; set; }
        public int Temperature5Input { get; set; }

        /// <summary>
        /// The source needs at least five data points or this throws a null reference. The copy
        /// gets a Device and a DataPoints list of its own, in which Temperature1..5 are new data
        /// points with the source's names; the source's data points are left as they are.
        /// </summary>
        public CloudTemperatureSensor5 DeepCopy()
        {
            CloudTemperatureSensor5 other = (CloudTemperatureSensor5)MemberwiseClone();
            // The new list starts out holding the same data point objects as the source. The next
            // lines replace slots 0 to 4 in the copy's list only, so any slots from index 5 on
            // stay shared with the source.
            other.Device = new CloudDevice() { Name = Device.Name, Id = Device.Id, DataPoints = new List<CloudDataPoint>(Device.DataPoints) };
            // These setters write into other.Device.DataPoints only because other.Device was
            // replaced on the line above. If they ran earlier, they would overwrite slots in the
            // source's list, which MemberwiseClone shares.
            other.Temperature1 = new CloudDataPoint() { NamePlacement = Temperature1.NamePlacement };
            other.Temperature2 = new CloudDataPoint() { NamePlacement = Temperature2.NamePlacement };
            other.Temperature3 = new CloudDataPoint() { NamePlacement = Temperature3.NamePlacement };
            other.Temperature4 = new CloudDataPoint() { NamePlacement = Temperature4.NamePlacement };
            other.Temperature5 = new CloudDataPoint() { NamePlacement = Temperature5.NamePlacement };
            return other;
        }

        /// <summary>
        /// Takes entries 0 to 4 of ts5.ts5 in order into sensors 1 to 5, so that array needs five
        /// entries. The names go into the existing data point objects reached through
        /// Temperature1..5, so Device.DataPoints must already hold five points or the name lines
        /// throw.
        /// </summary>
        public void CopyFromTs5(TelriVex.Models.TempSens5Ctrl ts5)
        {
            Temperature1Available = ts5.ts5[0].active;
            Temperature2Available = ts5.ts5[1].active;
            Temperature3Available = ts5.ts5[2].active;
            Temperature4Available = ts5.ts5[3].active;
            Temperature5Available = ts5.ts5[4].active;
            Temperature1Input = ts5.ts5[0].tempInput;
            Temperature2Input = ts5.ts5[1].tempInput;
            Temperature3Input = ts5.ts5[2].tempInput;
            Temperature4Input = ts5.ts5[3].tempInput;
            Temperature5Input = ts5.ts5[4].tempInput;
            // Writes the name into the data point object itself, so every other holder of that
            // same object sees the new name.
            Temperature1.NamePlacement = ts5.ts5[0].name;
            Temperature2.NamePlacement = ts5.ts5[1].name;
            Temperature3.NamePlacement = ts5.ts5[2].name;
            Temperature4.NamePlacement = ts5.ts5[3].name;
            Temperature5.NamePlacement = ts5.ts5[4].name;
        }

        /// <summary>
        /// Counts the Available flags that are set; with flags 1, 3 and 5 set, the result is 3.
        /// </summary>
        public int ActiveCnt()
        {
            int cnt = 0;
            if (Temperature1Available) cnt++;
            if (Temperature2Available) cnt++;
            if (Temperature3Available) cnt++;
            if (Temperature4Available) cnt++;
            if (Temperature5Available) cnt++;
            return cnt;
        }

        /// <summary>
        /// Indexes 0 to 3 map to sensors 1 to 4. Any other value, including 4, a negative number or
        /// 9, returns Temperature5Available.
        /// </summary>
        public bool available(int i)
        {
            if (i == 0)
            {
                return Temperature1Available;
            }
            if (i == 1)
            {
                return Temperature2Available;
            }
            if (i == 2)
            {
                return Temperature3Available;
            }
            if (i == 3)
            {
                return Temperature4Available;
            }
            return Temperature5Available;
        }
        /// <summary>
        /// Slots 0 to 4 of Device.DataPoints back Temperature1..5. A missing slot reads null and
        /// ignores writes.
        /// </summary>
        public CloudDataPoint Temperature1
        {
            get { return GetDP(0); }
            set { SetDP(0, value); }
        }
        public CloudDataPoint Temperature2
        {
            get { return GetDP(1); }
            set { SetDP(1, value); }
        }
        public CloudDataPoint Temperature3
        {
            get { return GetDP(2); }
            set { SetDP(2, value); }
        }
        public CloudDataPoint Temperature4
        {
            get { return GetDP(3); }
            set { SetDP(3, value); }
        }
        public CloudDataPoint Temperature5
        {
            get { return GetDP(4); }
            set { SetDP(4, value); }
        }


        /// <summary>
        /// Uses the same guard as the mixer pump: Device, its list, and a count above id must all
        /// hold, otherwise the result is null.
        /// </summary>
        private CloudDataPoint GetDP(int id)
        {
            if (Device != null && Device.DataPoints != null && Device.DataPoints.Count() > id)
            {
                return Device.DataPoints[id];
            }
            return null;
        }
        /// <summary>
        /// Replaces only existing slots, and DeepCopy relies on this to swap fresh points into the
        /// copy's list.
        /// </summary>
        private void SetDP(int id, CloudDataPoint dp)
        {
            if (Device != null && Device.DataPoints != null && Device.DataPoints.Count() > id)
            {
                Device.DataPoints[id] = dp;
            }
        }
    }

    public class CloudDataPoint
    {
        public int Id { get; set; }
        public string NamePlacement { get; set; }
        public int TagId { get; set; }
        public float Value { get; set; }
        public bool Quality { get; set; }
        public System.DateTime TimeStamp { get; set; }
        public float Diff { get; set; }
        public bool LogConfig { get; set; }
    }

    public class RegisterConfig
    {
        public int Register { get; set; }
        public ModbusPollGroup PollGroup { get; set; }
    }

    public class ModbusPollGroup
    {
        public int GroupNo { get; set; }
        public int RefreshTime { get; set; }
    }

    public class ModbusConfig
    {
        public List<RegisterConfig> Registers { get; set; }
        public List<ModbusPollGroup> PollGroups { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// Value is a single 16-bit register word. TimeStamp is nullable, so a register can carry a
    /// value with no time.
    /// </summary>
    public class ModbusRegister
    {
        public int Register { get; set; }
        public ushort Value { get; set; }
        public System.DateTime? TimeStamp { get; set; }
    }

    public class SysCmd
    {
        public int Cmd { get; set; }
        public int Arg { get; set; }
    }

    public class ApplicationVersion
    {
        public int Id { get; set; }
        public ApplicationName ApplicationName { get; set; }
        public string Version { get; set; }
        public State State { get; set; }
        public System.DateTime PublishDate { get; set; }
        public string DownloadURL { get; set; }
        public string Comment { get; set; }
    }
}
