/*
 * Builds the page's compiled XAML layout, then binds it to a freshly created KontaktViewModel.
 */
using ZensaVio.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KontaktStrana : ContentPage
    {
        KontaktViewModel kontaktViewModel;

        public KontaktStrana()
        {
            InitializeComponent();

            // The field and the bindings share this one instance.
            BindingContext = kontaktViewModel = new KontaktViewModel();
        }
    }
}
