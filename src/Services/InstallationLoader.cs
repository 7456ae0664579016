/*
 * Loads one installation from the cloud into the wizard's in-memory system. The static
 * GetInstallation reads the typed user name and password on the form's thread, then runs the
 * private load. That load signs in and fetches each section by installation id into a fresh
 * CloudSys, then maps each section into the wizard's models. The sections depend on their order:
 * gateways come before the sensors that HandleSld links to them, and sensors before the groups
 * that resolve members from sldAll. The event subscriptions come before every controller that
 * collects its triggers, the temperature sensor groups before water leakages, and power meters
 * before the inverters and surplus controllers that point at them. The outcome is read from
 * wizSys.instLoaded; failures are logged, and ShowError also shows them in a message box when the
 * load runs off the form's thread.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TelriVex.Cloud;
using TelriVex.Models;

namespace TelriVex.Services
{
    /// <summary>
    /// Opens an installation from the cloud for the main window: logs in with the user name and
    /// password typed on its OPEN_INST page and copies that user's installation into the wizard's
    /// system (wizSys) and its cloud copy (myCloudSys).
    /// </summary>
    public class InstallationLoader
    {
        /// <summary>
        /// The same object the caller passed by ref. The loader never reassigns this field, so
        /// every section writes straight into the caller's system, and the static method reads
        /// instLoaded from it afterwards.
        /// </summary>
        ValmeRaSystem wizSys;
        /// <summary>
        /// Replaced by a new CloudSys at the start of each load. The static method hands it back
        /// through its ref parameter, so the caller gets the fresh copy even when the load stopped
        /// early.
        /// </summary>
        CloudSys myCloudSys;
        /// <summary>
        /// Source of the credentials and owner of the message boxes; its InvokeRequired decides
        /// whether those are reached through Invoke.
        /// </summary>
        MainForm mainForm;
        /// <summary>
        /// Filled only by readCredentials before the load starts; it stays plain text until the
        /// login call encrypts it.
        /// </summary>
        string userName;
        string password;

        /// <summary>
        /// Loads the installation of the user whose name and password the form's TBUsername and
        /// TBPassword hold into wizSys, and its cloud copy into a new myCloudSys.
        /// </summary>
        /// <returns>wizSys.instLoaded: false after a refused login or a failed fetch.</returns>
        public static bool GetInstallation(ref ValmeRaSystem wizSys, ref CloudSys myCloudSys, MainForm mainForm)
        {
            // The initializer copies references only. Sections that fill wizSys therefore change
            // the caller's object, not a private copy.
            InstallationLoader loader = new InstallationLoader { wizSys = wizSys, myCloudSys = myCloudSys, mainForm = mainForm };
            // The form runs the loader on its worker thread; its text boxes are read on its own.
            MethodInvoker readCredentials = () => { loader.userName = mainForm.TBUsername.Text; loader.password = mainForm.TBPassword.Text; };
            // WinForms controls must be read on the thread that created them. Invoke is
            // synchronous, so both fields are set before the load below reads them.
            if (mainForm.InvokeRequired)
                mainForm.Invoke(readCredentials);
            else
                readCredentials();
            // Runs the whole load synchronously on the calling thread. Exceptions inside it are
            // caught there, so this call returns normally.
            loader.GetInstallation();
            // Passes the CloudSys built by the load back to the caller, replacing the one it
            // passed in.
            myCloudSys = loader.myCloudSys;
            // The static method has no return value of its own: it reports whatever the load left
            // in instLoaded.
            return wizSys.instLoaded;
        }

        /// <summary>
        /// Tells why the load stopped: logged, and shown in a message box on the form's thread
        /// while the loader runs on the form's worker. Called on the form's own thread, as the tests
        /// do, it is only logged, and the form tells that the installation could not be opened.
        /// </summary>
        void ShowError(string text)
        {
            // Every error is logged, whichever thread the loader runs on.
            Log.log.Error($"[Form1] GetInstallation(): {text}");
            // Invoke blocks the worker until the user closes the box, so the early return that
            // follows ShowError waits for that acknowledgement.
            if (mainForm.InvokeRequired)
                mainForm.Invoke((MethodInvoker)(() => MessageBox.Show(mainForm, text, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error)));
        }

        /// <summary>
        /// Signs in, then copies one installation from the cloud into wizSys, section by section. A
        /// failed login, installation or controller fetch returns early with a message and leaves
        /// instLoaded unchanged; an installation without a controller is a virtual one. Later fetch
        /// failures only clear allFetched, so the remaining sections still load. Any exception marks
        /// the installation not loaded and logs it.
        /// </summary>
        private void GetInstallation()
        {
            // Everything below runs inside one try. Any exception skips the remaining sections and
            // lands in the catch at the end, which marks the installation not loaded.
            try
            {
                // Only the section fetches after the controller clear this flag. The login,
                // installation and controller failures return before it is read.
                bool allFetched = true; // Assume all OK
                // Every fetch below fills a member of this object through a ref parameter, so each
                // load starts from empty cloud lists.
                myCloudSys = new CloudSys();

                // Both credentials are AES-encrypted with the shared key and then URL-decoded
                // before the login call. A negative result is the only failure signal checked, and
                // it aborts the load before any wizard state is touched.
                int result = Cloud.CloudCom.LogInUser(ref myCloudSys.usr, System.Web.HttpUtility.UrlDecode(new Cloud.CloudCom.AES_ALGORITHM().encryptMessage(userName, Cloud.CloudCom.DataSecurity.AES_Key)), System.Web.HttpUtility.UrlDecode(new Cloud.CloudCom.AES_ALGORITHM().encryptMessage(password, Cloud.CloudCom.DataSecurity.AES_Key)));
                // A result of zero or more counts as success. The installation that is loaded is
                // the one tied to the user's account, not one the user picks.
                if (result >= 0)
                {
                    // Every later fetch is keyed by this installation id.
                    myCloudSys.instId = myCloudSys.usr.InstallationId;
                }
                else
                {
                    // Returns before anything in wizSys has been written, so the wizard keeps its
                    // previous state.
                    ShowError("User can not be logged in");
                    return;
                }

                // Fills myCloudSys.inst with the installation record for the id taken from the
                // login.
                result = Cloud.CloudCom.GetInstallation(ref myCloudSys.inst, myCloudSys.instId);
                if (result >= 0)
                {
                    try
                    {
                        // If any of these reads throws (e.g. inst left null), the catch below
                        // returns, and the fields already copied stay in wizSys.
                        wizSys.instName = myCloudSys.inst.Name;
                        wizSys.instId = myCloudSys.instId;
                        wizSys.instCountry = myCloudSys.inst.AdrCountry;
                        wizSys.instCity = myCloudSys.inst.AdrCity;
                        wizSys.ExtraInformation = myCloudSys.inst.ExtraInformation;
                        // The network is looked up in the wizard's own list by id. A null list or
                        // no match gives null, and the first match wins when ids repeat; e.g.
                        // PowerNetworkId 7 with no network 7 in the list sets powerNetwork to
                        // null.
                        wizSys.powerNetwork = wizSys.powerNetworks?.Where(n => n.Id == myCloudSys.inst.PowerNetworkId).FirstOrDefault();
                        // Same lookup for the tariff: null when powerTariffs is null or holds no
                        // tariff with PowerTariffId.
                        wizSys.powerTariff = wizSys.powerTariffs?.Where(t => t.Id == myCloudSys.inst.PowerTariffId).FirstOrDefault();
                        // The customer type is copied as it stands.
                        wizSys.customerType = myCloudSys.inst.CustomerType;
                    }
                    catch
                    {
                        // Reached when copying the installation fields throws. The load stops with
                        // a message, and instLoaded keeps its earlier value.
                        ShowError("Error fetching installation, please try again");
                        return;
                    }
                }
                else
                {
                    // A negative result from the installation fetch stops the load here, before
                    // any wizard field has been written.
                    ShowError("Error fetching installation, please try again");
                    return;
                }

                // Three outcomes are told apart: zero or more is a controller, -3 is no
                // controller, and anything else stops the load.
                result = Cloud.CloudCom.GetSccG120(ref myCloudSys.g120, myCloudSys.instId);
                if (result >= 0)
                {
                    try
                    {
                        // Inside its own try, so a g120 left null by the fetch ends the load with
                        // a message instead of reaching the outer catch.
                        wizSys.macAddress = myCloudSys.g120.MacAddress;
                    }
                    catch
                    {
                        // The MAC address could not be read, so the load stops here, with the
                        // installation fields already copied.
                        ShowError("Error fetching installation, please try again");
                        return;
                    }

                }
                else if (result == -3)
                {
                    // No controller: a virtual installation, run by its ValmeRa worker.
                    wizSys.isVirtualInstallation = true;
                }
                else
                {
                    // Any negative result other than -3 stops the load, as for the installation
                    // fetch.
                    ShowError("Error fetching installation, please try again");
                    return;
                }

                // These two results are not checked. The configuration Id from the first call
                // feeds the second, so the order matters. The controller object is then attached
                // to the configuration so its Type can be read through it.
                if (!wizSys.isVirtualInstallation)
                {
                    // Skipped for virtual installations, which leaves g120Type, hc5mCnt and the
                    // RS485 configuration in wizSys as they were before the load.
                    Cloud.CloudCom.GetSccCnfId(ref myCloudSys.g120Cnf, myCloudSys.g120.Id);
                    Cloud.CloudCom.GetSccCnf(ref myCloudSys.g120Cnf, myCloudSys.g120Cnf.Id);
                    myCloudSys.g120Cnf.scc = myCloudSys.g120;
                    // Read through scc, which the line above set to the controller just fetched,
                    // so this is the controller's own Type.
                    wizSys.g120Type = myCloudSys.g120Cnf.scc.Type;
                    wizSys.hc5mCnt = myCloudSys.g120Cnf.Hc5mrCnt;
                    // The controller configuration's RS485 settings go to the wizard through
                    // SetConfiguration.
                    wizSys.SetConfiguration(myCloudSys.g120Cnf.Rs485Config);
                }


                #region IM04
                // IO modules. From here on, each section records a negative result in allFetched
                // and carries on.
                result = Cloud.CloudCom.GetSccIoModules(ref myCloudSys.ioModules, myCloudSys.instId); // Get all IO4 result
                if (result < 0)
                {
                    // The loop below still runs after a failure. If a fetch leaves its list null,
                    // the foreach throws, and the outer catch marks the installation not loaded,
                    // skipping every later section.
                    allFetched = false;
                }

                // These lists (IO modules, card readers, enOceans, relays, heat pumps, water
                // leakages) are appended to without being cleared first. A second load in the same
                // session would add duplicates.
                foreach (Cloud.CloudSccIoModules iom in myCloudSys.ioModules)
                {
                    // Each module goes into the wizard list through its Clone method.
                    wizSys.im04Modules.Add(iom.Clone());
                }
                #endregion

                #region SquidLinks
                // Gateways. They must be in wizSys before the sensor sections, because HandleSld
                // and the group section match against wizSys.squidLinks.
                result = Cloud.CloudCom.GetSquidLinks(ref myCloudSys.squidLinks, myCloudSys.instId); // Get squidlinks
                if (result < 0)
                {
                    allFetched = false;
                }

                // Unlike the IO modules, this list is cleared first, so it holds exactly the
                // gateways of this load.
                wizSys.squidLinks.Clear();
                foreach (Cloud.CloudSquidLink sc in myCloudSys.squidLinks)
                {
                    // DeepCopy gives the wizard its own gateway objects. Sensors and groups are
                    // later linked to these copies, not to the ones in myCloudSys.
                    wizSys.squidLinks.Add(sc.DeepCopy());
                }
                #endregion

                #region CardReaders
                // Card readers.
                result = Cloud.CloudCom.GetCardReaders(ref myCloudSys.cardReaders, myCloudSys.instId);
                if (result < 0)
                {
                    allFetched = false;
                }

                foreach (Cloud.CloudCardReader cr in myCloudSys.cardReaders)
                {
                    // A new reader is built from five fields (Address, Id, Name, Type, Idx)
                    // instead of adding the cloud object itself.
                    Cloud.CloudCardReader crTmp = new Cloud.CloudCardReader();
                    crTmp.Address = cr.Address;
                    crTmp.Id = cr.Id;
                    crTmp.Name = cr.Name;
                    crTmp.Type = cr.Type;
                    crTmp.Idx = cr.Idx;
                    wizSys.cardReaders.Add(crTmp);
                }
                #endregion

                #region EnOceans
                // EnOcean devices.
                result = Cloud.CloudCom.GetEnOceanSccs(ref myCloudSys.enos, myCloudSys.instId);
                if (result < 0)
                {
                    allFetched = false;
                }

                foreach (Cloud.CloudEnoceanScc cc in myCloudSys.enos)
                {
                    // The cloud fields are mapped to the wizard's names: enoceanId becomes enoId,
                    // and Id becomes id.
                    wizSys.enOceans.Add(new EnOceanDevices
                    {
                        enoId = cc.enoceanId,
                        idx = cc.idx,
                        name = cc.Name,
                        type = cc.type,
                        id = cc.Id,
                        cnf = cc.cnf
                    });
                }
                #endregion

                #region EnOceanRelays
                // EnOcean relays.
                result = Cloud.CloudCom.GetEnOceanRelays(ref myCloudSys.enoRelays, myCloudSys.instId);
                if (result < 0)
                {
                    allFetched = false;
                }

                foreach (Cloud.CloudEnOceanRelay er in myCloudSys.enoRelays)
                {
                    // Only id, idx and name are carried over from each relay.
                    wizSys.enOceanRelays.Add(new EnOceanRelay
                    {
                        id = er.Id,
                        idx = er.idx,
                        name = er.Name,
                    });
                }
                #endregion

                #region SldSensors
                // sldAll is rebuilt here and filled only by HandleSld. The group section below
                // resolves its member Ids against it, so the sensor fetches must run before the
                // groups.
                myCloudSys.sldAll = new System.Collections.Generic.List<Cloud.CloudSldGeneral>();
                // Cleared once for all six sensor kinds that follow; each kind is then appended to
                // it by HandleSld.
                wizSys.zbDevices.Clear();

                // DANFOSS ALLIES
                result = Cloud.CloudCom.GetSldDanfossAllies(ref myCloudSys.sldDanfossAllies, myCloudSys.instId);
                // HandleSld runs only when the fetch succeeds. A failed kind adds nothing to
                // zbDevices or sldAll, so the groups below also lose any members of that kind.
                if (result < 0)
                {
                    allFetched = false;
                }
                else
                    HandleSld(myCloudSys.sldDanfossAllies, myCloudSys.sldAll, ZigBeeDevTypes.ZbType.DANFOSS_ALLY);

                // AQARA WEATHERS
                result = Cloud.CloudCom.GetSldAqaraWeathers(ref myCloudSys.sldAqaraWeathers, myCloudSys.instId);
                // Same pattern for Aqara weather sensors: they are added to sldAll only when the
                // fetch succeeds.
                if (result < 0)
                {
                    allFetched = false;
                }
                else
                    HandleSld(myCloudSys.sldAqaraWeathers, myCloudSys.sldAll, ZigBeeDevTypes.ZbType.AQARA_WEATHER);

                // DEVELCO WINDOW SENSORS
                result = Cloud.CloudCom.GetSldDevelcoWindowSensors(ref myCloudSys.sldDevelcoWindowSensors, myCloudSys.instId);
                // Same pattern for Develco window sensors.
                if (result < 0)
                {
                    allFetched = false;
                }
                else
                    HandleSld(myCloudSys.sldDevelcoWindowSensors, myCloudSys.sldAll, ZigBeeDevTypes.ZbType.DEVELCO_WINDOW_SENSOR);

                // AQARA WINDOW SENSORS
                result = Cloud.CloudCom.GetSldAqaraWindowSensors(ref myCloudSys.sldAqaraWindowSensors, myCloudSys.instId);
                // Same pattern for Aqara window sensors.
                if (result < 0)
                {
                    allFetched = false;
                }
                else
                    HandleSld(myCloudSys.sldAqaraWindowSensors, myCloudSys.sldAll, ZigBeeDevTypes.ZbType.AQARA_WINDOW_SENSOR);

                // EASY AIR SENSORS
                result = Cloud.CloudCom.GetSldEasyAirSns210(ref myCloudSys.sldEasyAirSns210s, myCloudSys.instId);
                // Same pattern for Easy Air sensors.
                if (result < 0)
                {
                    allFetched = false;
                }
                else
                    HandleSld(myCloudSys.sldEasyAirSns210s, myCloudSys.sldAll, ZigBeeDevTypes.ZbType.EASY_AIR_SNS210);

                // BUTTONS AQARA OPPLE
                result = Cloud.CloudCom.GetSldButtonGeneric(ref myCloudSys.sldButtonGenerics, myCloudSys.instId);
                // Same pattern for the buttons. These are tagged BUTTON_AQARA_OPPLE_2 in the call
                // below.
                if (result < 0)
                {
                    allFetched = false;
                }
                else
                    HandleSld(myCloudSys.sldButtonGenerics, myCloudSys.sldAll, ZigBeeDevTypes.ZbType.BUTTON_AQARA_OPPLE_2);
                #endregion
                #region SquidlinkGroups
                // Groups. A group's members are found only among the sensors that reached sldAll
                // above.
                result = Cloud.CloudCom.GetSquidlinkGroup(ref myCloudSys.squidlinkGroups, myCloudSys.instId);
                if (result < 0)
                {
                    allFetched = false;
                }
                else
                {
                    // A group member Id with no match in sldAll is dropped silently. The gateway
                    // is matched on device Id; the first match wins, and the gateway is null if
                    // there is none.
                    foreach (Cloud.CloudSquidlinkGroup cs in myCloudSys.squidlinkGroups)
                    {
                        // A fresh member list for each group. zbGroups itself is not cleared
                        // before groups are added to it.
                        System.Collections.Generic.List<ZigBeeDevice> myZbDevices = new System.Collections.Generic.List<ZigBeeDevice>();
                        // A linear search of sldAll for every member Id. Each sldAll entry with
                        // that Id adds a device, so a duplicate Id in sldAll adds the member
                        // twice.
                        foreach (int sqd in cs.squidlinkDevices)
                        {
                            foreach (Cloud.CloudSldGeneral all in myCloudSys.sldAll)
                            {
                                if (sqd == all.SquidLinkDevice.Id)
                                {
                                    // cloudSquidLink is the gateway that HandleSld already pointed
                                    // at the wizSys copy, so group members and zbDevices share the
                                    // same gateway objects.
                                    myZbDevices.Add(new ZigBeeDevice
                                    {
                                        Id = all.SquidLinkDevice.Id,
                                        cloudSquidLink = all.SquidLinkDevice.SquidLink,
                                        devType = ZigBeeDevTypes.zbDevTypes[all.SquidLinkDevice.Type],
                                        eui = all.SquidLinkDevice.Eui,
                                        idx = all.SquidLinkDevice.Idx,
                                        name = all.SquidLinkDevice.Name
                                    });
                                }
                            }
                        }

                        // Each group gets its gateway from the wizard's gateway copies, matched on
                        // the gateway device's Id.
                        wizSys.zbGroups.Add(new ZigBeeGroup
                        {
                            SquidLinkDevice = myZbDevices,
                            LastChanged = cs.LastChanged,
                            Name = cs.Name,
                            Type = cs.Type,
                            Id = cs.Id,
                            Idx = cs.Idx,
                            Squidlink = wizSys.squidLinks.Where(s => s.Device.Id == cs.deviceId).FirstOrDefault()
                        });
                    }



                }
                #endregion SquidlinkGroups
                #region Functions
                // The event subscriptions are fetched once, unchecked, and reused by every
                // controller section below. Each controller collects the subscriptions whose
                // deviceId equals its Device.Id. Their names stay "?" because the subscription
                // carries none.
                Cloud.CloudCom.GetDeviceEventSubscribe(ref myCloudSys.deviceEventSubscribeSimple, myCloudSys.instId);

                #region HeatCtrl
                // Heat controllers.
                result = Cloud.CloudCom.GetHeatCtrl(ref myCloudSys.heatCtrls, myCloudSys.instId);
                if (result < 0)
                {
                    allFetched = false;
                }

                // Cleared before filling, unlike heat pumps further down.
                wizSys.heatCtrls.Clear();
                foreach (Cloud.CloudHeatCtrl ctrl in myCloudSys.heatCtrls)
                {
                    // This loop builds the same list as the TriggerEventCnfs helper, written out
                    // inline: each subscription whose deviceId equals the controller's Device.Id.
                    System.Collections.Generic.List<TriggerEventCnf> triggerEventCnfs = new System.Collections.Generic.List<TriggerEventCnf>();
                    foreach (Cloud.CloudDeviceEventSubscribeSimple s in myCloudSys.deviceEventSubscribeSimple)
                    {
                        if (ctrl.Device.Id == s.deviceId)
                        {
                            // Casting the function number to TriggerFunction does not check it, so
                            // a number with no enum member is kept as its raw value.
                            triggerEventCnfs.Add(new TriggerEventCnf
                            {
                                fnc = (TriggerFunction)s.function,
                                idx = s.eventNo,
                                name = "?"
                            });
                        }
                    }

                    System.Collections.Generic.List<int> extraTempOut = new System.Collections.Generic.List<int>();
                    // ActuatorOutputExtra is a comma-separated list of numbers. Entries that fail
                    // to convert are skipped, so "3,x,5" gives [3, 5]. A null string gives an
                    // empty list.
                    string[] outArr = ctrl.ActuatorOutputExtra?.Split(',');
                    // A null string skips the parse, which leaves the list empty.
                    if (outArr != null)
                        foreach (string o in outArr)
                        {
                            try
                            {
                                // Convert.ToInt32 accepts surrounding spaces, so "3, 5" gives [3,
                                // 5]. An empty entry, as in "3,5,", throws a FormatException and
                                // is skipped, and so is a value that overflows an int.
                                extraTempOut.Add(Convert.ToInt32(o));
                            }
                            catch
                            {
                            }
                        }

                    // The extra temperature sensors follow the same rules as the extra outputs.
                    System.Collections.Generic.List<int> extraTempSensor = new System.Collections.Generic.List<int>();
                    // TemperatureInputExtra is split on commas, and a null string leaves the list
                    // empty.
                    string[] inArr = ctrl.TemperatureInputExtra?.Split(',');
                    if (inArr != null)
                        foreach (string i in inArr)
                        {
                            try
                            {
                                // Entries that fail to convert are dropped here as well, e.g.
                                // "4,,6" gives [4, 6].
                                extraTempSensor.Add(Convert.ToInt32(i));
                            }
                            catch
                            {
                            }
                        }

                    // cloudId is the controller's own Id, while its triggers were matched on
                    // Device.Id. The two ids are different fields.
                    wizSys.heatCtrls.Add(new HeatCtrl
                    {
                        triggerEventCfg = triggerEventCnfs,
                        cloudId = ctrl.Id,
                        humidInput = ctrl.HumidityInput,
                        name = ctrl.Device.Name,
                        tempInput = ctrl.TemperatureInput,
                        tempOutput = ctrl.ActuatorOutput,
                        extraOutput = extraTempOut,
                        extraTempSens = extraTempSensor,
                        coolOutput = ctrl.ActuatorOutputCooling,
                        timedOnOutput = ctrl.TimedOnActiveOutput,
                        regMode = ctrl.RegulatingMode,
                        type = ctrl.Type
                    });
                }
                #endregion HeatCtrl

                #region Mixers
                // Mixers.
                result = Cloud.CloudCom.GetMixers(ref myCloudSys.mixersCfgs, myCloudSys.instId);
                if (result < 0)
                {
                    allFetched = false;
                    // The only section that logs its own fetch failure; the others rely on the
                    // final log line.
                    Log.log.Error($"[Form1] GetInstallation(): Could not fetch mixers");
                }

                wizSys.mixers.Clear();
                foreach (Cloud.CloudMixerCfg mixerCfg in myCloudSys.mixersCfgs)
                {
                    // Each mixer is deep-copied into the wizard list.
                    wizSys.mixers.Add(mixerCfg.DeepCopy());
                }
                #endregion

                #region OnOffCtrls
                // On/off controls.
                result = Cloud.CloudCom.GetOnOffCtrl(ref myCloudSys.onOffCtrls, myCloudSys.instId);
                if (result < 0)
                {
                    allFetched = false;
                }

                wizSys.onOffCtrls.Clear();
                foreach (Cloud.CloudOnOffCtrl ctrl in myCloudSys.onOffCtrls)
                {
                    System.Collections.Generic.List<TriggerEventCnf> triggerEventCnfs = new System.Collections.Generic.List<TriggerEventCnf>();
                    foreach (Cloud.CloudDeviceEventSubscribeSimple s in myCloudSys.deviceEventSubscribeSimple)
                    {
                        if (ctrl.Device.Id == s.deviceId)
                        {
                            triggerEventCnfs.Add(new TriggerEventCnf
                            {
                                fnc = (TriggerFunction)s.function,
                                idx = s.eventNo,
                                name = "?"
                            });
                        }
                    }

                    // In C#'s default unchecked context, a negative Device.Address wraps when cast
                    // to uint, e.g. -1 becomes 4294967295.
                    wizSys.onOffCtrls.Add(new OnOffCtrl
                    {
                        cloudId = ctrl.Id,
                        name = ctrl.Device.Name,
                        output1 = ctrl.RelayOutput,
                        triggerEventCfg = triggerEventCnfs,
                        type = ctrl.Type,
                        unitAdr = (uint)ctrl.Device.Address,
                        output2 = ctrl.RelayOutput2,
                        conditionDirection = ctrl.CfgConditionDirection,
                        conditionLimit = ctrl.CfgConditionLimit,
                        conditionSelection = ctrl.CfgConditionSelection,
                        conditionSelectionIdx = ctrl.CfgConditionSelectionIdx,
                        timeAutoOff = ctrl.CfgActivityTime
                    });
                }
                #endregion OnOffCtrls
                #region DoorLockCtrls
                // Door locks.
                result = Cloud.CloudCom.GetDoorLockCtrl(ref myCloudSys.doorLockCtrls, myCloudSys.instId);
                if (result < 0)
                {
                    allFetched = false;
                }

                // Cleared before filling.
                wizSys.doorLockCtrls.Clear();
                foreach (Cloud.CloudKeyLockCtrl ctrl in myCloudSys.doorLockCtrls)
                {
                    System.Collections.Generic.List<TriggerEventCnf> triggerEventCnfs = new System.Collections.Generic.List<TriggerEventCnf>();
                    foreach (Cloud.CloudDeviceEventSubscribeSimple s in myCloudSys.deviceEventSubscribeSimple)
                    {
                        if (ctrl.Device.Id == s.deviceId)
                        {
                            triggerEventCnfs.Add(new TriggerEventCnf
                            {
                                fnc = (TriggerFunction)s.function,
                                idx = s.eventNo,
                                name = "?"
                            });

                        }
                    }

                    // The wizard copy is a deep copy, so it never shares an object with myCloudSys.
                    wizSys.doorLockCtrls.Add(new KeyLockCtrl
                    {
                        cloudKeyLockCtrl = ctrl.DeepCopy(),
                        triggerEventCfg = triggerEventCnfs
                    });
                }
                #endregion

                #region CurtainCtrls
                // Curtains.
                result = Cloud.CloudCom.GetCurtainCtrl(ref myCloudSys.curtainCtrls, myCloudSys.instId);
                if (result < 0)
                {
                    allFetched = false;
                }


                // Cleared before filling.
                wizSys.curtainCtrls.Clear();
                foreach (Cloud.CloudCurtainCtrl ctrl in myCloudSys.curtainCtrls)
                {
                    System.Collections.Generic.List<TriggerEventCnf> triggerEventCnfs = new System.Collections.Generic.List<TriggerEventCnf>();
                    foreach (Cloud.CloudDeviceEventSubscribeSimple s in myCloudSys.deviceEventSubscribeSimple)
                    {
                        if (ctrl.Device.Id == s.deviceId)
                        {
                            triggerEventCnfs.Add(new TriggerEventCnf
                            {
                                fnc = (TriggerFunction)s.function,
                                idx = s.eventNo,
                                name = "?"
                            });

                        }
                    }

                    // As with door locks, the wizard entry wraps a DeepCopy of the cloud
                    // controller together with its triggers.
                    wizSys.curtainCtrls.Add(new CurtainCtrl
                    {
                        cloudCurtainCtrl = ctrl.DeepCopy(),
                        triggerEventCfg = triggerEventCnfs
                    });
                }
                #endregion

                #region SecurityAlarms
                // Security alarms.
                result = Cloud.CloudCom.GetSecurityAlarms(ref myCloudSys.securityAlarms, myCloudSys.instId);
                if (result < 0)
                {
                    allFetched = false;
                }

                // Cleared before filling.
                wizSys.securityAlarmCtrls.Clear();
                foreach (Cloud.CloudSecurityAlarmCtrl ctrl in myCloudSys.securityAlarms)
                {
                    System.Collections.Generic.List<TriggerEventCnf> triggerEventCnfs = new System.Collections.Generic.List<TriggerEventCnf>();
                    foreach (Cloud.CloudDeviceEventSubscribeSimple s in myCloudSys.deviceEventSubscribeSimple)
                    {
                        if (ctrl.Device.Id == s.deviceId)
                        {
                            triggerEventCnfs.Add(new TriggerEventCnf
                            {
                                fnc = (TriggerFunction)s.function,
                                idx = s.eventNo,
                                name = "?"
                            });
                        }
                    }

                    // Only the relay output and the delay are kept, besides the ids, the name and
                    // the triggers.
                    wizSys.securityAlarmCtrls.Add(new SecurityAlarmCtrl
                    {
                        cloudId = ctrl.Id,
                        name = ctrl.Device.Name,
                        output = ctrl.RelayOutput,
                        DelayTime = ctrl.DelayTime,
                        triggerEventCfg = triggerEventCnfs
                    });
                }
                #endregion SecurityAlarms
                #region HeatPumps
                // Heat pumps.
                result = Cloud.CloudCom.GetHeatPump(ref myCloudSys.heatPumps, myCloudSys.instId);
                if (result < 0)
                {
                    allFetched = false;
                }

                foreach (Cloud.CloudHeatPump hp in myCloudSys.heatPumps)
                {
                    // The cloud type becomes idx and the device address becomes address. Heat
                    // pumps carry no triggers.
                    wizSys.heatPumps.Add(new HeatPump
                    {
                        cloudId = hp.Id,
                        name = hp.Device.Name,
                        idx = hp.type,
                        address = hp.Device.Address
                    });
                }
                #endregion
                #region Ventilations
                // Ventilation controllers.
                result = Cloud.CloudCom.GetVentilationCtrl(ref myCloudSys.ventilationCtrls, myCloudSys.instId);
                if (result < 0)
                {
                    allFetched = false;
                }

                // Cleared before filling.
                wizSys.ventilations.Clear();
                foreach (Cloud.CloudVentilationCtrl ctrl in myCloudSys.ventilationCtrls)
                {
                    System.Collections.Generic.List<TriggerEventCnf> triggerEventCnfs = new System.Collections.Generic.List<TriggerEventCnf>();
                    foreach (Cloud.CloudDeviceEventSubscribeSimple s in myCloudSys.deviceEventSubscribeSimple)
                    {
                        if (ctrl.Device.Id == s.deviceId)
                        {
                            triggerEventCnfs.Add(new TriggerEventCnf
                            {
                                fnc = (TriggerFunction)s.function,
                                idx = s.eventNo,
                                name = "?"
                            });
                        }
                    }

                    // Only the id, the name, the type and the triggers are carried over.
                    wizSys.ventilations.Add(new Ventilation
                    {
                        cloudId = ctrl.Id,
                        name = ctrl.Device.Name,
                        type = ctrl.type,
                        triggerEventCfg = triggerEventCnfs
                    });
                }
                #endregion
                #region HotWaters
                // Hot water controllers.
                result = Cloud.CloudCom.GetHotWaterCtrl(ref myCloudSys.hotWaterCtrls, myCloudSys.instId);
                if (result < 0)
                {
                    allFetched = false;
                }

                // Only the first hot water controller's name is kept; any others are ignored.
                if (myCloudSys.hotWaterCtrls.Count > 0)
                    wizSys.hotWaterName = myCloudSys.hotWaterCtrls[0].Device.Name;
                #endregion
                #endregion Functions

                #region TempSens5
                // Auxiliary temperature sensor groups. They must be loaded before the water
                // leakages.
                result = Cloud.CloudCom.GetTempSens5(ref myCloudSys.ts5, myCloudSys.instId);
                if (result < 0)
                {
                    allFetched = false;
                }

                // Cleared before filling, so the leakage search below sees only this load's
                // groups.
                wizSys.tempsens5s.Clear();
                foreach (Cloud.CloudTemperatureSensor5 ts5 in myCloudSys.ts5)
                {
                    // The constructor copies each group's five inputs and records each input's
                    // data point id in tempDpId.
                    wizSys.tempsens5s.Add(new TempSens5Ctrl(ts5));
                }
                #endregion  TempSens5

                #region AuxMeasuredValues
                // Auxiliary measured values.
                result = Cloud.CloudCom.GetAuxMeasuredValues(ref myCloudSys.auxMeas, myCloudSys.instId);
                if (result < 0)
                {
                    allFetched = false;
                }

                // Cleared before filling.
                wizSys.auxMeasuredValues.Clear();
                foreach (Cloud.CloudAuxMeasuredValue auxMeasuredValue in myCloudSys.auxMeas)
                {
                    // Each value is deep-copied into the wizard list.
                    wizSys.auxMeasuredValues.Add(auxMeasuredValue.DeepCopy());
                }
                #endregion

                #region WaterLeakages
                // Water leakages.
                result = Cloud.CloudCom.GetWaterLeakage(ref myCloudSys.waterLeakages, myCloudSys.instId);
                if (result < 0)
                {
                    allFetched = false;
                }

                // The tempsens5 section must load before this one, because each leak sensor is
                // linked to the TempSens5Item whose tempDpId matches its Temperature Id. The last
                // match wins. With no match the leak sensor is flagged Delete instead.
                foreach (Cloud.CloudWaterLeakage w in myCloudSys.waterLeakages)
                {
                    // The wizard entry holds the cloud object itself, so myCloudSys and wizSys
                    // share each leakage.
                    WaterLeakage o = new WaterLeakage
                    {
                        cloudWaterLeakage = w,
                    };

                    // The search runs over every input of every group. With no break, a later
                    // match overwrites an earlier one.
                    TempSens5Item tempValue = null;
                    foreach (TempSens5Ctrl ts5ctrl in wizSys.tempsens5s)
                    {
                        foreach (TempSens5Item item in ts5ctrl.ts5)
                        {
                            if (item.tempDpId == w.Temperature.Id)
                            {
                                tempValue = item;
                            }
                        }
                    }

                    // The link is by object, so a later change to the input's name or state shows
                    // through o.Temperature.
                    if (tempValue != null)
                        o.Temperature = tempValue;
                    else
                        o.Delete = true;
                    // Flagged entries are added too, so the wizard list keeps one entry for each
                    // leakage fetched.
                    wizSys.waterLeakages.Add(o);
                }
                #endregion

                #region PowerMeters
                // Power meters. They must load before the inverter and surplus sections, which
                // point at these objects.
                result = Cloud.CloudCom.GetPowerMeter(ref myCloudSys.powerMeters, myCloudSys.instId);
                if (result < 0)
                {
                    allFetched = false;
                }

                // Cleared before filling.
                wizSys.powerMeters.Clear();
                foreach (Cloud.CloudPowerMeter pwr in myCloudSys.powerMeters)
                {
                    int typeIdx = 0;
                    typeIdx = pwr.type;
                    // adr and input both take Device.Address, so a pulse meter's input and an
                    // RS485 meter's address come from the same cloud field.
                    wizSys.powerMeters.Add(new PowerMeter
                    {
                        cloudId = pwr.Id,
                        adr = pwr.Device.Address,
                        input = pwr.Device.Address,
                        name = pwr.Device.Name,
                        pulseScale = pwr.pulseScale,
                        type = typeIdx,
                        cnf1 = pwr.Cnf1,
                        RS485 = pwr.Device.RS485,
                        // A type 31 meter is addressed by its car charger's cloud id. No call reads
                        // the chargers back, so the meter keeps a charger with that id only.
                        carCharger = typeIdx == 31 ? new CarCharger { Id = pwr.Device.Address } : null
                    });
                }
                #endregion

                #region HeatMeters
                // Heat meters.
                result = Cloud.CloudCom.GetHeatMeter(ref myCloudSys.heatMeters, myCloudSys.instId);
                if (result < 0)
                {
                    allFetched = false;
                }

                // Cleared before filling.
                wizSys.energyMeters.Clear();
                foreach (Cloud.CloudHeatMeter hm in myCloudSys.heatMeters)
                {
                    // The cloud type is mapped to the wizard index: 1-4 stay the same, 10 becomes
                    // 5, and 20 becomes 0. Any other value also falls back to 0.
                    int typeIdx = 0;
                    if (hm.type == 1) typeIdx = 1;
                    if (hm.type == 2) typeIdx = 2;
                    if (hm.type == 3) typeIdx = 3;
                    if (hm.type == 4) typeIdx = 4;
                    if (hm.type == 10) typeIdx = 5;
                    if (hm.type == 20) typeIdx = 0;

                    // The device address becomes the serial through a uint cast, which wraps
                    // negative values in an unchecked context.
                    wizSys.energyMeters.Add(new EnergyMeter
                    {
                        cloudId = hm.Id,
                        name = hm.Device.Name,
                        type = typeIdx,
                        serial = (uint)hm.Device.Address
                    });
                }
                #endregion

                #region WaterMeters
                // Water meters.
                result = Cloud.CloudCom.GetWaterMeter(ref myCloudSys.waterMeters, myCloudSys.instId);
                if (result < 0)
                {
                    allFetched = false;
                }

                // Cleared before filling.
                wizSys.waterMeters.Clear();
                foreach (Cloud.CloudWaterMeter wm in myCloudSys.waterMeters)
                {
                    // The cloud type is mapped to the wizard index: 1→0, 2→1, 4→2, 11→3, 12→4. Any
                    // other value falls back to 0.
                    int typeIdx = 0;
                    if (wm.type == 1) typeIdx = 0;
                    if (wm.type == 2) typeIdx = 1;
                    if (wm.type == 4) typeIdx = 2;
                    if (wm.type == 11) typeIdx = 3;
                    if (wm.type == 12) typeIdx = 4;
                    // input and serial both come from Device.Address: the first as an int, the
                    // second as a uint.
                    wizSys.waterMeters.Add(new WaterMeter
                    {
                        cloudId = wm.Id,
                        name = wm.Device.Name,
                        input = wm.Device.Address,
                        pulseScale = wm.pulseScale,
                        serial = (uint)wm.Device.Address,
                        type = typeIdx
                    });
                }
                #endregion

                #region PowerInverters
                // A type 32 meter measures through an inverter of the virtual power plant, whose id
                // is its Cnf1.
                result = Cloud.CloudCom.GetPowerInverters(ref myCloudSys.powerInverters, myCloudSys.instId);
                // After a failed fetch, meters of type 32 are still linked below against whatever
                // the list holds.
                if (result < 0)
                {
                    allFetched = false;
                }

                // Only type 32 meters are linked. An inverter with no matching id leaves
                // powerInverter null, and the first match wins.
                foreach (PowerMeter pwr in wizSys.powerMeters.Where(p => p.type == 32))
                {
                    pwr.powerInverter = myCloudSys.powerInverters.Where(i => i.Id == pwr.cnf1).FirstOrDefault();
                }
                #endregion

                #region StageComponents
                // Stage components.
                result = Cloud.CloudCom.GetStageComponents(ref myCloudSys.stageComponents, myCloudSys.instId);
                if (result < 0)
                {
                    allFetched = false;
                }

                // Cleared before filling.
                wizSys.stageComponents.Clear();
                foreach (Cloud.CloudStageComponent sc in myCloudSys.stageComponents)
                {
                    // Id is the component's own Id, while its triggers come from the helper, keyed
                    // by Device.Id.
                    wizSys.stageComponents.Add(new StageComponent
                    {
                        Id = sc.Id,
                        Name = sc.Device.Name,
                        Type = sc.Type,
                        TriggerEventCfg = TriggerEventCnfs(sc.Device.Id)
                    });
                }
                #endregion

                #region SurplusCtrls
                // Surplus controllers.
                result = Cloud.CloudCom.GetSurplusCtrl(ref myCloudSys.surplusCtrls, myCloudSys.instId);
                if (result < 0)
                {
                    allFetched = false;
                }

                // The meter a controller reads is one of the power meters loaded above.
                wizSys.surplusCtrls.Clear();
                foreach (Cloud.CloudSurplusCtrl sc in myCloudSys.surplusCtrls)
                {
                    // sc.PowerMeter?.Id is an int?. When the controller has no meter, comparing it
                    // with cloudId is false for every meter, so PowerMeter is null. A null load
                    // list becomes an empty one.
                    wizSys.surplusCtrls.Add(new SurplusCtrl
                    {
                        Id = sc.Id,
                        Name = sc.Device.Name,
                        AllowedPurchase = sc.AllowedPurchase,
                        Type = sc.Type,
                        PowerMeter = wizSys.powerMeters.Where(p => p.cloudId == sc.PowerMeter?.Id).FirstOrDefault(),
                        SurplusLoads = sc.SurplusLoads ?? new System.Collections.Generic.List<Cloud.CloudSurplusLoad>(),
                        TriggerEventCnf = TriggerEventCnfs(sc.Device.Id)
                    });
                }
                #endregion

                #region ValmeRaWorker
                // Only a virtual installation, marked when the controller fetch returned -3,
                // fetches its worker.
                if (wizSys.isVirtualInstallation)
                {
                    result = Cloud.CloudCom.GetValmeRaWorker(ref myCloudSys.valmeRaWorker, myCloudSys.instId);
                    if (result < 0)
                    {
                        allFetched = false;
                    }

                    // The same worker object is now held by both myCloudSys and wizSys.
                    wizSys.valmeRaWorker = myCloudSys.valmeRaWorker;
                }
                #endregion

                // allFetched starts true and is cleared by any negative fetch result after the
                // controller is read. The load is then marked not loaded, but everything fetched
                // so far stays in wizSys.
                if (!allFetched)
                {
                    // Any one failed section makes the whole load report false to the static
                    // caller.
                    wizSys.instLoaded = false;
                    Log.log.Error($"[Form1] GetInstallation(): Failed loading installation");
                }
                else
                {
                    // Reached only when every section after the controller returned zero or more.
                    wizSys.instLoaded = true;
                }
            }
            catch (Exception err)
            {
                // Also reached when a message box or a mapping throws partway. Whatever sections
                // finished before stay in wizSys.
                wizSys.instLoaded = false;
                Log.log.Error($"[Form1] GetInstallation(): Exception:{err}");
            }
        }

        /// <summary>
        /// The trigger functions the device subscribes to, from the subscriptions fetched once;
        /// their names stay "?", as the subscription carries none.
        /// </summary>
        private System.Collections.Generic.List<TriggerEventCnf> TriggerEventCnfs(int deviceId)
        {
            // Keeps the fetched order of the subscriptions and gives a new list on each call. A
            // device with no subscriptions gets an empty list.
            return myCloudSys.deviceEventSubscribeSimple.Where(s => s.deviceId == deviceId).Select(s => new TriggerEventCnf
            {
                fnc = (TriggerFunction)s.function,
                idx = s.eventNo,
                name = "?"
            }).ToList();
        }

        /// <summary>
        /// Copies one sensor list into wizSys.zbDevices and into all. The sensor's gateway
        /// reference is replaced by the wizSys gateway with the same Eui, so it points into wizSys,
        /// or becomes null if none matches. This must run after the gateways are copied. r.type is
        /// set from the device type so the mixed list keeps each kind.
        /// </summary>
        private void HandleSld(System.Collections.Generic.List<Cloud.CloudSldGeneral> devs, System.Collections.Generic.List<Cloud.CloudSldGeneral> all, ZigBeeDevTypes.ZbType typeIdx)
        {
            // Each record is added to both wizSys.zbDevices and the shared list all, in fetch
            // order.
            foreach (Cloud.CloudSldGeneral r in devs)
            {
                ZigBeeDevice o = new ZigBeeDevice
                {
                    Id = r.SquidLinkDevice.Id,
                    eui = r.SquidLinkDevice.Eui,
                    name = r.SquidLinkDevice.Name,
                    idx = r.SquidLinkDevice.Idx,
                    devType = ZigBeeDevTypes.zbDevTypes[r.SquidLinkDevice.Type],
                    cloudSquidLink = wizSys.squidLinks.Where(sl => sl.Eui == r.SquidLinkDevice.SquidLink.Eui).FirstOrDefault()
                };
                // The cloud record itself is rewritten to point at the wizSys gateway. This is why
                // the group section, which reads SquidLink from sldAll, also ends up with wizSys
                // gateways.
                r.SquidLinkDevice.SquidLink = o.cloudSquidLink;
                wizSys.zbDevices.Add(o);

                // The cloud record is changed in place, so its type field holds the device's Type
                // from here on.
                r.type = r.SquidLinkDevice.Type;
                // The record itself is added, not a copy, so sldAll and the per-kind list in
                // myCloudSys hold the same objects.
                all.Add(r);
            }

        }
    }
}
