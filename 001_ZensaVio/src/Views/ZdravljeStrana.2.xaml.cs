using ZensaVio.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZdravljeStrana : ContentPage
    {
        public ZdravljeStrana()
        {
            // Builds the XAML tree, including the ZdravljeViewModel instance all bindings use.
            InitializeComponent();
        }
    }
}
