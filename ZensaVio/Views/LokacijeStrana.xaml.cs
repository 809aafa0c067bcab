/*
 * Page that builds its view model with a reference to itself, uses it as the binding context, and
 * forwards each appearance to it.
 */
using ZensaVio.Services;
using ZensaVio.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Location = Xamarin.Essentials.Location;

namespace ZensaVio.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LokacijeStrana : ContentPage
    {
        LokacijeViewModel lokacijeViewModel;
        public Location trenutnaLokacija { get; set; }

        public LokacijeStrana()
        {
            // The binding context is set before InitializeComponent, so bindings declared in XAML
            // resolve against the view model as soon as they are created.
            BindingContext = lokacijeViewModel = new LokacijeViewModel(this);

            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            lokacijeViewModel.OnAppearing();
        }

        void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
        }
    }
}
