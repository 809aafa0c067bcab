/*
 * Backs a contact screen with platform-dependent colour and visibility values and three commands
 * that open fixed web addresses. It also holds a form whose five text fields are read by the
 * PosaljiMail command. That command checks that every field is non-empty, sends them as one Upit
 * through an APIService created with "Upit", and then shows either an error alert or a modal
 * success page. None of these properties raise PropertyChanged, so the view sees only the values
 * present when it first reads them.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Essentials;
using ZensaVio.Services;
using ZensaVio.Models;
using ZensaVio.Views;

namespace ZensaVio.ViewModels
{
    public class KontaktViewModel : BaseViewModel
    {
        private string boja;
        private bool vidljivost;
        /// <summary>
        /// A single service instance per view model, reused for every send.
        /// </summary>
        private readonly APIService<Upit> _apiService = new APIService<Upit>("Upit");

        public string Boja
        {
            get { return boja; }
            set { boja = value; }
        }
        public bool Vidljivost
        {
            get { return vidljivost; }
            set { vidljivost = value; }
        }
        public ICommand PosaljiMail { get; set; }

        /// <summary>
        /// Property initializers create these per instance before the constructor body runs. The
        /// launch Task is not awaited.
        /// </summary>
        public Command OtvoriWebStranicu { get; set; } =
            new Command(() =>
            {
                Launcher.OpenAsync(new Uri("https://www.insurer.example"));
            });
        public Command OtvoriFacebook { get; set; } =
            new Command(() =>
            {
                Launcher.OpenAsync(new Uri("https://www.facebook.com/exampleinsurer/"));
            });
        public Command OtvoriInstagram { get; set; } =
            new Command(() =>
            {
                Launcher.OpenAsync(new Uri("https://www.instagram.com/exampleinsurer/"));
            });

        private string _ime;
        public string Ime
        {
            get { return _ime; }
            set { _ime = value; }
        }
        private string _brojTelefona;
        public string BrojTelefona
        {
            get { return _brojTelefona; }
            set { _brojTelefona = value; }
        }
        private string _mail;
        public string Mail
        {
            get { return _mail; }
            set { _mail = value; }
        }
        private string _predmet;
        public string Predmet
        {
            get { return _predmet; }
            set { _predmet = value; }
        }
        private string _poruka;
        public string Poruka
        {
            get { return _poruka; }
            set { _poruka = value; }
        }
        public string NaslovStranice { get; set; }

        /// <summary>
        /// Boja and Vidljivost are set only here: Black and true on iOS, White and false on every
        /// other platform.
        /// </summary>
        public KontaktViewModel()
        {
            if (Device.RuntimePlatform == "iOS")
            {
                Boja = "Black";
                Vidljivost = true;
            }
            else
            {
                Boja = "White";
                Vidljivost = false;
            }
            NaslovStranice = "Kontaktirajte nas";
            PosaljiMail = new Command(OnPosaljiMailClick);
        }
        async void OnPosaljiMailClick(object obj)
        {
            // Any null or empty field stops the send with an alert. Text made only of whitespace
            // passes this check.
            if (string.IsNullOrEmpty(Ime) || string.IsNullOrEmpty(Predmet) || string.IsNullOrEmpty(Poruka) || string.IsNullOrEmpty(BrojTelefona) || string.IsNullOrEmpty(Mail))
            {
                await Application.Current.MainPage.DisplayAlert("Greška", "Niste unijeli potrebne podatke.", "U redu");
                return;
            }
            var jel = await _apiService.Post(new Upit { Ime = Ime, Predmet = Predmet, Poruka = Poruka, BrojTelefona = BrojTelefona, Mail = Mail });
            // On failure the user stays on the form with their input intact. The fields are not
            // cleared on success either.
            if (!jel)
            {
                await Application.Current.MainPage.DisplayAlert("Greška", "Greška pri slanju upita.", "Ok");
                return;
            }
            else
            {
                // Success is shown as a modal page, so it sits above the navigation stack rather
                // than being pushed onto it.
                await Application.Current.MainPage.Navigation.PushModalAsync(new UspjesnoStrana());
            }
        }
    }
}
