using ZensaVio.ViewModels;
using Xamarin.Forms;

namespace ZensaVio.Views
{
    public partial class ImovinaStrana : ContentPage
    {
        ImovinaViewModel _viewModel;
        public ImovinaStrana()
        {
            // InitializeComponent must run first so XAML bindings exist before BindingContext
            // assignment.
            InitializeComponent();
            // Field keeps the view model reachable from code-behind after binding.
            BindingContext = _viewModel = new ImovinaViewModel();
        }
    }
}
