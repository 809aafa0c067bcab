/*
 * Xamarin.Forms page whose layout comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views.Auto
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutoKaskoStrana : ContentPage
    {
        public AutoKaskoStrana()
        {
            // Builds the XAML-declared controls; named elements exist only afterwards.
            InitializeComponent();
        }
    }
}
