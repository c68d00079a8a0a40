/*
 * Builds the app's root page, a navigation page with a blue bar and a title that wraps the tabbed
 * main page. The start, sleep and resume hooks do nothing.
 */
using Xamarin.Forms;

namespace Valraria
{
    public partial class App : Application
    {
        public App ()
        {
            InitializeComponent();

            MainPage = new NavigationPage(new MainPage())
            {
                BarBackgroundColor = Color.FromHex("#0080FF"),
                Title = "VALRARIA"
            };
        }

        protected override void OnStart ()
        {
        }

        protected override void OnSleep ()
        {
        }

        protected override void OnResume ()
        {
        }
    }
}
