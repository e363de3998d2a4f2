/*
 * A window lists the available integer filters, preselects those current filters that are still
 * available, and on OK copies the selection into SelectedFilters and sets DialogResult to true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace FendaBex.Windows
{
    /// <summary>
    /// Окно выбора фильтров из доступных значений
    /// </summary>
    public partial class FiltersSelection : Window
    {
        public List<int> SelectedFilters { get; private set; }

        public FiltersSelection(List<int> currentFilters, List<int> availableFilters)
        {
            InitializeComponent();

            Filters_ListBox.ItemsSource = availableFilters;
            if (currentFilters != null)
            {
                // Current filters missing from the available list are skipped, because the list
                // box offers no item for them to select.
                foreach (int filter in currentFilters.Where(f => availableFilters.Contains(f)))
                {
                    Filters_ListBox.SelectedItems.Add(filter);
                }
            }
        }

        /// <summary>
        /// SelectedFilters stays null unless this handler runs, so callers should read it only
        /// after a true DialogResult.
        /// </summary>
        private void Ok_Button_Click(object sender, RoutedEventArgs e)
        {
            SelectedFilters = Filters_ListBox.SelectedItems.Cast<int>().ToList();
            DialogResult = true;
        }
    }
}
