/*
 * A CsvHelper converter that keeps only the digit characters of a field and parses them, so
 * "RIS-42" gives 42. No digits, or too many digits for an int, gives 0.
 */
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.TypeConversion;
using System.Linq;

namespace FendaBex
{
    public class CustomIntConvert : DefaultTypeConverter
    {
        public override object ConvertFromString(string text, IReaderRow row, MemberMapData memberMapData)
        {
            int.TryParse(new string(text.Where(c => char.IsDigit(c)).ToArray()), out int d);
            return d;
        }
    }
}
