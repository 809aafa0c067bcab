/*
 * Code-behind for a Xamarin.Forms page that loads its XAML layout and binds it to a new
 * ZivotViewModel.
 */
using Xamarin.Forms.Xaml;
namespace ZensaVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZivotStrana : Xamarin.Forms.ContentPage
    {
        private ZensaVio.ViewModels.ZivotViewModel _viewModel;
        public ZivotStrana ()
        {
            InitializeComponent ();

            // Storing the view model in a field as well lets page code use it without casting
            // BindingContext.
            BindingContext = _viewModel = new ZensaVio.ViewModels.ZivotViewModel();
        }
    }
}
