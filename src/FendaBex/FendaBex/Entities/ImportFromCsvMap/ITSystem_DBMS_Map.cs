/*
 * Tells CsvHelper how to fill ITSystem_DBMS from a CSV row. Each property accepts two headers, the
 * Russian export name or the property's own name, so a file can be read whether its header row
 * uses export names or property names. Headers ending in 1 feed the IT system fields and headers
 * ending in 2 feed the DBMS fields, which keeps apart columns that share a base name.
 */
using CsvHelper.Configuration;

namespace FendaBex.Entities.ImportFromCsvMap
{
    public class ITSystem_DBMS_Map : ClassMap<ITSystem_DBMS>
    {
        public ITSystem_DBMS_Map()
        {
            Map(i => i.ITSystemCiId).Name(new[] { "ID_КЕ_ИТ_система", "ITSystemCiId" });
            // Integer columns go through CustomIntConvert instead of CsvHelper's default int
            // parsing.
            Map(i => i.ITSystemRisId).Name(new[] { "РИС_ИД", "ITSystemRisId" }).TypeConverter<CustomIntConvert>();
            Map(i => i.ITSystemName).Name(new[] { "Наименование1", "ITSystemName" });
            Map(i => i.ITSystemOKII).Name(new[] { "ОКИИ", "ITSystemOKII" }).TypeConverter<CustomIntConvert>();
            Map(i => i.ITSystemStatus).Name(new[] { "Статус1", "ITSystemStatus" });
            Map(i => i.ITSystemEnvironmentType).Name(new[] { "Тип_Среды", "ITSystemEnvironmentType" });
            Map(i => i.ITSystemCriticalityCategory).Name(new[] { "Категория_критичности", "ITSystemCriticalityCategory" });
            Map(i => i.ITSystemEnvironment).Name(new[] { "Среда", "ITSystemEnvironment" });
            Map(i => i.DbmsCiId).Name(new[] { "ID_KE_СУБД", "DbmsCiId" });
            Map(i => i.DbmsName).Name(new[] { "Наименование2", "DbmsName" });
            Map(i => i.DbmsStatus).Name(new[] { "Статус2", "DbmsStatus" });
            Map(i => i.DbmsType).Name(new[] { "Тип_СУБД", "DbmsType" });
            Map(i => i.DbmsVersion).Name(new[] { "Версия_СУБД", "DbmsVersion" });
            Map(i => i.DbmsRevision).Name(new[] { "Редакция_СУБД", "DbmsRevision" });
            Map(i => i.DbmsEnvironmentType).Name(new[] { "Тип_Среды2", "DbmsEnvironmentType" });
        }
    }
}
