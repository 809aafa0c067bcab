/*
 * Xamarin.Forms page bound to a NezgodaViewModel created with the page.
 */
using ZensaVio.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NezgodaStrana : ContentPage
    {
        private NezgodaViewModel _viewModel;

        public NezgodaStrana()
        {
            InitializeComponent();

            // The field keeps a direct reference to the same instance the XAML bindings use.
            BindingContext = _viewModel = new NezgodaViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
