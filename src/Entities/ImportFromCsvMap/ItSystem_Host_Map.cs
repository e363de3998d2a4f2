namespace FendaBex.Entities.ImportFromCsvMap
{
    /// <summary>
    /// A CsvHelper map for IT system and host rows, with the IT system columns laid out as in the
    /// DBMS map. The headers numbered 1 belong to the IT system and those numbered 2 to the host.
    /// </summary>
    public class ItSystem_Host_Map : CsvHelper.Configuration.ClassMap<ItSystem_Host>
    {
        public ItSystem_Host_Map()
        {
            Map(i => i.ITSystemCiId).Name("ID_КЕ_ИТ_система", "ITSystemCiId");
            // These two fields keep only digits through CustomIntConvert and fall back to 0 when
            // no number can be read.
            Map(i => i.ITSystemRisId).Name("РИС_ИД","ITSystemRisId").TypeConverter<CustomIntConvert>();
            Map(i => i.ITSystemName).Name("Наименование1", "ITSystemName");
            Map(i => i.ITSystemOKII).Name("ОКИИ", "ITSystemOKII").TypeConverter<CustomIntConvert>();
            Map(i => i.ITSystemStatus).Name("Статус1", "ITSystemStatus");
            Map(i => i.ITSystemEnvironmentType).Name("Тип_Среды","ITSystemEnvironmentType");
            Map(i => i.ITSystemCriticalityCategory).Name("Категория_критичности","ITSystemCriticalityCategory");
            Map(i => i.ITSystemEnvironment).Name("Среда","ITSystemEnvironment");
            // The host side adds the operating system type and version columns after its name and
            // status.
            Map(i => i.HostCiId).Name("ID_KE_Хост_ОС","HostCiId"); 
            Map(i => i.HostName).Name("Наименование2","HostName");
            Map(i => i.HostStatus).Name("Статус2","HostStatus");
            Map(i => i.HostOperationSystemType).Name("Тип_ОС","HostOperationSystemType");
            Map(i => i.HostOperationSystemVersion).Name("Версия_ОС","HostOperationSystemVersion");



        }
    }
}
