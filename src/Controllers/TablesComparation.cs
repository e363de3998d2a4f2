using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace FendaBex.Controllers
{
    /// <summary>
    /// Окно сравнения загруженной выгрузки с выбранным файлом
    /// </summary>
    /// <typeparam name="T">Сущность выгрузки (сравнивается её Equals)</typeparam>
    public class TablesComparation<T> : Window
    {
        public TablesComparation(List<T> currentTable, List<T> comparedTable)
        {
            // Незагруженная выгрузка (отмена загрузки) считается пустой
            currentTable = currentTable ?? new List<T>();
            comparedTable = comparedTable ?? new List<T>();

            Grid grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition());
            grid.RowDefinitions.Add(new RowDefinition());
            AddTable(grid, 0, "Нет в выбранном файле", currentTable.Where(i => !comparedTable.Contains(i)).ToList());
            AddTable(grid, 1, "Нет в загруженной выгрузке", comparedTable.Where(i => !currentTable.Contains(i)).ToList());

            Title = "Сравнение выгрузок";
            Height = 600;
            Width = 1000;
            Content = grid;
            Show();
        }

        /// <summary>
        /// Добавляет в строку row таблицу строк rows с заголовком и числом строк
        /// </summary>
        private static void AddTable(Grid grid, int row, string header, List<T> rows)
        {
            DockPanel panel = new DockPanel { Margin = new Thickness(5) };
            TextBlock title = new TextBlock { Text = header + ". Строк: " + rows.Count, Margin = new Thickness(0, 0, 0, 5) };
            DockPanel.SetDock(title, Dock.Top);
            panel.Children.Add(title);
            panel.Children.Add(new DataGrid { ItemsSource = rows, IsReadOnly = true });
            Grid.SetRow(panel, row);
            grid.Children.Add(panel);
        }
    }
}
