/*
 * Holds the in-memory model of one installation: identity and wizard settings, RS485 serial
 * settings, and one list per device kind, all owned by this object. Reset puts the identity fields
 * back to sample values, applies the wizard type, and reloads the network, tariff, customer-type
 * and inverter catalogues. The selection builders walk the device lists and return option entries
 * whose idx encodes the source by numeric range: 1000 plus for EnOcean, 2001 plus for SC.IM.01
 * slots, 10000 plus for IO modules, 2000000 and 3000000 plus for ZigBee devices and groups.
 * CreateIO_SC_IM_04_SC_GC_01 gives module channel lists the fixed shapes that GetDigOuts reads.
 */
using TelriVex.Cloud;
using TelriVex.Model.Cloud;
using TelriVex.Models.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelriVex.Models
{
    /// <summary>
    /// Object representing all entities known in the CCU.
    /// </summary>
    public class ValmeRaSystem
    {
        /// <summary>
        /// Reset sets this to a fixed sample address; nothing else shown here changes it.
        /// </summary>
        public string macAddress { get; set; }
        public string controllertype { get; set; }
        public int jsmDebug1;
        public int heatCtrlType;
        /// <summary>
        /// Reset clears this flag; nothing shown here sets it back to true.
        /// </summary>
        public bool instLoaded { get; set; }

        public bool isVirtualInstallation { get; set; }

        public string instName { get; set; }

        public int instId { get; set; }

        public string instCountry { get; set; }

        public string instCity { get; set; }

        public string ExtraInformation { get; set; }

        public VirtualPowerPlant virtualPowerPlant;

        public WizardType wizType { get; set; }

        public int g120Type { get; set; }

        /// <summary>
        /// Selects the main controller label: g120Type 0 gives "SC.CC.01" and any other value,
        /// negative included, gives "SC.CC.03". GetTempSens uses it in its T1 entry.
        /// </summary>
        public string g120string
        {
            get
            {
                string result;
                if (g120Type == 0)
                {
                    result = "SC.CC.01";
                }
                else
                {
                    result = "SC.CC.03";
                }
                return result;
            }
        }

        /// <summary>
        /// Number of SC.IM.01 slots that GetDigOuts and GetTempSens expand, five outputs and five
        /// temperature entries per slot. UseWizType resets it to 0.
        /// </summary>
        public int hc5mCnt { get; set; }

        public string hotWaterName { get; set; }

        public CloudValmeRaWorker valmeRaWorker { get; set; }

        public CarChargerCommon carChargerCommon { get; set; }

        public CloudCustomerType customerType { get; set; }

        /// <summary>
        /// Filled by LoadCustomerTypes with a display label per customer type; null until that
        /// method or Reset runs.
        /// </summary>
        public IDictionary<CloudCustomerType, string> customerTypes { get; set; }

        /// <summary>
        /// Replaced on each LoadInverterTypes call; null until then.
        /// </summary>
        public List<InverterTypeOption> inverterTypes { get; set; }
        /// <summary>
        /// The baud rate for RS485 devices.
        /// </summary>
        public int BaudRate { get; set; }
        /// <summary>
        /// The parity for RS485 devices.
        /// </summary>
        public int Parity { get; set; }
        /// <summary>
        /// The data bit for RS485 devices.
        /// </summary>
        public int DataBit => 8;
        /// <summary>
        /// The stop bit for RS485 devices.
        /// Minimum: 1
        /// Maximum: 2
        /// </summary>
        public int StopBit { get; set; }
        /// <summary>
        /// Whether a valid RS485 configuration has been set.
        /// </summary>        
        public bool HasRs485Config { get; set; }
        /// <summary>
        /// The joined configuration: baudRate, Pariy, databit, StopBit.
        /// </summary>
        public string Rs485Config
        {
            get
            {
                // Joins the four settings in the order SetConfiguration parses them. For example
                // BaudRate 9600, Parity 0 and StopBit 1 give "9600,0,8,1", with the data bit
                // always 8.
                var rs485Config = string.Format("{0},{1},{2},{3}", BaudRate, Parity, DataBit, StopBit);

                if (rs485Config.Count() == 4)
                {
                    rs485Config = "";
                }

                return rs485Config;
            }
        }

        /// <summary>
        /// Despite the name, holds every kind of IO module: SC_RM_01, SC_GC_01, SC_SS_01, SC_HM_01,
        /// LCF02, WWF06INC, AERMEC_VMF and MCMRAOP4 entries are all picked from here by their Type.
        /// </summary>
        public List<CloudSccIoModules> im04Modules = new List<CloudSccIoModules>();

        public List<CloudSquidLink> squidLinks = new List<CloudSquidLink>();
        public List<CloudCardReader> cardReaders = new List<CloudCardReader>();

        public List<EnOceanDevices> enOceans = new List<EnOceanDevices>(); // En.
        public List<ZigBeeGroup> zbGroups = new List<ZigBeeGroup>(); // ZB Gr.
        public List<ZigBeeDevice> zbDevices = new List<ZigBeeDevice>(); // ZB.

        public List<EnOceanRelay> enOceanRelays = new List<EnOceanRelay>(); // En.
        public List<HeatCtrl> heatCtrls = new List<HeatCtrl>();

        public List<CloudMixerCfg> mixers = new List<CloudMixerCfg>(); // Mix

        public List<HeatPump> heatPumps = new List<HeatPump>(); // Heat Pump
        public List<Ventilation> ventilations = new List<Ventilation>(); // Vent
        public List<OnOffCtrl> onOffCtrls = new List<OnOffCtrl>(); // O/O
        public List<KeyLockCtrl> doorLockCtrls = new List<KeyLockCtrl>(); // Key
        public List<CurtainCtrl> curtainCtrls = new List<CurtainCtrl>(); // Cur
        public List<SecurityAlarmCtrl> securityAlarmCtrls = new List<SecurityAlarmCtrl>(); // SA
        public List<TempSens5Ctrl> tempsens5s = new List<TempSens5Ctrl>();
        public List<CloudAuxMeasuredValue> auxMeasuredValues = new List<CloudAuxMeasuredValue>();

        public List<WaterLeakage> waterLeakages = new List<WaterLeakage>(); // Leakage

        public List<PowerMeter> powerMeters = new List<PowerMeter>(); // SC.EM.01
        public List<PowerMeter> siblingPowerMeters = new List<PowerMeter>();

        public List<WaterMeter> waterMeters = new List<WaterMeter>();

        public List<EnergyMeter> energyMeters = new List<EnergyMeter>();

        public List<CarCharger> carChargers = new List<CarCharger>(); // LV EV.

        public List<StageComponent> stageComponents = new List<StageComponent>();

        public List<SurplusCtrl> surplusCtrls = new List<SurplusCtrl>(); // Surplus.

        public List<CloudRS485> rs485s = new List<CloudRS485>(); // RS485 Port

        public List<PriceAwareEnergySwitch> priceAwareEnergySwitches = new List<PriceAwareEnergySwitch>();

        public ValmeRaSystem()
        {
            // Each sensor or trigger handler is given this instance, so the handlers are created
            // together with the system they belong to.
            triggerHandler = new TriggerHnd(this);
            tempSensHandler = new TempSensHnd(this);
            humSensHandler = new HumiditySensHnd(this);
            co2SensHandler = new CO2SensHnd(this);
        }

        public TriggerHnd triggerHandler;
        public TempSensHnd tempSensHandler;
        public HumiditySensHnd humSensHandler;
        public CO2SensHnd co2SensHandler;

        /// <summary>
        /// Not initialized where declared; LoadPowerNetworks assigns it, and it holds an empty list
        /// after a failed load.
        /// </summary>
        public List<CloudPowerNetwork> powerNetworks;

        public CloudPowerNetwork powerNetwork;

        /// <summary>
        /// Not initialized where declared; LoadPowerTariffs always assigns a non-null list.
        /// </summary>
        public List<CloudPowerTariff> powerTariffs;

        public CloudPowerTariff powerTariff;

        /// <summary>
        /// Restores sample defaults and reloads every catalogue. Call it before the lists the
        /// catalogue loaders fill are read, because those stay null until it or the single loaders
        /// run.
        /// </summary>
        public void Reset()
        {
            instLoaded = false;
            macAddress = "55-55-55-55-55-01";
            instName = "SampleStreet1";
            heatCtrlType = (int)HeatCtrlType.HWPP;
            hotWaterName = "Hot Water";
            wizType = WizardType.ADVANCED;

            // UseWizType runs after the assignments above and writes heatCtrlType again. With
            // wizType ADVANCED the final value is WTVENT, not the HWPP set just before.
            UseWizType();
            LoadPowerNetworks();
            LoadPowerTariffs();
            LoadCustomerTypes();
            LoadInverterTypes();
        }

        public void LoadInverterTypes()
        {
            // Builds a new list of 25 inverter options, so repeated calls never duplicate entries.
            // The two Weiheng entries carry IsDisabled, the DS3 entry carries IsMicroInverter, and
            // the EMS 100 entry also carries Through_SC_CC_04.
            inverterTypes = new List<InverterTypeOption>
            {
                new InverterTypeOption
                {
                    Name = "KSTAR BluE-S 3680D",
                    Type = INVERTER_TYPE.KSTAR_BLUE_S_3680D
                },
                new InverterTypeOption
                {
                    Name = "KSTAR BluE-S 5000D",
                    Type = INVERTER_TYPE.KSTAR_BLUE_S_5000D
                },
                new InverterTypeOption
                {
                    Name = "KSTAR BluE 12KT M1",
                    Type = INVERTER_TYPE.KSTAR_BLUE_12KT_M1
                },
                new InverterTypeOption
                {
                    Name = "KSTAR BluE 15KT M1",
                    Type = INVERTER_TYPE.KSTAR_BLUE_15KT_M1
                },
                new InverterTypeOption
                {
                    Name = "KSTAR E10KT",
                    Type = INVERTER_TYPE.KSTAR_E10KT
                },
                new InverterTypeOption
                {
                    Name = "KSTAR KAC50DP",
                    Type = INVERTER_TYPE.KSTAR_KAC50DP
                },
                new InverterTypeOption
                {
                    Name = "KSTAR KSG 40KT M1",
                    Type = INVERTER_TYPE.KSTAR_KSG_40KT_M1
                },
                                new InverterTypeOption
                {
                    Name = "Growatt SPH 6000TL3 BH",
                    Type = INVERTER_TYPE.GROWATT_SPH_6000TL3_BH
                },
                new InverterTypeOption
                {
                    Name = "Growatt MOD 13KTL3 X",
                    Type = INVERTER_TYPE.GROWATT_MOD_13KTL3_X
                },
                new InverterTypeOption
                {
                    Name = "Growatt MOD 15KTL3 X",
                    Type = INVERTER_TYPE.GROWATT_MOD_15KTL3_X
                },
                new InverterTypeOption
                {
                    Name = "Growatt MID 20KTL3 X",
                    Type = INVERTER_TYPE.GROWATT_MID_20KTL3_X
                },
                new InverterTypeOption
                {
                    Name = "Growatt MID 25KTL3 X1",
                    Type = INVERTER_TYPE.GROWATT_MID_25KTL3_X1
                },
                new InverterTypeOption
                {
                    Name = "Growatt MID 30KTL3 X",
                    Type = INVERTER_TYPE.GROWATT_MID_30KTL3_X
                },
                new InverterTypeOption
                {
                    Name = "Growatt MAX 15KTL3 LV",
                    Type = INVERTER_TYPE.GROWATT_MAX_15KTL3_LV
                },
                new InverterTypeOption
                {
                    Name = "Growatt MAX 50KTL3 LV",
                    Type = INVERTER_TYPE.GROWATT_MAX_50KTL3_LV
                },
                new InverterTypeOption
                {
                    Name = "Growatt MAX 60KTL3 LV",
                    Type = INVERTER_TYPE.GROWATT_MAX_60KTL3_LV
                },
                new InverterTypeOption
                {
                    Name = "Growatt MAX 100KTL3 X LV",
                    Type = INVERTER_TYPE.GROWATT_MAX_100KTL3_X_LV
                },
                new InverterTypeOption
                {
                    Name = "Astronegy CHPI 10KTL",
                    Type = INVERTER_TYPE.ASTRONEGY_CHPI_10KTL
                },
                new InverterTypeOption
                {
                    Name = "Astronegy CHPI 12KTL",
                    Type = INVERTER_TYPE.ASTRONEGY_CHPI_12KTL
                },
                new InverterTypeOption
                {
                    Name = "Astronegy CHPI 18KTL",
                    Type = INVERTER_TYPE.ASTRONEGY_CHPI_18KTL
                },
                new InverterTypeOption
                {
                    Name = "AEG AS-ICH02-2/HV",
                    Type = INVERTER_TYPE.AEG_AS_ICHO2_2_HV
                },
                new InverterTypeOption
                {
                    Name = "APSystems DS3",
                    Type = INVERTER_TYPE.APSystems_DS3,
                    IsMicroInverter = true
                },
                new InverterTypeOption
                {
                    Name = "APSystems SunSpec",
                    Type = INVERTER_TYPE.APSystems_SunSpec
                },
                new InverterTypeOption
                {
                    IsDisabled = true,
                    Name = "Weiheng Tianwu 100",
                    Type = INVERTER_TYPE.WEIHENG_TIANWU_100
                },
                new InverterTypeOption
                {
                    IsDisabled = true,
                    Through_SC_CC_04 = true,
                    Name = "Weiheng EMS 100",
                    Type = INVERTER_TYPE.WEIHENG_EMS100
                },
            };
        }

        public void LoadCustomerTypes()
        {
            // Creates a new dictionary on each call, so the collection initializer cannot hit a
            // duplicate key. CloudCustomerType.None maps to an empty label.
            customerTypes = new Dictionary<CloudCustomerType, string>
            {
                {CloudCustomerType.None, "" },
                {CloudCustomerType.C, "C" },
                {CloudCustomerType.B_High, "B high" },
                {CloudCustomerType.B_20_Gwh, "B 20 GWh" },
                {CloudCustomerType.B_Low, "B low" }
            };
        }

        /// <summary>
        /// Loads the available power networks from server.
        /// </summary>
        public void LoadPowerNetworks()
        {
            // The field is passed by ref, so on success it keeps whatever the call stored. A
            // negative result replaces it with an empty list so that later readers get no null.
            if (CloudCom.GetPowerNetworks(ref powerNetworks) < 0)
                powerNetworks = new List<CloudPowerNetwork>();
        }

        /// <summary>
        /// Loads the available power tariffs from server.
        /// </summary>
        public void LoadPowerTariffs()
        {
            // Loads into a local list and assigns the field only afterwards. On a negative result
            // powerTariffs becomes an empty list, otherwise it becomes the loaded list.
            List<CloudPowerTariff> pt = new List<CloudPowerTariff>();
            if (CloudCom.GetPowerTariffs(ref pt) < 0)
                powerTariffs = new List<CloudPowerTariff>();
            else
                powerTariffs = pt;
        }

        /// <summary>
        /// Sets the configuration based on the RS485Config.
        /// </summary>
        /// <param name="rs485Config">The configuration string.</param>
        public void SetConfiguration(string rs485Config)
        {
            var isWrongConfig = false;

            // A config is accepted only if it is non-empty and holds exactly three commas, which
            // makes Split yield exactly four parts. "9600,0,8" or null both take the default
            // branch.
            if (string.IsNullOrEmpty(rs485Config) || rs485Config.Where(x => x.Equals(',')).Count() != 3)
            {
                isWrongConfig = true;
            }

            if (!isWrongConfig)
            {
                var rs485Options = rs485Config.Split(',');

                // Only parts 0, 1 and 3 are stored; part 2, the data bit, is read but dropped
                // because DataBit is fixed at 8.
                for (int i = 0; i < 4; i++)
                {
                    // A part that does not parse leaves val at 0, so "19200,x,8,1" sets BaudRate
                    // 19200, Parity 0 and StopBit 1 and still counts as a valid config.
                    int.TryParse(rs485Options[i], out int val);

                    switch (i)
                    {
                        case 0:
                            BaudRate = val;
                            break;
                        case 1:
                            Parity = val;
                            break;
                        case 3:
                            StopBit = val;
                            break;
                    }
                }
                // Set once the comma count passes, even if some fields parsed to 0; for example
                // "9600,,8," yields Parity 0 and StopBit 0 with HasRs485Config true.
                HasRs485Config = true;
            }
            else
            {
                // Defaults for a missing or malformed config: 9600 baud, parity 0, one stop bit.
                // The flag is cleared, so callers can tell a defaulted setup from a configured
                // one.
                BaudRate = 9600;
                Parity = 0;
                StopBit = 1;
                HasRs485Config = false;
            }
        }

        public void UseWizType()
        {
            // WTVENT is the base value for every wizard type, and only ZOE overrides it below.
            // hc5mCnt returning to 0 drops all SC.IM.01 entries from GetDigOuts and GetTempSens.
            heatCtrlType = (int)HeatCtrlType.WTVENT;
            hc5mCnt = 0;

            // Heat pumps are always cleared, but powerMeters is not: a meter the installation
            // already has at address 1 is kept, and ZOE adds none beside it.
            heatPumps.Clear();

            // ADVANCED and COP keep only the base settings; any other wizard value falls through
            // the switch with the same result.
            switch (wizType)
            {
                case WizardType.ADVANCED:
                case WizardType.COP:
                    break;
                case WizardType.ZOE:
                    heatCtrlType = (int)HeatCtrlType.HWPP;

                    // The address check keeps repeated calls from adding a second address-1 meter.
                    if (!powerMeters.Exists(m => m.adr == 1))
                    {
                        powerMeters.Add(new PowerMeter { adr = 1, name = "Power", pulseScale = 1.0, type = 1 });
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the live heatCtrls list, not a copy, so changes made through it change this
        /// system.
        /// </summary>
        public List<HeatCtrl> heatCtrl()
        {
            return heatCtrls;
        }

        /// <summary>
        /// The getters below delegate to the handlers built in the constructor and return whatever
        /// those handlers produce.
        /// </summary>
        public List<TriggerNode> GetTriggers()
        {
            return triggerHandler.GetTriggers();
        }

        public List<TempSensNode> GetTempSensors()
        {
            return tempSensHandler.GetTempSensors();
        }

        public List<TempSensNode> GetHumiditySensorNodes()
        {
            return humSensHandler.GetSensors();
        }

        public List<TempSensNode> GetCO2SensorNodes()
        {
            return co2SensHandler.GetSensors();
        }

        public string GetTriggerName(int idx)
        {
            return triggerHandler.GetTriggerName(idx);
        }

        /// <summary>
        /// Builds humidity sensor options, starting with a "None" entry at idx 0. The sources are
        /// then numbered by range so one int identifies both the bus and the device.
        /// </summary>
        public List<AuxSensor> GetHumiditySensors()
        {
            var hum = new List<AuxSensor>
            {
                new AuxSensor { idx = 0, name = "None" }
            };

            foreach (var en in enOceans)
            {
                if (en.type == (int)EnOceanType.ENOCEAN_TEMP_HYG_SENSOR ||
                    en.type == (int)EnOceanType.ENOCEAN_TEMP_HYG_SENSOR_2 ||
                    en.type == (int)EnOceanType.ENOCEAN_HYG_SENSOR)
                {
                    // EnOcean sensors use 1000 plus their own idx, so EnOcean device 7 becomes
                    // 1007.
                    hum.Add(new AuxSensor { idx = 1000 + en.idx, name = "EnOcean: " + en.name });
                }
            }

            // Aqara devices use 2000000 plus idx times 100, so ZigBee device 3 becomes 2000300.
            foreach (var en in zbDevices.Where(c => c.devType.id == ZigBeeDevTypes.ZbType.AQARA_WEATHER))
            {
                hum.Add(new AuxSensor { idx = 2000000 + en.idx * 100, name = "ZB-Aqara: " + en.name });
            }

            foreach (var en in im04Modules.Where(c => c.Type == (int)CloudSccIoModuleType.SC_HM_01))
            {
                // SC_HM_01 modules appear under the label "SC.SM.02" and use the 10000-based
                // module block; a module with Index 2 gets 10100.
                hum.Add(new AuxSensor { idx = 10000 + (en.Index - 1) * 100, name = "SC.SM.02: " + en.Name });
            }

            return hum;
        }

        /// <summary>
        /// Builds light sensor options in the same numbering scheme as GetHumiditySensors, again
        /// led by "None" at idx 0.
        /// </summary>
        public List<AuxSensor> GetLightSensors()
        {
            var light = new List<AuxSensor>
            {
                new AuxSensor { idx = 0, name = "None" }
            };

            foreach (var en in enOceans)
            {
                if (en.type == (int)EnOceanType.ENOCEAN_LIGHT_SENSOR ||
                    en.type == (int)EnOceanType.ENOCEAN_HYG_TEMP_LIGHT_SENSOR ||
                    en.type == (int)EnOceanType.ENOCEAN_TEMP_HYG_LIGHT_SENSOR)
                {
                    light.Add(new AuxSensor { idx = 1000 + en.idx, name = "EnOcean: " + en.name });
                }
            }

            // SC_SS_01 modules give entries labelled "SC.SS.01" that use
            // the same 10000-based index as the SS_01 temperature entry.
            foreach (var en in im04Modules.Where(c => c.Type == (int)CloudSccIoModuleType.SC_SS_01))
            {
                light.Add(new AuxSensor { idx = 10000 + (en.Index - 1) * 100, name = "SC.SS.01: " + en.Name });
            }

            foreach (var en in zbDevices.Where(c => c.devType.id == ZigBeeDevTypes.ZbType.EASY_AIR_SNS210))
            {
                // SNS210 devices get the same 2000000-based idx here as in GetDigOuts, so one
                // device keeps one number in both lists.
                light.Add(new AuxSensor { idx = 2000000 + en.idx * 100, name = "ZB-SNS210: " + en.name });
            }

            foreach (var gr in zbGroups)
            {
                // Every ZigBee group is offered, numbered 3000000 plus Idx times 100; group 2
                // becomes 3000200.
                light.Add(new AuxSensor { idx = 3000000 + gr.Idx * 100, name = "ZB-Group: " + gr.Name });
            }

            return light;
        }

        /// <summary>
        /// Rebuilds a module's channel list when it is null or has the wrong length, and returns
        /// the same object it was given. A list of the right length is kept as it is, whatever its
        /// contents. Module types not handled below pass through unchanged.
        /// </summary>
        public CloudSccIoModules CreateIO_SC_IM_04_SC_GC_01(CloudSccIoModules m)
        {
         
            if (m.Type == (int)CloudSccIoModuleType.SC_RM_01)
            {
                // SC_RM_01 expects 8 outputs (Type 0) followed by 13 inputs (Type 1), 21 channels
                // in all. New channels get Id -1 and the module's own Index.
                if ((m.SccIOList == null) || (m.SccIOList.Count() != 8 + 13))
                {
                    m.SccIOList = new List<CloudSccIOList>();
                    for (int i = 0; i < 8; i++)
                    {
                        m.SccIOList.Add(new CloudSccIOList { Id = -1, Index = m.Index, Name = (i + 1).ToString(), Type = 0, LastChanged = DateTime.UtcNow });
                    }

                    for (int i = 0; i < 13; i++)
                    {
                        m.SccIOList.Add(new CloudSccIOList { Id = -1, Index = m.Index, Name = (i + 1).ToString(), Type = 1, LastChanged = DateTime.UtcNow });
                    }
                }

            }
            else if (m.Type == (int)CloudSccIoModuleType.SC_GC_01)
            {
                // SC_GC_01 expects 12 groups of 8 outputs, named "M1->Out 1" to "M12->Out 8", then
                // 6 inputs: 96 + 6 = 102 channels.
                if ((m.SccIOList == null) || (m.SccIOList.Count() != 12 * 8 + 6))
                {
                    m.SccIOList = new List<CloudSccIOList>();
                    for (int i = 0; i < 12; i++)
                    {
                        for (int j = 0; j < 8; j++)
                        {
                            m.SccIOList.Add(new CloudSccIOList { Id = -1, Index = m.Index, Name =
                                $"M{i + 1}->Out {j + 1}", Type = 0, LastChanged = DateTime.UtcNow });
                        }
                    }

                    for (int i = 0; i < 6; i++)
                    {
                        m.SccIOList.Add(new CloudSccIOList { Id = -1, Index = m.Index, Name = (i + 1).ToString(), Type = 1, LastChanged = DateTime.UtcNow });
                    }
                }
            }
            else if (m.Type == (int)CloudSccIoModuleType.SC_SS_01)
            {
                // SC_SS_01 expects four channels, all of input Type 1.
                if ((m.SccIOList == null) || (m.SccIOList.Count() != 4))
                {
                    m.SccIOList = new List<CloudSccIOList>();
                    for (int i = 0; i < 4; i++)
                    {
                        m.SccIOList.Add(new CloudSccIOList { Id = -1, Index = m.Index, Name = (i + 1).ToString(), Type = 1, LastChanged = DateTime.UtcNow });
                    }
                }
            }
            // The output counts built above (8 and 96) are the counts GetDigOuts checks before it
            // takes channel names instead of generic ones.
            return m;
        }

        /// <summary>
        /// type selects extra sources: 1 adds Kiessling contactors and Danfoss Ally, 2 adds Ally
        /// but drops Danalock and ZigBee groups, and 0 or any other value adds neither extra.
        /// Entries -1 (Custom) and 0 (None) always come first.
        /// </summary>
        public List<DigOut> GetDigOuts(int type = 0)
        {
            int i = 0;
            // Same choice as g120string: 0 gives SC.CC.01, anything else SC.CC.03.
            string primeName = g120Type == 0 ? "SC.CC.01" : "SC.CC.03";

            var outs = new List<DigOut>
            {
                new DigOut { idx = -1, name = "Custom" },
                new DigOut { idx = 0, name = "None" },
                new DigOut { idx = 1, name = primeName + " Out 1", pin = 1 },
                new DigOut { idx = 2, name = primeName + " Out 2", pin = 2 },
            };

            // Each SC.IM.01 slot takes a block of five ids from 2001; slot i = 1 gets 2006 to
            // 2010.
            for (i = 0; i < hc5mCnt; i++)
            {
                outs.Add(new DigOut { idx = 2001 + i * 5, name = "SC.IM.01: No " + (i + 1) + " Out 1", pin = 1 });
                outs.Add(new DigOut { idx = 2002 + i * 5, name = "SC.IM.01: No " + (i + 1) + " Out 2", pin = 2 });
                outs.Add(new DigOut { idx = 2003 + i * 5, name = "SC.IM.01: No " + (i + 1) + " Out 3", pin = 3 });
                outs.Add(new DigOut { idx = 2004 + i * 5, name = "SC.IM.01: No " + (i + 1) + " Out 4", pin = 4 });
                outs.Add(new DigOut { idx = 2005 + i * 5, name = "SC.IM.01. No " + (i + 1) + " Out 5", pin = 5 });
            }

            foreach (var m in im04Modules)
            {
                List<CloudSccIOList> outChannels = new List<CloudSccIOList>();
                // With no channel list, outChannels stays empty, so the count checks below fail
                // and generic "Out n" names are used.
                if (m.SccIOList != null)
                    outChannels = m.SccIOList.Where(a => a.Type == 0).ToList();

                if (m.Type == (int)CloudSccIoModuleType.SC_RM_01)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        // Channel names are used only when exactly 8 output channels exist. The
                        // idx is 10000 + j + (Index - 1) * 100, so output 5 of a module with Index
                        // 3 is 10204.
                        if (m.SccIOList != null && outChannels.Where(a => a.Type == 0).Count() == 8)
                        {
                            outs.Add(new DigOut { idx = 10000 + j + (outChannels[j].Index - 1) * 100, name = $"SC.IM.04: {m.Name} Out {outChannels[j].Name}", IO = outChannels[j].Name, IOMoudelType = GuiComponents.IOModuleType.SC_IM_04, pin = j + 1, Ioname = m.Name });
                        }
                        else
                        {
                            outs.Add(new DigOut { idx = 10000 + j + (m.Index - 1) * 100, name = $"SC.IM.04: {m.Name} Out {(j + 1)}", IO = $"Out {(j + 1)}", IOMoudelType = GuiComponents.IOModuleType.SC_IM_04, pin = j + 1, Ioname = m.Name });
                        }
                    }
                }
                else if (m.Type == (int)CloudSccIoModuleType.SC_GC_01)
                {
                    // x walks the 96 output channels in order while k and j give group and output.
                    // Group k takes ids j + k * 8 inside the module's 100-wide block, so group 12
                    // output 8 is offset 95.
                    int x = 0;
                    for (int k = 0; k < 12; k++)
                    {
                        for (int j = 0; j < 8; j++, x++)
                        {
                            // As for SC_RM_01, channel names are used only when all 96 outputs are
                            // present.
                            if (m.SccIOList != null && outChannels.Where(a => a.Type == 0).Count() == 96)
                            {
                                outs.Add(new DigOut { idx = 10000 + j + k * 8 + (outChannels[x].Index - 1) * 100, name = $"SC.GC.01:{m.Name}->Out {outChannels[x].Name}", IO = outChannels[x].Name, IOMoudelType = GuiComponents.IOModuleType.SC_GC_01, pin = j + 1, Ioname = m.Name });
                            }
                            else
                            {
                                outs.Add(new DigOut { idx = 10000 + j + k * 8 + (m.Index - 1) * 100, name = $"SC.GC.01:{m.Name}->M{(k+1)}->Out {(j + 1)}", IO = $"M{(k + 1)}->Out {(j + 1)}", IOMoudelType = GuiComponents.IOModuleType.SC_GC_01, pin = j + 1, Ioname = m.Name });
                            }
                        }
                    }
                }

            }

            // Each card reader takes two ids: reader Idx 3 gets 4007 and 4008.
            foreach (var c in cardReaders)
            {
                outs.Add(new DigOut { idx = 4001 + c.Idx * 2, name = "CL.IM.01: " + c.Name + " Out 1" });
                outs.Add(new DigOut { idx = 4002 + c.Idx * 2, name = "CL.IM.01: " + c.Name + " Out 2" });
            }

            foreach (var en in enOceanRelays)
            {
                // Entries from enOceanRelays use their idx as stored, with no 1000 offset.
                outs.Add(new DigOut { idx = en.idx, name = "EnOcean: " + en.name });
            }

            foreach (var en in enOceans)
            {
                if (en.type == (int)EnOceanType.ENOCEAN_GEN_RELAY ||
                    en.type == (int)EnOceanType.ENOCEAN_WINDOW_RELAY)
                {
                    // Generic and window relays use 1000 + idx, as the EnOcean sensors do
                    // elsewhere.
                    outs.Add(new DigOut { idx = 1000 + en.idx, name = "EnOcean: " + en.name });
                }
                if (en.type == (int)EnOceanType.ENOCEAN_BINARY_RLAY)
                {
                    // A binary relay yields two outputs at idx and idx + 1, with no offset, so it
                    // can share numbers with an enOceanRelays entry of the same idx.
                    outs.Add(new DigOut { idx = en.idx, name = "EnOcean: " + en.name + " Out 1" });
                    outs.Add(new DigOut { idx = en.idx + 1, name = "EnOcean: " + en.name + " Out 2" });
                }
            }

            foreach (var en in zbDevices.Where(c => c.devType.id == ZigBeeDevTypes.ZbType.EASY_AIR_SNS210))
            {
                // SNS210 devices are offered for every type value.
                outs.Add(new DigOut { idx = 2000000 + en.idx * 100, name = "ZB-SNS210: " + en.name });
            }

            // Danalock locks and ZigBee groups are left out of the heating list (type 2) only.
            if (type != 2)
            {
                foreach (var en in zbDevices.Where(c => c.devType.id == ZigBeeDevTypes.ZbType.DANALOCK))
                {
                    outs.Add(new DigOut { idx = 2000000 + en.idx * 100, name = "ZB-Danalock: " + en.name });
                }

                foreach (var gr in zbGroups)
                {
                    outs.Add(new DigOut { idx = 3000000 + gr.Idx * 100, name = "ZB-Group:: " + gr.Name });
                }
            }

            // Kiessling contactors use 3000 + idx, a range no other output source here uses.
            if (type == 1) // only when used in onoff
            {
                foreach (var en in enOceans)
                {
                    if (en.type == (int)EnOceanType.ENOCEAN_KIESSLING_CONTACTOR_C1 ||
                        en.type == (int)EnOceanType.ENOCEAN_KIESSLING_CONTACTOR_C2)
                    {
                        outs.Add(new DigOut { idx = 3000 + en.idx, name = "EnOcean: " + en.name });
                    }
                }
            }

            // Danfoss Ally valves share the 2000000-based ZigBee range and are added for on/off
            // and heating lists only.
            if (type == 1 || type == 2) // onoff & heating
            {
                foreach (var en in zbDevices.Where(c => c.devType.id == ZigBeeDevTypes.ZbType.DANFOSS_ALLY))
                {
                    outs.Add(new DigOut { idx = 2000000 + en.idx * 100, name = "ZB-Ally: " + en.name });
                }
            }

            return outs;
        }

        /// <summary>
        /// The outputs a surplus controller can switch: those for on/off use, plus the analog
        /// outputs of MC.MR.AOP4 modules, which drive variable loads.
        /// </summary>
        public List<DigOut> GetDigOuts(DigOutType type)
        {
            // Starts from the on/off list (type 1), so all of its entries, Kiessling and Ally
            // included, are here too. The argument itself does not change the result.
            List<DigOut> outs = GetDigOuts(1);
            // Each MCMRAOP4 module adds four outputs in its 10000-based block; a module with Index
            // 2 gives 10100 to 10103.
            foreach (var m in im04Modules.Where(c => c.Type == (int)CloudSccIoModuleType.MCMRAOP4))
            {
                for (int j = 0; j < 4; j++)
                {
                    outs.Add(new DigOut { idx = 10000 + j + (m.Index - 1) * 100, name = $"MC.MR.AOP4: {m.Name} Out {(j + 1)}", IO = $"Out {(j + 1)}", IOMoudelType = GuiComponents.IOModuleType.MCMRAOP4, pin = j + 1, Ioname = m.Name });
                }
            }
            return outs;
        }

        /// <summary>
        /// Builds temperature sensor options led by Custom (-1), None (0) and the main controller's
        /// T1 (1).
        /// </summary>
        public List<TemperatureSensor> GetTempSens()
        {
            var tmps = new List<TemperatureSensor>
            {
                new TemperatureSensor { idx = -1, name = "Custom" },
                new TemperatureSensor { idx = 0, name = "None" },
                new TemperatureSensor { idx = 1, name = g120string + " T1" }
            };

            // Each SC.IM.01 slot adds five sensors from 2001 + i * 5, the same numbers GetDigOuts
            // gives that slot's outputs; the two lists are separate.
            for (var i = 0; i < hc5mCnt; i++)
            {
                for (var j = 0; j < 5; j++)
                {
                    tmps.Add(new TemperatureSensor { idx = 2001 + j + i * 5, name = string.Format("SC.IM.01: No {0} T{1}", i + 1, j + 1) });
                }
            }

            // SC_RM_01 modules offer five sensors at offsets 0 to 4 of their 10000-based block.
            foreach (var m in im04Modules.Where(c => c.Type == (int)CloudSccIoModuleType.SC_RM_01))
            {
                for (int i = 0; i < 5; i++)
                {
                    tmps.Add(new TemperatureSensor { idx = 10000 + (m.Index - 1) * 100 + i, name = string.Format("SC.IM.04: {0} T{1}", m.Name, i + 1) });
                }
            }

            // The module types below use offset 0 of their block, so a module with Index 4 reports
            // 10300; LCF02 also uses offset 1 for its external sensor.
            foreach (var m in im04Modules.Where(c => c.Type == (int)CloudSccIoModuleType.SC_SS_01))
            {
                tmps.Add(new TemperatureSensor { idx = 10000 + (m.Index - 1) * 100, name = "SC.SS.01: " + m.Name });
            }

            foreach (var m in im04Modules.Where(c => c.Type == (int)CloudSccIoModuleType.LCF02))
            {
                tmps.Add(new TemperatureSensor { idx = 10000 + (m.Index - 1) * 100, name = "LCF02: " + m.Name + " (Int)" });
                tmps.Add(new TemperatureSensor { idx = 10000 + (m.Index - 1) * 100 + 1, name = "LCF02: " + m.Name + " (Ext)" });
            }

            foreach (var m in im04Modules.Where(c => c.Type == (int)CloudSccIoModuleType.WWF06INC))
            {
                // WWF06INC modules are shown with the label "WRF06INC".
                tmps.Add(new TemperatureSensor { idx = 10000 + (m.Index - 1) * 100, name = "WRF06INC: " + m.Name });
            }

            foreach (var m in im04Modules.Where(c => c.Type == (int)CloudSccIoModuleType.AERMEC_VMF))
            {
                tmps.Add(new TemperatureSensor { idx = 10000 + (m.Index - 1) * 100, name = "AERMEC_VMF: " + m.Name });
            }

            // Kiessling contactors and wall thermostats count as temperature sources as well,
            // always at 1000 + idx.
            foreach (var en in enOceans)
            {
                if (en.type == (int)EnOceanType.ENOCEAN_TEMP_SENSOR 
                    || en.type == (int)EnOceanType.ENOCEAN_TEMP_HYG_SENSOR 
                    || en.type == (int)EnOceanType.ENOCEAN_KIESSLING_CONTACTOR_C1 
                    || en.type == (int)EnOceanType.ENOCEAN_KIESSLING_CONTACTOR_C2 
                    || en.type == (int)EnOceanType.ENOCEAN_WALL_THERMOSTAT 
                    || en.type == (int)EnOceanType.ENOCEAN_WALL_THERMOSTAT_2 
                    || en.type == (int)EnOceanType.ENOCEAN_TEMP_BIG_DISPLAY 
                    || en.type == (int)EnOceanType.ENOCEAN_TEMP_HYG_SENSOR_2)
                {
                    tmps.Add(new TemperatureSensor { idx = 1000 + en.idx, name = "EnOcean: " + en.name });
                }
            }

            // The three ZigBee kinds below all use 2000000 + idx * 100.
            foreach (var en in zbDevices.Where(c => c.devType.id == ZigBeeDevTypes.ZbType.AQARA_WEATHER))
            {
                tmps.Add(new TemperatureSensor { idx = 2000000 + en.idx * 100, name = "ZB-Aqara: " + en.name });
            }

            foreach (var en in zbDevices.Where(c =>
                c.devType.id == ZigBeeDevTypes.ZbType.DANFOSS_ALLY)
            )
            {
                tmps.Add(new TemperatureSensor { idx = 2000000 + en.idx * 100, name = "ZB-Ally: " + en.name });
            }

            foreach (var en in zbDevices.Where(c => c.devType.id == ZigBeeDevTypes.ZbType.DEVELCO_WINDOW_SENSOR))
            {
                tmps.Add(new TemperatureSensor { idx = 2000000 + en.idx * 100, name = "ZB-Window sensor: " + en.name });
            }

            // A fixed 20°C source at idx 50000, listed last after all device entries.
            tmps.Add(new TemperatureSensor { idx = 50000, name = "Fixed 20°C" });

            return tmps;
        }

        /// <summary>
        /// Returns a new catalogue on each call; the entries are not in idx order, and the last one
        /// sets no idx, so it keeps HeatPump's default value.
        /// </summary>
        public List<HeatPump> GetHeatPumps()
        {
            return new List<HeatPump>
            {
                new HeatPump { idx = 1, name = "Panasonic Ir" },
                new HeatPump { idx = 4, name = "Panasonic Intesis" },
                new HeatPump { idx = 0, name = "Technibel" },
                new HeatPump { idx = 5, name = "Procon MelcoBEMS A1M" },
                new HeatPump { name = "Unkown type" }
            };
        }

        /// <summary>
        /// Returns a new ventilation catalogue on each call, with "Unknown" at idx 0 and known
        /// models at 1 to 6.
        /// </summary>
        public List<Ventilation> GetVentilations()
        {
            return new List<Ventilation>
            {
                new Ventilation { idx = 0, name = "Unknown" },
                new Ventilation { idx = 1, name = "SysAir" },
                new Ventilation { idx = 2, name = "Nilan Comfort, old" },
                new Ventilation { idx = 3, name = "Nilan Comfort, new" },
                new Ventilation { idx = 4, name = "AirMaster" },
                new Ventilation { idx = 5, name = "Exhausto" },
                new Ventilation { idx = 6, name = "Exhausto EXcon VEX4000" }
            };
        }

        /// <summary>
        /// Returns a new list of the three stage component kinds, Id 0 to 2, on each call.
        /// </summary>
        public List<StageComponent> GetStageComponent()
        {
            return new List<StageComponent>
            {
                new StageComponent { Id = 0, Name = "Generic" },
                new StageComponent { Id = 1, Name = "Door" },
                new StageComponent { Id = 2, Name = "Window" }
            };
        }
    }
}
