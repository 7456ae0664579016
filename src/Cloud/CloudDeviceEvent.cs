namespace TelriVex.Cloud
{
    /// <summary>
    /// A trigger event of the installation as read back from the cloud; Event is the local
    /// trigger index (TriggerEvent.idx).
    /// </summary>
    public class CloudDeviceEvent
    {
        public int Id { get; set; }
        public int Event { get; set; }
    }

    /// <summary>
    /// A trigger event as posted to the cloud.
    /// </summary>
    public class CloudDeviceEvent1
    {
        public int Id { get; set; }
        public CloudInstallation Installation { get; set; }
        public int Event { get; set; }
        public int Parameter { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Subscribes a device to a trigger event: when dEvent fires, the device runs EventFunction
    /// (a TriggerFunction number).
    /// </summary>
    public class CloudDeviceEventSubscribe
    {
        public CloudDeviceEvent dEvent { get; set; }
        public CloudDevice Device { get; set; }
        public int EventFunction { get; set; }
    }

    /// <summary>
    /// A subscription as echoed by the cloud, with its new Id.
    /// </summary>
    public class CloudDeviceEventSubscribe1
    {
        public int Id { get; set; }
        public CloudDevice Device { get; set; }
        public int EventFunction { get; set; }
    }

    /// <summary>
    /// A subscription as the cloud lists it: the device, the TriggerFunction number and the
    /// trigger event's index.
    /// </summary>
    public class CloudDeviceEventSubscribeSimple
    {
        public int deviceId { get; set; }
        public int function { get; set; }
        public int eventNo { get; set; }
    }
}
