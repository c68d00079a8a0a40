// Stand-in for the Xamarin.Forms.DataGrid package, which is not served here: a Grid whose first
// row holds the columns' titles and each further row one item of ItemsSource, as Labels.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Xamarin.Forms.DataGrid
{
    public class DataGridColumn
    {
        public string Title { get; set; }
        public string PropertyName { get; set; }
        public string StringFormat { get; set; } = "{0}";
    }

    public class PaletteCollection : List<Color> { }

    public class DataGrid : Grid
    {
        IEnumerable itemsSource;

        public DataGrid() => Columns.CollectionChanged += (sender, e) => Build();

        /// <summary>
        /// Selection, colors, font sizes and the row palette are only stored in this stub, whereas
        /// the package applies them when drawing.
        /// </summary>
        public bool SelectionEnabled { get; set; }
        public Color BorderColor { get; set; }
        public Color HeaderBackground { get; set; }
        public double HeaderFontSize { get; set; }
        public double FontSize { get; set; }
        public Color HeaderTextColor { get; set; }
        public ObservableCollection<DataGridColumn> Columns { get; } = new ObservableCollection<DataGridColumn>();
        public PaletteCollection RowsBackgroundColorPalette { get; set; }
        public IEnumerable ItemsSource { get => itemsSource; set { itemsSource = value; Build(); } }

        void Build()
        {
            Children.Clear();
            AddRow(0, Columns.Select(c => c.Title));
            int row = 0;
            foreach (var item in itemsSource ?? new object[0])
                AddRow(++row, Columns.Select(c => string.Format(c.StringFormat, item.GetType().GetProperty(c.PropertyName).GetValue(item))));
        }

        void AddRow(int row, IEnumerable<string> cells)
        {
            int column = 0;
            foreach (var text in cells)
                Children.Add(new Label { Text = text }, column++, row);
        }
    }
}
