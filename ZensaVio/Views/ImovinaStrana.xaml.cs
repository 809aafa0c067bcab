/*
 * Page code-behind that builds its controls from XAML and binds them to a new ImovinaViewModel,
 * which it also keeps in a field.
 */
using ZensaVio.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.WindowsSpecific;

namespace ZensaVio.Views
{
    public partial class ImovinaStrana : ContentPage
    {
        ImovinaViewModel _viewModel;
        public ImovinaStrana()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so bindings declared in XAML resolve against this
            // one view-model instance.
            BindingContext = _viewModel = new ImovinaViewModel();
        }

        private void __InitComponentRuntime()
        {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(ImovinaStrana));
        }
    }
}
