/*
 * Defines an attribute, usable only on properties, that holds a display name for a table column,
 * set through its constructor.
 */
using System;

namespace FendaBex.Entities
{
    /// <summary>
    /// Отображаемое имя столбца таблицы
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnNameAttribute : Attribute
    {
        public string Name { get; set; }

        public ColumnNameAttribute(string name)
        {
            Name = name;
        }
    }
}
