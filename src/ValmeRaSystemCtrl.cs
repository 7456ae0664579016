/*
 * Creates a new installation and its equipment in the cloud from a locally built ValmeRaSystem, or
 * writes later changes back to an installation the cloud already holds, debiting feature points as
 * items are accepted. CreateSystem first makes the installation record, either tied to a G120
 * controller or as a virtual one. It then runs the same chain PublishSystem runs:
 * PublishInstallation, then PublishSccCnf and CreateDevices for controller installations, then
 * CreateCommon for both kinds. The publishing field, read through ToCreate, decides for most item
 * kinds whether all of them are posted or only those still without a cloud id. Each step folds its
 * outcome into a bool with &=, so one failure makes the overall result false while later items
 * still run. Cloud ids read back after a post are what later posts use to refer to the items just
 * created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelriVex.Cloud;
using TelriVex.Helpers;
using System.Windows.Forms;
using TelriVex.Models;

namespace TelriVex
{
    partial class ValmeRaSystemCtrl
    {

        /// <summary>
        /// Makes the installation record first and stores its cloud id in cs.instId, which later
        /// steps use. For a controller installation it then reads the G120 and its configuration,
        /// debits the G120, writes the configuration and posts the devices; a virtual installation
        /// skips all of that. Both kinds then reload the installation from the cloud, write its
        /// data and run CreateCommon. A failure while creating the record or reading the G120 or
        /// its configuration ends the method at once with false. After that point a failed step
        /// only clears the result, and an exception from any call is logged and gives false.
        /// </summary>
        public bool CreateSystem(ValmeRaSystem cs)
        {
            // Starts true and is ANDed with the result of each later step, so a single false from
            // any step decides the outcome.
            bool returnVal = true;
            // scc and sccCnf are filled through the ref calls below. installation is built locally
            // and then filled or replaced by GetInstallation before it is compared or passed on.
            CloudSccG120 scc = null;
            CloudSccCnf sccCnf = null;
            CloudInstallation installation = null;

            try
            {
                // Receives the error code of each cloud read; 0 means success and any other value
                // is logged with the installation id.
                int ret = 0;
                // A virtual installation has no G120 controller, so the controller reads, the G120
                // debit and CreateDevices run only in this branch.
                if (!cs.isVirtualInstallation)
                {
                    // The call returns the new installation id as a positive number. Zero or a
                    // negative value is treated as an error code, logged, shown to the user, and
                    // the method stops.
                    int cid = CloudCom.CreateSystem(cs.macAddress, cs.instName, cs.instCountry, cs.hc5mCnt, cs.heatCtrlType, cs.instCity);
                    if (cid > 0)
                    {
                        cs.instId = cid;
                        Log.log.Debug(string.Format("[ValmeRaSystemCtrl] CreateSystem() Inst: {0} created ", cid));
                    }
                    else
                    {
                        Log.log.Error(string.Format("[ValmeRaSystemCtrl] CreateSystem() Installation not created Err: {0}", cid));
                        MessageBox.Show("Installation could not be created", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Returning here leaves nothing else posted and no points debited, because
                        // the installation itself does not exist yet.
                        return false;
                    }

                    // A local record that carries the new id; its Name is fixed text at this
                    // point. GetInstallation reloads the record further down, before
                    // PublishInstallation compares its fields.
                    installation = new CloudInstallation();
                    installation.Id = cs.instId;
                    installation.Name = "name";

                    // Reads the G120 controller the cloud has tied to the new installation; a
                    // non-zero return is an error code. The G120's Id is needed to read the
                    // controller configuration next.
                    ret = CloudCom.GetSccG120(ref scc ,cs.instId);
                    if (ret != 0)
                    {
                        Log.log.Error(string.Format("[ValmeRaSystemCtrl] CreateSystem() Could not get G120 Instid: {0} ; err: {1}", cs.instId, ret));
                        MessageBox.Show("[0x00000002] Installation creation failed", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    Log.log.Debug(string.Format("[ValmeRaSystemCtrl] CreateSystem() Got G120: {0}", scc.Id));

                    // Reads the controller configuration by the G120 id. Unlike the two failures
                    // above, this one ends the method without a message box.
                    ret = CloudCom.GetSccCnfId(ref sccCnf, scc.Id);
                    if (ret != 0)
                    {
                        Log.log.Error(string.Format("[ValmeRaSystemCtrl] CreateSystem() Could not get G120 config, Instid: {0} ; err: {1}", cs.instId, ret));
                        return false;
                    }
                    Log.log.Debug(string.Format("[ValmeRaSystemCtrl] CreateSystem() Got G120 config: {0}", sccCnf.Id));

                    // Links the configuration to the G120 object just read, before PublishSccCnf
                    // compares the configuration and may write it back.
                    sccCnf.scc = scc;

                    // The G120 is debited once the installation and its configuration exist and
                    // before any device is posted, so this debit is made whatever the later steps
                    // return.
                    PointUsee pu = new PointUsee()
                    {
                        Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.SccG120),
                        TransactionType = TransactionType.Debit,
                        InstallationId = cid,
                        InstallationName = cs.instName,
                        PointAccountId = GlobalFeaturePoints.PointAccountId,
                        User_Id = GlobalFeaturePoints.PointUserId,
                        ResourceType = ResourceType.Installation_SccG120,
                        Note = "Added - " + FeaturePointEnum.SccG120.ToString()
                    };
                    PointSystemCom.CreditOrDebitPoint(pu);

                    // For bool operands, &= evaluates its right side even when returnVal is
                    // already false, so CreateDevices still runs after a failed configuration
                    // write.
                    returnVal &= PublishSccCnf(cs, sccCnf);

                    returnVal &= CreateDevices(cs, scc, installation);
                }
                else
                {
                    // A virtual installation is created from name, country and city only, and goes
                    // through the same positive-id test as above.
                    int cid = CloudCom.CreateVirtualInstallation(cs.instName, cs.instCountry, cs.instCity);
                    if (cid > 0)
                    {
                        cs.instId = cid;
                        Log.log.Debug(string.Format("[ValmeRaSystemCtrl] CreateSystem() Inst: {0} created", cid));
                    }
                    else
                    {
                        Log.log.Error(string.Format("[ValmeRaSystemCtrl] CreateSystem() Installation not created Err: {0}", cid));
                        MessageBox.Show("Installation could not be created", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // The virtual branch builds a record with only the id set; GetInstallation
                    // fills in the rest.
                    installation = new CloudInstallation();
                    installation.Id = cs.instId;
                }

                // Reloads the installation through ref. PublishInstallation then compares the
                // local data with what the cloud stores, and CreateCommon sees the cloud's
                // PowerNetworkId.
                ret = CloudCom.GetInstallation(ref installation, cs.instId);
                if (ret != 0)
                {
                    Log.log.Error(string.Format("[ValmeRaSystemCtrl] CreateSystem() Could not get installation, Instid: {0} ; err:{1}", cs.instId, ret));
                    return false;
                }
                Log.log.Debug(string.Format("[ValmeRaSystemCtrl] CreateSystem() Got installation: {0}", installation.Id));

                // Runs for both kinds of installation after the reload, so a name or address
                // changed after the create call is written in the same run.
                returnVal &= PublishInstallation(cs, installation);

                // CreateCommon decides whether to connect the power network by comparing against
                // installation.PowerNetworkId. That comparison is why it receives the reloaded
                // record and not the one built above.
                returnVal &= CreateCommon(cs, installation);
            }
            catch (Exception ex)
            {
                // The exception is only logged, and no message box is shown. Any items posted and
                // points debited before the exception remain as they are.
                Log.log.Error(string.Format("[ValmeRaSystemCtrl] CreateSystem() Exception:{0}", ex));
                returnVal = false;
            }

            return returnVal;
        }

        /// <summary>
        /// Set by PublishSystem: the installation exists in the cloud, so only what has no cloud
        /// id yet is created.
        /// </summary>
        bool publishing;

        /// <summary>
        /// Whether an item with this cloud id is to be created: every item when an installation is
        /// created, only those the cloud has given no id yet (0 or less) when one is published.
        /// </summary>
        bool ToCreate(int cloudId)
        {
            // Worked cases: when publishing is false, an item with any id is created. When
            // publishing is true, ids 0 and -1 are created, while an item with id 57 is taken to
            // exist in the cloud and is skipped.
            return !publishing || cloudId <= 0;
        }

        /// <summary>
        /// Publishes the changes to an installation opened from the cloud; cloudSys is what the
        /// cloud held when it was opened. The installation's data and the controller's
        /// configuration are written back where they changed, then what was added since (the
        /// items without a cloud id) is created through CreateSystem's steps and point charges,
        /// with the trigger events and subscriptions of the new devices. Devices the cloud holds
        /// are not created again; power meters are sent again, as CreateSystem sends them. A
        /// failed step is logged, gives false and the others still run; an exception ends the run.
        /// The form's wizCtrl is handed in but not needed.
        /// </summary>
        public bool PublishSystem(ValmeRaSystem cs, CloudSys cloudSys, WizCtrl wizCtrl)
        {
            // Collects the results of the four steps; as in CreateSystem, &= lets each step run
            // even after an earlier one has failed.
            bool returnVal = true;
            // Set before any step runs, because ToCreate and the publishing checks inside
            // CreateDevices read it to skip what the cloud already holds.
            publishing = true;
            try
            {
                // cloudSys.inst is the record read when the installation was opened.
                // PublishInstallation updates its fields in place before writing it, and
                // CreateCommon later reads its PowerNetworkId from the same object.
                returnVal &= PublishInstallation(cs, cloudSys.inst);
                if (!cs.isVirtualInstallation)
                {
                    // The configuration held in cloudSys is compared and updated in place, just as
                    // CreateSystem does with the configuration it reads.
                    returnVal &= PublishSccCnf(cs, cloudSys.g120Cnf);
                    // The G120 and the installation come from cloudSys, so the controller is not
                    // read from the cloud again here.
                    returnVal &= CreateDevices(cs, cloudSys.g120, cloudSys.inst);
                }
                // Runs for both kinds of installation and takes the same installation record that
                // PublishInstallation may just have changed.
                returnVal &= CreateCommon(cs, cloudSys.inst);
            }
            catch (Exception ex)
            {
                Log.log.Error(string.Format("[ValmeRaSystemCtrl] PublishSystem() Exception:{0}", ex));
                returnVal = false;
            }
            return returnVal;
        }

        /// <summary>
        /// Writes the installation's name, address and extra information where they differ from
        /// the cloud's record.
        /// </summary>
        bool PublishInstallation(ValmeRaSystem cs, CloudInstallation installation)
        {
            // Stays true when nothing differs, in which case no call is made at all.
            bool returnVal = true;
            int ret = 0;

            // Check if info section change and update if it is
            if (installation.ExtraInformation != cs.ExtraInformation || installation.Name != cs.instName || installation.AdrCountry != cs.instCountry || installation.AdrCity != cs.instCity)
            {
                // If any one of the four fields differs, all four are copied and sent. For
                // example, a change of city alone still sends name, country and extra information
                // as they stand locally. The record is changed before the put, so after a failed
                // put it holds the local values, not the cloud's.
                installation.ExtraInformation = cs.ExtraInformation;
                installation.Name = cs.instName;
                installation.AdrCountry = cs.instCountry;
                installation.AdrCity = cs.instCity;
                // PutInstallation returns 0 on success; any other value clears the result.
                ret = CloudCom.PutInstallation(installation);
                if (ret == 0)
                {
                    Log.log.Info(string.Format("[ValmeRaSystemCtrl] CreateSystem() InstChange Inst: {0}", installation.Id));
                }
                else
                {
                    Log.log.Error(string.Format("[ValmeRaSystemCtrl] CreateSystem() Failed InstChange Inst: {0}", installation.Id));
                    returnVal = false;
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Writes the controller's HC5M count and RS485 setting where they differ from its
        /// configuration in the cloud.
        /// </summary>
        bool PublishSccCnf(ValmeRaSystem cs, CloudSccCnf sccCnf)
        {
            // Stays true when the count and the RS485 setting already match, in which case no call
            // is made.
            bool returnVal = true;
            int ret = 0;
            List<string> valuesToChanges = new List<string>();
            string rs485TestStr = null;
            // Without an RS485 configuration, the value compared and sent is null. A cloud
            // configuration that holds an RS485 string is therefore overwritten with null by the
            // put below.
            if (cs.HasRs485Config)
            {
                rs485TestStr = cs.Rs485Config;
            }
            // Example: local hc5mCnt 3 against a cloud Hc5mrCnt of 3, with both RS485 values null,
            // gives no put and true. Local 4 against cloud 3 sends both fields.
            if (cs.hc5mCnt != sccCnf.Hc5mrCnt || rs485TestStr != sccCnf.Rs485Config)
            {
                // The configuration object is changed in place before the put, so on failure it
                // holds the local values.
                sccCnf.Hc5mrCnt = cs.hc5mCnt;
                sccCnf.Rs485Config = rs485TestStr;
                // PutSccCnf returns 0 on success; any other value is logged with the values that
                // were sent.
                ret = CloudCom.PutSccCnf(sccCnf);
                if (ret == 0)
                {
                    Log.log.Info(string.Format("[ValmeRaSystemCtrl] PublishSystem() g120Cnf Hc5mrCnt: {0}, Rs485Config: {1}", cs.hc5mCnt, rs485TestStr));
                }
                else
                {
                    Log.log.Error(string.Format("[ValmeRaSystemCtrl] PublishSystem() g120Cnf InstChange Hc5mrCnt: {0}, Rs485Config: {1}", cs.hc5mCnt, rs485TestStr));
                    returnVal = false;
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Creates the devices of a controller's installation in the cloud (those ToCreate picks),
        /// each charged when it is created, then the trigger events and the subscriptions of the
        /// created devices. A failed step is logged and gives false; the others still run.
        /// </summary>
        bool CreateDevices(ValmeRaSystem cs, CloudSccG120 scc, CloudInstallation installation)
        {
            bool returnVal = true;
            int ret = 0;
            // The installation id, used both in the create calls and in the point debits below.
            int cid = cs.instId;

            // A trimmed copy of the G120 that carries only its id and its device's id and name. It
            // is attached to each EnOcean post; IO modules further down get the full scc object
            // instead.
            CloudDevice cDev = new CloudDevice()
            {
                Id = scc.Device.Id,
                Name = scc.Device.Name
            };

            CloudSccG120 SccDev = new CloudSccG120()
            {
                Id = scc.Id,
                Device = cDev
            };

            // Each EnOcean device is posted separately and debited only when its post
            // succeeds. A failure shows a message box and clears the return value.
            foreach (EnOceanDevices enoceanDevice in cs.enOceans.Where(e => ToCreate(e.id)))
            {
                // PostEnoceanCnf reports success as a bool. cnf is sent as 0, and the index, type,
                // name and EnOcean id come from the local entry.
                if (CloudCom.PostEnoceanCnf(new EnoceanScc()
                {
                    cnf = 0,
                    enoceanId = enoceanDevice.enoId,
                    idx = enoceanDevice.idx,
                    Name = enoceanDevice.name,
                    scc = SccDev,
                    type = enoceanDevice.type
                }))
                {
                    Log.log.Info(string.Format("[ValmeRaSystemCtrl] CreateSystem() Posted EnOcean: {0}", enoceanDevice.enoId));
                    PointUsee pu2 = new PointUsee()
                    {
                        Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.EnOceanDevice),
                        TransactionType = TransactionType.Debit,
                        InstallationId = cid,
                        InstallationName = cs.instName,
                        PointAccountId = GlobalFeaturePoints.PointAccountId,
                        User_Id = GlobalFeaturePoints.PointUserId,
                        ResourceType = ResourceType.Installation_EnOceanDevice,
                        Note = "Added - " + FeaturePointEnum.EnOceanDevice.ToString()
                    };
                    PointSystemCom.CreditOrDebitPoint(pu2);
                }
                else
                {
                    Log.log.Error(string.Format("[ValmeRaSystemCtrl] CreateSystem() Failed Posted EnOcean: {0}", enoceanDevice.enoId));
                    returnVal = false;
                    MessageBox.Show(string.Format("[0x00000003] Created EnOcean failed; id: {0}", enoceanDevice.enoId), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // EnOcean relays cost no points.
            foreach (EnOceanRelay relay in cs.enOceanRelays.Where(r => ToCreate(r.id)))
            {
                // PostEnOceanRelay takes the installation id rather than the G120 and returns 0 on
                // success.
                if (CloudCom.PostEnOceanRelay(cid, new CloudEnOceanRelay { idx = relay.idx, Name = relay.name }) != 0)
                {
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating EnOcean relay name: " + relay.name);
                    returnVal = false;
                }
            }

            // Holds the device events the cloud already has. When creating, the list is not read
            // and stays empty, so the filter below lets every trigger event through.
            List<CloudDeviceEvent> tCfg = new List<CloudDeviceEvent>();
            // When publishing, the events the cloud holds already are not posted again.
            if (publishing)
            {
                CloudCom.GetDeviceEvents(ref tCfg, cs.instId);
            }

            //Post TriggerEvents
            List<TriggerEvent> triggerEvents = cs.triggerHandler.GetTriggerEvents();
            // Collects the new events so they can be posted in a single batch call rather than one
            // call per event.
            List<CloudDeviceEvent1> devList = new List<CloudDeviceEvent1>();
            // An event is skipped when tCfg holds one with the same idx. Example: the cloud holds
            // idx 1 and 2 and the handler lists 1, 2 and 5, so only 5 is posted when publishing;
            // when creating, all three are posted.
            foreach (TriggerEvent d in triggerEvents.Where(e => !tCfg.Any(c => c.Event == e.idx)))
            {
                devList.Add(new CloudDeviceEvent1()
                {
                    Installation = installation,
                    Event = d.idx,
                    Parameter = 0,
                    Name = "noname"
                });
            }

            //Post dev.events via a batch
            if (devList.Count > 0)
            {
                // The batch is judged by how many entries come back: 4 sent and 3 returned gives
                // false, and which event is missing is not determined.
                int cntDev = devList.Count;
                List<CloudDeviceEvent1> retList = CloudCom.PostDeviceEventList(devList);
                if (retList.Count != cntDev)
                {
                    Log.log.Error(string.Format("[ValmeRaSystemCtrl] CreateSystem() Failed Posted CloudDeviceEvent cnt: {0}", retList.Count));
                    returnVal = false;
                }
            }

            // tCfg is read again after the batch so it also holds the new events. The
            // subscriptions for heat, stage, ventilation, on/off, key lock, curtain and alarm
            // controllers below look up their events in it by idx.
            ret = CloudCom.GetDeviceEvents(ref tCfg, cs.instId);
            if (ret == 0)
            {
                Log.log.Info(string.Format("[ValmeRaSystemCtrl] CreateSystem() Get CloudDeviceEvent cnt:{0}", tCfg.Count));
            }
            else
            {
                Log.log.Error(string.Format("[ValmeRaSystemCtrl] CreateSystem() Fault Get CloudDeviceEvent"));
                returnVal = false;
            }

            //Post cloudSccIoModule
            foreach (CloudSccIoModules mod in cs.im04Modules.Where(m => ToCreate(m.Id)))
            {
                // Each IO module is tied to the full G120 object passed in before it is posted; a
                // successful post returns 0 and is debited.
                mod.SccG120 = scc;
                if (CloudCom.CreateSccIoModule(mod) == 0)
                {
                    Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created IO-module name: " + mod.Name);
                    PointUsee pu2 = new PointUsee()
                    {
                        Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.IoModules),
                        TransactionType = TransactionType.Debit,
                        InstallationId = cid,
                        InstallationName = cs.instName,
                        PointAccountId = GlobalFeaturePoints.PointAccountId,
                        User_Id = GlobalFeaturePoints.PointUserId,
                        ResourceType = ResourceType.Installation_IO_Module,
                        Note = "Added - " + FeaturePointEnum.IoModules.ToString()
                    };
                    PointSystemCom.CreditOrDebitPoint(pu2);
                }
                else
                {
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating IO-Module name: " + mod.Name);
                    returnVal = false;
                }
            }

            //Post cloudSquidLink
            foreach (CloudSquidLink squidLink in cs.squidLinks.Where(s => ToCreate(s.Device.Id)))
            {
                // Squid links are picked by their device id and posted with the installation id; 0
                // means created.
                if (CloudCom.CreateSquidLink(cs.instId, squidLink) == 0)
                {
                    Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created SC.GH.04 name: " + squidLink.Device.Name);
                    PointUsee pu2 = new PointUsee()
                    {
                        Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.SquidLink),
                        TransactionType = TransactionType.Debit,
                        InstallationId = cid,
                        InstallationName = cs.instName,
                        PointAccountId = GlobalFeaturePoints.PointAccountId,
                        User_Id = GlobalFeaturePoints.PointUserId,
                        ResourceType = ResourceType.Installation_SquidLink,
                        Note = "Added - " + FeaturePointEnum.SquidLink.ToString()
                    };
                    PointSystemCom.CreditOrDebitPoint(pu2);
                }
                else
                {
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating SC.GH.04 name: " + squidLink.Device.Name);
                    returnVal = false;
                }
            }

            // Get created  SquidLinks
            List<CloudSquidLink> retSqLinks = new List<CloudSquidLink>();
            // Reads the squid links the cloud now holds so the new local ones can take their ids.
            // A failed read clears the result, and the matching below still runs on whatever the
            // list holds.
            ret = CloudCom.GetSquidLinks(ref retSqLinks, cs.instId);
            if (ret != 0)
            {
                Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed getting SC.GH.04");
                returnVal = false;
            }

            // update sqidlink children
            foreach (CloudSquidLink sl in cs.squidLinks.Where(c => c.Id < 0))
            {
                // A local squid link without a cloud id (Id below 0) takes the id of the cloud
                // entry with the same Eui; with no match it keeps its negative id. This runs
                // before the ZigBee devices are posted.
                CloudSquidLink sq = retSqLinks.Where(c => c.Eui == sl.Eui).FirstOrDefault<CloudSquidLink>();
                if (sq != null)
                    sl.UpdateId(sq);
            }

            // Cardreaders
            foreach (CloudCardReader cardReader in cs.cardReaders.Where(c => ToCreate(c.Id)))
            {
                // The card reader is tied to the installation object before posting.
                // PostCardReader takes it by ref through the local cr, which starts as the same
                // object.
                cardReader.Installation = installation;
                CloudCardReader cr = cardReader;
                ret = CloudCom.PostCardReader(ref cr);
                if (ret == 0)
                {
                    Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created cardreader name: " + cardReader.Name);
                    PointUsee pu2 = new PointUsee()
                    {
                        Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.CardReader),
                        TransactionType = TransactionType.Debit,
                        InstallationId = cid,
                        InstallationName = cs.instName,
                        PointAccountId = GlobalFeaturePoints.PointAccountId,
                        User_Id = GlobalFeaturePoints.PointUserId,
                        ResourceType = ResourceType.Installation_CardReader,
                        Note = "Added - " + FeaturePointEnum.CardReader.ToString()
                    };
                    PointSystemCom.CreditOrDebitPoint(pu2);
                }
                else
                {
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating cardreader name: " + cardReader.Name);
                    returnVal = false;
                }
            }

            // ZigBeeDevices
            foreach (ZigBeeDevice zb in cs.zbDevices)
            {
                // Only ZigBee devices with a negative Id and a cloudSquidLink are posted. This
                // test is used instead of ToCreate, so it applies alike when creating and when
                // publishing. A device without a squid link is skipped without clearing the
                // result.
                if (zb.Id > -1 || zb.cloudSquidLink == null) continue;
                // The device type picks the CloudCom call: the four button types share one call
                // and both motion sensor types share another.
                switch (zb.devType.id)
                {
                    case ZigBeeDevTypes.ZbType.AQARA_WEATHER:
                        ret = CloudCom.CreateZbAqaraWeather(zb);
                        break;
                    case ZigBeeDevTypes.ZbType.DANFOSS_ALLY:
                        ret = CloudCom.AddSldDanfossAlly(zb);
                        break;
                    case ZigBeeDevTypes.ZbType.DEVELCO_WINDOW_SENSOR:
                        ret = CloudCom.CreateZbDevelcoWindowSensor(zb);
                        break;
                    case ZigBeeDevTypes.ZbType.AQARA_WINDOW_SENSOR:
                        ret = CloudCom.CreateZbAqaraWindowSensor(zb);
                        break;
                    case ZigBeeDevTypes.ZbType.EASY_AIR_SNS210:
                        ret = CloudCom.CreateZbEasyAirSns210(zb);
                        break;
                    case ZigBeeDevTypes.ZbType.BUTTON_AQARA_MINI_SWITCH_1:
                    case ZigBeeDevTypes.ZbType.BUTTON_AQARA_OPPLE_2:
                    case ZigBeeDevTypes.ZbType.BUTTON_AQARA_OPPLE_4:
                    case ZigBeeDevTypes.ZbType.BUTTON_AQARA_OPPLE_6:
                        ret = CloudCom.CreateZbButtonGeneric(zb);
                        break;
                    case ZigBeeDevTypes.ZbType.AQARA_MOTION_SENSOR:
                    case ZigBeeDevTypes.ZbType.DEVELCO_MOTION_SENSOR:
                        ret = CloudCom.CreateZbMotionSensor(zb);
                        break;
                    case ZigBeeDevTypes.ZbType.GENERIC_ROUTER:
                        ret = CloudCom.CreateZbGenericRouters(zb);
                        break;
                    case ZigBeeDevTypes.ZbType.DANALOCK:
                        ret = CloudCom.CreateZbDanalock(zb);
                        break;
                    default:
                        // An unknown type is given -1 so that it takes the failure branch below
                        // and is not debited.
                        ret = -1;
                        Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating Zigbee Device Unknown name: " + zb.name);
                        break;
                }


                // A return of 0 from the chosen call means created. The device is then debited as
                // one ZigBee device whatever its type.
                if (ret == 0)
                {
                    Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created Zigbee Device name: " + zb.name);
                    PointUsee pu2 = new PointUsee()
                    {
                        Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.ZigBeeDevice),
                        TransactionType = TransactionType.Debit,
                        InstallationId = cs.instId,
                        InstallationName = cs.instName,
                        PointAccountId = GlobalFeaturePoints.PointAccountId,
                        User_Id = GlobalFeaturePoints.PointUserId,
                        ResourceType = ResourceType.Installation_ZigBeeDevice,
                        Note = "Added - " + FeaturePointEnum.ZigBeeDevice.ToString()
                    };
                    PointSystemCom.CreditOrDebitPoint(pu2);
                }
                else
                {
                    returnVal = false;
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating Zigbee Device name: " + zb.name);
                }
            }
            List<CloudSquidLinkDevice> cldevs = new List<CloudSquidLinkDevice>();
            // Reads the devices the cloud holds under the installation's squid links so the new
            // local ZigBee devices can take their ids.
            ret = CloudCom.GetSquidLinkDevices(ref cldevs, cs.instId);

            // A device still below 0 takes its id from the cloud device with the same eui; without
            // a match it keeps its negative id.
            foreach (ZigBeeDevice zb in cs.zbDevices.Where(c => c.Id < 0))
            {
                CloudSquidLinkDevice zbDevFound = cldevs.Where(c => c.Eui == zb.eui).FirstOrDefault();
                if (zbDevFound != null)
                    zb.UpdateId(zbDevFound);
            }

            // ZigBee Groups
            foreach (ZigBeeGroup nZbg in cs.zbGroups.Where(g => ToCreate(g.Id)))
            {
                // Groups are posted after the new ZigBee devices have taken their cloud ids.
                // PostZigBeeGroup takes the group by ref, and groups are not debited.
                ZigBeeGroup zbg = nZbg;
                ret = CloudCom.PostZigBeeGroup(ref zbg);
                if (ret == 0)
                {
                    Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created ZigBeeGroup name: " + nZbg.Name);
                }
                else
                {
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating ZigBeeGroup name: " + nZbg.Name);
                    returnVal = false;
                }
            }

            //Heatctrls
            foreach (HeatCtrl hc in cs.heatCtrls.Where(h => ToCreate(h.cloudId)))
            {
                // CreateHeatCtrl1 receives the controller's fields one by one rather than the
                // HeatCtrl itself, and returns a bool. The extra output and extra sensor index
                // lists are sent as strings built by ScUtil.IndexesToString.
                if (CloudCom.CreateHeatCtrl1(cid, hc.name, hc.tempInput, hc.humidInput, hc.tempOutput,
                        hc.coolOutput, hc.type, hc.regMode, ScUtil.IndexesToString(hc.extraOutput),
                        ScUtil.IndexesToString(hc.extraTempSens), hc.timedOnOutput))
                {
                    Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created HeatCtrl name: " + hc.name);
                    PointUsee pu2 = new PointUsee()
                    {
                        Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.HeatCtrl1),
                        TransactionType = TransactionType.Debit,
                        InstallationId = cid,
                        InstallationName = cs.instName,
                        PointAccountId = GlobalFeaturePoints.PointAccountId,
                        User_Id = GlobalFeaturePoints.PointUserId,
                        ResourceType = ResourceType.Installation_HeatControl1,
                        Note = "Added -" + FeaturePointEnum.HeatCtrl1.ToString()
                    };
                    PointSystemCom.CreditOrDebitPoint(pu2);
                }
                else
                {
                    returnVal = false;
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating HeatCtrl name: " + hc.name);
                }
            }

            List<CloudHeatCtrl> cltmpCfg = new List<CloudHeatCtrl>();
            // The created heat controllers are read back so their cloud devices can be subscribed
            // to events. A negative return is logged but does not clear the result by itself.
            ret = CloudCom.GetHeatCtrl(ref cltmpCfg, cs.instId);
            if (ret < 0)
            {
                Log.log.Error(string.Format("[ValmeRaSystemCtrl] CreateSystem() Failed fetching created HeatCtrls InstId: {0}", cs.instId));
            }
            // Walks the heat controllers that ToCreate picks, which is the same selection as the
            // create loop above, and subscribes each one to the events in its triggerEventCfg. The
            // event comes from tCfg by idx, and the function is the trigger's fnc as an int.
            foreach (HeatCtrl hc in cs.heatCtrls.Where(h => ToCreate(h.cloudId)))
            {
                foreach (TriggerEventCnf t in hc.triggerEventCfg)
                {
                    // The cloud entry is matched by device name, so with two controllers of the
                    // same name the first cloud match is used. A controller with no match adds
                    // false for each of its triggers and is skipped.
                    CloudHeatCtrl clcfg = cltmpCfg.Where(c => c.Device.Name == hc.name).FirstOrDefault();
                    if (clcfg == null) { returnVal = false; continue; }
                    CloudDeviceEvent tCfg1 = tCfg.Where(c1 => c1.Event == t.idx).FirstOrDefault();
                    ret = CloudCom.PostDeviceEventSubscribe(new CloudDeviceEventSubscribe()
                    {
                        dEvent = tCfg1,
                        Device = clcfg.Device,
                        EventFunction = (int)t.fnc
                    });
                    if (ret == 0)
                    {
                        Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created DeviceEventSubscribe HeatCtrl: " + hc.name + " des: " + t.name);
                    }
                    else
                    {
                        returnVal = false;
                        Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating DeviceEventSubscribe HeatCtrl: " + hc.name + " des: " + t.name);
                    }
                }
            }

            // StageComponents
            foreach (StageComponent stageComponent in cs.stageComponents.Where(c => ToCreate(c.Id)))
            {
                // CreateStageComponent receives the whole component together with the installation
                // id; 0 means created, and the component is debited as a stage part.
                if (CloudCom.CreateStageComponent(cid, stageComponent) == 0)
                {
                    Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created HeatCtrl name: " + stageComponent.Name);
                    PointUsee pu2 = new PointUsee()
                    {
                        Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.StageComponent),
                        TransactionType = TransactionType.Debit,
                        InstallationId = cid,
                        InstallationName = cs.instName,
                        PointAccountId = GlobalFeaturePoints.PointAccountId,
                        User_Id = GlobalFeaturePoints.PointUserId,
                        ResourceType = ResourceType.Installation_StagePart,
                        Note = "Added -" + FeaturePointEnum.StageComponent.ToString()
                    };
                    PointSystemCom.CreditOrDebitPoint(pu2);
                }
                else
                {
                    returnVal = false;
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating StageComponent name: " + stageComponent.Name);
                }
            }

            List<CloudStageComponent> clStageComponent = new List<CloudStageComponent>();
            // As with heat controllers, a negative return from this read is logged but does not
            // clear the result by itself.
            ret = CloudCom.GetStageComponents(ref clStageComponent, cs.instId);
            if (ret < 0)
            {
                Log.log.Error(string.Format("[ValmeRaSystemCtrl] CreateSystem() Failed fetching created StageComponents InstId: {0}", cs.instId));
            }
            // Stage component subscriptions follow the heat controller pattern: the cloud entry is
            // found by device name and the event by idx in tCfg. A component with no cloud match
            // clears the result once per trigger.
            foreach (StageComponent stageComponent in cs.stageComponents.Where(c => ToCreate(c.Id)))
            {
                foreach (TriggerEventCnf triggerEventConfig in stageComponent.TriggerEventCfg)
                {
                    CloudStageComponent cloudStageComponent = clStageComponent.Where(c => c.Device.Name == stageComponent.Name).FirstOrDefault();
                    if (cloudStageComponent == null) { returnVal = false; continue; }
                    CloudDeviceEvent cloudDeviceEvent = tCfg.Where(c1 => c1.Event == triggerEventConfig.idx).FirstOrDefault();
                    ret = CloudCom.PostDeviceEventSubscribe(new CloudDeviceEventSubscribe()
                    {
                        dEvent = cloudDeviceEvent,
                        Device = cloudStageComponent.Device,
                        EventFunction = (int)triggerEventConfig.fnc
                    });
                    if (ret == 0)
                    {
                        Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created DeviceEventSubscribe StageComponent: " + stageComponent.Name + " des: " + triggerEventConfig.name);
                    }
                    else
                    {
                        returnVal = false;
                        Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating DeviceEventSubscribe StageComponent: " + stageComponent.Name + " des: " + triggerEventConfig.name);
                    }
                }
            }

            // Mixer pump
            foreach (CloudMixerCfg mixer in cs.mixers.Where(m => ToCreate(m.Id)))
            {
                // CreateMixer receives the whole mixer configuration; the name that is logged
                // comes from the mixer pump's device.
                if (CloudCom.CreateMixer(cid, mixer) == 0)
                {
                    Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created Mixer: " + mixer.mixerPump.Device.Name);
                    PointUsee pu2 = new PointUsee()
                    {
                        Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.MixerPump),
                        TransactionType = TransactionType.Debit,
                        InstallationId = cs.instId,
                        InstallationName = cs.instName,
                        PointAccountId = GlobalFeaturePoints.PointAccountId,
                        User_Id = GlobalFeaturePoints.PointUserId,
                        ResourceType = ResourceType.Installation_MixerPump,
                        Note = "Added -" + FeaturePointEnum.MixerPump.ToString()
                    };
                    PointSystemCom.CreditOrDebitPoint(pu2);
                }
                else
                {
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating Mixer: " + mixer.mixerPump.Device.Name);
                    returnVal = false;
                }
            }

            //HotWater controller, made with the installation
            if (cs.wizType == WizardType.ZOE && !publishing)
            {
                // Only ZOE wizard installations get a hot water controller, and only on creation.
                // CreateHotWaterCtrl takes the installation id and the name, returns a bool, and
                // no points are debited for it.
                if (CloudCom.CreateHotWaterCtrl(cid, cs.hotWaterName))
                {
                    Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created HotWater: " + cs.hotWaterName);
                }
                else
                {
                    returnVal = false;
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating HotWater: " + cs.hotWaterName);
                }
            }

            //HeatPumps, at the bus addresses from 100 on that the cloud's heat pumps leave free
            int heatPumpAddress = cs.heatPumps.Where(h => !ToCreate(h.cloudId)).Select(h => h.address + 1).Concat(new[] { 100 }).Max();
            // The start address is the largest of 100 and one past each heat pump the cloud
            // already has. Example: when publishing with cloud heat pumps at 100 and 101, the new
            // ones get 102, 103 and so on. When creating, ToCreate picks every heat pump, none
            // counts as existing, and numbering starts at 100.
            foreach (HeatPump hp in cs.heatPumps.Where(h => ToCreate(h.cloudId)))
            {
                // heatPumpAddress++ passes the current value and then moves on even when the
                // create fails, so a failed heat pump still uses up its address.
                if (CloudCom.CreateHeatPump(cid, heatPumpAddress++, hp.idx, hp.name))
                {
                    Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created HeatPump: " + hp.name);
                    PointUsee pu2 = new PointUsee()
                    {
                        Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.HeatPump),
                        TransactionType = TransactionType.Debit,
                        InstallationId = cid,
                        InstallationName = cs.instName,
                        PointAccountId = GlobalFeaturePoints.PointAccountId,
                        User_Id = GlobalFeaturePoints.PointUserId,
                        ResourceType = ResourceType.Installation_HeatPump,
                        Note = "Added - " + FeaturePointEnum.HeatPump.ToString()
                    };
                    PointSystemCom.CreditOrDebitPoint(pu2);
                }
                else
                {
                    returnVal = false;
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating HeatPump: " + hp.name);
                }
            }




            // Ventilation
            foreach (Ventilation vent in cs.ventilations.Where(v => ToCreate(v.cloudId)))
            {
                // CreateVentilationCtrl takes the name, type and bus address and returns a bool;
                // success is debited as a ventilation control.
                if (CloudCom.CreateVentilationCtrl(cid, vent.name, vent.type, vent.address))
                {
                    Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created Ventilation: " + vent.name);
                    PointUsee pu2 = new PointUsee()
                    {
                        Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.Ventilation3),
                        TransactionType = TransactionType.Debit,
                        InstallationId = cid,
                        InstallationName = cs.instName,
                        PointAccountId = GlobalFeaturePoints.PointAccountId,
                        User_Id = GlobalFeaturePoints.PointUserId,
                        ResourceType = ResourceType.Installation_VentilationControl,
                        Note = "Added - " + FeaturePointEnum.Ventilation3.ToString()
                    };
                    PointSystemCom.CreditOrDebitPoint(pu2);
                }
                else
                {
                    returnVal = false;
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating Ventilation: " + vent.name);
                }
            }

            List<CloudVentilationCtrl> clVentCfg = null;
            // Starts null and is filled through ref. A negative return is only logged, and the
            // subscription loop below reads the list as the call left it.
            ret = CloudCom.GetVentilationCtrl(ref clVentCfg, cs.instId);
            if (ret < 0)
            {
                Log.log.Error(string.Format("[ValmeRaSystemCtrl] CreateSystem() Failed fetching created Ventilations InstId: {0}", cs.instId));
            }
            // Ventilation subscriptions match the cloud controller by device name and the event by
            // idx in tCfg. A ventilation with no cloud match clears the result once per trigger.
            foreach (Ventilation ventilation in cs.ventilations.Where(v => ToCreate(v.cloudId)))
            {
                foreach (TriggerEventCnf t in ventilation.triggerEventCfg)
                {
                    CloudVentilationCtrl clcfg = clVentCfg.Where(c => c.Device.Name == ventilation.name).FirstOrDefault();
                    if (clcfg == null) { returnVal = false; continue; }
                    CloudDeviceEvent tCfg1 = tCfg.Where(c1 => c1.Event == t.idx).FirstOrDefault();
                    ret = CloudCom.PostDeviceEventSubscribe(new CloudDeviceEventSubscribe()
                    {
                        dEvent = tCfg1,
                        Device = clcfg.Device,
                        EventFunction = (int)t.fnc
                    });
                    if (ret == 0)
                    {
                        Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created DeviceEventSubscribe Ventilation: " + ventilation.name + " des: " + t.name);
                    }
                    else
                    {
                        returnVal = false;
                        Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating DeviceEventSubscribe Ventilation: " + ventilation.name + " des: " + t.name);
                    }
                }
            }

            // On/Off Devices
            foreach (OnOffCtrl ooC in cs.onOffCtrls.Where(o => ToCreate(o.cloudId)))
            {
                // CreateOnOffCtrlV2 receives the whole OnOffCtrl together with the installation id
                // and returns a bool.
                if (CloudCom.CreateOnOffCtrlV2(cid,ooC))
                {
                    Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created OnOffCtrl: " + ooC.name);
                    PointUsee pu2 = new PointUsee()
                    {
                        Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.OnOffCtrl),
                        TransactionType = TransactionType.Debit,
                        InstallationId = cid,
                        InstallationName = cs.instName,
                        PointAccountId = GlobalFeaturePoints.PointAccountId,
                        User_Id = GlobalFeaturePoints.PointUserId,
                        ResourceType = ResourceType.Installation_OnOffControl,
                        Note = "Added - " + FeaturePointEnum.OnOffCtrl.ToString()
                    };
                    PointSystemCom.CreditOrDebitPoint(pu2);
                }
                else
                {
                    returnVal = false;
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating OnOffCtrl: " + ooC.name);
                }
            }

            List<CloudOnOffCtrl> clOnOffCfg = null;
            // Starts null and is filled through ref. Like the other reads of created controllers,
            // a negative return here is only logged.
            ret = CloudCom.GetOnOffCtrl(ref clOnOffCfg, cs.instId);
            if (ret < 0)
            {
                Log.log.Error(string.Format("[ValmeRaSystemCtrl] CreateSystem() Failed fetching created OnOffCtrls InstId: {0}", cs.instId));
            }
            // Each on/off controller that ToCreate picks is subscribed to its trigger events,
            // using the cloud device found under the same name.
            foreach (OnOffCtrl ooc in cs.onOffCtrls.Where(o => ToCreate(o.cloudId)))
            {
                foreach (TriggerEventCnf t in ooc.triggerEventCfg)
                {
                    CloudOnOffCtrl clcfg = clOnOffCfg.Where(c => c.Device.Name == ooc.name).FirstOrDefault();
                    if (clcfg == null) { returnVal = false; continue; }
                    CloudDeviceEvent tCfg1 = tCfg.Where(c1 => c1.Event == t.idx).FirstOrDefault();
                    ret = CloudCom.PostDeviceEventSubscribe(new CloudDeviceEventSubscribe()
                    {
                        dEvent = tCfg1,
                        Device = clcfg.Device,
                        EventFunction = (int)t.fnc
                    });
                    if (ret == 0)
                    {
                        Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created DeviceEventSubscribe OnOffCtrl: " + ooc.name + " des: " + t.name);
                    }
                    else
                    {
                        returnVal = false;
                        Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating DeviceEventSubscribe OnOffCtrl: " + ooc.name + " des: " + t.name);
                    }
                }
            }

            // PriceAwareEnergySwitch
            foreach (PriceAwareEnergySwitch priceAwareEnergySwitch in cs.priceAwareEnergySwitches)
            {
                // Price aware energy switches are picked by Id equal to -1 rather than by
                // ToCreate. The installation id is set on the local object before it is posted,
                // and 0 means created.
                if (priceAwareEnergySwitch.Id == -1)
                {
                    priceAwareEnergySwitch.InstallationId = cs.instId;
                    if (CloudCom.PostPriceAwareEnergySwitch(priceAwareEnergySwitch) == 0)
                    {
                        Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Create PriceAwareEnergySwitch name: " + priceAwareEnergySwitch.Name);
                        PointUsee pu2 = new PointUsee()
                        {
                            Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.PriceAwareEnergySwitch),
                            TransactionType = TransactionType.Debit,
                            InstallationId = cs.instId,
                            InstallationName = cs.instName,
                            PointAccountId = GlobalFeaturePoints.PointAccountId,
                            User_Id = GlobalFeaturePoints.PointUserId,
                            ResourceType = ResourceType.Installation_PriceAwareEnergySwitch,
                            Note = "Added - " + FeaturePointEnum.PriceAwareEnergySwitch.ToString()
                        };
                        PointSystemCom.CreditOrDebitPoint(pu2);
                    }
                    else
                    {
                        Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Fault Create PriceAwareEnergySwitch name: " + priceAwareEnergySwitch.Name);
                        returnVal = false;
                    }
                }
            }

            //KeyLockCtrl
            foreach (KeyLockCtrl klC in cs.doorLockCtrls.Where(k => ToCreate(k.cloudKeyLockCtrl.Id)))
            {
                // Key lock controllers are picked by the id of their cloud object and posted as
                // that object, with the installation id.
                if (CloudCom.CreateKeyLockCtrlV2(cs.instId, klC.cloudKeyLockCtrl) == 0)
                {
                    Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created KeyLockCtrl: " + klC.cloudKeyLockCtrl.Device.Name);
                    PointUsee pu2 = new PointUsee()
                    {
                        Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.KeyLockCtrl),
                        TransactionType = TransactionType.Debit,
                        InstallationId = cid,
                        InstallationName = cs.instName,
                        PointAccountId = GlobalFeaturePoints.PointAccountId,
                        User_Id = GlobalFeaturePoints.PointUserId,
                        ResourceType = ResourceType.Installation_KeyLockCtrl,
                        Note = "Added - " + FeaturePointEnum.KeyLockCtrl.ToString()
                    };
                    PointSystemCom.CreditOrDebitPoint(pu2);
                }
                else
                {
                    returnVal = false;
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating KeyLockCtrl: " + klC.cloudKeyLockCtrl.Device.Name);
                }
            }

            List<CloudKeyLockCtrl> clLockCfgs = null;
            // Starts null and is filled through ref. The subscription loop below matches by the
            // device name of the local cloud object.
            ret = CloudCom.GetDoorLockCtrl(ref clLockCfgs, cs.instId);
            if (ret < 0)
            {
                Log.log.Error(string.Format("[ValmeRaSystemCtrl] CreateSystem() Failed fetching created KeyLockCtrl InstId: {0}", cs.instId));
            }
            // Walks the same key lock controllers the create loop picked; each trigger is
            // subscribed through the cloud controller of the same device name.
            foreach (KeyLockCtrl dlc in cs.doorLockCtrls.Where(k => ToCreate(k.cloudKeyLockCtrl.Id)))
            {
                foreach (TriggerEventCnf t in dlc.triggerEventCfg)
                {
                    CloudKeyLockCtrl clcfg = clLockCfgs.Where(c => c.Device.Name == dlc.cloudKeyLockCtrl.Device.Name).FirstOrDefault();
                    if (clcfg == null) { returnVal = false; continue; }
                    CloudDeviceEvent tCfg1 = tCfg.Where(c1 => c1.Event == t.idx).FirstOrDefault();
                    ret = CloudCom.PostDeviceEventSubscribe(new CloudDeviceEventSubscribe()
                    {
                        dEvent = tCfg1,
                        Device = clcfg.Device,
                        EventFunction = (int)t.fnc
                    });
                    if (ret == 0)
                    {
                        Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created DeviceEventSubscribe KeyLockCtrl: " + dlc.cloudKeyLockCtrl.Device.Name + " des: " + t.name);
                    }
                    else
                    {
                        returnVal = false;
                        Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating DeviceEventSubscribe KeyLockCtrl: " + dlc.cloudKeyLockCtrl.Device.Name + " des: " + t.name);
                    }
                }
            }

            foreach (CurtainCtrl curtainCtrl in cs.curtainCtrls.Where(c => ToCreate(c.cloudCurtainCtrl.Id)))
            {
                // Curtain controllers follow the key lock pattern: they are picked and posted as
                // their cloud object, and 0 means created.
                if (CloudCom.CreateCurtainCtrl(cs.instId, curtainCtrl.cloudCurtainCtrl) == 0)
                {
                    Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created CurtainCtrl: " + curtainCtrl.cloudCurtainCtrl.Device.Name);
                    PointUsee pu2 = new PointUsee()
                    {
                        Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.Curtain),
                        TransactionType = TransactionType.Debit,
                        InstallationId = cid,
                        InstallationName = cs.instName,
                        PointAccountId = GlobalFeaturePoints.PointAccountId,
                        User_Id = GlobalFeaturePoints.PointUserId,
                        ResourceType = ResourceType.Installation_Curtain,
                        Note = "Added - " + FeaturePointEnum.Curtain.ToString()
                    };
                    PointSystemCom.CreditOrDebitPoint(pu2);
                }
                else
                {
                    returnVal = false;
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating CurtainCtrl: " + curtainCtrl.cloudCurtainCtrl.Device.Name);
                }
            }

            List<CloudCurtainCtrl> clCurtainCfgs = null;
            ret = CloudCom.GetCurtainCtrl(ref clCurtainCfgs, cs.instId);
            if (ret < 0)
            {
                Log.log.Error(string.Format("[ValmeRaSystemCtrl] CreateSystem() Failed fetching created CurtainCtrl InstId: {0}", cs.instId));
            }
            // Curtain subscriptions match by the device name of the local cloud object; a curtain
            // with no match clears the result once per trigger.
            foreach (CurtainCtrl dcc in cs.curtainCtrls.Where(c => ToCreate(c.cloudCurtainCtrl.Id)))
            {
                foreach (TriggerEventCnf t in dcc.triggerEventCfg)
                {
                    CloudCurtainCtrl clcfg = clCurtainCfgs.Where(c => c.Device.Name == dcc.cloudCurtainCtrl.Device.Name).FirstOrDefault();
                    if (clcfg == null) { returnVal = false; continue; }
                    CloudDeviceEvent tCfg1 = tCfg.Where(c1 => c1.Event == t.idx).FirstOrDefault();
                    ret = CloudCom.PostDeviceEventSubscribe(new CloudDeviceEventSubscribe()
                    {
                        dEvent = tCfg1,
                        Device = clcfg.Device,
                        EventFunction = (int)t.fnc
                    });
                    if (ret == 0)
                    {
                        Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created DeviceEventSubscribe CurtainCtrl: " + dcc.cloudCurtainCtrl.Device.Name + " des: " + t.name);
                    }
                    else
                    {
                        returnVal = false;
                        Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating DeviceEventSubscribe CurtainCtrl: " + dcc.cloudCurtainCtrl.Device.Name + " des: " + t.name);
                    }
                }
            }

            // Security alarms
            foreach (SecurityAlarmCtrl sac in cs.securityAlarmCtrls.Where(a => ToCreate(a.cloudId)))
            {
                // CreateSecurityAlarmCtrl takes the output, name and delay time and returns a
                // bool.
                if (CloudCom.CreateSecurityAlarmCtrl(cid, sac.output, sac.name, sac.DelayTime))
                {
                    Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created securityAlarmCtrls: " + sac.name);
                    PointUsee pu2 = new PointUsee()
                    {
                        Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.SecurityAlarmCtrl),
                        TransactionType = TransactionType.Debit,
                        InstallationId = cid,
                        InstallationName = cs.instName,
                        PointAccountId = GlobalFeaturePoints.PointAccountId,
                        User_Id = GlobalFeaturePoints.PointUserId,
                        ResourceType = ResourceType.Installation_SecurityAlarm,
                        Note = "Added - " + FeaturePointEnum.SecurityAlarmCtrl.ToString()
                    };
                    PointSystemCom.CreditOrDebitPoint(pu2);

                }
                else
                {
                    returnVal = false;
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating securityAlarmCtrls: " + sac.name);
                }
            }

            List<CloudSecurityAlarmCtrl> secAlarmCfg = null;
            // Starts null and is filled through ref. A negative return is only logged, and the
            // subscriptions below match the cloud alarm by device name.
            ret = CloudCom.GetSecurityAlarms(ref secAlarmCfg, cs.instId);
            if (ret < 0)
            {
                Log.log.Error(string.Format("[ValmeRaSystemCtrl] CreateSystem() Failed fetching created SecurityAlarm InstId: {0}", cs.instId));
            }
            // Each alarm that ToCreate picks is subscribed to its trigger events; the event comes
            // from tCfg by idx.
            foreach (SecurityAlarmCtrl sac in cs.securityAlarmCtrls.Where(a => ToCreate(a.cloudId)))
            {
                foreach (TriggerEventCnf t in sac.triggerEventCfg)
                {
                    CloudSecurityAlarmCtrl clcfg = secAlarmCfg.Where(c => c.Device.Name == sac.name).FirstOrDefault();
                    if (clcfg == null) { returnVal = false; continue; }
                    CloudDeviceEvent tCfg1 = tCfg.Where(c1 => c1.Event == t.idx).FirstOrDefault();
                    ret = CloudCom.PostDeviceEventSubscribe(new CloudDeviceEventSubscribe()
                    {
                        dEvent = tCfg1,
                        Device = clcfg.Device,
                        EventFunction = (int)t.fnc
                    });
                    if (ret == 0)
                    {
                        Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created DeviceEventSubscribe KeyLockCtrl: " + sac.name + " des: " + t.name);
                    }
                    else
                    {
                        returnVal = false;
                        Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating DeviceEventSubscribe KeyLockCtrl: " + sac.name + " des: " + t.name);
                    }
                }
            }

            // Temperature sensor 5 channel
            foreach (TempSens5Ctrl tS5c in cs.tempsens5s)
            {
                // Five-channel temperature sensors are picked by Id below 0 rather than by
                // ToCreate; 0 from CreateTs5 means created.
                if (tS5c.Id < 0)
                {
                    if (CloudCom.CreateTs5(cs.instId, tS5c) == 0)
                    {
                        Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Create TempSens5Ctrl name: " + tS5c.ts5[0].name);
                        // The debit is the per-unit cost times the number of active channels. For
                        // example, a unit cost of 2 with 3 active channels debits 6 points.
                        PointUsee pu2 = new PointUsee()
                        {
                            Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.TempetureSensor5) * tS5c.ActiveCnt(),
                            TransactionType = TransactionType.Debit,
                            InstallationId = cs.instId,
                            InstallationName = cs.instName,
                            PointAccountId = GlobalFeaturePoints.PointAccountId,
                            User_Id = GlobalFeaturePoints.PointUserId,
                            ResourceType = ResourceType.Installation_TempSensor5,
                            Note = "Added - " + FeaturePointEnum.TempetureSensor5.ToString()
                        };
                        PointSystemCom.CreditOrDebitPoint(pu2);
                    }
                    else
                    {
                        Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Fault Create TempSens5Ctrl name: " + tS5c.ts5[0].name);
                        returnVal = false;
                    }
                }
            }

            // Get created temp sens
            List<CloudTemperatureSensor5> CloudTempSens5Cfg = new List<CloudTemperatureSensor5>();
            // The created five-channel sensors are read back so that water leakage entries below
            // can find their sensor channel by name.
            ret = CloudCom.GetTempSens5(ref CloudTempSens5Cfg, cs.instId);

            // Water leakages
            foreach (WaterLeakage WaterLeakage in cs.waterLeakages)
            {
                // There are three cases. A cloud object marked Delete is deleted. An entry with no
                // cloud object gets a new one that is built and posted. A cloud object not marked
                // Delete is left alone.
                if ((WaterLeakage.cloudWaterLeakage != null) && (WaterLeakage.Delete))
                {
                    CloudCom.DeleteWaterLeakage(WaterLeakage.cloudWaterLeakage);
                }
                else if (WaterLeakage.cloudWaterLeakage == null)
                {
                    // The new object's Device stays unset until a matching channel is found in the
                    // loop below.
                    WaterLeakage.cloudWaterLeakage = new CloudWaterLeakage();
                    // Sensors are searched in order, each over channels 1 to 5, for a
                    // NamePlacement equal to the leakage's temperature name. break leaves the
                    // foreach over sensors, so the first match found is the one used.
                    foreach (CloudTemperatureSensor5 cts in CloudTempSens5Cfg)
                    {
                        if (cts.Temperature1.NamePlacement == WaterLeakage.Temperature.name)
                        {
                            WaterLeakage.cloudWaterLeakage.Device = cts.Device;
                            WaterLeakage.cloudWaterLeakage.Temperature.Id = cts.Temperature1.Id;
                            break;
                        }
                        if (cts.Temperature2.NamePlacement == WaterLeakage.Temperature.name)
                        {
                            WaterLeakage.cloudWaterLeakage.Device = cts.Device;
                            WaterLeakage.cloudWaterLeakage.Temperature.Id = cts.Temperature2.Id;
                            break;
                        }
                        if (cts.Temperature3.NamePlacement == WaterLeakage.Temperature.name)
                        {
                            WaterLeakage.cloudWaterLeakage.Device = cts.Device;
                            WaterLeakage.cloudWaterLeakage.Temperature.Id = cts.Temperature3.Id;
                            break;
                        }
                        if (cts.Temperature4.NamePlacement == WaterLeakage.Temperature.name)
                        {
                            WaterLeakage.cloudWaterLeakage.Device = cts.Device;
                            WaterLeakage.cloudWaterLeakage.Temperature.Id = cts.Temperature4.Id;
                            break;
                        }
                        if (cts.Temperature5.NamePlacement == WaterLeakage.Temperature.name)
                        {
                            WaterLeakage.cloudWaterLeakage.Device = cts.Device;
                            WaterLeakage.cloudWaterLeakage.Temperature.Id = cts.Temperature5.Id;
                            break;
                        }
                    }

                    // When no channel matched, Device stays null: the entry is not posted,
                    // counts as a failure and is left without a cloud object, to be created
                    // by a later run.
                    if (WaterLeakage.cloudWaterLeakage.Device != null)
                    {
                        CloudWaterLeakage wl = WaterLeakage.cloudWaterLeakage;
                        // PostWaterLeakage takes the object by ref through wl; on success the
                        // leakage is debited, and the log reads the channel id from the leakage's
                        // own object.
                        ret = CloudCom.PostWaterLeakage(ref wl);
                        if (ret == 0)
                        {
                            Log.log.Info(string.Format("[ValmeRaSystemCtrl] CreateSystem() created waterLeakage for DP: {0}", WaterLeakage.cloudWaterLeakage.Temperature.Id));
                            PointUsee pu2 = new PointUsee()
                            {
                                Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.WaterLeakage),
                                TransactionType = TransactionType.Debit,
                                InstallationId = cs.instId,
                                InstallationName = cs.instName,
                                PointAccountId = GlobalFeaturePoints.PointAccountId,
                                User_Id = GlobalFeaturePoints.PointUserId,
                                ResourceType = ResourceType.Installation_WaterLeakage,
                                Note = "Added - " + FeaturePointEnum.WaterLeakage.ToString()
                            };
                            PointSystemCom.CreditOrDebitPoint(pu2);
                        }
                        else
                        {
                            Log.log.Error(string.Format("[ValmeRaSystemCtrl] CreateSystem() Error creating waterLeakage for DP: {0}", WaterLeakage.cloudWaterLeakage.Temperature.Id));
                            returnVal = false;
                        }
                    }
                    else
                    {
                        Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() No sensor channel for waterLeakage: " + WaterLeakage.Temperature?.name);
                        WaterLeakage.cloudWaterLeakage = null;
                        returnVal = false;
                    }
                }
            }


            // Auxiliary measured values
            foreach (CloudAuxMeasuredValue auxMeasuredValue in cs.auxMeasuredValues)
            {
                // Auxiliary measured values are picked by Id below 0 and posted with the
                // installation id; 0 means created.
                if (auxMeasuredValue.Id < 0)
                {
                    if (CloudCom.CreateAuxMeasuredValue(cs.instId, auxMeasuredValue) == 0)
                    {
                        Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Create CloudAuxMeasuredValue name: " + auxMeasuredValue.Device.Name);
                        PointUsee pu2 = new PointUsee()
                        {
                            Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.AuxMeasuredValue),
                            TransactionType = TransactionType.Debit,
                            InstallationId = cs.instId,
                            InstallationName = cs.instName,
                            PointAccountId = GlobalFeaturePoints.PointAccountId,
                            User_Id = GlobalFeaturePoints.PointUserId,
                            ResourceType = ResourceType.Installation_AuxMeasuredValue,
                            Note = "Added - " + FeaturePointEnum.AuxMeasuredValue.ToString()
                        };
                        PointSystemCom.CreditOrDebitPoint(pu2);
                    }
                    else
                    {
                        Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Fault Create CloudAuxMeasuredValue name: " + auxMeasuredValue.Device.Name);
                        returnVal = false;
                    }
                }
            }

            // Energy meter
            foreach (EnergyMeter energyMeter in cs.energyMeters.Where(e => ToCreate(e.cloudId)))
            {
                // The energy meter is sent as a CloudHeatMeter: its type, its name, and a device
                // address that is its serial cast to int. Success is debited as a heat meter.
                CloudHeatMeter hm = new CloudHeatMeter()
                {
                    type = energyMeter.type,
                    Device = new CloudDevice()
                    {
                        Name = energyMeter.name,
                        Address = (int)energyMeter.serial
                    }
                };
                if (CloudCom.CreateEnergyMeter(cs.instId, hm) == 0)
                {
                    Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created EnergyMeter name: " + energyMeter.name);
                    PointUsee pu2 = new PointUsee()
                    {
                        Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.HeatMeter),
                        TransactionType = TransactionType.Debit,
                        InstallationId = cid,
                        InstallationName = cs.instName,
                        PointAccountId = GlobalFeaturePoints.PointAccountId,
                        User_Id = GlobalFeaturePoints.PointUserId,
                        ResourceType = ResourceType.Installation_HeatMeter,
                        Note = "Added - " + FeaturePointEnum.HeatMeter.ToString()
                    };
                    PointSystemCom.CreditOrDebitPoint(pu2);
                }
                else
                {
                    returnVal = false;
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating WaterMeter name: " + energyMeter.name);
                }
            }

            // Water meter
            foreach (WaterMeter waterMeter in cs.waterMeters.Where(w => ToCreate(w.cloudId)))
            {
                // Each water meter is built fresh, and its type, device address, name and pulse
                // scale are set from the local entry.
                CloudWaterMeter wm = new CloudWaterMeter();

                // Local type 0 is sent as 1 and local type 1 as 2. Any other local type leaves
                // wm.type as the CloudWaterMeter constructor set it.
                if (waterMeter.type == 0)
                {
                    wm.type = 1; // pulse cold water
                }

                if (waterMeter.type == 1)
                {
                    wm.type = 2; // pulse hot water
                }

                wm.Device.Address = (int)waterMeter.serial;
                wm.Device.Name = waterMeter.name;
                wm.pulseScale = waterMeter.pulseScale;

                // CreateWaterMeter returns 0 on success; the meter is then debited as a water
                // meter.
                if (CloudCom.CreateWaterMeter(cs.instId, wm) == 0)
                {
                    Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created WaterMeter name: " + waterMeter.name);
                    PointUsee pu2 = new PointUsee()
                    {
                        Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.WaterMeter),
                        TransactionType = TransactionType.Debit,
                        InstallationId = cid,
                        InstallationName = cs.instName,
                        PointAccountId = GlobalFeaturePoints.PointAccountId,
                        User_Id = GlobalFeaturePoints.PointUserId,
                        ResourceType = ResourceType.Installation_WaterMeter,
                        Note = "Added - " + FeaturePointEnum.WaterMeter.ToString()
                    };
                    PointSystemCom.CreditOrDebitPoint(pu2);
                }
                else
                {
                    returnVal = false;
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating WaterMeter name: " + waterMeter.name);
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Creates what both kinds of installation have (those ToCreate picks): the ValmeRa worker,
        /// car chargers, power meters, the virtual power plant, surplus controllers, and connects
        /// the power network and tariff. A failed step is logged and gives false.
        /// </summary>
        bool CreateCommon(ValmeRaSystem cs, CloudInstallation installation)
        {
            // As in CreateDevices, failures clear this flag and the later steps still run.
            bool returnVal = true;
            int ret = 0;
            //ValmeRaWorker
            if (cs.valmeRaWorker != null)
            {
                // The worker is created only when its Id is -1, and no points are debited for it.
                if (cs.valmeRaWorker.Id == -1)
                {
                    if (CloudCom.CreateValmeRaWorker(cs.instId) == 0)
                        Log.log.Debug("[ValmeRaSystemCtrl] CreateSystem() ValmeRaWorker is created");
                    else
                    {
                        Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Fault creating ValmeRaWorker");
                        returnVal = false;
                    }
                }
            }

            //Car Charger -> list of identifier
            string prevIdentifierCarCharger = "";
            // CarChargers
            foreach (CarCharger carCharger in cs.carChargers)
            {
                // prevIdentifierCarCharger holds the identifier of the last charger whose create
                // failed, and is cleared after a success. An OCPP charger whose identifier equals
                // it is skipped. Example: OCPP charger A with identifier X fails, so the next OCPP
                // charger B with identifier X is not posted; had A succeeded, B would be posted.
                bool SkipPostCarChargerOCPP = false;
                if (prevIdentifierCarCharger == carCharger.Identifier && carCharger.Type.id == CarChargerType.OCPP)
                {
                    //avoid adding same CarChargerOCPP twice in the powerMeter on the same identifier
                    SkipPostCarChargerOCPP = true;
                }

                // Only chargers with Id -1 are posted, in both CreateSystem and PublishSystem,
                // because ToCreate is not used here.
                if (carCharger.Id == -1 && !SkipPostCarChargerOCPP)
                {
                    CloudCarCharger cloudCarCharger = new CloudCarCharger();
                    cloudCarCharger.Type = (int)carCharger.Type.id;
                    cloudCarCharger.Device.Address = carCharger.Address;
                    cloudCarCharger.Device.Name = carCharger.Name;
                    cloudCarCharger.Identifier = carCharger.Identifier;
                    // CreateCarCharger returns the new id, positive on success. The id is stored
                    // on the local charger, where type 31 power meters below read it as their
                    // address.
                    int newInstCarChargerId = CloudCom.CreateCarCharger(cs.instId, cloudCarCharger);
                    if (newInstCarChargerId > 0)
                    {
                        carCharger.Id = newInstCarChargerId;
                        Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created CarCharger name: " + carCharger.Name);
                        PointUsee pu = new PointUsee()
                        {
                            Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.CarCharger),
                            TransactionType = TransactionType.Debit,
                            InstallationId = cs.instId,
                            InstallationName = cs.instName,
                            PointAccountId = GlobalFeaturePoints.PointAccountId,
                            User_Id = GlobalFeaturePoints.PointUserId,
                            ResourceType = ResourceType.Installation_CarCharger,
                            Note = "Added - " + FeaturePointEnum.CarCharger.ToString()
                        };
                        PointSystemCom.CreditOrDebitPoint(pu);
                        // Clearing the identifier after a success means that a later OCPP charger
                        // with the same identifier is posted normally.
                        prevIdentifierCarCharger = "";
                        Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() CarCharger name: " + carCharger.Name + " is added");
                    }
                    else
                    {
                        Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Fault creating CarCharger name: " + carCharger.Name);
                        prevIdentifierCarCharger = carCharger.Identifier;
                        returnVal = false;
                    }
                }
            }

            // Power meters
            foreach (PowerMeter pm in cs.powerMeters.Where(p => ToCreate(p.cloudId)))
            {
                // Power meters are created after the car chargers, so a type 31 meter can use the
                // id its charger has just received.
                CloudPowerMeter powerMeter = new CloudPowerMeter()
                {
                    type = pm.type,
                    pulseScale = pm.pulseScale,
                    Cnf1 = pm.cnf1
                };
                powerMeter.Device.Name = pm.name;
                powerMeter.Device.RS485 = pm.RS485;

                // The device address depends on the meter type. Type 100 uses the input, type 31
                // uses the id of its car charger, and any other type uses adr. A type 31 meter
                // with no car charger clears the result but is still posted, with no address set
                // here.
                switch (powerMeter.type)
                {
                    case 100:
                        powerMeter.Device.Address = pm.input;
                        break;
                    case 31:
                        if (pm.carCharger != null)
                        {
                            powerMeter.Device.Address = pm.carCharger.Id;
                        }
                        else
                        {
                            returnVal = false;
                        }
                        break;
                    default:
                        powerMeter.Device.Address = pm.adr;
                        break;
                }

                // A positive return is the meter's cloud id and is kept in pm.cloudId. The car
                // charger registry, the virtual power plant, the surplus controllers and the
                // resend loop below refer to meters by that id.
                int result = CloudCom.CreatePowerMeter(cs.instId, powerMeter);
                if (result > 0)
                {
                    pm.cloudId = result;
                    Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created PowerMeter name: " + pm.name);
                    PointUsee pu = new PointUsee()
                    {
                        Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.PowerMeter),
                        TransactionType = TransactionType.Debit,
                        InstallationId = cs.instId,
                        InstallationName = cs.instName,
                        PointAccountId = GlobalFeaturePoints.PointAccountId,
                        User_Id = GlobalFeaturePoints.PointUserId,
                        ResourceType = ResourceType.Installation_PowerMeter,
                        Note = "Added - " + FeaturePointEnum.PowerMeter.ToString()
                    };
                    PointSystemCom.CreditOrDebitPoint(pu);
                }
                else
                {
                    returnVal = false;
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating PowerMeter name: " + pm.name);
                }
            }

            // The car charger registry is created only when its Id is -1, and no points are
            // debited for it.
            if (cs.carChargerCommon != null)
            {
                CarChargerCommon commonRegistry = cs.carChargerCommon;
                // PowerTotal is referred to by the cloudId that the power meter loop above has
                // just set, so the registry has to be created after the meters.
                if (cs.carChargerCommon.Id == -1)
                {
                    CloudCarChargerCommon cloudCommonRegistry = new CloudCarChargerCommon()
                    {
                        CurrentMax = commonRegistry.CurrentMax,
                        Functions = commonRegistry.Functions,
                        Id = commonRegistry.Id,
                        Installation = installation,
                        PowerTotal = (commonRegistry.PowerTotal == null) ? null : new CloudPowerMeter() { Id = commonRegistry.PowerTotal.cloudId },
                        TimePreventStart = commonRegistry.TimePreventStart,
                        TimePreventStop = commonRegistry.TimePreventStop
                    };
                    if (CloudCom.CreateCarChargerCommon(cs.instId, cloudCommonRegistry) == 0)
                    {
                        Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Create CarChargerCommon");
                    }
                    else
                    {
                        Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Fault Create CarChargerCommon");
                        returnVal = false;
                    }
                }
            }

            // The virtual power plant is posted whenever the system holds one, with no id check.
            VirtualPowerPlant virtualPowerPlant = cs.virtualPowerPlant;
            if (virtualPowerPlant != null)
            {
                CloudVirtualPowerPlant cloudVPP = new CloudVirtualPowerPlant()
                {
                    PowerInverters = virtualPowerPlant.PowerInverters,
                    ExportLimit = virtualPowerPlant.ExportLimit,
                    ExportLimitEnabled = virtualPowerPlant.ExportLimitEnabled,
                    ImportLimit = virtualPowerPlant.ImportLimit,
                    ImportLimitEnabled = virtualPowerPlant.ImportLimitEnabled,
                    ActivePowerSetting = virtualPowerPlant.ActivePowerSetting,
                    ExportPriceLimit = virtualPowerPlant.ExportPriceLimit,
                    ExportPriceLimitEnabled = virtualPowerPlant.ExportPriceLimitEnabled
                };
                // The main power meter is referred to only by its cloudId, which is another reason
                // the power meters are created before the plant.
                if (virtualPowerPlant.MainPowerMeter != null)
                {
                    cloudVPP.MainPowerMeter = new CloudPowerMeter()
                    {
                        Id = virtualPowerPlant.MainPowerMeter.cloudId
                    };
                }
                else
                {
                    cloudVPP.MainPowerMeter = null;
                }

                // A positive return is the new plant's id; zero or a negative value clears the
                // result.
                int ret2 = CloudCom.CreateVirtualPowerPlant(installation.Id, cloudVPP);

                if (ret2 > 0)
                {
                    cloudVPP.Id = ret2;
                    Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Create VirtualPowerPlant id: " + virtualPowerPlant.Id);
                    PointUsee pu = new PointUsee()
                    {
                        Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.VirtualPowerPlant),
                        TransactionType = TransactionType.Debit,
                        InstallationId = cs.instId,
                        InstallationName = cs.instName,
                        PointAccountId = GlobalFeaturePoints.PointAccountId,
                        User_Id = GlobalFeaturePoints.PointUserId,
                        ResourceType = ResourceType.Installation_VirtualPowerPlant,
                        Note = "Added - " + FeaturePointEnum.VirtualPowerPlant.ToString()
                    };
                    PointSystemCom.CreditOrDebitPoint(pu);
                }
                else
                {
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Fault Create VirtualPowerPlant id: " + virtualPowerPlant.Id);
                    returnVal = false;
                }
            }
            List<CloudPowerInverter> cloudPowerInverters = new List<CloudPowerInverter>();
            // Read after the virtual power plant is posted; type 32 meters below look up their
            // inverter in this list with IsSimilar.
            CloudCom.GetPowerInverters(ref cloudPowerInverters, cs.instId);

            // power meters temp setup
            foreach (PowerMeter pm in cs.powerMeters)
            {
                // This loop runs over all of cs.powerMeters, so meters the cloud already had are
                // sent with their current settings too.
                CloudPowerMeter cloudPowerMeter = new CloudPowerMeter();
                // address starts at 1, and every branch replaces it except a type 31 meter that
                // has no car charger.
                int address = 1;

                switch (pm.type)
                {

                    case 100:
                        address = pm.input;
                        break;
                    case 31:
                        if (pm.carCharger != null)
                        {
                            address = pm.carCharger.Id;
                        }
                        else
                        {
                            returnVal = false;
                        }
                        break;

                    case 32:
                        // A type 32 meter takes into pm.cnf1 the cloud id of the first inverter
                        // that IsSimilar matches, or 0 when none matches or the list is null, and
                        // is sent with address 0. cnf1 is changed on the local meter, so the new
                        // value carries over into later runs.
                        CloudPowerInverter cpi = cloudPowerInverters?.Where(x => x.IsSimilar(pm.powerInverter)).FirstOrDefault<CloudPowerInverter>();
                        pm.cnf1 = cpi?.Id ?? 0;
                        address = 0;
                        break;
                    default:
                        address = pm.adr;
                        break;
                }

                // pm.cloudId is the id set by the create loop for new meters, or the id the cloud
                // gave earlier for meters that already existed.
                cloudPowerMeter.Id = pm.cloudId;
                cloudPowerMeter.Device.Name = pm.name;
                cloudPowerMeter.Device.Address = address;
                cloudPowerMeter.Device.RS485 = pm.RS485;
                cloudPowerMeter.pulseScale = pm.pulseScale;
                cloudPowerMeter.type = pm.type;
                cloudPowerMeter.Cnf1 = pm.cnf1;

                // Send latest (temp modify function)
                ret = CloudCom.SendPowerMeter(cloudPowerMeter);
                // SendPowerMeter returns 0 on success; any other value clears the result.
                if (ret == 0)
                {
                    Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Modify PowerMeter name: " + cloudPowerMeter.Device.Name);
                }
                else
                {
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Fault Modify PowerMeter name: " + cloudPowerMeter.Device.Name);
                    returnVal = false;
                }
            }

            // Power network
            CloudPowerNetwork cpn = cs.powerNetwork;
            // The grid network is connected only when one is chosen other than the one the
            // installation has, and is charged on success.
            if (cpn != null && cpn.Id != installation.PowerNetworkId)
            {
                // ConnectPowerNetwork takes the installation id from the record passed in; success
                // is debited as a power network.
                if (CloudCom.ConnectPowerNetwork(installation.Id, cpn) == 0)
                {
                    Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Connected to " + cpn.Country + " - " + cpn.Name);
                    PointUsee pu = new PointUsee()
                    {
                        Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.PowerNetwork),
                        TransactionType = TransactionType.Debit,
                        InstallationId = cs.instId,
                        InstallationName = cs.instName,
                        PointAccountId = GlobalFeaturePoints.PointAccountId,
                        User_Id = GlobalFeaturePoints.PointUserId,
                        ResourceType = ResourceType.Installation_PowerNetwork,
                        Note = "Added - " + FeaturePointEnum.PowerNetwork.ToString()
                    };
                    PointSystemCom.CreditOrDebitPoint(pu);
                }
                else
                {
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Fault Connection to " + cpn.Country + " - " + cpn.Name);
                    returnVal = false;
                }
            }

            // Surplus Controls
            if (!cs.isVirtualInstallation)
            {
                // Surplus controllers, and the device events they subscribe to, are handled only
                // for controller installations.
                foreach (SurplusCtrl sc in cs.surplusCtrls)
                {

                    CloudSurplusCtrl surplusCtrl = null;
                    bool updateSurplusCfg = false;

                    // first config
                    if (sc.Id == -1)
                    {
                        // Only controllers with Id -1 are put, and the Id passed to PutSurplusCtrl
                        // is -1 as well. Their power meter is referred to by cloudId, and the
                        // device carries an installation object that holds only the installation
                        // id.
                        surplusCtrl = new CloudSurplusCtrl()
                        {
                            Id = -1,
                            AllowedPurchase = sc.AllowedPurchase,
                            Type = sc.Type,
                            PowerMeter = (sc.PowerMeter == null) ? null : new CloudPowerMeter() { Id = sc.PowerMeter.cloudId },
                            SurplusLoads = sc.SurplusLoads
                        };
                        surplusCtrl.Device = new CloudDevice()
                        {
                            Name = sc.Name,
                            Installation = new CloudInstallation()
                            {
                                Id = cs.instId
                            }
                        };
                        updateSurplusCfg = true;
                    }

                    if (updateSurplusCfg)
                    {
                        // Reached only for a newly built controller; a return of 0 leads to the
                        // surplus debit.
                        ret = CloudCom.PutSurplusCtrl(surplusCtrl, surplusCtrl.Id);

                        if (ret == 0)
                        {
                            Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Modify SurplusCtrl name: " + surplusCtrl.Device.Name);
                            PointUsee pu = new PointUsee()
                            {
                                Amount = PointSysemLoic.GetPerUnitCost(FeaturePointEnum.SurplusCtrl),
                                TransactionType = TransactionType.Debit,
                                InstallationId = cs.instId,
                                InstallationName = cs.instName,
                                PointAccountId = GlobalFeaturePoints.PointAccountId,
                                User_Id = GlobalFeaturePoints.PointUserId,
                                ResourceType = ResourceType.Installation_Surplus,
                                Note = "Added - " + FeaturePointEnum.SurplusCtrl.ToString()
                            };
                            PointSystemCom.CreditOrDebitPoint(pu);
                        }
                        else
                        {
                            Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Fault Modify SurplusCtrl name: " + surplusCtrl.Device.Name);
                            returnVal = false;
                        }
                    }
                }

                List<CloudDeviceEvent> tCfg2 = new List<CloudDeviceEvent>();
                // tCfg2 is this method's own copy of the device events, used to find the event for
                // each surplus controller trigger by idx.
                ret = CloudCom.GetDeviceEvents(ref tCfg2, cs.instId);
                if (ret == 0)
                {
                    Log.log.Info(string.Format("[ValmeRaSystemCtrl] CreateSystem() Get CloudDeviceEvent cnt:{0}", tCfg2.Count));
                }
                else
                {
                    Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Fault Get CloudDeviceEvent");
                    returnVal = false;
                }

                List<CloudSurplusCtrl> clSurpCfgs = new List<CloudSurplusCtrl>();
                // As with the other controller reads, a negative return here is only logged.
                ret = CloudCom.GetSurplusCtrl(ref clSurpCfgs, cs.instId);
                if (ret < 0)
                {
                    Log.log.Error(string.Format("[ValmeRaSystemCtrl] CreateSystem() Failed fetching created SurplusCtrl InstId:{0}", cs.instId));
                }
                // Each surplus controller that ToCreate picks is subscribed through the cloud
                // controller of the same device name. A controller with no match clears the result
                // once per trigger.
                foreach (SurplusCtrl surplusCtrl in cs.surplusCtrls.Where(c => ToCreate(c.Id)))
                {
                    foreach (TriggerEventCnf triggerEventConfig in surplusCtrl.TriggerEventCnf)
                    {
                        CloudSurplusCtrl clcfg = clSurpCfgs.Where(c => c.Device.Name == surplusCtrl.Name).FirstOrDefault();
                        if (clcfg == null) { returnVal = false; continue; }
                        CloudDeviceEvent tCfg1 = tCfg2.Where(c1 => c1.Event == triggerEventConfig.idx).FirstOrDefault();
                        ret = CloudCom.PostDeviceEventSubscribe(new CloudDeviceEventSubscribe()
                        {
                            dEvent = tCfg1,
                            Device = clcfg.Device,
                            EventFunction = (int)triggerEventConfig.fnc
                        });
                        if (ret == 0)
                        {
                            Log.log.Info("[ValmeRaSystemCtrl] CreateSystem() Created DeviceEventSubscribe SurplusCtrl: " + surplusCtrl.Name + " des: " + triggerEventConfig.name);
                        }
                        else
                        {
                            returnVal = false;
                            Log.log.Error("[ValmeRaSystemCtrl] CreateSystem() Failed creating DeviceEventSubscribe SurplusCtrl: " + surplusCtrl.Name + " des:" + triggerEventConfig.name);
                        }
                    }
                }
            }
            // Power tariff last
            ret = CloudCom.ConnectPowerTariffAndCustomerType(cs.instId, cs.powerTariff?.Id ?? 0, cs.customerType);
            // The tariff and customer type are sent on every run, with tariff id 0 when
            // cs.powerTariff is null. A non-zero return clears the result.
            if (ret == 0)
            {
                Log.log.Info(string.Format("[ValmeRaSystemCtrl] CreateSystem() PowerTariffCustomerType on {0} is changed to {1}", cs.instId, cs.customerType));
            }
            else
            {
                Log.log.Error(string.Format("[ValmeRaSystemCtrl] CreateSystem() Fault PowerTariffCustomerType was not able to update on {0} is changed to {1}", cs.instId, cs.customerType));
                returnVal = false;
            }
            return returnVal;
        }
    }
}
