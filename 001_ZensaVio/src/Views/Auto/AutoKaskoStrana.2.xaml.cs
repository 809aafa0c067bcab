using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views.Auto
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutoKaskoStrana : ContentPage
    {

        public AutoKaskoStrana()
        {
            // InitializeComponent builds the compiled XAML layout; named elements are null before
            // it runs.
            InitializeComponent();
        }

    }
}
