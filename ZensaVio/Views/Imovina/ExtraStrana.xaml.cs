/*
 * Code-behind for a Xamarin.Forms page whose layout is defined in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views.Imovina
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExtraStrana : ContentPage
    {
        public ExtraStrana()
        {
            // Builds the controls declared in XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
