/*
 * Backs a price-quote screen: the user picks an entry from VrsteObjekta and one from Paketi, and
 * types an area into Povrsina. A change to any of those three setters calls Izracunaj, which
 * derives the two insured sums and the price and publishes them through notifying properties.
 * InitPodaci writes the option lists and defaults straight into the fields, so no calculation runs
 * at construction and JelPrikazano stays false until the first change. The commands open a mail
 * draft, dial a phone number, or push one of three package pages onto the main page's navigation
 * stack.
 */
using System.Linq;
using Xamarin.Forms;

namespace ZensaVio.ViewModels
{
    class ImovinaViewModel : BaseViewModel
    {
        /// <summary>
        /// Tells the view whether the results are shown. The constructor sets it false and only
        /// Izracunaj sets it true, once Povrsina parses as an integer; nothing sets it back to
        /// false.
        /// </summary>
        public bool JelPrikazano
        {
            get => _jelPrikazano;
            set
            {
                _jelPrikazano = value;
                OnPropertyChanged(nameof(JelPrikazano));
            }
        }
        private string _bojaSlova;
        /// <summary>
        /// Colour name for the text, chosen once in the constructor by platform: White on Android,
        /// Black everywhere else.
        /// </summary>
        public string BojaSlova
        {
            get { return _bojaSlova; }
            set
            {
                _bojaSlova = value;
                OnPropertyChanged(nameof(BojaSlova));
            }
        }
        public string OsiguranaSuma
        {
            get { return _osiguranaSuma; }
            set
            {
                _osiguranaSuma = value;
                OnPropertyChanged(nameof(OsiguranaSuma));
            }
        }
        public string OsiguranaSumaStvari
        {
            get { return _osiguranaSumaStvari; }
            set
            {
                _osiguranaSumaStvari = value;
                OnPropertyChanged(nameof(OsiguranaSumaStvari));
            }
        }
        private string _selectedVrsta;
        private string _selectedPaket;
        private string _povrsina;
        private string _cijena;
        private string _osiguranaSuma;
        private string _osiguranaSumaStvari;
        private bool _jelPrikazano;
        private System.Collections.Generic.List<string> _vrsteObjekta;
        private System.Collections.Generic.List<string> _paketi;

        /// <summary>
        /// Recalculates only when the value really changes, but raises PropertyChanged on every
        /// set, even when the same value is set again.
        /// </summary>
        public string SelectedVrsta
        {
            get { return _selectedVrsta; }
            set
            {
                if (_selectedVrsta != value)
                {
                    _selectedVrsta = value;
                    Izracunaj();
                }
                OnPropertyChanged(nameof(SelectedVrsta));
            }
        }

        /// <summary>
        /// Same rule as SelectedVrsta: recalculate on change, notify on every set.
        /// </summary>
        public string SelectedPaket
        {
            get { return _selectedPaket; }
            set
            {
                if (_selectedPaket != value)
                {
                    _selectedPaket = value;
                    Izracunaj();
                }
                OnPropertyChanged(nameof(SelectedPaket));
            }
        }

        /// <summary>
        /// Holds the raw entry text. A changed value is stored even if it is not an integer; in
        /// that case Izracunaj is skipped and the previous results stay on screen.
        /// </summary>
        public string Povrsina
        {
            get { return _povrsina; }
            set
            {
                if (_povrsina != value)
                {
                    _povrsina = value;
                    int povrsina;
                    if (int.TryParse(value, out povrsina))
                    {
                        Izracunaj();
                    }
                }
                OnPropertyChanged(nameof(Povrsina));
            }
        }

        public string Cijena
        {
            get { return _cijena; }
            set
            {
                _cijena = value;
                OnPropertyChanged(nameof(Cijena));
            }
        }

        /// <summary>
        /// Exposed as an IList over the backing List. Each entry must match a case label in
        /// Izracunaj exactly, or that combination leaves the price at zero.
        /// </summary>
        public System.Collections.Generic.IList<string> VrsteObjekta
        {
            get { return _vrsteObjekta; }
        }

        public System.Collections.Generic.IList<string> Paketi
        {
            get { return _paketi; }
        }

        public Command MailCommand { get; }
        public Command PozivCommand { get; }
        public Command NormalCommand { get; }
        public Command ExtraCommand { get; }
        public Command DeluxCommand { get; }

        public ImovinaViewModel()
        {
            JelPrikazano = false;
            // The Task from OpenAsync is not awaited, so the command returns without waiting for
            // the mail app to open.
            MailCommand = new Command(() => {
                Xamarin.Essentials.Launcher.OpenAsync(new System.Uri("mailto:info@insurer.example?subject=Imovina"));
            });
            PozivCommand = new Command(() =>
            {
                // Exceptions from the dialer, including on devices that do not support it, are
                // caught so the command does not throw into the UI.
                try
                {
                    Xamarin.Essentials.PhoneDialer.Open("000 000 000");
                }
                catch (Xamarin.Essentials.FeatureNotSupportedException)
                {
                    // Phone Dialer is not supported on this device.
                }
                catch (System.Exception)
                {
                    // Other error has occurred.
                }
            });
            // Each run pushes a new page instance, so repeated taps stack repeated pages.
            NormalCommand = new Command(() =>
            {
                Application.Current.MainPage.Navigation.PushAsync(new Views.Imovina.NormalStrana());
            });
            ExtraCommand = new Command(() =>
            {
                Application.Current.MainPage.Navigation.PushAsync(new Views.Imovina.ExtraStrana());
            });
            DeluxCommand = new Command(() =>
            {
                Application.Current.MainPage.Navigation.PushAsync(new Views.Imovina.DeluxStrana());
            });

            Title = "Osiguranje imovine";
            if (Device.RuntimePlatform == "Android")
            {
                BojaSlova = "White";
            }
            else
            {
                BojaSlova = "Black";
            }
            InitPodaci();
        }

        /// <summary>
        /// Writes the backing fields instead of the properties, so no setter fires Izracunaj and no
        /// PropertyChanged is raised. The defaults are the first package, the first object type and
        /// an area of "1".
        /// </summary>
        private void InitPodaci()
        {
            _cijena = "";
            _vrsteObjekta = new System.Collections.Generic.List<string>() { "Stalno nastanjen stan / kuća", "Nenastanjen stan / kuća", "Vikendica u naselju", "Vikendica na osami" };
            _paketi = new System.Collections.Generic.List<string>() { "Normal", "Extra", "Deluxe" };
            _selectedPaket = _paketi.First();
            _selectedVrsta = _vrsteObjekta.First();
            _povrsina = "1";
        }

        /// <summary>
        /// Each insured sum is a fixed rate per unit of area: 1200 for OsiguranaSuma and 300 for
        /// OsiguranaSumaStvari. The price applies a package rate per thousand of their total (1.2,
        /// 1.66 or 2.3), then a multiplier by object type (1, 1.5, 1.75 or 2).
        /// </summary>
        private void Izracunaj()
        {
            int povrsina;
            // Reads the stored Povrsina, so a call triggered by SelectedVrsta or SelectedPaket
            // also stops here while the area text is not an integer.
            if (!int.TryParse(Povrsina, out povrsina))
            {
                return;
            }
            int osiguranaSumaZgrade = 1200 * povrsina;
            // The custom pattern inserts the current culture's group separator, for example 60000
            // becomes 60,000 where the separator is a comma.
            OsiguranaSuma = "= " + osiguranaSumaZgrade.ToString("###,###.##") + " KM";
            int osiguranaSumaStvari = 300 * povrsina;
            OsiguranaSumaStvari = "= " + osiguranaSumaStvari.ToString("###,###.##") + " KM";

            JelPrikazano = true;
            // Stays 0 when the package or object type matches no case, which is shown as = 0.00
            // KM.
            double cijena = 0;
            // Example for area 50: the sums are 60000 and 15000, total 75000. Normal with Stalno
            // nastanjen stan / kuća gives 75000 * 1.2 / 1000 = 90. Deluxe with Vikendica na osami
            // gives 75000 * 2.3 / 1000 * 2 = 345.
            switch (SelectedPaket)
            {
                case "Normal":
                    switch (SelectedVrsta)
                    {
                        case "Stalno nastanjen stan / kuća":
                            cijena = (osiguranaSumaStvari + osiguranaSumaZgrade) * 1.2 / 1000;
                            break;
                        case "Nenastanjen stan / kuća":
                            cijena = (osiguranaSumaStvari + osiguranaSumaZgrade) * 1.2 / 1000 * 1.5;
                            break;
                        case "Vikendica u naselju":
                            cijena = (osiguranaSumaStvari + osiguranaSumaZgrade) * 1.2 / 1000 * 1.75;
                            break;
                        case "Vikendica na osami":
                            cijena = (osiguranaSumaStvari + osiguranaSumaZgrade) * 1.2 / 1000 * 2;
                            break;
                    }
                    break;

                case "Extra":
                    switch (SelectedVrsta)
                    {
                        case "Stalno nastanjen stan / kuća":
                            cijena = (osiguranaSumaStvari + osiguranaSumaZgrade) * 1.66 / 1000;
                            break;
                        case "Nenastanjen stan / kuća":
                            cijena = (osiguranaSumaStvari + osiguranaSumaZgrade) * 1.66 / 1000 * 1.5;
                            break;
                        case "Vikendica u naselju":
                            cijena = (osiguranaSumaStvari + osiguranaSumaZgrade) * 1.66 / 1000 * 1.75;
                            break;
                        case "Vikendica na osami":
                            cijena = (osiguranaSumaStvari + osiguranaSumaZgrade) * 1.66 / 1000 * 2;
                            break;
                    }
                    break;

                case "Deluxe":
                    switch (SelectedVrsta)
                    {
                        case "Stalno nastanjen stan / kuća":
                            cijena = (osiguranaSumaStvari + osiguranaSumaZgrade) * 2.3 / 1000;
                            break;
                        case "Nenastanjen stan / kuća":
                            cijena = (osiguranaSumaStvari + osiguranaSumaZgrade) * 2.3 / 1000 * 1.5;
                            break;
                        case "Vikendica u naselju":
                            cijena = (osiguranaSumaStvari + osiguranaSumaZgrade) * 2.3 / 1000 * 1.75;
                            break;
                        case "Vikendica na osami":
                            cijena = (osiguranaSumaStvari + osiguranaSumaZgrade) * 2.3 / 1000 * 2;
                            break;
                    }
                    break;
            }
            // Rounds to one decimal, using Math.Round's default round-half-to-even, and then
            // prints two decimals, so the last digit is zero. For example, Extra at area 50 gives
            // 124.5, shown as = 124.50 KM.
            cijena = System.Math.Round(cijena, 1);
            Cijena = "= " + cijena.ToString("0.00") + " KM";
        }
    }
}
