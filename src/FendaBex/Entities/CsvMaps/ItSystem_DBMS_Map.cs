/*
 * Column map for ItSystem_DBMS rows, each pairing an IT system with a DBMS. Every property takes
 * the Russian export header or, failing that, its property name, and Map(..., true) reuses an
 * existing member map instead of adding a second one.
 */
using CsvHelper.Configuration;

namespace FendaBex.Entities.CsvMaps
{
    public class ItSystem_DBMS_Map:ClassMap<ItSystem_DBMS>
    {
        public ItSystem_DBMS_Map()
        {
            //IT-система
            Map(i => i.ItSystemCiId, true).Name("ID_КЕ_ИТ_система", "ItSystemCiId");
            // The two int columns are parsed by CustomIntConvert instead of CsvHelper's default
            // int conversion.
            Map(i => i.ItSystemRisId, true).Name("РИС_ИД", "ItSystemRisId").TypeConverter<CustomIntConvert>();
            Map(i => i.ItSystemName, true).Name("Наименование1", "ItSystemName");
            Map(i => i.ItSystemOKII, true).Name("ОКИИ", "ItSystemOKII").TypeConverter<CustomIntConvert>();
            Map(i => i.ItSystemStatus, true).Name("Статус1", "ItSystemStatus");
            Map(i => i.ItSystemEnvironmentType, true).Name("Тип_Среды", "ItSystemEnvironmentType");
            Map(i => i.ItSystemCriticalityCategory, true).Name("Категория_критичности", "ItSystemCriticalityCategory");
            Map(i => i.ItSystemEnvironment, true).Name("Среда", "ItSystemEnvironment");

            //DBMS
            Map(i => i.DbmsCiId, true).Name("ID_KE_СУБД", "DbmsCiId");
            Map(i => i.DbmsName, true).Name("Наименование2", "DbmsName");
            Map(i => i.DbmsStatus, true).Name("Статус2", "DbmsStatus");
            Map(i => i.DbmsType, true).Name("Тип_СУБД", "DbmsType");
            Map(i => i.DbmsVersion, true).Name("Версия_СУБД", "DbmsVersion");
            Map(i => i.DbmsRevision, true).Name("Редакция_СУБД", "DbmsRevision");
            // Headers must match the file text exactly; the DBMS environment column is told apart
            // from the system's by its 2 suffix.
            Map(i => i.DbmsEnvironmentType, true).Name("Тип_Среды2", "DbmsEnvironmentType");
        }
    }
}
