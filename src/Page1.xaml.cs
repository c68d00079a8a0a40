/*
 * Shows sensor level readings for the central chosen in a picker. Each selection change starts a
 * fetch from the levels API that is not awaited, and the JSON array it returns becomes a list of
 * Niveles bound to the grid. Responses for earlier picks can still be arriving after the user
 * picks again, so the central check keeps a slow older reply from overwriting the grid for a newer
 * choice.
 */
using System;
using System.Net;
using System.Collections.Generic;
using Xamarin.Forms;
using System.IO;
using Newtonsoft.Json;
using Xamarin.Forms.Xaml;


namespace Valraria
{ 

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Page1 : ContentPage
    {
        public Page1()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Fetches one central's readings without blocking the caller; once the whole response is
        /// read, replaces every grid row if that central is still picked.
        /// </summary>
        public async void getjson(string central)
        {
            try
            {
                WebRequest webRequest = WebRequest.Create("http://srt.levels.example/API/SensorLevel?central=" + central);
                webRequest.ContentType = "application/json";
                webRequest.Method = "GET";
                using (HttpWebResponse httpWebResponse = await webRequest.GetResponseAsync() as HttpWebResponse)
                {
                    // Status codes that GetResponseAsync does not throw for are only logged, leaving
                    // the grid unchanged.
                    if (httpWebResponse.StatusCode != HttpStatusCode.OK)
                    {
                        Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", httpWebResponse.StatusCode);

                    }
                    else
                    {
                        using (StreamReader stream = new StreamReader(httpWebResponse.GetResponseStream()))
                        {
                            var json = await stream.ReadToEndAsync();
                            var deserialized = JsonConvert.DeserializeObject<List<Niveles>>(json);
                            if (pickerNivel.SelectedItem as string == central)
                                dgniveles.ItemsSource = deserialized;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged, and the grid keeps its rows. This includes a status
                // that GetResponseAsync throws as a WebException, a network error and JSON that
                // does not parse.
                Console.Out.WriteLine("Error fetching data. Server returned status code: {0}", ex.Message);
            }
        }

        private void pickerNivel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection leaves SelectedItem null, and then ToString throws here before
            // any request is made.
            getjson(pickerNivel.SelectedItem.ToString());
        }
    }
}
