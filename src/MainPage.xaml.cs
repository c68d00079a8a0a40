/*
 * Tabbed main page whose tab bar gets a near-white background and black text.
 */
using Xamarin.Forms;

namespace Valraria
{
	public partial class MainPage : TabbedPage
	{
		public MainPage()
		{
			InitializeComponent();

			BarBackgroundColor = Color.FromHex("#FAFAFA");

			BarTextColor = Color.Black;
		}
    }
}
