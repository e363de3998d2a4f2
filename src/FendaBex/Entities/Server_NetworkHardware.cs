/*
 * Holds one CSV row tying a server to a network device: three server fields, eight hardware
 * fields, a shared column map and value equality across all eleven, so repeated rows can be
 * collapsed with hash-based collections.
 */
using System;
using FendaBex.Entities.CsvMaps;

namespace FendaBex.Entities
{
    public class Server_NetworkHardware
    {
        //Server2NetworkHardware
        public string ServerCiId { get; set; }
        public string ServerName { get; set; }
        public string ServerStatus { get; set; }

        /// <summary>
        /// The hardware half of the row starts here; its CSV columns are unsuffixed except for name
        /// and status.
        /// </summary>
        public string NetworkHardwareCiId { get; set; }
        public string NetworkHardwareName { get; set; }
        public string NetworkHardwareDescription { get; set; }
        public string NetworkHardwareStatus { get; set; }
        public string NetworkHardwareManufacturer { get; set; }
        public string NetworkHardwareType { get; set; }
        public string NetworkHardwareModel { get; set; }
        public string NetworkHardwareFirmware { get; set; }

        /// <summary>
        /// Shared map instance, usable as the map argument of ImportDataFromCsvByTemplate, which
        /// casts it to ClassMap.
        /// </summary>
        public static readonly Server_NetworkHardware_Map MapForImportFromCsv = new Server_NetworkHardware_Map();

        public override bool Equals(object obj)
        {
            // Rejects null and any other type before the typed comparison.
            if (!(obj is Server_NetworkHardware))
            {
                return false;
            }
            else
            {
                var r = obj as Server_NetworkHardware;
                return this.Equals(r);
            }
        }

        public bool Equals(Server_NetworkHardware other)
        {
            // All eleven strings must be equal under ordinal ==, and null on both sides counts as
            // a match.
            return ServerCiId == other.ServerCiId
                    && ServerName == other.ServerName
                    && ServerStatus == other.ServerStatus
                    && NetworkHardwareCiId == other.NetworkHardwareCiId
                    && NetworkHardwareName == other.NetworkHardwareName
                    && NetworkHardwareDescription == other.NetworkHardwareDescription
                    && NetworkHardwareStatus == other.NetworkHardwareStatus
                    && NetworkHardwareManufacturer == other.NetworkHardwareManufacturer
                    && NetworkHardwareType == other.NetworkHardwareType
                    && NetworkHardwareModel == other.NetworkHardwareModel
                    && NetworkHardwareFirmware == other.NetworkHardwareFirmware;
        }

        public override int GetHashCode()
        {
            // Built from exactly the fields Equals compares, keeping hash and equality consistent
            // for HashSet or Dictionary use.
            return (ServerCiId, ServerName, ServerStatus, NetworkHardwareCiId, NetworkHardwareName, NetworkHardwareDescription, NetworkHardwareStatus,
                NetworkHardwareManufacturer, NetworkHardwareType, NetworkHardwareModel, NetworkHardwareFirmware).GetHashCode();
        }
    }
}
