/*
 * Tells CsvHelper how to fill ITSystem_Host by header name, with the same two-name pattern as
 * ITSystem_DBMS_Map: the Russian export header or the property name. Its first eight mappings
 * repeat that map's IT system columns exactly, so a change to one of those headers has to be made
 * in both maps.
 */
using CsvHelper.Configuration;

namespace FendaBex.Entities.ImportFromCsvMap
{
    public class ITSystem_Host_MapByName : ClassMap<ITSystem_Host>
    {
        public ITSystem_Host_MapByName()
        {
            Map(i => i.ITSystemCiId).Name(new[] { "ID_КЕ_ИТ_система", "ITSystemCiId" });
            Map(i => i.ITSystemRisId).Name(new[] { "РИС_ИД", "ITSystemRisId" }).TypeConverter<CustomIntConvert>();
            Map(i => i.ITSystemName).Name(new[] { "Наименование1", "ITSystemName" });
            Map(i => i.ITSystemOKII).Name(new[] { "ОКИИ", "ITSystemOKII" }).TypeConverter<CustomIntConvert>();
            Map(i => i.ITSystemStatus).Name(new[] { "Статус1", "ITSystemStatus" });
            Map(i => i.ITSystemEnvironmentType).Name(new[] { "Тип_Среды", "ITSystemEnvironmentType" });
            Map(i => i.ITSystemCriticalityCategory).Name(new[] { "Категория_критичности", "ITSystemCriticalityCategory" });
            Map(i => i.ITSystemEnvironment).Name(new[] { "Среда", "ITSystemEnvironment" });
            Map(i => i.HostCiId).Name(new[] { "ID_KE_Хост_ОС", "HostCiId" });
            // Наименование2 and Статус2 also appear in the DBMS map, where they fill DbmsName and
            // DbmsStatus; which entity a row becomes depends on the map used to read it, not on
            // these headers.
            Map(i => i.HostName).Name(new[] { "Наименование2", "HostName" });
            Map(i => i.HostStatus).Name(new[] { "Статус2", "HostStatus" });
            Map(i => i.HostOperationSystemType).Name(new[] { "Тип_ОС", "HostOperationSystemType" });
            Map(i => i.HostOperationSystemVersion).Name(new[] { "Версия_ОС", "HostOperationSystemVersion" });
        }
    }
}
