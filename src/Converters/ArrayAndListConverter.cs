/*
 * Static helpers that turn comma-separated number strings into int arrays or lists, and sequences
 * of objects into DataTables. Parsing removes spaces, rejects any other character except digits
 * and commas, splits on commas and drops duplicate entries. The list variants reuse
 * StringToListOfStrings and turn any failure into null, while StringToArrayOfInt throws instead.
 * The two ConvertToDataTable overloads differ in how they read columns: from dictionary keys of
 * dynamic items, or from the properties of T.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;

namespace FendaBex.Converters
{
    public static class ArrayAndListConverter
    {
        /// <summary>
        /// Преобразует строку вида "1,2,3,4,5" в массив int.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int[] StringToArrayOfInt(string str)
        {
            // Null or empty input gives null, not an empty array.
            if (str == null || str == "") { return null; }

            // Only ordinary spaces are removed, so "1, 2" passes the check below, but tabs or
            // other whitespace are rejected.
            var strReplaced = str.Replace(" ", "");

            for (int i = 0; i < strReplaced.Length; i++)
            {
                // A minus sign is not allowed, so negative numbers can never be entered.
                if (!(strReplaced[i] == '1' || strReplaced[i] == '2' || strReplaced[i] == '3' || strReplaced[i] == '4' || strReplaced[i] == '5' || strReplaced[i] == '6' || strReplaced[i] == '7' || strReplaced[i] == '8' || strReplaced[i] == '9' || strReplaced[i] == '0' || strReplaced[i] == ','))
                {
                    throw new Exception("В строках фильтров допускаются только числа. Используйте в качестве разделителя запятую, если нужно несколько чисел-фильтров.");
                }
            }

            // For example, "3,1,3" gives ["3","1"] and then [3,1]. An empty segment, as in "1,,2",
            // stays as "" and makes int.Parse throw, as does a number too large for int.
            var arrayOfStrings = strReplaced.Split(',').Distinct().ToArray();
            int[] arrayOfInt = new int[arrayOfStrings.Length];

            for (int i = 0; i < arrayOfStrings.Count(); i++)
            {
                arrayOfInt[i] = int.Parse(arrayOfStrings[i]);
            }

            return arrayOfInt;
        }

        /// <summary>
        /// Преобразует строку вида "1,2,3,4,5" в List<int>.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static List<int> StringToListOfInt(string str)
        {
            if (str == null || str == "") { return null; }


            // The throw from StringToListOfStrings for a disallowed character is caught below and
            // becomes a null result.
            List<string> testList = new List<string>();// для отлова исключений при неправильном вводе
            try
            {
                testList = StringToListOfStrings(str);
            }
            catch (Exception)
            {
                return null;
            }
            List<int> listOfInt = new List<int>();
            foreach (var item in testList)
            {
                // A single element that does not parse makes the whole result null, not a partial
                // list. For example, "1,,2" splits to "1", "" and "2", and the "" fails here.
                if (!int.TryParse(item, out int number)) { return null; }
                listOfInt.Add(number);
            }

            return listOfInt;
        }

        /// <summary>
        /// Преобразует строку вида "1,2,3,4,5" в List<int?>.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static List<int?> StringToListOfNullableInt(string str)
        {
            if (str == null || str == "") { return null; }


            List<string> testList = new List<string>();// для отлова исключений при неправильном вводе
            try
            {
                testList = StringToListOfStrings(str);
            }
            catch (Exception)
            {
                return null;
            }
            List<int?> listOfInt = new List<int?>();
            foreach (var item in testList)
            {
                // The values added are never null, even though the element type allows it.
                if (!int.TryParse(item, out int number)) { return null; }
                listOfInt.Add(number);
            }

            return listOfInt;
        }

        public static List<string> StringToListOfStrings(string str)
        {
            // Null or empty input gives null before any validation runs.
            if (string.IsNullOrEmpty(str)) { return null; }

             
                var strReplaced = str.Replace(" ", "");
            for (int i = 0; i < strReplaced.Length; i++)
                {
                    if (!(strReplaced[i] == '1' || strReplaced[i] == '2' || strReplaced[i] == '3' || strReplaced[i] == '4' || strReplaced[i] == '5' || strReplaced[i] == '6' || strReplaced[i] == '7' || strReplaced[i] == '8' || strReplaced[i] == '9' || strReplaced[i] == '0' || strReplaced[i] == ','))
                    {
                        throw new Exception("В строках фильтров допускаются только числа. Используйте в качестве разделителя запятую, если нужно несколько чисел-фильтров.");
                    }
                }

                // The strings are returned unparsed, so an empty segment can remain in the list.
                return strReplaced.Split(',').Distinct().ToList();
          

        
        }


        /// <summary>
        /// Конвертирует лист упорядоченных объектов в datatable
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public static DataTable ConvertToDataTable(this IEnumerable<dynamic> items)
        {
            // The sequence is read once into an array; with no items the result is null rather
            // than an empty table.
            var data = items.ToArray();
            if (data.Count() == 0) return null;

            var dt = new DataTable();
            // Columns come only from the first item's keys and have the default string type. Each
            // later item's values are added by position, so its keys must follow the same order.
            foreach (var key in ((IDictionary<string, object>)data[0]).Keys)
            {
                dt.Columns.Add(key);
            }
            foreach (var d in data)
            {
                dt.Rows.Add(((IDictionary<string, object>)d).Values.ToArray());
            }
            return dt;
        }




        public static DataTable ConvertToDataTable<T>(this IList<T> list)
        {
            // Properties are taken from the static type T, not from each item's runtime type. An
            // empty list still yields a table with columns, unlike the dynamic overload.
            PropertyDescriptorCollection propertyDescriptors =
                TypeDescriptor.GetProperties(typeof(T));
            DataTable table = new DataTable();
            foreach (PropertyDescriptor prop in propertyDescriptors)
                table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
            foreach (T item in list)
            {
                DataRow row = table.NewRow();
                foreach (PropertyDescriptor prop in propertyDescriptors)
                    row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;
                table.Rows.Add(row);
            }
            return table;
        }

    }
}
