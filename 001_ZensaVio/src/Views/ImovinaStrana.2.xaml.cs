using ZensaVio.ViewModels;
using ZensaVio.Views.Izvod;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.WindowsSpecific;

namespace ZensaVio.Views {
    public partial class ImovinaStrana : ContentPage {
        private void __InitComponentRuntime() {
            // Parses the XAML tied to this page type and builds its controls at runtime.
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof (ImovinaStrana));
        }
    }
}
