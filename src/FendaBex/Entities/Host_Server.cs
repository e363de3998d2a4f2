/*
 * Holds one CSV row linking a host to a server, with a ready column map for import and value
 * equality over all eight string properties, so two rows with the same text compare and hash as
 * equal.
 */
using System;
using FendaBex.Entities.CsvMaps;

namespace FendaBex.Entities
{
    public class Host_Server
    {
        //Host2Server
        public string HostCiId { get; set; }
        public string HostName { get; set; }
        public string HostStatus { get; set; }

        public string ServerCiId { get; set; }
        public string ServerName { get; set; }
        public string ServerStatus { get; set; }
        public string ServerManufacturer { get; set; }
        public string ServerModel { get; set; }

        /// <summary>
        /// Built once per type; ImportDataFromCsvByTemplate takes such a map and registers it with
        /// the CsvReader.
        /// </summary>
        public static readonly Host_Server_Map MapForImportFromCsv = new Host_Server_Map();

        public override bool Equals(object obj)
        {
            // A null or other-typed argument fails the is test and yields false.
            if (!(obj is Host_Server))
            {
                return false;
            }
            else
            {
                var r = obj as Host_Server;
                return this.Equals(r);
            }
        }

        public bool Equals(Host_Server other)
        {
            return HostCiId == other.HostCiId
                    && HostName == other.HostName
                    && HostStatus == other.HostStatus
                    && ServerCiId == other.ServerCiId
                    && ServerName == other.ServerName
                    && ServerStatus == other.ServerStatus
                    && ServerManufacturer == other.ServerManufacturer
                    && ServerModel == other.ServerModel;
        }

        public override int GetHashCode()
        {
            // Hashes the same fields Equals compares, so equal rows get equal hashes and can be
            // deduplicated in a HashSet.
            return (HostCiId, HostName, HostStatus, ServerCiId, ServerName, ServerStatus, ServerManufacturer, ServerModel).GetHashCode();
        }
    }
}
