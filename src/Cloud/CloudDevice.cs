using System.Collections.Generic;

namespace TelriVex.Cloud
{
    /// <summary>
    /// The device record every cloud function hangs off: its name, bus address and data points.
    /// </summary>
    public class CloudDevice
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Address { get; set; }
        public List<CloudDataPoint> DataPoints { get; set; }
        public CloudRS485 RS485 { get; set; }
        public CloudInstallation Installation { get; set; }
    }

    public class CloudInstallation
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string AdrCountry { get; set; }
        public string AdrCity { get; set; }
        public string ExtraInformation { get; set; }
        /// <summary>
        /// The power network, tariff (0 for none) and customer type that Util/ConnectPowerNetwork
        /// and Util/ConnectPowerTariff set on the installation.
        /// </summary>
        public int PowerNetworkId { get; set; }
        public int PowerTariffId { get; set; }
        public CloudCustomerType CustomerType { get; set; }
    }

    /// <summary>
    /// The installation's worker in the cloud; Id -1 until it is created.
    /// </summary>
    public class CloudValmeRaWorker
    {
        public int Id { get; set; }
        public CloudDevice Device { get; set; }
    }

    public class CloudCardReader
    {
        public int Id { get; set; }
        public int Idx { get; set; }
        public string Name { get; set; }
        public int Address { get; set; }
        public int Type { get; set; }
        public CloudInstallation Installation { get; set; }
    }

    public class CloudStageComponent
    {
        public int Id { get; set; }
        public CloudDevice Device { get; set; }
        public int Type { get; set; }
    }

    public class CloudMixerCfg
    {
        public int Id { get; set; }
        public CloudMixerPump mixerPump { get; set; }
        public int DigOutOpen { get; set; }
        public int DigOutClose { get; set; }
        public int DigOutPump { get; set; }
        public int TempInputForward { get; set; }
        public int TempInputReverse { get; set; }

        /// <summary>
        /// The mixer pump is copied with its own DeepCopy.
        /// </summary>
        public CloudMixerCfg DeepCopy()
        {
            CloudMixerCfg other = (CloudMixerCfg)MemberwiseClone();
            other.mixerPump = mixerPump?.DeepCopy();
            return other;
        }
    }
}
