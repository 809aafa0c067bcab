/*
 * Builds a locations page that shows entries fetched from the Ispostava API as map pins and as a
 * horizontal strip of cards, with a toolbar filter and a nearest-location button. The constructor
 * puts a spinner on the page and creates the map. OnAppearing installs the filter items and calls
 * UcitajIspostave, which fetches, filters, works out a reference position and then replaces the
 * page content with a grid holding the map and the card strip. The ispostave collection, the map
 * pins and the card frames are filled in the same loop, so one index identifies the same entry in
 * all three. FokusirajIspostavu depends on that shared order and on the grid layout
 * UcitajIspostave installs, so it only works once a load has built the page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using ZensaVio.Models;
using ZensaVio.Services;
using ZensaVio.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using MapType = Xamarin.Forms.Maps.MapType;

namespace ZensaVio.ViewModels
{
    /// <summary>
    /// Drives the LokacijeStrana page passed to its constructor by setting that page's Content,
    /// background image and ToolbarItems from code.
    /// </summary>
    public class LokacijeViewModel : BaseViewModel
    {
        /// <summary>
        /// One service instance is reused by every load, and each call to UcitajIspostave fetches
        /// the list again instead of caching it.
        /// </summary>
        private readonly APIService<Ispostava> _apiService = new APIService<Ispostava>("Ispostava");
        /// <summary>
        /// Holds the entries currently shown. It is cleared and refilled on each load in the same
        /// order as mapa.Pins and the card frames, so pin clicks and FokusirajIspostavu find
        /// entries by their index here.
        /// </summary>
        public ObservableCollection<Ispostava> ispostave { get; set; }

        /// <summary>
        /// Created once in the constructor and reused across loads, so each load clears its pins
        /// before adding new ones and places it into a freshly built layout.
        /// </summary>
        Xamarin.Forms.Maps.Map mapa;
        List<Frame> listaFrejmova { get; set; } = new List<Frame>();
        /// <summary>
        /// Kept so that later loads and FokusirajIspostavu can replace and inspect the page's
        /// content.
        /// </summary>
        LokacijeStrana stranica;

        /// <summary>
        /// Keeps the page, shows a spinner as its content and prepares the map; no data is loaded
        /// here, since loading starts in OnAppearing.
        /// </summary>
        public LokacijeViewModel(LokacijeStrana lokacijeStrana)
        {
            IsBusy = true;
            NaslovStranice = "Naše lokacije";

            stranica = lokacijeStrana;
            // The spinner stays as the page content until UcitajIspostave swaps in the map grid;
            // on a first load that ends with no entries it remains.
            stranica.Content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,

                Children = {
                    new ActivityIndicator
                    {
                        IsEnabled = true,
                        IsRunning = true,
                        IsVisible = true,
                        Color = Color.Black,
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                    }
                }
            };
            ispostave = new ObservableCollection<Ispostava>();
            // The initial region is centred on the same fixed coordinates UcitajIspostave uses as
            // its fallback point and spans 2 degrees of latitude and 2 of longitude; each
            // successful load moves it to an 80 km radius.
            mapa = new Xamarin.Forms.Maps.Map(
                new MapSpan(new Xamarin.Forms.Maps.Position(43.859026299018026, 18.421063113850046), 2, 2)
                );

            stranica.BackgroundImageSource = "razbacana_slova.jpg";
        }

        /// <summary>
        /// Set once in the constructor; as an auto-property it raises no change notification if it
        /// is changed later.
        /// </summary>
        public string NaslovStranice { get; set; }

        /// <summary>
        /// Starts a load showing every entry and rebuilds the toolbar; UcitajIspostave is async
        /// void, so this returns before the fetch finishes.
        /// </summary>
        public void OnAppearing()
        {
            UcitajIspostave("sve");
            // Cleared first so that repeated calls leave exactly three filter items instead of
            // adding another set each time.
            stranica.ToolbarItems.Clear();
            // Each item re-runs the whole load with its filter key, fetching from the server again
            // and rebuilding pins, cards and layout.
            stranica.ToolbarItems.Add(new ToolbarItem()
            {
                Text = "Prikaži sve",
                Priority = 0,
                Order = ToolbarItemOrder.Secondary,
                Command = new Command(
                    () =>
                    {
                        UcitajIspostave("sve");
                    }
                )
            });
            stranica.ToolbarItems.Add(new ToolbarItem()
            {
                Text = "Poslovnice",
                Priority = 0,
                Order = ToolbarItemOrder.Secondary,
                Command = new Command(
                    () =>
                    {
                        UcitajIspostave("poslovnice");
                    }
                )
            });
            stranica.ToolbarItems.Add(new ToolbarItem()
            {
                Text = "Tehnički pregledi",
                Priority = 0,
                Order = ToolbarItemOrder.Secondary,
                Command = new Command(
                    () =>
                    {
                        UcitajIspostave("tehnickiPregledi");
                    }
                )
            });

        }

        /// <summary>
        /// Loads entries, keeps those matching filter and rebuilds the page. Filter keys: "sve" and
        /// any unknown key keep all, "poslovnice" keeps entries whose Tehnicki is false,
        /// "tehnickiPregledi" keeps those where it is true. An empty result ends with a toast and
        /// leaves the current page content as it was.
        /// </summary>
        async void UcitajIspostave(string filter)
        {
            // Awaited before the try block, so the empty catch below covers only the filtering of
            // Data, not this call.
            var ispostavePagination = await _apiService.GetAll("getIspostave", "", "naziv", 1, false);

            List<Ispostava> _listaIspostava = new List<Ispostava>();

            // Any exception here, such as Data being null, is swallowed and leaves the list empty,
            // which the count check below turns into the unavailable-server toast.
            try
            {
                _listaIspostava.Clear();

                switch (filter)
                {
                    case "sve":
                        _listaIspostava.AddRange(ispostavePagination.Data.ToList());
                        break;

                    case "poslovnice":
                        // Example: entries with Tehnicki false, true, false give two entries here,
                        // one under tehnickiPregledi and all three under sve.
                        _listaIspostava.AddRange(ispostavePagination.Data.Where(x => x.Tehnicki == false).ToList());
                        break;

                    case "tehnickiPregledi":
                        _listaIspostava.AddRange(ispostavePagination.Data.Where(x => x.Tehnicki == true).ToList());
                        break;

                    default:
                        _listaIspostava.AddRange(ispostavePagination.Data.ToList());
                        break;
                }
            }
            catch (Exception ex)
            { }

            if (_listaIspostava.Count > 0)
            {
                // Fallback reference point, parsed with the invariant culture so the decimal point
                // is read the same under any device locale.
                Location koordinateDirekcije = new Location()
                {
                    Latitude = Convert.ToDouble("43.859026299018026", CultureInfo.InvariantCulture),
                    Longitude = Convert.ToDouble("18.421063113850046", CultureInfo.InvariantCulture)
                };

                Xamarin.Forms.Maps.Position position = new Xamarin.Forms.Maps.Position();

                // With GPS available, distances are measured from the device's position. Otherwise,
                // or when GPS gives no fix, they use the fixed coordinates in koordinateDirekcije;
                // without GPS the distance labels further down are left empty.
                if(DependencyService.Get<Helpers.ILocationSettings>().isGpsAvailable())
                {
                    // Stays null if the request throws, and is then replaced by the fallback
                    // point.
                    Location location = null;
                    try
                    {
                        // A fresh high-accuracy fix waits at most 30 seconds, and the cards are
                        // not built until it returns.
                        location = await Geolocation.GetLocationAsync(new GeolocationRequest
                        {
                            DesiredAccuracy = GeolocationAccuracy.High,
                            Timeout = System.TimeSpan.FromSeconds(30)
                        });
                    }
                    catch (Exception)
                    {
                    }
                    location = location ?? koordinateDirekcije;
                    position = new Xamarin.Forms.Maps.Position(location.Latitude, location.Longitude);
                }
                else
                {
                    position = new Xamarin.Forms.Maps.Position(koordinateDirekcije.Latitude, koordinateDirekcije.Longitude);
                }

                try
                {
                    // Only without GPS is a location stored in the app-wide Properties under
                    // "lokacija"; it takes the first filtered entry's coordinates, so it changes
                    // with the chosen filter.
                    if (!DependencyService.Get<Helpers.ILocationSettings>().isGpsAvailable())
                    {
                        if (_listaIspostava.Any() && _listaIspostava.Count > 0)
                        {
                            // These strings are parsed with the device's current culture, unlike
                            // the fallback point above.
                            Application.Current.Properties["lokacija"] = new Location()
                            {
                                Latitude = Convert.ToDouble(_listaIspostava[0].Latitude),
                                Longitude = Convert.ToDouble(_listaIspostava[0].Longitude)
                            };
                        }
                        else
                        {
                            Application.Current.Properties["lokacija"] = koordinateDirekcije;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure while storing the location aborts the load with the same toast
                    // used for a server outage and leaves the page content unchanged.
                    DependencyService.Get<Helpers.IToastMessage>().Show("Server trenutno nije dostupan. Provjerite Vašu internet konekciju.");
                    return;
                }

                try
                {
                    // Centres the reused map on the reference position with an 80 km radius before
                    // the layout is rebuilt; a failure here also aborts with the toast.
                    MapSpan mapSpan = MapSpan.FromCenterAndRadius(position, Distance.FromMeters(80000));
                    mapa.MoveToRegion(mapSpan);
                }
                catch (Exception ex)
                {
                    DependencyService.Get<Helpers.IToastMessage>().Show("Server trenutno nije dostupan. Provjerite Vašu internet konekciju.");
                    return;
                }

                // These settings are applied again on every load; IsShowingUser draws the device's
                // own position on the map.
                mapa.MapType = MapType.Street;
                mapa.IsShowingUser = true;
                mapa.BackgroundColor = Color.Black;

                // Row 0 holds the map layout and takes all height left over by row 1, which sizes
                // itself to the card strip.
                Grid mainGrid = new Grid();

                mainGrid.RowDefinitions.Add
                 (
                   new RowDefinition { Height = new GridLength(5, GridUnitType.Star) }
                 );
                mainGrid.RowDefinitions.Add
                (
                  new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) }
                );

                mainGrid.ColumnDefinitions.Add
                (
                  new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                );

                // Receives one card per entry in list order, so a card's index equals its entry's
                // index in ispostave.
                var stackUnutarScrollViewa = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                };

                // Pins and ispostave are cleared together before the loop so both restart at index
                // 0 and stay aligned.
                mapa.Pins.Clear();
                ispostave.Clear();
                int brojac = 0;
                _listaIspostava.ForEach(ispostava =>
                {
                    // Pin coordinates come from the entry's Latitude and Longitude strings parsed
                    // with the current culture; Label and Address carry the name and address.
                    mapa.Pins.Add(new Pin()
                    {
                        Type = PinType.Place,
                        Position = new Xamarin.Forms.Maps.Position(Convert.ToDouble(ispostava.Latitude), Convert.ToDouble(ispostava.Longitude)),
                        Label = ispostava.Naziv,
                        Address = ispostava.Adresa
                    });

                    // Its content is a vertical stack filled below with name, address, a button
                    // row and a distance label, in that order; the button row is later fetched as
                    // child 2, so that order must hold.
                    var frejm = new Frame
                    {

                        BackgroundColor = Xamarin.Essentials.ColorConverters.FromHex("77000000"),
                        HasShadow = false,
                        Margin = 5,
                        Padding = 5,
                        BorderColor = Color.FromRgba(255, 255, 255, .3),

                        Content = new StackLayout
                        {
                            Orientation = StackOrientation.Vertical,
                            VerticalOptions = LayoutOptions.StartAndExpand
                        },
                        GestureRecognizers =
                        {
                            new TapGestureRecognizer {
                                // Tapping anywhere on the card highlights it and zooms the map to
                                // this entry; the lambda captures the entry itself, not an index.
                                Command = new Command(
                                    () =>
                                    {
                                        FokusirajIspostavu(ispostava);
                                    }
                                    )
                            }
                        },
                        CornerRadius = 5
                    };

                    // Added to the strip before its content is filled; the content stack is then
                    // reached through frejm.Content.
                    stackUnutarScrollViewa.Children.Add(frejm);

                    ((StackLayout)(frejm.Content)).Children.Add(new Label
                    {
                        Text = ispostava.Naziv ?? "",
                        TextColor = Xamarin.Essentials.ColorConverters.FromHex("EEFFFFFF"),
                        FontAttributes = FontAttributes.Bold,
                        VerticalTextAlignment = TextAlignment.Start,
                        HorizontalTextAlignment = TextAlignment.Center
                    });
                    ((StackLayout)(frejm.Content)).Children.Add(new Label
                    {
                        Text = ispostava.Adresa ?? "",
                        TextColor = Xamarin.Essentials.ColorConverters.FromHex("EEFFFFFF"),
                        Margin = new Thickness(5),
                    });

                    ((StackLayout)(frejm.Content)).Children.Add(new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.End
                    });

                    ((StackLayout)((StackLayout)(frejm.Content)).Children[2]).Children.Add(new Button
                    {
                        Text = "Poziv",
                        TextColor = Xamarin.Essentials.ColorConverters.FromHex("EEFFFFFF"),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        BorderWidth = 1,
                        CornerRadius = 3,
                        BorderColor = Color.Transparent,
                        BackgroundColor = Xamarin.Essentials.ColorConverters.FromHex("33000000"),
                        Padding = 0,
                        Scale = 0.8,
                        Command = new Command(
                                      () =>
                                      {
                                          try
                                          {
                                              // Opens the dialer with Telefon1; any failure,
                                              // including a device without telephony, is
                                              // swallowed, so the button then does nothing.
                                              PhoneDialer.Open(ispostava.Telefon1);
                                             
                                          }
                                          catch (FeatureNotSupportedException)
                                          {
                                          }
                                          catch (Exception ex)
                                          {
                                          }
                                      }
                        )
                    });

                    ((StackLayout)((StackLayout)(frejm.Content)).Children[2]).Children.Add(new Button
                    {
                        Text = "Kreni",

                        TextColor = Xamarin.Essentials.ColorConverters.FromHex("EEFFFFFF"),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        BorderWidth = 1,
                        CornerRadius = 3,
                        BorderColor = Color.Transparent,
                        BackgroundColor = Xamarin.Essentials.ColorConverters.FromHex("33000000"),
                        Padding = 0,
                        Scale = 0.8,
                        Command = new Command(
                            async () =>
                            {
                                var location = new Location(System.Convert.ToDouble(ispostava.Latitude), System.Convert.ToDouble(ispostava.Longitude));
                                var options = new MapLaunchOptions
                                {
                                    NavigationMode = NavigationMode.Driving,
                                    Name = ispostava.Naziv
                                };

                                // Opens the platform's maps app with driving directions to this
                                // entry, labelled with its name.
                                await Xamarin.Essentials.Map.OpenAsync(location, options);
                            }
                        )
                    });

                    // The distance label is added only if computing it does not throw, and with
                    // GPS off its text is empty. Example: 12.3456 km rounds to 12.35 and shows as
                    // "12.35 kilometara", with the current culture's decimal separator.
                    try
                    {
                        ((StackLayout)(frejm.Content)).Children.Add(new Label
                        {
                            TextColor = Xamarin.Essentials.ColorConverters.FromHex("EEFFFFFF"),
                            Text = DependencyService.Get<Helpers.ILocationSettings>().isGpsAvailable()
                                ? Math.Round(Distance.BetweenPositions(position, new Xamarin.Forms.Maps.Position
                                    (Convert.ToDouble(ispostava.Latitude),
                                        Convert.ToDouble(ispostava.Longitude))).Kilometers, 2, MidpointRounding.AwayFromZero).ToString()
                                    + " kilometara"
                                : ""
                        });
                    }
                    catch (Exception ex)
                    { }
                    // Added last, after its pin and card, so the entry's index in ispostave
                    // matches its pin index and card index.
                    ispostave.Add(ispostava);
                    brojac++;
                });

                // Horizontal scroller for the card strip; FokusirajIspostavu scrolls it to the
                // selected card.
                ScrollView scrollView = new ScrollView
                {
                    Orientation = ScrollOrientation.Horizontal,
                    Content = stackUnutarScrollViewa,
                };


                // Pins click event handler
                mapa.Pins.ToList().ForEach(pin =>
                {
                    // Maps a pin back to its entry by the pin's position in mapa.Pins, which lines
                    // up with ispostave because both were filled in the same loop; handlers are
                    // attached only to this load's pins, since older pins were cleared.
                    pin.MarkerClicked += (s, e) =>
                    {
                        FokusirajIspostavu(ispostave[mapa.Pins.ToList().IndexOf(pin)]);
                    };
                });
                // Finds the entry closest to the device and focuses it; without GPS it offers to
                // open the location settings instead.
                Button pronadjiNajblize = new Button()
                {
                    Text = "Pronađi najbližu lokaciju",
                    Opacity = 1,
                    Scale = 0.8,
                    Command = new Command( async () =>
                    {
                        if (DependencyService.Get<Helpers.ILocationSettings>().isGpsAvailable())
                        {
                            // The cached last known location is tried first, and a fresh fix with
                            // a 30 second limit is requested only when it is null.
                            var korisnikovaLokacija = await Geolocation.GetLastKnownLocationAsync();
                            if (korisnikovaLokacija == null)
                            {
                                try
                                {
                                    var location = await Geolocation.GetLocationAsync(new GeolocationRequest
                                    {
                                        DesiredAccuracy = GeolocationAccuracy.High,
                                        Timeout = System.TimeSpan.FromSeconds(30)
                                    });

                                    korisnikovaLokacija = location;
                                }
                                catch (Exception)
                                {
                                }
                            }
                            // Without a fix there is no position to measure from.
                            if (korisnikovaLokacija == null)
                                return;
                            // The starting candidate is the first entry; with no entries the fixed
                            // point is wrapped in a new Ispostava so the comparison has
                            // coordinates.
                            Ispostava najbliza = (ispostave.Count > 0) ? ispostave[0] :  new Ispostava()
                            {
                                Latitude = koordinateDirekcije.Latitude.ToString(),
                                Longitude = koordinateDirekcije.Longitude.ToString()
                            };
                            var tempKilometri = Distance.BetweenPositions(
                                                    new Xamarin.Forms.Maps.Position(Convert.ToDouble(najbliza.Latitude), Convert.ToDouble(najbliza.Longitude)),
                                                    new Xamarin.Forms.Maps.Position(korisnikovaLokacija.Latitude, korisnikovaLokacija.Longitude))
                                                    .Kilometers;

                            // A linear scan keeps the entry with the smallest distance; the
                            // comparison is strict, so on a tie the earlier entry wins. Example:
                            // distances 5, 3 and 3 km select the second entry, because the first
                            // starts as candidate and 3 is not less than 3.
                            foreach (var ispostava in ispostave)
                            {
                                var kilometri = Distance.BetweenPositions(
                                                    new Xamarin.Forms.Maps.Position(korisnikovaLokacija.Latitude, korisnikovaLokacija.Longitude),
                                                    new Xamarin.Forms.Maps.Position(Convert.ToDouble(ispostava.Latitude), Convert.ToDouble(ispostava.Longitude))).Kilometers;

                                // The current best's distance is recomputed on every comparison
                                // rather than stored.
                                if (kilometri < Distance.BetweenPositions(
                                                    new Xamarin.Forms.Maps.Position(korisnikovaLokacija.Latitude, korisnikovaLokacija.Longitude),
                                                    new Xamarin.Forms.Maps.Position(Convert.ToDouble(najbliza.Latitude), Convert.ToDouble(najbliza.Longitude))).Kilometers)
                                {
                                    najbliza = ispostava;
                                }
                            }

                            FokusirajIspostavu(najbliza);
                        }
                        else
                        {
                            // Choosing the first button opens the location settings through the
                            // ILocationSettings service; the search is not run again here
                            // afterwards.
                            bool odgovor = await Shell.Current.DisplayAlert("Lokacija nije dostupna!", "Da bi pronašli Vama najbližu lokaciju, potrebno je uključiti lokaciju na Vašem uređaju.", "Uključi", "Odustani");
                            if(odgovor)
                            {
                                DependencyService.Get<Helpers.ILocationSettings>().OpenSettings();
                            }
                        }
                    })
                };

                // The map fills the whole layout proportionally, and the button floats over its
                // top-left corner 15 units down with a fixed 240 by 40 size.
                AbsoluteLayout mapaILokacijaLayout = new AbsoluteLayout();
                AbsoluteLayout.SetLayoutBounds(mapa, new Rectangle(0f, 0f, 1f, 1f));
                AbsoluteLayout.SetLayoutFlags(mapa, AbsoluteLayoutFlags.All);
                mapaILokacijaLayout.Children.Add(mapa);
                mapaILokacijaLayout.Children.Add(pronadjiNajblize, new Rectangle(0, 15, 240, 40), AbsoluteLayoutFlags.None);

                // Child order matters: FokusirajIspostavu expects Grid Children[1] to be the
                // ScrollView, so the map layout must be added first.
                mainGrid.Children.Add(mapaILokacijaLayout, 0, 0);
                mainGrid.Children.Add(scrollView, 0, 1);

                // Replaces the spinner or the previous load's grid, discarding the old card strip
                // with it.
                stranica.Content = mainGrid;

                // Raises PropertyChanged using the method's name as the property name.
                OnPropertyChanged(nameof(UcitajIspostave));
            }
            else
            {
                // Shown when no entries remain after fetching and filtering, including when a
                // filter matches nothing although the server answered.
                DependencyService.Get<Helpers.IToastMessage>().Show("Server trenutno nije dostupan. Provjerite Vašu internet konekciju.");
            }
        }

        /// <summary>
        /// Builds one card for an entry and appends it to stackUnutarScrollViewa, like the card
        /// built inline in UcitajIspostave except that its distance label is always filled and
        /// starts with two spaces. brojac must equal the number of children already in the stack,
        /// and the entry is also appended to ispostave.
        /// </summary>
        void DodajKarticu(StackLayout stackUnutarScrollViewa, Ispostava ispostava, int brojac, Xamarin.Forms.Maps.Position position)
        {
            var kartica = new Frame
            {
                BackgroundColor = Xamarin.Essentials.ColorConverters.FromHex("77000000"),
                HasShadow = false,
                Margin = 5,
                Padding = 5,
                BorderColor = Color.FromRgba(255, 255, 255, .3),
                Content = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    VerticalOptions = LayoutOptions.StartAndExpand
                },
                GestureRecognizers =
                {
                    new TapGestureRecognizer
                    {
                        Command = new Command(() => FokusirajIspostavu(ispostava))
                    }
                },
                CornerRadius = 5
            };

            stackUnutarScrollViewa.Children.Add(kartica);

            // Reads the new card back by position, so if brojac is not its index this picks
            // another child or throws.
            var sadrzajKartice = (stackUnutarScrollViewa.Children[brojac] as Frame).Content as StackLayout;

            sadrzajKartice.Children.Add(new Label
            {
                Text = ispostava.Naziv ?? "",
                TextColor = Xamarin.Essentials.ColorConverters.FromHex("EEFFFFFF"),
                FontAttributes = FontAttributes.Bold,
                VerticalTextAlignment = TextAlignment.Start,
                HorizontalTextAlignment = TextAlignment.Center
            });
            sadrzajKartice.Children.Add(new Label
            {
                Text = ispostava.Adresa ?? "",
                TextColor = Xamarin.Essentials.ColorConverters.FromHex("EEFFFFFF"),
                Margin = new Thickness(5),
            });
            sadrzajKartice.Children.Add(new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End
            });

            // The button row is the third child, so the name and address labels must be added
            // before it.
            var dugmad = sadrzajKartice.Children[2] as StackLayout;

            dugmad.Children.Add(new Button
            {
                Text = "Poziv",
                TextColor = Xamarin.Essentials.ColorConverters.FromHex("EEFFFFFF"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BorderWidth = 1,
                CornerRadius = 3,
                BorderColor = Color.Transparent,
                BackgroundColor = Xamarin.Essentials.ColorConverters.FromHex("33000000"),
                Padding = 0,
                Scale = 0.8,
                Command = new Command(() =>
                {
                    try
                    {
                        PhoneDialer.Open(ispostava.Telefon1);
                    }
                    catch (FeatureNotSupportedException)
                    {
                    }
                    catch (Exception)
                    {
                    }
                })
            });

            dugmad.Children.Add(new Button
            {
                Text = "Kreni",
                TextColor = Xamarin.Essentials.ColorConverters.FromHex("EEFFFFFF"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BorderWidth = 1,
                CornerRadius = 3,
                BorderColor = Color.Transparent,
                BackgroundColor = Xamarin.Essentials.ColorConverters.FromHex("33000000"),
                Padding = 0,
                Scale = 0.8,
                Command = new Command(async () =>
                {
                    var odrediste = new Location(Convert.ToDouble(ispostava.Latitude), Convert.ToDouble(ispostava.Longitude));
                    var opcije = new MapLaunchOptions
                    {
                        NavigationMode = NavigationMode.Driving,
                        Name = ispostava.Naziv
                    };

                    await Xamarin.Essentials.Map.OpenAsync(odrediste, opcije);
                })
            });

            // With no GPS check and no try block here, the distance is measured from position
            // whatever its source, and a parse failure propagates to the caller.
            sadrzajKartice.Children.Add(new Label
            {
                TextColor = Xamarin.Essentials.ColorConverters.FromHex("EEFFFFFF"),
                Text = "  " + Math.Round(Distance.BetweenPositions(position, new Xamarin.Forms.Maps.Position(
                            Convert.ToDouble(ispostava.Latitude),
                            Convert.ToDouble(ispostava.Longitude))).Kilometers, 2, MidpointRounding.AwayFromZero).ToString()
                       + " kilometara"
            });

            // ispostave stays aligned with the strip only while cards and entries are added in the
            // same order.
            ispostave.Add(ispostava);
            brojac++;
        }

        /// <summary>
        /// Resets every card border, highlights the card for isp, scrolls it to the centre of the
        /// strip and zooms the map to a 1 km radius around it. It reaches the strip through
        /// stranica.Content cast to Grid, so it needs the layout built by UcitajIspostave, and it
        /// picks the card by isp's index in ispostave.
        /// </summary>
        void FokusirajIspostavu(Ispostava isp)
        {
            ((StackLayout)((ScrollView)((Grid)stranica.Content).Children[1]).Content).Children.
                Where(x=>x is Frame)
                .ToList()
                .ForEach(x=>((Frame)x).BorderColor = Color.FromRgba(255, 255, 255, .3));

            // Skipped when the strip has no cards; otherwise the card at isp's index turns crimson
            // and the strip scrolls, animated, to centre it. Example: with isp second in
            // ispostave, the card at index 1 is highlighted.
            if (((StackLayout)((ScrollView)((Grid)stranica.Content).Children[1]).Content).Children.Count > 0)
            {
                ((Frame)((StackLayout)((ScrollView)((Grid)stranica.Content).Children[1]).Content).Children.
              Where(x => x is Frame)
              .ToList()[ispostave.IndexOf(isp)]).BorderColor = Color.Crimson;

                ((ScrollView)((Grid)stranica.Content).Children[1]).ScrollToAsync(((StackLayout)((ScrollView)((Grid)stranica.Content).Children[1]).Content).Children.
                     Where(x => x is Frame)
                     .ToList()[ispostave.IndexOf(isp)],
                     ScrollToPosition.Center,
                     true
                 );
            }

            // The map moves even when the strip has no cards, zooming to a 1 km radius around the
            // entry, much tighter than the 80 km view set on each load.
            mapa.MoveToRegion(
                        MapSpan.FromCenterAndRadius(
                            new Xamarin.Forms.Maps.Position
                            (
                                Convert.ToDouble(isp.Latitude),
                                Convert.ToDouble(isp.Longitude)
                            )
                        , Distance.FromMeters(1000)
                        )
                    );
        }
    }
}
