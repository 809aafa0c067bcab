/*
 * XAML page code-behind that creates its own view model, binds it, and notifies it each time the
 * page appears.
 */
using ZensaVio.ViewModels;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]	
    public partial class ZdravljeStrana : ContentPage
    {
        private ZdravljeViewModel _viewModel;

        public ZdravljeStrana()
        {
            InitializeComponent();
            // The field keeps the same instance, so OnAppearing reaches it without casting
            // BindingContext.
            BindingContext = _viewModel = new ZdravljeViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }

    }
}
