/*
 * Xamarin.Forms page whose XAML-built controls bind to a new AutoViewModel created for each page.
 */
using ZensaVio.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutoStrana : ContentPage
    {
        public AutoStrana()
        {
            InitializeComponent();
            // Each page gets its own view model, so pages do not share its state.
            BindingContext = new AutoViewModel();
        }
    }
}
