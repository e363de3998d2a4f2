/*
 * A CsvHelper map for IT system and DBMS rows. Each field accepts the Russian header or the
 * property name. The headers numbered 1 belong to the IT system and those numbered 2 to the DBMS,
 * including the second environment type column.
 */
namespace FendaBex.Entities.ImportFromCsvMap
{
    public class ItSystem_DBMS_Map : CsvHelper.Configuration.ClassMap<ItSystem_DBMS>
    {
        public ItSystem_DBMS_Map()
        {
            Map(i => i.ITSystemCiId).Name("ID_КЕ_ИТ_система", "ITSystemCiId");
            // RIS id and OKII go through CustomIntConvert, so non-digit characters are dropped and
            // an unparseable value becomes 0 rather than failing the row.
            Map(i => i.ITSystemRisId).Name("РИС_ИД", "ITSystemRisId").TypeConverter<CustomIntConvert>();
            Map(i => i.ITSystemName).Name("Наименование1", "ITSystemName");
            Map(i => i.ITSystemOKII).Name("ОКИИ", "ITSystemOKII").TypeConverter<CustomIntConvert>();
            Map(i => i.ITSystemStatus).Name("Статус1", "ITSystemStatus");
            Map(i => i.ITSystemEnvironmentType).Name("Тип_Среды", "ITSystemEnvironmentType");
            Map(i => i.ITSystemCriticalityCategory).Name("Категория_критичности", "ITSystemCriticalityCategory");
            Map(i => i.ITSystemEnvironment).Name("Среда", "ITSystemEnvironment");
            Map(i => i.DbmsCiId).Name("ID_KE_СУБД", "DbmsCiId");
            Map(i => i.DbmsName).Name("Наименование2", "DbmsName");
            Map(i => i.DbmsStatus).Name("Статус2", "DbmsStatus");
            Map(i => i.DbmsType).Name("Тип_СУБД", "DbmsType");
            Map(i => i.DbmsVersion).Name("Версия_СУБД", "DbmsVersion");
            Map(i => i.DbmsRevision).Name("Редакция_СУБД", "DbmsRevision");
            Map(i => i.DbmsEnvironmentType).Name("Тип_Среды2", "DbmsEnvironmentType");
            


        }
    }
}
