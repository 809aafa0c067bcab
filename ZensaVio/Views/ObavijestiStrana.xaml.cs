/*
 * Xamarin.Forms page that builds one view model, binds it as its data context and passes each
 * appearance on to it.
 */
namespace ZensaVio.Views
{
    using ZensaVio.ViewModels;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ObavijestiStrana : ContentPage
    {
        ObavijestiViewModel _viewModel;
        public ObavijestiStrana()
        {
            InitializeComponent();

            // The field and BindingContext hold the same instance, so OnAppearing reaches the
            // bound view model.
            BindingContext = _viewModel = new ObavijestiViewModel();

        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs after the base handler on every appearance, not only the first.
            _viewModel.OnAppearing();
        }

    }
}
