/*
 * Backs a Xamarin.Forms page whose layout is defined in XAML compiled at build time.
 */
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views.Auto
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutoPaketiStrana : ContentPage
    {

        public AutoPaketiStrana()
        {
            // Loads the XAML layout; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
