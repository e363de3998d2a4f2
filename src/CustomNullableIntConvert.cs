using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.TypeConversion;
using System.Linq;

namespace FendaBex
{
    public class CustomNullableIntConvert : DefaultTypeConverter
    {
        public override object ConvertFromString(string text, IReaderRow row, MemberMapData memberMapData)
        {

            return int.TryParse(string.Join("", text.Where(c => char.IsDigit(c))), out int number) ? number : 0;
        }         
    }
}
