/*
 * Builds the home page entirely in code: a five-row, three-column grid with a logo header on top
 * and nine tappable tiles below. The constructor creates a view model and uses it as the binding
 * context, so the tile bindings resolve against it. Each tile is a stack of frame, icon, caption
 * and transparent button in one cell, with the button bound to a view-model command. Every
 * appearance of the page is passed on to the view model.
 */
using ZensaVio.ViewModels;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PocetnaStrana : ContentPage
    {
        /// <summary>
        /// Created once per page instance; the same object serves as binding context and receives
        /// every OnAppearing call.
        /// </summary>
        private PocetnaViewModel pocetnaViewModel;

        public PocetnaStrana()
        {
            // Children added in InitializeComponent inherit this context, which their FontSize and
            // Command bindings read from.
            pocetnaViewModel = new PocetnaViewModel();
            BindingContext = pocetnaViewModel;

            InitializeComponent();

           
            Shell.SetNavBarIsVisible(this, false); //pocetna stranica ne zeli da ima navbar

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs after the base call on each appearance, not only the first.
            pocetnaViewModel.OnAppearing();
        }

        /// <summary>
        /// Star weights sum to 1.0 (0.40 + 3 × 0.18 + 0.06), so the header gets 40% of the grid
        /// height and each tile row 18%. The bottom margin is 40 on iOS, 20 on Android and zero
        /// elsewhere.
        /// </summary>
        private void InitializeComponent()
        {
            Title = "Zlatna-Polisa";
            Shell.SetNavBarHasShadow(this, false);
            BackgroundImageSource = "razbacana_slova.jpg";
            NavigationPage.SetHasNavigationBar(this, false);
            Shell.SetPresentationMode(this, PresentationMode.Animated);

            Color bijela = (Color)Application.Current.Resources["Bijela"];

            Thickness gridMargin = default(Thickness);
            if (Device.RuntimePlatform == Device.iOS)
                gridMargin = new Thickness(20, 0, 20, 40);
            else if (Device.RuntimePlatform == Device.Android)
                gridMargin = new Thickness(20, 0, 20, 20);

            var grid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 2,
                ColumnSpacing = 2,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                Padding = new Thickness(0, 10, 0, 20),
                Margin = gridMargin
            };

            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.40, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.18, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.18, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.18, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.06, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.33, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.33, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.33, GridUnitType.Star) });

            var header = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 20, 0, 0)
            };
            Grid.SetRow(header, 0);
            Grid.SetColumn(header, 0);
            Grid.SetColumnSpan(header, 3);

            header.Children.Add(new Image
            {
                Source = "SO_Logo2",
                WidthRequest = 130,
                VerticalOptions = LayoutOptions.Start
            });
            header.Children.Add(CreateHeaderLabel("ZLATNA", new Thickness(0), 5, bijela));
            header.Children.Add(CreateHeaderLabel("POLISA", new Thickness(0, -10, 0, 0), 2, bijela));
            grid.Children.Add(header);

            AddTile(grid, 1, 0, new CornerRadius(75, 0, 0, 0), "i_pocetna_auto.png", bijela, "Auto", "OtvoriAuto", bijela);
            AddTile(grid, 1, 1, new CornerRadius(0, 0, 0, 0), "i_pocetna_imovina.png", bijela, "Imovina", "OtvoriImovinu", bijela);
            AddTile(grid, 1, 2, new CornerRadius(0, 15, 0, 0), "i_pocetna_putnicko.png", bijela, "Putničko", "OtvoriPutnicko", bijela);
            AddTile(grid, 2, 0, new CornerRadius(0, 0, 0, 0), "i_pocetna_zivot.png", bijela, "Život", "OtvoriZivot", bijela);
            AddTile(grid, 2, 1, new CornerRadius(0, 0, 0, 0), "i_pocetna_zdravlje.png", bijela, "Zdravlje", "OtvoriZdravlje", bijela);
            AddTile(grid, 2, 2, new CornerRadius(0, 0, 0, 0), "i_pocetna_nezgoda.png", bijela, "Nezgoda", "OtvoriNezgodu", bijela);
            AddTile(grid, 3, 0, new CornerRadius(0, 0, 15, 0), "i_pocetna_kontakt.png", bijela, "Kontakt", "OtvoriKontakt", bijela);
            AddTile(grid, 3, 1, new CornerRadius(0, 0, 0, 0), "i_pocetna_stete.png", bijela, "Štete", "OtvoriStete", bijela);
            AddTile(grid, 3, 2, new CornerRadius(0, 0, 0, 75), "i_pocetna_info.png", Color.White, "Info", "OtvoriPitanjaOdgovore", bijela);

            Content = grid;
        }

        /// <summary>
        /// Gives header text a bold, large font and a black shadow offset 5 units downward.
        /// </summary>
        private static Label CreateHeaderLabel(string text, Thickness margin, double characterSpacing, Color textColor)
        {
            var label = new Label
            {
                Margin = margin,
                Text = text,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = textColor,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                CharacterSpacing = characterSpacing
            };
            Grid.SetColumn(label, 1);
            Grid.SetColumnSpan(label, 2);
            label.SetValue(ShadowEffect.ColorProperty, Color.Black);
            label.SetValue(ShadowEffect.RadiusProperty, 15d);
            label.SetValue(ShadowEffect.OffsetXProperty, 0d);
            label.SetValue(ShadowEffect.OffsetYProperty, 5d);
            return label;
        }

        /// <summary>
        /// Adds four views to one cell in this order. Later children draw on top, so the empty
        /// transparent button covers the tile and takes the taps.
        /// </summary>
        private static void AddTile(Grid grid, int row, int column, CornerRadius cornerRadius, string icon, Color iconTint, string text, string commandPath, Color textColor)
        {
            var frame = new Frame
            {
                BackgroundColor = Color.FromHex("#88101010"),
                VerticalOptions = LayoutOptions.FillAndExpand,
                BorderColor = Color.FromRgba(1d, 1d, 1d, 0d),
                HasShadow = false
            };
            Grid.SetRow(frame, row);
            Grid.SetColumn(frame, column);
            frame.SetValue(CornerRadiusEffect.CornerRadiusProperty, cornerRadius);
            frame.SetValue(ShadowEffect.OpacityProperty, 0d);
            grid.Children.Add(frame);

            var image = new Image
            {
                Source = icon,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Scale = 1,
                Margin = new Thickness(0, 0, 0, 25)
            };
            Grid.SetRow(image, row);
            Grid.SetColumn(image, column);
            image.SetValue(IconTintColorEffect.TintColorProperty, iconTint);
            grid.Children.Add(image);

            var label = new Label
            {
                Text = text,
                VerticalTextAlignment = TextAlignment.End,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = textColor,
                Margin = new Thickness(0, 0, 0, 2),
                TextTransform = TextTransform.Uppercase,
                FontAttributes = FontAttributes.Bold
            };
            // Every tile caption reads the same FontSize value from the inherited context, so all
            // captions resize together.
            label.SetBinding(Label.FontSizeProperty, new Binding("FontSize"));
            label.SetValue(ShadowEffect.ColorProperty, Color.Black);
            label.SetValue(ShadowEffect.RadiusProperty, 2d);
            label.SetValue(ShadowEffect.OffsetXProperty, 0d);
            label.SetValue(ShadowEffect.OffsetYProperty, 5d);
            Grid.SetRow(label, row);
            Grid.SetColumn(label, column);
            grid.Children.Add(label);

            var button = new Button
            {
                Text = "",
                Padding = new Thickness(0, 80, 0, 0),
                TextColor = textColor,
                BorderColor = Color.FromHex("#00A40B0D"),
                BackgroundColor = Color.Transparent,
                CornerRadius = 10,
                BorderWidth = 0
            };
            // The path must name a command property on the view model, such as "OtvoriAuto".
            button.SetBinding(Button.CommandProperty, new Binding(commandPath));
            Grid.SetRow(button, row);
            Grid.SetColumn(button, column);
            grid.Children.Add(button);
        }
    }
}
