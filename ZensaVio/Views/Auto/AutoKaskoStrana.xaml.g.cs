#pragma warning disable 1591

using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace ZensaVio.Views.Auto {
    
    
    public partial class AutoKaskoStrana : ContentPage {
        
        private void InitializeComponent() {
            object bijela;
            if (!Resources.TryGetValue("Bijela", out bijela))
                bijela = Application.Current.Resources["Bijela"];
            var white = (Color)bijela;
            var frameColor = Color.FromHex("#88101010");

            Label Heading(string text) => new Label {
                TextColor = white,
                Margin = new Thickness(10),
                Text = text,
                HorizontalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold,
                FontSize = 18
            };

            Label Item(string text) => new Label {
                TextColor = white,
                LineHeight = 1.1,
                Text = text,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontAttributes = FontAttributes.None,
                FontSize = 15
            };

            Grid Separator() => new Grid {
                BackgroundColor = Color.WhiteSmoke,
                HeightRequest = 1,
                Margin = new Thickness(12, 6)
            };

            Frame Card(params View[] children) {
                var stack = new StackLayout { Padding = new Thickness(20, 0, 20, 0) };
                foreach (var child in children)
                    stack.Children.Add(child);
                return new Frame {
                    BackgroundColor = frameColor,
                    CornerRadius = 10,
                    HasShadow = false,
                    Padding = new Thickness(0, 0, 0, 20),
                    Content = stack
                };
            }

            BackgroundImageSource = "razbacana_slova.jpg";
            Title = "Kasko osiguranje";

            var root = new Grid { RowSpacing = 0 };
            root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            root.RowDefinitions.Add(new RowDefinition());

            var imageFrame = new Frame {
                Padding = new Thickness(0),
                BorderColor = Color.Red,
                BackgroundColor = frameColor,
                CornerRadius = 10,
                Content = new Image {
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    Aspect = Aspect.AspectFit,
                    Source = "slika_autokasko.jpg"
                }
            };
            imageFrame.SetValue(ShadowEffect.ColorProperty, Color.White);
            imageFrame.SetValue(ShadowEffect.OffsetXProperty, -5d);
            imageFrame.SetValue(ShadowEffect.OffsetYProperty, -5d);
            imageFrame.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(10));

            var header = new Grid {
                Padding = new Thickness(20, 40, 20, 0),
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetRow(header, 0);
            header.Children.Add(imageFrame);
            root.Children.Add(header);

            var body = new StackLayout { Padding = new Thickness(15) };
            Grid.SetRow(body, 1);

            var introLabel = new Label {
                TextColor = white,
                Text = "Pored svih preventivnih mjera koje se poduzimaju, nagli rast drumskog saobraćaja, tempo života i sve veće potrebe za korištenjem motornih vozila uslovljavaju velike rizike i nažalost svaki dan ogromne štete.",
                FontSize = 18,
                HorizontalTextAlignment = TextAlignment.Center
            };
            introLabel.SetValue(ShadowEffect.OffsetXProperty, -5d);

            var introFrame = new Frame {
                Margin = new Thickness(0, 20, 0, 20),
                BackgroundColor = frameColor,
                CornerRadius = 10,
                HasShadow = false,
                Padding = new Thickness(20),
                Content = introLabel
            };
            Grid.SetRow(introFrame, 0);

            var intro = new Grid { Padding = new Thickness(20) };
            intro.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            intro.Children.Add(introFrame);
            body.Children.Add(intro);
            body.Children.Add(Separator());

            var sections = new StackLayout { Padding = new Thickness(10), Spacing = 35 };

            var risksHeading = Heading(" Bezbjedna vožnja uz policu KASKO OSIGURANJA MOTORNIH VOZILA");
            risksHeading.HorizontalTextAlignment = TextAlignment.Center;
            sections.Children.Add(Card(
                risksHeading,
                Separator(),
                Item("Osiguranik sa policom kasko osiguranja ima pravo naknade materijalne štete u i na vozilu u svim slučajevima, izuzev gdje je uzrok nezgode alkohol i vozač bez vozačke dozvole."),
                Item("Posjedovanjem police kasko osiguranja motornih vozila pokrivene su štete kod sljedećih osiguranih rizika:"),
                Item("  - saobraćajna nezgoda,"),
                Item("  - pad ili udar nekog predmeta i sl.,"),
                Item("  - požar, udar groma, eksplozija,"),
                Item("  - oluja, grad (tuča), snježna lavina, odron i sl.,"),
                Item("  - pad zračnih letjelica svih vrsta,"),
                Item("  - manifestacije i demonstracije,"),
                Item("  - zlonamjerni postupak ili obijest trećih lica.")));

            sections.Children.Add(Card(
                Heading("Pogodnosti koje nudimo našim osiguranicima"),
                Separator(),
                Item("  - za svaku godinu bez štete bonus od 10% do maksimalno 50%"),
                Item("  - porodični bonus od 10-30%"),
                Item("  - popust po osnovu osiguranja autoodgovornosti od 10-30%"),
                Item("  - popust na starost vozila 10-40%"),
                Item("  - popust za vojne invalide i invalide rada 10%")));

            sections.Children.Add(Card(
                Heading("Napomene osiguraniku"),
                Separator(),
                Item("  - Promjenom vlasništva nad vozilom ili promjenom prava korištenja vozila ugovor o kasko osiguranju prestaje 24-tog sata od dana kada novi vlasnik preuzima vozilo."),
                Item("  - Osiguranik ili ugovorač osiguranja premiju može platiti odmah ili na više jednakih rata po sporazumu."),
                Item("  - Osiguranik kasko osiguranje može platiti po manjoj cijeni ako ugovori određena učešća u šteti (franšiza)."),
                Item("  - Kod zaključivanja kasko osiguranja obavezno je napomenuti zastupniku osiguranja da navede u polici koje osobe osim Vas i članova Vaše obitelji mogu upravljati navedenim vozilom (suosigurana lica)."),
                Item("  - Ako se posebno ugovori i plati doplatak, u policu može biti uključen i rizik krađe, provalne krađe, utaje vozila, poplave, bujice i visoke vode."),
                Item("  - U slučaju ostvarenja rizika krađe, osiguravaču odmah po prijavi predati originalne ključeve vozila, potvrdu o vlasništvu vozila i potvrdu o registraciji vozila.")));

            var premiumHeading = Heading("Osnovica za obračun premije");
            premiumHeading.HorizontalTextAlignment = TextAlignment.Center;
            sections.Children.Add(Card(
                premiumHeading,
                Separator(),
                new Label {
                    TextColor = white,
                    Text = "Za utvrđivanje premije osiguranja mjerodavna je nabavna cijena tog vozila u trenutku zaključenja ugovora o osiguranju.",
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontAttributes = FontAttributes.None,
                    FontSize = 15
                }));

            var slogan = new Label {
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = white,
                Margin = new Thickness(10),
                FontSize = 18,
                Text = "Svako vozilo je skupo, NEOSIGURANO JE NAJSKUPLJE"
            };
            slogan.SetValue(ShadowEffect.ColorProperty, Color.Black);
            slogan.SetValue(ShadowEffect.OffsetXProperty, -5d);
            sections.Children.Add(slogan);

            body.Children.Add(sections);
            root.Children.Add(body);

            Content = new ScrollView { Content = root };
        }
    }
}
