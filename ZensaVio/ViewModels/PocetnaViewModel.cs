/*
 * View model that picks a font size for the platform and exposes eleven navigation commands, each
 * of which pushes a newly built page onto the navigation stack of the application's main page. The
 * constructor creates every command once, but each tap builds a fresh page object, so tapping the
 * same command twice pushes two separate copies. The handlers are async void, so nothing awaits
 * the push and any exception from it does not reach the command's caller.
 */
using System;
using System.Net.Http;
using ZensaVio.Models;
using Xamarin.Forms;
using OneSignalSDK.Xamarin;
using ZensaVio.Services;
using ZensaVio.Views;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace ZensaVio.ViewModels
{
    public class PocetnaViewModel : BaseViewModel
    {
        int fontSize;
        /// <summary>
        /// The setter raises change notification on every set, even when the value is unchanged, so
        /// bound views always read it again.
        /// </summary>
        public int FontSize { 
            get {
                return fontSize;
            } 
            set {
                fontSize = value;
                OnPropertyChanged("FontSize");
            } 
        }
        /// <summary>
        /// The command properties have public setters, but those setters raise no change
        /// notification, so a view already bound to a command keeps the old one if it is replaced.
        /// </summary>
        public System.Windows.Input.ICommand OtvoriAuto { get; set; }
        public System.Windows.Input.ICommand Kalkulator { get; set; }
        public System.Windows.Input.ICommand OtvoriLokacije { get; set; }
        public System.Windows.Input.ICommand OtvoriPitanjaOdgovore { get; set; }
        public System.Windows.Input.ICommand OtvoriImovinu { get; set; }
        public System.Windows.Input.ICommand OtvoriPutnicko { get; set; }
        public System.Windows.Input.ICommand OtvoriZivot { get; set; }
        public System.Windows.Input.ICommand OtvoriZdravlje { get; set; }
        public System.Windows.Input.ICommand OtvoriNezgodu { get; set; }
        public System.Windows.Input.ICommand OtvoriKontakt { get; set; }
        public System.Windows.Input.ICommand OtvoriStete { get; set; }

        public PocetnaViewModel()
        {
            // iOS gets 14, while Android and every other platform get 16, so the last two branches
            // give the same result.
            if (Xamarin.Forms.Device.RuntimePlatform == Device.iOS) {
                FontSize = 14;
            } else if (Xamarin.Forms.Device.RuntimePlatform == Device.Android) {
                FontSize = 16;
            } else {
                FontSize = 16;
            }
            // Unlike the other commands, this one is an inline lambda rather than a named handler,
            // but it also pushes a new page on every run.
            OtvoriAuto = new Xamarin.Forms.Command(async () => await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new AutoStrana()));
            // The handlers below receive the command parameter as obj and ignore it, so any
            // CommandParameter set in the view has no effect.
            Kalkulator = new Xamarin.Forms.Command(OnKalkulatorClick);
            OtvoriLokacije = new Xamarin.Forms.Command(OnLokacijeClick);
            OtvoriPitanjaOdgovore = new Xamarin.Forms.Command(OnPitanjaOdgovoriClick);
            OtvoriImovinu = new Xamarin.Forms.Command(OnOtvoriImovinuClick);
            OtvoriPutnicko = new Xamarin.Forms.Command(OnOtvoriPutnickoClick);
            OtvoriZivot = new Xamarin.Forms.Command(OnOtvoriZivotClick);
            OtvoriZdravlje = new Xamarin.Forms.Command(OnOtvoriZdravljeClick);
            OtvoriNezgodu = new Xamarin.Forms.Command(OnOtvoriNezgoduClick);
            OtvoriKontakt = new Xamarin.Forms.Command(OnOtvoriKontaktClick);
            OtvoriStete = new Xamarin.Forms.Command(OnOtvoriSteteClick);
        }

        /// <summary>
        /// Each handler uses the navigation of Application.Current.MainPage and pushes its page on
        /// top of whatever page is current.
        /// </summary>
        private async void OnOtvoriSteteClick(object obj)
        {
            await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new SteteStrana());
        }

        private async void OnOtvoriKontaktClick(object obj)
        {
            await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new KontaktStrana());
        }

        private async void OnOtvoriNezgoduClick(object obj)
        {
            await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new NezgodaStrana());
        }

        private async void OnOtvoriZdravljeClick(object obj)
        {
            await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new ZdravljeStrana());
        }

        private async void OnOtvoriZivotClick(object obj)
        {
            await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new ZivotStrana());
        }

        private async void OnOtvoriPutnickoClick(object obj)
        {
            await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new PutnickoStrana());
        }

        private async void OnOtvoriImovinuClick(object obj)
        {
            await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new ImovinaStrana());
        }

        private async void OnPitanjaOdgovoriClick(object obj)
        {
            await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new PitanjaOdgovoriStrana());
        }

        private async void OnKalkulatorClick(object obj)
        {
            await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new AOKalkulatorStrana());
        }

        private async void OnLokacijeClick(object obj)
        {
            await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new LokacijeStrana());
        }

        /// <summary>
        /// Only raises the busy flag inherited from the base view model.
        /// </summary>
        public void OnAppearing()
        {
            IsBusy = true;
        }
    }
}
