/*
 * Plain record for one row pairing an IT system with an operating-system host; its eight IT system
 * fields match ITSystem_DBMS, and rows are filled via ITSystem_Host_MapByName into
 * GeneralDatasets.ItSystemsAndHostsList.
 */
namespace FendaBex.Entities
{
    public class ITSystem_Host
    {
        /// <summary>
        /// The only property in this class with a header attribute; ITSystem_Host_MapByName also
        /// names this column itself.
        /// </summary>
        [ColumnName("КЕ ИД")]
        public string ITSystemCiId { get; set; }
        public int ITSystemRisId { get; set; }
        public string ITSystemName { get; set; }
        public int ITSystemOKII { get; set; }
        public string ITSystemStatus { get; set; }
        public string ITSystemEnvironmentType { get; set; }
        public string ITSystemCriticalityCategory { get; set; }
        public string ITSystemEnvironment { get; set; }
        public string HostCiId { get; set; }
        public string HostName { get; set; }
        public string HostStatus { get; set; }
        public string HostOperationSystemType { get; set; }
        public string HostOperationSystemVersion { get; set; }
    }
}
