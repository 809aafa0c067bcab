/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views.Imovina
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NormalStrana : ContentPage
    {
        public NormalStrana()
        {
            // Builds the XAML content; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
