/*
 * Builds a scrolling column of buttons in code, each bound by property name to a command on the
 * page's view model, plus one button that opens the phone dialer.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using ZensaVio.ViewModels;

namespace ZensaVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PutnickoStrana : ContentPage
    {
        PutnickoViewModel _viewModel;

        public PutnickoStrana()
        {
            InitializeComponent();

            // Set after the bindings are built; the title and every button resolve their paths
            // against this view model. The page keeps its own view model, which also serves as
            // the binding source for the XAML.
            BindingContext = _viewModel = new PutnickoViewModel();
        }

        void Button_Clicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Both catch blocks swallow errors, so a device without a dialer does nothing on
                // tap.
                PhoneDialer.Open("+38760000000");
            }
            catch (FeatureNotSupportedException)
            {
                // Phone Dialer is not supported on this device.
            }
            catch (Exception)
            {
                // Other error has occurred.
            }
        }

        private void InitializeComponent()
        {
            this.SetBinding(Page.TitleProperty, nameof(PutnickoViewModel.Title));

            var layout = new StackLayout
            {
                Padding = new Thickness(20),
                Spacing = 10
            };

            layout.Children.Add(NapraviDugme("Individualna, porodična i grupna polica", nameof(PutnickoViewModel.IndividualnaPorodicnaGrupnaPolica)));
            layout.Children.Add(NapraviDugme("Individualna tromjesečna polica", nameof(PutnickoViewModel.IndividualnaTromjesecnaPolica)));
            layout.Children.Add(NapraviDugme("Godišnja individualna i porodična polica", nameof(PutnickoViewModel.GodisnjaIndividualnaPorodicnaPolica)));
            layout.Children.Add(NapraviDugme("Godišnja individualna i porodična polica - region", nameof(PutnickoViewModel.GodisnjaIndividualnaPorodicnaPolicaRegion)));
            layout.Children.Add(NapraviDugme("Porodična polica 15 dana", nameof(PutnickoViewModel.PorodicnaPolica15Dana)));
            layout.Children.Add(NapraviDugme("Polica za osobe od 70 do 80 godina", nameof(PutnickoViewModel.PolicaZaOsobe7080Godina)));
            layout.Children.Add(NapraviDugme("Kišobran", nameof(PutnickoViewModel.Kisobran)));

            var poziv = new Button { Text = "Pozovi" };
            poziv.Clicked += Button_Clicked;
            layout.Children.Add(poziv);

            Content = new ScrollView { Content = layout };
        }

        private static Button NapraviDugme(string tekst, string komanda)
        {
            var dugme = new Button { Text = tekst };
            // The path names a view model property; the button inherits the page's BindingContext
            // through the layout.
            dugme.SetBinding(Button.CommandProperty, komanda);
            return dugme;
        }
    }
}
