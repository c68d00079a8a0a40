using Valraria.Host;
using Xamarin.Forms;
using Xunit;

namespace Valraria.Tests
{
    public class AppTests
    {
        [Fact]
        public void OpensOnTheNivelesTabWithNoCentralPicked()
        {
            Platform.Init();
            var navigation = (NavigationPage)new App().MainPage;
            var tabs = (MainPage)navigation.RootPage;
            Assert.Equal(("VALRARIA", Color.FromHex("#0080FF")), (navigation.Title, navigation.BarBackgroundColor));
            Assert.Equal((Color.FromHex("#FAFAFA"), Color.Black), (tabs.BarBackgroundColor, tabs.BarTextColor));
            Assert.Equal("Niveles", Assert.Single(tabs.Children).Title);
            var picker = tabs.Children[0].FindByName<Picker>("pickerNivel");
            Assert.Equal((14, -1), (picker.Items.Count, picker.SelectedIndex));
        }
    }
}
