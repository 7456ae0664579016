using System.Collections.Generic;
using TelriVex.Cloud;

namespace TelriVex.Models
{
    /// <summary>
    /// The car charger types the wizard offers. Each list starts with UNKNOWN (id -1) followed by
    /// the types in id order, so a list position is the type id plus one.
    /// </summary>
    public class CarChargerDevTypes
    {
        public class CarChargerDevType
        {
            public CarChargerType id { get; set; }
            public string name { get; set; }
            public CommunicationType type { get; set; }

            /// <summary>
            /// Types are equal by id, so a type read back from a saved file selects the list
            /// entry of the same id.
            /// </summary>
            public override bool Equals(object obj)
            {
                return obj is CarChargerDevType other && other.id == id;
            }

            public override int GetHashCode()
            {
                return id.GetHashCode();
            }
        }

        /// <summary>
        /// Types for an installation with a controller.
        /// </summary>
        public static List<CarChargerDevType> CarChargerTypes = new List<CarChargerDevType>
        {
            new CarChargerDevType { id = CarChargerType.UNKNOWN, name = "Unknown", type = CommunicationType.None },
            new CarChargerDevType { id = CarChargerType.OCPP, name = "OCPP", type = CommunicationType.OCPP },
            new CarChargerDevType { id = CarChargerType.GOEE, name = "go-e", type = CommunicationType.IP },
            new CarChargerDevType { id = CarChargerType.ABB, name = "ABB", type = CommunicationType.Modbus }
        };

        /// <summary>
        /// Types for a virtual installation: it has no controller, so only chargers that talk to
        /// the cloud by OCPP.
        /// </summary>
        public static List<CarChargerDevType> VirtualCarChargerTypes = new List<CarChargerDevType>
        {
            new CarChargerDevType { id = CarChargerType.UNKNOWN, name = "Unknown", type = CommunicationType.None },
            new CarChargerDevType { id = CarChargerType.OCPP, name = "OCPP", type = CommunicationType.OCPP }
        };
    }
}
