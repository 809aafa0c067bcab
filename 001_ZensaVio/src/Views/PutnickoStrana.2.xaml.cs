using ZensaVio.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PutnickoStrana : ContentPage
    {
        public PutnickoStrana()
        {
            InitializeComponent();

            // Set after the bindings are built; the title and every button resolve their paths
            // against this view model.
            BindingContext = new PutnickoViewModel();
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
            layout.Children.Add(NapraviDugme("Kišobran", nameof(PutnickoViewModel.Kisobran)));

            Content = new ScrollView { Content = layout };
        }

        private static Button NapraviDugme(string tekst, string komanda)
        {
            var dugme = new Button { Text = tekst };
            // The path must name a command property on the view model.
            dugme.SetBinding(Button.CommandProperty, komanda);
            return dugme;
        }
    }
}
