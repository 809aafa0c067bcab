/*
 * Holds the cost breakdown shown after the calculator submits. Shell navigation fills each
 * property from the matching query-string key. Each setter stores the value and raises a change
 * notification so the view updates. The Lokacije command moves on to the locations route.
 */
using System;
using Xamarin.Forms;
using System.Windows.Input;
using ZensaVio.Views;
using Device = Xamarin.Forms.Device;

namespace ZensaVio.ViewModels
{
    /// <summary>
    /// Each attribute ties a query key to a property. The keys must match those built in
    /// AOKalkulatorViewModel.OnSubmit exactly, or that item is not set and keeps its default of 0.
    /// </summary>
    [QueryProperty(nameof(Total), "total")]
    [QueryProperty(nameof(TehnickiPregled), "tehnickiPregled")]
    [QueryProperty(nameof(Putarina), "putarina")]
    [QueryProperty(nameof(FondZaZastituVoda), "fondZaZastituVoda")]
    [QueryProperty(nameof(TabliceISaobracajnaDozvola), "tabliceISaobracajnaDozvola")]
    [QueryProperty(nameof(PotvrdaOVlasnistvu), "potvrdaOVlasnistvu")]
    [QueryProperty(nameof(PotvrdaORegistraciji), "potvrdaORegistraciji")]
    [QueryProperty(nameof(StikerNaljepnica), "stikerNaljepnica")]
    [QueryProperty(nameof(AdministrativnaTaksa), "administrativnaTaksa")]
    [QueryProperty(nameof(Bihamk), "bihamk")]
    [QueryProperty(nameof(PolicaOsiguranja), "policaOsiguranja")]
    [QueryProperty(nameof(PorezNaImovinu), "porezNaImovinu")]
    [QueryProperty(nameof(ZastitaOkolisa), "zastitaOkolisa")]
    [QueryProperty(nameof(ZeleniKarton), "zeleniKarton")]


    class AOPrikazCijeneViewModel : BaseViewModel
    {
        #region BackingFields
        /// <summary>
        /// One backing field for each cost item, all double.
        /// </summary>
        private double total;
        private double tehnickiPregled;
        private double putarina;
        private double fondZaZastituVoda;
        private double tabliceISaobracajnaDozvola;
        private double potvrdaOVlasnistvu;
        private double potvrdaORegistraciji;
        private double stikerNaljepnica;
        private double administrativnaTaksa;
        private double bihamk;
        private double policaOsiguranja;
        private double porezNaImovinu;
        private double zastitaOkolisa;
        private double zeleniKarton;
        #endregion
        #region Variables
        public ICommand Lokacije { get; set; }
        public string NaslovStranice { set; get; } = "Kalkulator autoodgovornosti";
        #endregion
        public AOPrikazCijeneViewModel()
        {
            // The command is created once here so the view can bind to it.
            Lokacije = new Command(OnLokacijeClick);
        }
        private async void OnLokacijeClick(object obj)
        {
            // Navigates by route name through the current Shell.
            await Shell.Current.GoToAsync("LokacijeStrana");
        }
        public void OnAppearing()
        {
            // The only effect is to set the inherited IsBusy flag.
            IsBusy = true;
        }
        #region Properties
        public double Total { get => total; set { total = value; OnPropertyChanged("Total"); } }
        /// <summary>
        /// This is the only getter that rounds, to two decimals; the setter stores the unrounded
        /// value.
        /// </summary>
        public double TehnickiPregled { get => Math.Round(tehnickiPregled, 2); set { tehnickiPregled = value; OnPropertyChanged("TehnickiPregled"); } }
        public double Putarina { get => putarina; set { putarina = value; OnPropertyChanged("Putarina"); } }
        public double FondZaZastituVoda { get => fondZaZastituVoda; set { fondZaZastituVoda = value; OnPropertyChanged("FondZaZastituVoda"); } }
        public double TabliceISaobracajnaDozvola { get => tabliceISaobracajnaDozvola; set { tabliceISaobracajnaDozvola = value; OnPropertyChanged("TabliceISaobracajnaDozvola"); } }
        public double PotvrdaOVlasnistvu { get => potvrdaOVlasnistvu; set { potvrdaOVlasnistvu = value; OnPropertyChanged("PotvrdaOVlasnistvu"); } }
        public double PotvrdaORegistraciji { get => potvrdaORegistraciji; set { potvrdaORegistraciji = value; OnPropertyChanged("PotvrdaORegistraciji"); } }
        public double StikerNaljepnica { get => stikerNaljepnica; set { stikerNaljepnica = value; OnPropertyChanged("StikerNaljepnica"); } }
        public double AdministrativnaTaksa { get => administrativnaTaksa; set { administrativnaTaksa = value; OnPropertyChanged("AdministrativnaTaksa"); } }
        public double Bihamk { get => bihamk; set { bihamk = value; OnPropertyChanged("Bihamk"); } }
        /// <summary>
        /// Shows the policy price passed in, which already includes the surcharges from the
        /// calculator.
        /// </summary>
        public double PolicaOsiguranja { get => policaOsiguranja; set { policaOsiguranja = value; OnPropertyChanged("PolicaOsiguranja"); } }
        public double PorezNaImovinu { get => porezNaImovinu; set { porezNaImovinu = value; OnPropertyChanged("PorezNaImovinu"); } }
        public double ZastitaOkolisa { get => zastitaOkolisa; set { zastitaOkolisa = value; OnPropertyChanged("ZastitaOkolisa"); } }
        public double ZeleniKarton { get => zeleniKarton; set { zeleniKarton = value; OnPropertyChanged("ZeleniKarton"); } }

        #endregion
    }
}
