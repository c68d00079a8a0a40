// Stand-in for the phone that starts the app: prints what its screen shows, then picks each
// central named on the command line and prints the grid's rows.
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.DataGrid;

namespace Valraria.Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Platform.Init();
            var navigation = (NavigationPage)new App().MainPage;
            var tabs = (MainPage)navigation.RootPage;
            var picker = tabs.Children[0].FindByName<Picker>("pickerNivel");
            var grid = tabs.Children[0].FindByName<DataGrid>("dgniveles");
            Console.WriteLine(navigation.Title);
            Console.WriteLine("Tabs: " + string.Join(", ", tabs.Children.Select(page => page.Title)));
            Console.WriteLine(picker.Title + ": " + string.Join(", ", picker.Items));
            Print(grid);
            foreach (var central in args)
            {
                Console.WriteLine();
                Console.WriteLine(central);
                picker.SelectedIndex = picker.Items.IndexOf(central);
                Platform.Run();
                Print(grid);
            }
        }

        static void Print(DataGrid grid)
        {
            foreach (var row in grid.Children.OfType<Label>().GroupBy(Grid.GetRow))
                Console.WriteLine(string.Join(" | ", row.Select(cell => cell.Text)));
        }
    }
}
