using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views.Auto
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AsistencijaStrana : ContentPage
    {
        /// <summary>
        /// InitializeComponent builds the compiled XAML layout; controls are unavailable before it
        /// runs.
        /// </summary>
        public AsistencijaStrana() { InitializeComponent(); }
    }
}
