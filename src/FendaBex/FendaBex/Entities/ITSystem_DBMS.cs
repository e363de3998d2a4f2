/*
 * Plain record for one row pairing an IT system with a DBMS: eight IT system fields followed by
 * seven DBMS fields, filled from CSV through ITSystem_DBMS_Map and collected in
 * GeneralDatasets.ItSystemsAndDbmsList.
 */
using CsvHelper.Configuration;

namespace FendaBex.Entities
{
    public class ITSystem_DBMS
    {
        public string ITSystemCiId { get; set; }
        public int ITSystemRisId { get; set; }
        public string ITSystemName { get; set; }
        /// <summary>
        /// Like ITSystemRisId, this is read through CustomIntConvert in the map; the other fields
        /// stay raw strings.
        /// </summary>
        public int ITSystemOKII { get; set; }
        public string ITSystemStatus { get; set; }
        public string ITSystemEnvironmentType { get; set; }
        public string ITSystemCriticalityCategory { get; set; }
        public string ITSystemEnvironment { get; set; }
        public string DbmsCiId { get; set; }
        public string DbmsName { get; set; }
        public string DbmsStatus { get; set; }
        public string DbmsType { get; set; }
        public string DbmsVersion { get; set; }
        public string DbmsRevision { get; set; }
        public string DbmsEnvironmentType { get; set; }
    }
}
