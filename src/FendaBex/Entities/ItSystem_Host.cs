/*
 * Holds one CSV row linking an IT system to an OS host: eight IT-system fields and five host
 * fields, a shared column map for import, and equality plus hashing over all thirteen fields, so
 * identical rows from an export are treated as one value.
 */
using System;
using FendaBex.Entities.CsvMaps;

namespace FendaBex.Entities
{
    public class ItSystem_Host
    {
        //IT-система
        public string ItSystemCiId { get; set; }
        /// <summary>
        /// ItSystemRisId and ItSystemOkii are ints; their CSV text goes through CustomIntConvert in
        /// ItSystem_Host_Map.
        /// </summary>
        public int ItSystemRisId { get; set; }
        public string ItSystemName { get; set; }
        public int ItSystemOkii { get; set; }
        public string ItSystemStatus { get; set; }
        public string ItSystemEnvironmentType { get; set; }
        public string ItSystemCriticalityCategory { get; set; }
        public string ItSystemEnvironment { get; set; }

        //Host2OS
        public string HostCiId { get; set; }
        public string HostName { get; set; }
        public string HostStatus { get; set; }
        public string HostOperationSystemType { get; set; }
        public string HostOperationSystemVersion { get; set; }

        /// <summary>
        /// One static map instance serves every import of this entity.
        /// </summary>
        public static readonly ItSystem_Host_Map MapForImportFromCsv = new ItSystem_Host_Map();

        public override bool Equals(object obj)
        {
            // null fails this test too, so Equals(null) returns false.
            if (!(obj is ItSystem_Host))
            {
                return false;
            }
            else
            {
                var r = obj as ItSystem_Host;
                return this.Equals(r);
            }
        }

        public bool Equals(ItSystem_Host other)
        {
            // Comparison is ordinal and case-sensitive, so hosts named "srv" and "SRV" are
            // different rows.
            return ItSystemCiId == other.ItSystemCiId
                    && ItSystemRisId == other.ItSystemRisId
                    && ItSystemName == other.ItSystemName
                    && ItSystemOkii == other.ItSystemOkii
                    && ItSystemStatus == other.ItSystemStatus
                    && ItSystemEnvironmentType == other.ItSystemEnvironmentType
                    && ItSystemCriticalityCategory == other.ItSystemCriticalityCategory
                    && ItSystemEnvironment == other.ItSystemEnvironment
                    && HostCiId == other.HostCiId
                    && HostName == other.HostName
                    && HostStatus == other.HostStatus
                    && HostOperationSystemType == other.HostOperationSystemType
                    && HostOperationSystemVersion == other.HostOperationSystemVersion;
        }

        public override int GetHashCode()
        {
            // Uses the same field list as Equals, so equal objects hash alike; changing one list
            // without the other breaks HashSet and Dictionary lookups.
            return (ItSystemCiId, ItSystemRisId, ItSystemName, ItSystemOkii, ItSystemStatus, ItSystemEnvironmentType, ItSystemCriticalityCategory, ItSystemEnvironment,
                HostCiId, HostName, HostStatus, HostOperationSystemType, HostOperationSystemVersion).GetHashCode();
        }
    }
}
