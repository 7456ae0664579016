/*
 * Holds one opened installation's cloud state as public fields, with no logic of its own. The
 * lists start as empty lists rather than null. The single records (usr, inst, g120, g120Cnf,
 * valmeRaWorker) stay null until they are assigned.
 */
using System.Collections.Generic;

namespace TelriVex.Cloud
{
    /// <summary>
    /// The cloud copy of an installation opened in the main window: the user who opened it and
    /// what each fetch returned, kept beside the wizard's copy (ValmeRaSystem) so that publishing
    /// knows what the cloud already holds. Fields, as the loader fills them by ref; a list whose
    /// fetch failed stays empty.
    /// </summary>
    public class CloudSys
    {
        public CloudUser usr;
        /// <summary>
        /// The installation id as a plain number, which can be used while inst is still null.
        /// </summary>
        public int instId;
        public CloudInstallation inst;
        /// <summary>
        /// The records in ioModules, enos and g120Cnf point back to a controller through their
        /// SccG120 or scc field.
        /// </summary>
        public CloudSccG120 g120;
        /// <summary>
        /// CloudCom.PutSccCnf builds its path from this record's Id. A new record with Id 0 would
        /// therefore be sent to api/SccCnf/0.
        /// </summary>
        public CloudSccCnf g120Cnf;
        public CloudValmeRaWorker valmeRaWorker;
        /// <summary>
        /// A module's channels start at 10000 + (Index - 1) * 100, so Index 3 gives 10200. Clone
        /// gives the copy its own channel list.
        /// </summary>
        public List<CloudSccIoModules> ioModules = new List<CloudSccIoModules>();
        public List<CloudSquidLink> squidLinks = new List<CloudSquidLink>();
        public List<CloudCardReader> cardReaders = new List<CloudCardReader>();
        public List<CloudEnoceanScc> enos = new List<CloudEnoceanScc>();
        public List<CloudEnOceanRelay> enoRelays = new List<CloudEnOceanRelay>();
        public List<CloudSldGeneral> sldAll = new List<CloudSldGeneral>();
        public List<CloudSldGeneral> sldDanfossAllies = new List<CloudSldGeneral>();
        public List<CloudSldGeneral> sldAqaraWeathers = new List<CloudSldGeneral>();
        public List<CloudSldGeneral> sldDevelcoWindowSensors = new List<CloudSldGeneral>();
        public List<CloudSldGeneral> sldAqaraWindowSensors = new List<CloudSldGeneral>();
        public List<CloudSldGeneral> sldEasyAirSns210s = new List<CloudSldGeneral>();
        public List<CloudSldGeneral> sldButtonGenerics = new List<CloudSldGeneral>();
        public List<CloudSquidlinkGroup> squidlinkGroups = new List<CloudSquidlinkGroup>();
        /// <summary>
        /// The entries hold device ids rather than CloudDevice objects, so finding the device means
        /// searching by Id.
        /// </summary>
        public List<CloudDeviceEventSubscribeSimple> deviceEventSubscribeSimple = new List<CloudDeviceEventSubscribeSimple>();
        public List<CloudHeatCtrl> heatCtrls = new List<CloudHeatCtrl>();
        public List<CloudStageComponent> stageComponents = new List<CloudStageComponent>();
        /// <summary>
        /// DeepCopy on an entry also copies its mixer pump, so editing the copy leaves this list
        /// unchanged.
        /// </summary>
        public List<CloudMixerCfg> mixersCfgs = new List<CloudMixerCfg>();
        public List<CloudOnOffCtrl> onOffCtrls = new List<CloudOnOffCtrl>();
        public List<CloudKeyLockCtrl> doorLockCtrls = new List<CloudKeyLockCtrl>();
        public List<CloudCurtainCtrl> curtainCtrls = new List<CloudCurtainCtrl>();
        public List<CloudSecurityAlarmCtrl> securityAlarms = new List<CloudSecurityAlarmCtrl>();
        public List<CloudHeatPump> heatPumps = new List<CloudHeatPump>();
        public List<CloudVentilationCtrl> ventilationCtrls = new List<CloudVentilationCtrl>();
        public List<CloudHotWaterCtrl> hotWaterCtrls = new List<CloudHotWaterCtrl>();
        public List<CloudTemperatureSensor5> ts5 = new List<CloudTemperatureSensor5>();
        public List<CloudAuxMeasuredValue> auxMeas = new List<CloudAuxMeasuredValue>();
        public List<CloudWaterLeakage> waterLeakages = new List<CloudWaterLeakage>();
        public List<CloudPowerMeter> powerMeters = new List<CloudPowerMeter>();
        public List<CloudPowerInverter> powerInverters = new List<CloudPowerInverter>();
        public List<CloudHeatMeter> heatMeters = new List<CloudHeatMeter>();
        public List<CloudWaterMeter> waterMeters = new List<CloudWaterMeter>();
        /// <summary>
        /// PutSurplusCtrl takes the id as a separate argument, and an id of -1 creates the
        /// controller instead of updating it.
        /// </summary>
        public List<CloudSurplusCtrl> surplusCtrls = new List<CloudSurplusCtrl>();
    }
}
