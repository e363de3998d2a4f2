using System.Collections.Generic;

namespace FendaBex
{
    /// <summary>
    /// Общие настройки приложения
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Рабочая директория с выгрузками
        /// </summary>
        public static string WorkingDirectory { get; set; }

        /// <summary>
        /// Выгрузки ЦСПП
        /// </summary>
        public enum CsppUnloadFiles
        {
            ItSystem_Host,
            Host_Server,
            ItSystem_Dbms,
            Server_Rack,
            Rack_DataCenter,
            Server_NetworkHardware
        }

        /// <summary>
        /// Имена файлов выгрузок по умолчанию
        /// </summary>
        public static Dictionary<CsppUnloadFiles, string> CsppUnloadDefaulFileName = new Dictionary<CsppUnloadFiles, string>
        {
            { CsppUnloadFiles.ItSystem_Host, "03.csv" },
            { CsppUnloadFiles.Host_Server, "04.csv" },
            { CsppUnloadFiles.ItSystem_Dbms, "07.csv" },
            { CsppUnloadFiles.Server_Rack, "08.csv" },
            { CsppUnloadFiles.Rack_DataCenter, "09.csv" },
            { CsppUnloadFiles.Server_NetworkHardware, "10.csv" }
        };
    }
}
