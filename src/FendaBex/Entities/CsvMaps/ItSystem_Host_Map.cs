/*
 * Column map for ItSystem_Host rows linking an IT system to an OS host. Each property is read from
 * its Russian export header or from a header equal to the property name.
 */
using CsvHelper.Configuration;

namespace FendaBex.Entities.CsvMaps
{
    public class ItSystem_Host_Map:ClassMap<ItSystem_Host>
    {
        public ItSystem_Host_Map()
        {
            //IT-система
            Map(i => i.ItSystemCiId, true).Name("ID_КЕ_ИТ_система", "ItSystemCiId");
            Map(i => i.ItSystemRisId, true).Name("РИС_ИД", "ItSystemRisId").TypeConverter<CustomIntConvert>();
            Map(i => i.ItSystemName, true).Name("Наименование1", "ItSystemName");
            // RIS ID and OKII land in int properties, so their text goes through CustomIntConvert
            // rather than the default converter.
            Map(i => i.ItSystemOkii, true).Name("ОКИИ", "ItSystemOkii").TypeConverter<CustomIntConvert>();
            Map(i => i.ItSystemStatus, true).Name("Статус1", "ItSystemStatus");
            Map(i => i.ItSystemEnvironmentType, true).Name("Тип_Среды", "ItSystemEnvironmentType");
            Map(i => i.ItSystemCriticalityCategory, true).Name("Категория_критичности", "ItSystemCriticalityCategory");
            Map(i => i.ItSystemEnvironment, true).Name("Среда", "ItSystemEnvironment");

            //Host
            Map(i => i.HostCiId, true).Name("ID_KE_Хост_ОС", "HostCiId");
            // Columns with suffix 2 belong to the host and columns with suffix 1 to the IT system.
            Map(i => i.HostName, true).Name("Наименование2", "HostName");
            Map(i => i.HostStatus, true).Name("Статус2", "HostStatus");
            Map(i => i.HostOperationSystemType, true).Name("Тип_ОС", "HostOperationSystemType");
            Map(i => i.HostOperationSystemVersion, true).Name("Версия_ОС", "HostOperationSystemVersion");
        }
    }
}
