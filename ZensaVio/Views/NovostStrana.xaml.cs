/*
 * Page for one id: it creates a view model from that id, makes it the binding context, and passes
 * each appearance of the page on to it.
 */
using ZensaVio.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace ZensaVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NovostStrana : ContentPage
    {
        NovostViewModel _viewModel;

        public NovostStrana(int id)
        {
            InitializeComponent();

            BindingContext = _viewModel = new NovostViewModel(id);
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Xamarin.Forms calls OnAppearing every time the page comes into view, so the view
            // model is notified on each return to the page as well as the first.
            _viewModel.OnAppearing();
        }
    }
}
