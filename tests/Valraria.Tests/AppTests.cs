/*
 * Runs the app on the stub host: each test calls Platform.Init, builds App and reaches the
 * MainPage tabs or the Niveles picker and grid. Fetching tests start the SensorLevel stub as a
 * separate dotnet process and point WebRequest.DefaultWebProxy at it, so requests sent through
 * that proxy reach the stub whatever host they name. After each pick, a test calls Platform.Run to
 * run the queued work, then reads the grid's ItemsSource as tuples.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Valraria.Host;
using Xamarin.Forms;
using Xamarin.Forms.DataGrid;
using Xunit;

namespace Valraria.Tests
{
    // One class, so that tests setting the platform, the proxy and the console never overlap.
    public class AppTests
    {
        static MainPage Open()
        {
            Platform.Init();
            return (MainPage)((NavigationPage)new App().MainPage).RootPage;
        }

        static (Picker, DataGrid) OpenNiveles()
        {
            var page = Open().Children[0];
            return (page.FindByName<Picker>("pickerNivel"), page.FindByName<DataGrid>("dgniveles"));
        }

        static Process StartServer()
        {
            // Binding port 0 lets the system pick a free loopback port, and stopping the listener
            // at once frees it for the server process to bind.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var endPoint = (IPEndPoint)listener.LocalEndpoint;
            listener.Stop();
            WebRequest.DefaultWebProxy = new WebProxy("http://" + endPoint);
            var server = Process.Start("dotnet", new[] { Path.Combine(AppContext.BaseDirectory, "SensorLevel.dll"), "--urls", "http://" + endPoint });
            // Tries to connect up to 100 times, 100 ms apart (about ten seconds); if no attempt
            // succeeds, the server is returned anyway.
            for (int i = 0; i < 100; i++, Thread.Sleep(100))
                try { new TcpClient().Connect(endPoint); break; } catch (SocketException) { }
            return server;
        }

        /// <summary>
        /// The cast throws unless the app set a List&lt;Niveles&gt;, and a null ItemsSource makes
        /// Select throw ArgumentNullException.
        /// </summary>
        static IEnumerable<(string, string, decimal)> Rows(DataGrid grid) =>
            ((List<Niveles>)grid.ItemsSource).Select(n => (n.Parametro, n.Hora, n.Nivel));

        static readonly (string, string, decimal)[] RioBlanco = { ("Embalse", "08:00", 412.35m), ("Caudal", "08:00", 18.7m) };

        [Fact]
        public void OpensOnTheNivelesTabWithNoCentralPicked()
        {
            var tabs = Open();
            var navigation = (NavigationPage)tabs.Parent;
            Assert.Equal(("VALRARIA", Color.FromHex("#0080FF")), (navigation.Title, navigation.BarBackgroundColor));
            Assert.Equal((Color.FromHex("#FAFAFA"), Color.Black), (tabs.BarBackgroundColor, tabs.BarTextColor));
            Assert.Equal("Niveles", Assert.Single(tabs.Children).Title);
            var picker = tabs.Children[0].FindByName<Picker>("pickerNivel");
            Assert.Equal((14, -1), (picker.Items.Count, picker.SelectedIndex));
        }

        [Fact]
        public void PickingACentralReplacesTheRowsWithItsReadings()
        {
            var (picker, grid) = OpenNiveles();
            var server = StartServer();
            try
            {
                picker.SelectedItem = "Rio Blanco";
                // ItemsSource stays null until Platform.Run runs the posted work.
                Assert.Null(grid.ItemsSource);
                Platform.Run();
                Assert.Equal(RioBlanco, Rows(grid));
                picker.SelectedItem = "Valdesia";
                Platform.Run();
                Assert.Equal(new[] { ("Embalse", "09:30", 145.02m) }, Rows(grid));
            }
            finally { server.Kill(); }
        }

        [Fact]
        public void AFailedFetchIsLoggedAndKeepsTheRows()
        {
            var (picker, grid) = OpenNiveles();
            var server = StartServer();
            try { picker.SelectedItem = "Rio Blanco"; Platform.Run(); }
            finally { server.Kill(); server.WaitForExit(); }
            var output = new StringWriter();
            // Captures what the app writes, so the failure message can be checked.
            Console.SetOut(output);
            picker.SelectedItem = "Valdesia";
            Platform.Run();
            Assert.Contains("Error fetching data", output.ToString());
            Assert.Equal(RioBlanco, Rows(grid));
        }
    }
}
