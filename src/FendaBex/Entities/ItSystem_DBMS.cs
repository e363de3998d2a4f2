/*
 * Holds one CSV row linking an IT system to a DBMS: eight IT-system fields, seven DBMS fields, a
 * shared column map for import, and value equality over all fifteen fields. Strings compare
 * ordinally and case-sensitively, and two null values count as equal.
 */
using System;
using FendaBex.Entities.CsvMaps;


namespace FendaBex.Entities
{
    public class ItSystem_DBMS
    {
        public string ItSystemCiId { get; set; }
        /// <summary>
        /// Filled through CustomIntConvert; RIS ID and OKII are ints, so they compare by value, not
        /// by text.
        /// </summary>
        public int ItSystemRisId { get; set; }
        public string ItSystemName { get; set; }
        public int ItSystemOKII { get; set; }
        public string ItSystemStatus { get; set; }
        public string ItSystemEnvironmentType { get; set; }
        public string ItSystemCriticalityCategory { get; set; }
        public string ItSystemEnvironment { get; set; }

        public string DbmsCiId { get; set; }
        public string DbmsName { get; set; }
        public string DbmsStatus { get; set; }
        public string DbmsType { get; set; }
        public string DbmsVersion { get; set; }
        public string DbmsRevision { get; set; }
        public string DbmsEnvironmentType { get; set; }

        /// <summary>
        /// Static and readonly, so every import of this type shares one map instance.
        /// </summary>
        public static readonly ItSystem_DBMS_Map MapForImportFromCsv = new ItSystem_DBMS_Map();

        public override bool Equals(object obj)
        {
            if (!(obj is ItSystem_DBMS))
            {
                return false;
            }
            else
            {
                var r = obj as ItSystem_DBMS;
                // After the is check r cannot be null, so the typed overload does the field
                // comparison.
                return this.Equals(r);
            }
        }

        public bool Equals(ItSystem_DBMS other)
        {
            // Every field must match; for example, two rows differing only in DbmsRevision are
            // unequal.
            return ItSystemCiId == other.ItSystemCiId
                && ItSystemRisId == other.ItSystemRisId
                && ItSystemName == other.ItSystemName
                && ItSystemOKII == other.ItSystemOKII
                && ItSystemStatus == other.ItSystemStatus
                && ItSystemEnvironmentType == other.ItSystemEnvironmentType
                && ItSystemCriticalityCategory == other.ItSystemCriticalityCategory
                && ItSystemEnvironment == other.ItSystemEnvironment
                && DbmsCiId == other.DbmsCiId
                && DbmsName == other.DbmsName
                && DbmsStatus == other.DbmsStatus
                && DbmsType == other.DbmsType
                && DbmsVersion == other.DbmsVersion && DbmsRevision == other.DbmsRevision
                && DbmsEnvironmentType == other.DbmsEnvironmentType;
        }

        public override int GetHashCode()
        {
            // The tuple holds exactly the fields Equals compares, keeping hash and equality
            // consistent; null strings are allowed.
            return (ItSystemCiId, ItSystemRisId, ItSystemName, ItSystemOKII, ItSystemStatus, ItSystemEnvironmentType, ItSystemCriticalityCategory, ItSystemEnvironment,
                DbmsCiId, DbmsName, DbmsStatus, DbmsType, DbmsVersion, DbmsRevision, DbmsEnvironmentType).GetHashCode();
        }
    }
}
