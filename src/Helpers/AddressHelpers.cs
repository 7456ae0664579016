using System.Linq;
using TelriVex.Cloud;
using TelriVex.Models;

namespace TelriVex.Helpers
{
    /// <summary>
    /// The address of a car charger, by how its type is reached (CarChargerDevTypes): a Modbus
    /// address 1 to 247 on the RS485 bus, an IPv4 address (kept as an int), or for OCPP the
    /// charger's identifier, its serial number, which is kept as text in CarCharger.Identifier.
    /// </summary>
    public static class AddressHelpers
    {
        public enum AddressProblem
        {
            NoProblem,
            Empty,
            InvalidFormat,
            OutOfRange
        }

        /// <summary>
        /// The OCPP identifier becomes part of the charger's URL, so only letters, digits and
        /// "-._~" are allowed.
        /// </summary>
        private const string IdentifierSigns = "-._~";

        private static CommunicationType GetCommunication(CarChargerType type)
        {
            var devType = CarChargerDevTypes.CarChargerTypes.FirstOrDefault(t => t.id == type);
            return devType != null ? devType.type : CommunicationType.None;
        }

        /// <summary>
        /// The caption of the address box for the type.
        /// </summary>
        public static string GetAddressType(CarChargerType type)
        {
            switch (GetCommunication(type))
            {
                case CommunicationType.Modbus:
                    return "Modbus address";
                case CommunicationType.IP:
                    return "IP address";
                case CommunicationType.OCPP:
                    return "Serial number";
                default:
                    return "Address";
            }
        }

        /// <summary>
        /// A type with no way of communication (UNKNOWN) has no address to check.
        /// </summary>
        public static AddressProblem ValidateAddress(string address, CarChargerType type)
        {
            CommunicationType communication = GetCommunication(type);
            if (communication == CommunicationType.None)
            {
                return AddressProblem.NoProblem;
            }
            if (string.IsNullOrEmpty(address))
            {
                return AddressProblem.Empty;
            }
            switch (communication)
            {
                case CommunicationType.Modbus:
                    if (!int.TryParse(address, out int modbusAddress))
                    {
                        return AddressProblem.InvalidFormat;
                    }
                    return modbusAddress >= 1 && modbusAddress <= 247 ? AddressProblem.NoProblem : AddressProblem.OutOfRange;
                case CommunicationType.IP:
                    return address.IsIpAddress() ? AddressProblem.NoProblem : AddressProblem.InvalidFormat;
                default:
                    return address.All(c => c < 128 && (char.IsLetterOrDigit(c) || IdentifierSigns.IndexOf(c) >= 0)) ? AddressProblem.NoProblem : AddressProblem.InvalidFormat;
            }
        }

        /// <summary>
        /// The address as stored in CarCharger.Address; 0 for OCPP, whose address is the
        /// identifier, and for text that is no address.
        /// </summary>
        public static int AddressToInt(string address, CarChargerType type)
        {
            switch (GetCommunication(type))
            {
                case CommunicationType.Modbus:
                    int.TryParse(address, out int modbusAddress);
                    return modbusAddress;
                case CommunicationType.IP:
                    return address.ToIpInt();
                default:
                    return 0;
            }
        }

        /// <summary>
        /// The inverse of AddressToInt: "192.168.1.10" for an IP charger, "3" for a Modbus one.
        /// </summary>
        public static string AddressToString(uint address, CarChargerType type)
        {
            return GetCommunication(type) == CommunicationType.IP ? address.ToIpString() : address.ToString();
        }
    }
}
