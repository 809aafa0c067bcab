/*
 * Backs a cost calculator for vehicle registration and liability insurance. The constructor fills
 * the pick lists and wires the Submit and Visibility commands. Once both an engine power band and
 * a discount are chosen, a base policy price is looked up in cijenePolica and kept in
 * OsnovnaPolica. PolicaOsiguranja holds that base plus surcharges for the ticked extra options,
 * and toggling an option later adds or subtracts its share. Submit checks the selections, derives
 * vehicle age and engine volume, and looks up the other fees through the GetIndex helpers. It then
 * sums everything and navigates to the result route with each item in the query string.
 */
using ZensaVio.Models;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using System.Windows.Input;

namespace ZensaVio.ViewModels
{
    class AOKalkulatorViewModel : BaseViewModel
    {

        #region BackingFields
        /// <summary>
        /// Backing lists for the pickers; each is built once by an Init method in the constructor
        /// and exposed through the IList properties near the end of the class.
        /// </summary>
        private IList<string> _vrsteRegistracije;
        private IList<string> _popust;
        private IList<string> _vrstaGoriva;
        private int margina;
        private string _bojaSlova;
        /// <summary>
        /// An auto-property used as the backing store of BtnText; its initial text is the same as
        /// the collapsed-state text that OnVisibility sets.
        /// </summary>
        private string btnText { get; set; } = "Više opcija ⬇";
        private string _policaString = "";
        /// <summary>
        /// _selectedSnagaMotora and _selectedPopust hold the row and column indices of cijenePolica
        /// as strings, which are converted back with Convert.ToInt32 at lookup time; the ...Text
        /// fields hold the labels the user actually picked.
        /// </summary>
        private string _selectedSnagaMotora, _selectedPopust, _selectedVrsteRegistracije, _selectedPopustText, _selectedSnagaMotoraText;
        /// <summary>
        /// Vehicle age in whole years, set only in OnSubmit as the current year minus the chosen
        /// model year.
        /// </summary>
        private int starost;
        //Dodatne opcije
        private bool selectedTaxi, selectedRent, viseOd5, rvi80, rviPomagalo, prijevozTereta;
        public bool SelectedNista { get; set; } = true;
        private bool _visible;
        private IList<string> _godiste;
        #endregion
        #region Variables
        public string NaslovStranice { get; set; }
        public ICommand Submit { private set; get; }
        public ICommand Visibility { private set; get; }
        private string kubikaza = "";
        /// <summary>
        /// Ten rows are indexed by the power band, from 0 for the lowest to 9 for the highest, as
        /// mapped in SelectedSnagaMotora. Six columns are indexed by discount, from 0 for "0%" to 5
        /// for "50%", as mapped in SelectedPopust. For example, "45 - 55 kW" with "20%" reads row
        /// 3, column 2, giving 391.
        /// </summary>
        private readonly int[,] cijenePolica =
        {
            {244, 220, 195, 171, 146, 122},
            {349, 314, 279, 244, 209, 175},
            {421, 379, 337, 295, 253, 211},
            {489, 440, 391, 342, 293, 245},
            {558, 502, 446, 391, 335, 279},
            {614, 553, 491, 430, 368, 307},
            {735, 662, 588, 515, 441, 368},
            {887, 798, 710, 621, 532, 444},
            {955, 860, 764, 669, 573, 478},
            {992, 893, 794, 694, 595, 496}
        };
        /// <summary>
        /// Indexed by fuel in OnSubmit: 0 for Dizel, 1 for Benzin, 2 for Plin.
        /// </summary>
        private readonly int[] cijeneTehnicki = { 91, 87, 87 };
        /// <summary>
        /// Six rows are indexed by GetIndexZapremine (0–5) and seven columns by GetIndexStarost
        /// (0–6), so both helpers' return ranges fit the table. For example, 1956 cm³ and 12 years
        /// read [2,3] = 16.5.
        /// </summary>
        private readonly double[,] cijeneZastitaOkolisa =
        {
            { 12.15, 12.83, 13.50, 14.85, 16.2, 18.9, 21.6 },
            { 12.83, 13.55, 14.25, 15.68, 17.1, 19.95, 22.8 },
            { 13.50, 14.25, 15.00, 16.5, 18.0, 21, 24 },
            { 16.2, 17.1, 18.0, 19.8, 21.6, 25.2, 28.8 },
            { 18.9, 19.95, 21.0, 23.1, 25.2, 29.4, 33.6 },
            { 18.9, 19.95, 21.0, 23.1, 25.2, 29.4, 33.6 }
        };
        /// <summary>
        /// The five columns are indexed by GetIndexPutarine. Row 0 is used by default, row 1 when
        /// Terensko is set with Dizel or Benzin, and row 2 when Terensko is set with any other
        /// fuel.
        /// </summary>
        private readonly double[,] cijenePutarine =
        {
            { 48,    60,     75, 140.1,    210},
            {57.60,  72,     90,   168,    252},
            {72,     90, 112.50,   210,    315}
        };
        /// <summary>
        /// Indexed by registration type in OnSubmit: 0 for first registration, 1 for renewal, 2 for
        /// change of ownership.
        /// </summary>
        private readonly int[] cijeneAdministrativnaTaksa = { 20, 10, 20 };
        #endregion
        #region Properties
        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                OnPropertyChanged("Visible");
            }
        }
        public string BtnText
        {
            get { return btnText; }
            set
            {
                btnText = value;
                OnPropertyChanged("BtnText");
            }
        }
        public string SelectedVrsteRegistracije
        {
            get => _selectedVrsteRegistracije; set
            {
                // Choosing a first registration forces the discount to "0%" through the
                // SelectedPopust setter, before the new type is stored. If a power band is already
                // chosen, that recalculates the policy price.
                if (value == "Prva registracija")
                {
                    SelectedPopust = "0%";
                }
                _selectedVrsteRegistracije = value;
                OnPropertyChanged("SelectedVrsteRegistracije");
            }
        }
        public string SelectedPopust
        {
            // The getter returns the label, not the column index kept in _selectedPopust; a label
            // outside the switch leaves the previous index in place.
            get => _selectedPopustText; set
            {
                switch (value)
                {
                    case "0%":
                        _selectedPopust = 0.ToString();
                        break;
                    case "50%":
                        _selectedPopust = 5.ToString();
                        break;
                    case "40%":
                        _selectedPopust = 4.ToString();
                        break;
                    case "30%":
                        _selectedPopust = 3.ToString();
                        break;
                    case "20%":
                        _selectedPopust = 2.ToString();
                        break;
                    case "10%":
                        _selectedPopust = 1.ToString();
                        break;
                }
                SelectedPopustText = value;

                OnPropertyChanged("SelectedPopust");
                // The price is computed only once both indices are known. SelectedSnagaMotora's
                // setter makes the mirror check, so whichever of the two is set last fills in the
                // price.
                if (_selectedSnagaMotora != null)
                {
                    PolicaOsiguranja = cijenePolica[Convert.ToInt32(_selectedSnagaMotora), Convert.ToInt32(_selectedPopust)];
                    // OsnovnaPolica keeps the unsurcharged table price, so each surcharge is a
                    // share of that base and never compounds. For example, base 391 with taxi and
                    // more than five seats gives 391 + 156.4 + 39.1 = 586.5.
                    OsnovnaPolica = PolicaOsiguranja;

                    // The assignment above reset the price to the bare base, so the surcharges of
                    // options already ticked are applied again here.
                    if (SelectedTaxi)
                    {
                        PolicaOsiguranja += OsnovnaPolica * 0.4;
                    };

                    if (SelectedRent)
                    {
                        PolicaOsiguranja += OsnovnaPolica * 1.25;
                    };

                    if (ViseOd5)
                    {
                        PolicaOsiguranja += OsnovnaPolica * 0.1;
                    };

                    if (PrijevozTereta)
                    {
                        PolicaOsiguranja += OsnovnaPolica * 0.1;
                    };
                }
            }
        }
        public string SelectedVrstaGoriva { set; get; }

        public string SelectedGodiste { set; get; }
        public string SelectedPopustText { get => _selectedPopustText; set { _selectedPopustText = value; OnPropertyChanged("SelectedPopustText"); } }
        public string SelectedSnagaMotoraText { get => _selectedSnagaMotoraText; set { _selectedSnagaMotoraText = value; OnPropertyChanged("SelectedSnagaMotoraText"); } }
        public string SelectedSnagaMotora
        {
            // Returns the picked label, which OnSubmit checks for emptiness.
            get { return _selectedSnagaMotoraText; }
            set
            {
                // A null value skips the mapping but is still stored as the label below; an
                // unknown label leaves the previous row index unchanged.
                if (value != null)
                {
                    switch (value)
                    {
                        case "Manje od 22 kW":
                            _selectedSnagaMotora = 0.ToString();
                            break;
                        case "23 - 33 kW":
                            _selectedSnagaMotora = 1.ToString();
                            break;
                        case "34 - 44 kW":
                            _selectedSnagaMotora = 2.ToString();
                            break;
                        case "45 - 55 kW":
                            _selectedSnagaMotora = 3.ToString();
                            break;
                        case "56 - 66 kW":
                            _selectedSnagaMotora = 4.ToString();
                            break;
                        case "67 - 84 kW":
                            _selectedSnagaMotora = 5.ToString();
                            break;
                        case "85 - 110 kW":
                            _selectedSnagaMotora = 6.ToString();
                            break;
                        case "111 - 145 kW":
                            _selectedSnagaMotora = 7.ToString();
                            break;
                        case "146 - 200 kW":
                            _selectedSnagaMotora = 8.ToString();
                            break;
                        case "Više od 200 kW":
                            _selectedSnagaMotora = 9.ToString();
                            break;
                        default:
                            break;
                    }
                }
                SelectedSnagaMotoraText = value;
                OnPropertyChanged("SelectedSnagaMotora");
                // This is the same calculation as in SelectedPopust, so a change to a surcharge
                // rate must be made here, there, and in the matching option setter.
                if (_selectedPopust != null)
                {
                    PolicaOsiguranja = cijenePolica[Convert.ToInt32(_selectedSnagaMotora), Convert.ToInt32(_selectedPopust)];
                    OsnovnaPolica = PolicaOsiguranja;
                    if (SelectedTaxi)
                    {
                        PolicaOsiguranja += OsnovnaPolica * 0.4;
                    };

                    if (SelectedRent)
                    {
                        PolicaOsiguranja += OsnovnaPolica * 1.25;
                    };

                    if (ViseOd5)
                    {
                        PolicaOsiguranja += OsnovnaPolica * 0.1;
                    };

                    if (PrijevozTereta)
                    {
                        PolicaOsiguranja += OsnovnaPolica * 0.1;
                    };
                }
            }
        }
        public bool SelectedTaxi
        {
            get { return selectedTaxi; }
            set
            {
                selectedTaxi = value;

                OnPropertyChanged("SelectedTaxi");
                // Each assignment adds (true) or subtracts (false) 40% of OsnovnaPolica from the
                // running price; with base 391 that is 156.4.
                if (value)
                {
                    PolicaOsiguranja += OsnovnaPolica * 0.4;
                }
                else
                {
                    PolicaOsiguranja -= OsnovnaPolica * 0.4;
                };

            }
        }
        public bool SelectedRent
        {
            get { return selectedRent; }
            set
            {
                selectedRent = value;
                OnPropertyChanged("SelectedRent");
                // The rent option moves the price by 125% of the base; with base 391 that is
                // 488.75.
                if (value)
                {
                    PolicaOsiguranja += OsnovnaPolica * 1.25;
                }
                else
                {
                    PolicaOsiguranja -= OsnovnaPolica * 1.25;
                };

            }
        }
        public bool ViseOd5
        {
            get { return viseOd5; }
            set
            {
                viseOd5 = value;
                OnPropertyChanged("ViseOd5");
                // Moves the price by 10% of the base; with base 391 that is 39.1.
                if (value)
                {
                    PolicaOsiguranja += OsnovnaPolica * 0.1;
                }
                else
                {
                    PolicaOsiguranja -= OsnovnaPolica * 0.1;
                };

            }
        }
        /// <summary>
        /// These two raise no change notification and leave the policy price alone; they are read
        /// only in OnSubmit, where they zero some fees.
        /// </summary>
        public bool RVI80 { get { return rvi80; } set { rvi80 = value; } }
        public bool RVIPomagalo { get { return rviPomagalo; } set { rviPomagalo = value; } }
        public bool PrijevozTereta
        {
            get { return prijevozTereta; }
            set
            {
                prijevozTereta = value;
                OnPropertyChanged("PrijevozTereta");
                // Moves the price by 10% of the base, the same as ViseOd5.
                if (value)
                {
                    PolicaOsiguranja += OsnovnaPolica * 0.1;
                }
                else
                {
                    PolicaOsiguranja -= OsnovnaPolica * 0.1;
                };
            }
        }
        /// <summary>
        /// Read only in OnSubmit: Terensko picks the toll row, and ZeleniKarton adds the fixed fee
        /// of 4.
        /// </summary>
        public bool Terensko { set; get; }
        public bool ZeleniKarton { set; get; }

        private void OnVisibility(object obj)
        {
            // Flips the options panel and switches the button text to match the new state.
            Visible = !Visible;
            if (Visible)
            {
                BtnText = "Sakrij dodatne opcije ⬆";
            }
            else
            {
                BtnText = "Više opcija ⬇";
            }
        }
        #endregion
        /// <summary>
        /// Runs as the Submit command. Each check shows an alert and returns at the first missing
        /// input, in this order: registration type, discount, power, fuel, year, volume.
        /// SelectedPopust and SelectedSnagaMotora return labels, so these checks test what the user
        /// picked.
        /// </summary>
        private async void OnSubmit(object obj)
        {
            if (String.IsNullOrEmpty(SelectedVrsteRegistracije))
            {
                await Shell.Current.DisplayAlert("Upozorenje", "Morate odabrati vrstu registracije", "OK");
                return;
            }
            if (String.IsNullOrEmpty(SelectedPopust))
            {
                await Shell.Current.DisplayAlert("Upozorenje", "Morate odabrati popust", "OK");
                return;
            }
            if (String.IsNullOrEmpty(SelectedSnagaMotora))
            {
                await Shell.Current.DisplayAlert("Upozorenje", "Morate odabrati snagu motora", "OK");
                return;
            }
            if (String.IsNullOrEmpty(SelectedVrstaGoriva))
            {
                await Shell.Current.DisplayAlert("Upozorenje", "Morate odabrati vrstu goriva", "OK");
                return;
            }

            if (String.IsNullOrEmpty(SelectedGodiste))
            {
                await Shell.Current.DisplayAlert("Upozorenje", "Morate odabrati godište vozila", "OK");
                return;
            }
            if (String.IsNullOrEmpty(Kubikaza))
            {
                await Shell.Current.DisplayAlert("Upozorenje", "Morate unijeti zapreminu motora", "OK");
                return;
            }

            // The year comes from the InitGodiste list, so it parses, and the age ranges from 0
            // for the current year upward.
            starost = System.DateTime.Now.Year - Convert.ToInt32(SelectedGodiste);

            int zapremina;
            // Convert.ToInt32 throws for non-numeric or too-large text, and both cases show the
            // hint and stop. Empty text was already rejected above, while negative numbers pass
            // and fall into the lowest bands.
            try
            {
                zapremina = Convert.ToInt32(Kubikaza);
            }
            catch (Exception)
            {
                await Shell.Current.DisplayAlert("Upozorenje", "Potrebno je upisati zapreminu motora u centimetrima kubnim, kao '1956' .", "OK");
                return;
            }



            // Stays 0 for a fuel label other than the three handled below.
            double tehnickiPregled = 0.0;
            if (SelectedVrstaGoriva == "Dizel")
            {
                tehnickiPregled = cijeneTehnicki[0];
            }
            if (SelectedVrstaGoriva == "Benzin")
            {
                tehnickiPregled = cijeneTehnicki[1];
            }
            if (SelectedVrstaGoriva == "Plin")
            {
                tehnickiPregled = cijeneTehnicki[2];
            }

            // Kubikaza is parsed again here; it is the same text that already parsed into
            // zapremina, so this cannot throw. For example, 1956 gives index 2, and row 0 gives
            // 75.
            double putarina = cijenePutarine[0, GetIndexPutarine(Convert.ToInt32(Kubikaza))];

            if (Terensko)
            {
                if (SelectedVrstaGoriva == "Dizel" || SelectedVrstaGoriva == "Benzin")
                {
                    putarina = cijenePutarine[1, GetIndexPutarine(Convert.ToInt32(Kubikaza))];
                }
                else
                {
                    putarina = cijenePutarine[2, GetIndexPutarine(Convert.ToInt32(Kubikaza))];
                }
            }
            // These are the base fees; the registration-type checks below change
            // potvrdaOVlasnistvu, tabliceISaobracajnaDozvola and potvrdaORegistraciji.
            int fondZaZastituVoda = 20;
            int tabliceISaobracajnaDozvola = 0;
            int potvrdaOVlasnistvu = 0;
            int potvrdaORegistraciji = 5;
            int stikerNaljepnica = 5;
            int administrativnaTaksa = 0;
            if (SelectedVrsteRegistracije == "Prva registracija")
            {
                administrativnaTaksa = cijeneAdministrativnaTaksa[0];
            }
            if (SelectedVrsteRegistracije == "Produženje registracije")
            {
                administrativnaTaksa = cijeneAdministrativnaTaksa[1];
            }
            if (SelectedVrsteRegistracije == "Promjena vlasništva")
            {
                administrativnaTaksa = cijeneAdministrativnaTaksa[2];
            }

            int bihamk = 8;
            int porezNaImovinu = 0;
            double zastitaOkolisa = cijeneZastitaOkolisa[GetIndexZapremine(zapremina), GetIndexStarost(starost)];
            int zeleniKarton = 0;
            // A first registration adds the ownership certificate and plates; a renewal drops the
            // registration certificate fee to 0.
            if (SelectedVrsteRegistracije == "Prva registracija")
            {
                potvrdaOVlasnistvu = 5;
                tabliceISaobracajnaDozvola = 20;
            }
            if (SelectedVrsteRegistracije == "Produženje registracije")
            {
                potvrdaORegistraciji = 0;
            }
            // An age over 7 gives 50 whatever the volume. Otherwise the tax follows volume bands:
            // for example, 5 years and 1956 cm³ give 100, and 2600 cm³ gives 250.
            if (starost > 7)
            {
                porezNaImovinu = 50;
            }
            else if (zapremina <= 1600)
            {
                porezNaImovinu = 80;
            }
            else if (zapremina <= 2000)
            {
                porezNaImovinu = 100;
            }
            else if (zapremina <= 2500)
            {
                porezNaImovinu = 150;
            }
            else
            {
                porezNaImovinu = 250;
            }

            if (ZeleniKarton)
            {
                zeleniKarton = 4;
            }

            // These exemptions come after all lookups, so they override them. RVI80 zeroes toll
            // and administrative tax, and RVIPomagalo also zeroes property tax.
            if (RVI80)
            {
                putarina = 0;
                administrativnaTaksa = 0;
            }

            if (RVIPomagalo)
            {
                putarina = 0;
                administrativnaTaksa = 0;
                porezNaImovinu = 0;
            }
            // PolicaOsiguranja is the running price kept by the selection and option setters,
            // surcharges included.
            double total = tehnickiPregled + putarina + fondZaZastituVoda + tabliceISaobracajnaDozvola + potvrdaOVlasnistvu + potvrdaORegistraciji + stikerNaljepnica + administrativnaTaksa + bihamk + PolicaOsiguranja + porezNaImovinu + zastitaOkolisa + zeleniKarton;

            // Each query key matches a QueryProperty on AOPrikazCijeneViewModel, and the values
            // are interpolated with default number formatting.
            await Shell.Current.GoToAsync("AOPrikazCijeneStrana" + $"?total={total}" + $"&tehnickiPregled={tehnickiPregled}" + $"&putarina={putarina}" + $"&fondZaZastituVoda={fondZaZastituVoda}" + $"&tabliceISaobracajnaDozvola={tabliceISaobracajnaDozvola}" + $"&potvrdaOVlasnistvu={potvrdaOVlasnistvu}" + $"&potvrdaORegistraciji={potvrdaORegistraciji}" + $"&stikerNaljepnica={stikerNaljepnica}" + $"&administrativnaTaksa={administrativnaTaksa}" + $"&bihamk={bihamk}" + $"&policaOsiguranja={PolicaOsiguranja}" + $"&porezNaImovinu={porezNaImovinu}" + $"&zastitaOkolisa={zastitaOkolisa}" + $"&zeleniKarton={zeleniKarton}");
        }

        public void OnAppearing()
        {
            // The only effect is to set the inherited IsBusy flag.
            IsBusy = true;
        }

        #region IList Properties

        /// <summary>
        /// VrsteRegistracije, Popust, VrstaGoriva and Godiste return their backing lists, and
        /// SnagaMotora is an auto-property with a private setter. All of them are null until the
        /// constructor's Init calls run.
        /// </summary>
        public IList<string> VrsteRegistracije => _vrsteRegistracije;

        public IList<string> Popust => _popust;

        public IList<string> VrstaGoriva => _vrstaGoriva;

        public IList<string> SnagaMotora { get; private set; }

        public IList<string> Godiste => _godiste;
        #endregion



        /// <summary>
        /// Raises no change notification, so only the value set in the constructor reaches a
        /// binding.
        /// </summary>
        public int Margina { get => margina; set => margina = value; }
        public string BojaSlova
        {
            get => _bojaSlova;
            set
            {
                _bojaSlova = value;
                OnPropertyChanged("BojaSlova");
            }
        }
        public double OsnovnaPolica
        {
            get { return _osnovnaPolica; }
            set
            {
                _osnovnaPolica = value;
                OnPropertyChanged("OsnovnaPolica");
            }
        }
        public bool JelPrikazano
        {
            get { return _jelPrikazano; }
            set
            {
                _jelPrikazano = value;
                OnPropertyChanged("JelPrikazano");
            }
        }
        /// <summary>
        /// Every assignment, including each surcharge toggle, also sets JelPrikazano to true, so it
        /// stays true after the first price is computed.
        /// </summary>
        public double PolicaOsiguranja
        {
            get { return _policaOsiguranja; }
            set
            {
                _policaOsiguranja = value;
                JelPrikazano = true;
                OnPropertyChanged("PolicaOsiguranja");
            }
        }
        public string PolicaString
        {
            get => _policaString;
            set
            {
                _policaString = value;
                OnPropertyChanged("PolicaString");
            }
        }
        private void UpdejtujCijenu(double x)
        {
            // Rounds to two decimals using Math.Round's default midpoint-to-even rule; for
            // example, 586.5 becomes "Cijena police osiguranja: 586.5 KM".
            PolicaString = "Cijena police osiguranja: " + Math.Round(x, 2) + " KM";
        }
        public string Kubikaza { get => kubikaza; set { kubikaza = value; OnPropertyChanged("Kubikaza"); } }
        private double _policaOsiguranja;
        private double _osnovnaPolica;
        private bool _jelPrikazano;
        public AOKalkulatorViewModel()
        {
            // Text colour is White on Android and Black elsewhere; the margin is 20 in both
            // branches.
            if (Device.RuntimePlatform == "Android")
            {
                BojaSlova = "White";
                Margina = 20;
            }
            else
            {
                BojaSlova = "Black";
                Margina = 20;
            }
            NaslovStranice = "Kalkulator autoodgovornosti";
            // The lists are built before the commands are created, so every IList property is
            // filled by the time the constructor returns.
            InitVrsteRegistracije();
            InitPopust();
            InitVrstaGoriva();
            InitSnagaMotora();
            InitGodiste();

            Submit = new Command(OnSubmit);
            Visibility = new Command(OnVisibility);
        }
        private void InitVrsteRegistracije()
        {
            _vrsteRegistracije = new List<string>
            {
                "Prva registracija",
                "Produženje registracije",
                "Promjena vlasništva"
            };
        }
        private void InitPopust()
        {
            _popust = new List<string>
            {
                "0%",
                "50%",
                "40%",
                "30%",
                "20%",
                "10%"
            };
        }
        private void InitSnagaMotora()
        {
            SnagaMotora = new List<string>
            {
                "Manje od 22 kW",
                "23 - 33 kW",
                "34 - 44 kW",
                "45 - 55 kW",
                "56 - 66 kW",
                "67 - 84 kW",
                "85 - 110 kW",
                "111 - 145 kW",
                "146 - 200 kW",
                "Više od 200 kW"
            };
        }
        private void InitVrstaGoriva()
        {
            _vrstaGoriva = new List<string>
            {
                "Dizel",
                "Benzin",
                "Plin"
            };
        }
        private void InitGodiste()
        {
            _godiste = new List<string>();
            // Lists years newest first, from the current year down to 1960 inclusive.
            for (int i = DateTime.Now.Year; i >= 1960; i--)
            {
                _godiste.Add(i.ToString());
            }
        }
        /// <summary>
        /// Bands: up to 5 gives 0, 6–8 gives 1, 9–10 gives 2, 11–15 gives 3, 16–20 gives 4, 21–30
        /// gives 5, and anything older gives 6. For example, 12 years gives 3.
        /// </summary>
        private int GetIndexStarost(int fStarost)
        {
            if (fStarost <= 5)
            {
                return 0;
            }
            else if (fStarost <= 8)
            {
                return 1;
            }
            else if (fStarost <= 10)
            {
                return 2;
            }
            else if (fStarost <= 15)
            {
                return 3;
            }
            else if (fStarost <= 20)
            {
                return 4;
            }
            else if (fStarost <= 30)
            {
                return 5;
            }
            else
            {
                return 6;
            }
        }
        /// <summary>
        /// Bands in cm³: up to 750 gives 0, 751–1400 gives 1, 1401–2000 gives 2, 2001–4000 gives 3,
        /// 4001–8000 gives 4, and larger gives 5. Zero or negative falls into 0.
        /// </summary>
        private int GetIndexZapremine(int fZapremina)
        {
            if (fZapremina <= 750)
            {
                return 0;
            }
            else if (fZapremina <= 1400)
            {
                return 1;
            }
            else if (fZapremina <= 2000)
            {
                return 2;
            }
            else if (fZapremina <= 4000)
            {
                return 3;
            }
            else if (fZapremina <= 8000)
            {
                return 4;
            }
            else
            {
                return 5;
            }
        }
        /// <summary>
        /// Bands in cm³: up to 1000 gives 0, 1001–1600 gives 1, 1601–2000 gives 2, 2001–2500 gives
        /// 3, and larger gives 4. For example, 1956 gives 2.
        /// </summary>
        private int GetIndexPutarine(int fZapremina)
        {
            if (fZapremina <= 1000)
            {
                return 0;
            }
            else if (fZapremina <= 1600)
            {
                return 1;
            }
            else if (fZapremina <= 2000)
            {
                return 2;
            }
            else if (fZapremina <= 2500)
            {
                return 3;
            }
            else
            {
                return 4;
            }
        }
    }
}
