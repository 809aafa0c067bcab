using ZensaVio.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PocetnaStrana : ContentPage
    {
        private PocetnaViewModel pocetnaViewModel;

        public PocetnaStrana()
        {
            // BindingContext is set before InitializeComponent, so XAML bindings resolve against
            // this view model as soon as the page is built.
            pocetnaViewModel = new PocetnaViewModel();
            BindingContext = pocetnaViewModel;

            InitializeComponent();

           
            Shell.SetNavBarIsVisible(this, false); //pocetna stranica ne zeli da ima navbar

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs every time the page is shown, so the view model refreshes on each return to
            // this screen.
            pocetnaViewModel.OnAppearing();
        }


    }
}
