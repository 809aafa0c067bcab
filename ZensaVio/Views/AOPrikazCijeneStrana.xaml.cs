/*
 * Xamarin.Forms page that binds to its own view model and passes each appearance on to it.
 */
using ZensaVio.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AOPrikazCijeneStrana : ContentPage
    {
        AOPrikazCijeneViewModel viewModel;

        public AOPrikazCijeneStrana()
        {
            InitializeComponent();

            // The field and BindingContext hold the same instance, so OnAppearing reaches the
            // object the bindings read.
            BindingContext = viewModel = new AOPrikazCijeneViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewModel.OnAppearing();
        }
    }
}
