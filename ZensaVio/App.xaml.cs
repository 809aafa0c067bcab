/*
 * Sets up the Xamarin.Forms app: it applies the theme, keys the MonkeyCache barrel to the package
 * name, shows the shell, and links push notifications and home-screen shortcuts to navigation.
 * Notification payloads and shortcut ids name a page type in ZensaVio.Views, which is created by
 * reflection and pushed onto MainPage's navigation stack. OnStart registers two shortcuts, calls
 * OnResume, and stores a device location in Properties["lokacija"]. OnSleep and OnResume detach
 * and attach the theme-change handler as a pair.
 */
using OneSignalSDK.Xamarin;
using System;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace ZensaVio
{
    public partial class App : Application
    {
        public App()
        {

            InitializeComponent();

            Sharpnado.MaterialFrame.Initializer.Initialize(false, true);
            Helpers.TheTheme.SetTheme();
            
            // MonkeyCache derives its storage location from ApplicationId, so it has to be set
            // before any Barrel access.
            MonkeyCache.FileStore.Barrel.ApplicationId = AppInfo.PackageName;

            MainPage = new AppShell();
                        
            
            OneSignal.Default.NotificationOpened += OnNotificationOpened;

            OneSignal.Default.Initialize(Helpers.OSignal.OneSignalAppID);
            OneSignal.Default.PromptForPushNotificationsWithUserResponse();
            OneSignal.Default.NotificationWillShow += Default_NotificationWillShow;

            AppActions.OnAppAction += AppActions_OnAppAction;
        }

        private void OnNotificationOpened(OneSignalSDK.Xamarin.Core.NotificationOpenedResult result)
        {
            
            var additionalData = result.notification.additionalData;
            // A payload carrying "vijest" opens a news page with an integer page argument taken
            // from "strana"; for example, "strana" = "42" pushes NovostStrana(42).
            if (additionalData.ContainsKey("vijest"))
            {
                int strana = int.Parse(additionalData["strana"].ToString());
                MainPage.Navigation.PushAsync(new Views.NovostStrana(strana));
            }
            else if (additionalData.ContainsKey("strana")
              && !string.IsNullOrEmpty(additionalData["strana"].ToString())
            )
            {
                string imeStrane = additionalData["strana"]?.ToString();

                // The "strana" value must be the exact name of a Page type in ZensaVio.Views with
                // a public parameterless constructor; any other name leaves Type.GetType null and
                // CreateInstance throws.
                Page strana = Activator.CreateInstance(Type.GetType("ZensaVio.Views." + imeStrane)) as Page;
                MainPage.Navigation.PushAsync(strana);
            }
        }


        private void AppActions_OnAppAction(object sender, AppActionEventArgs e)
        {
            if (Current != this && Current is App app)
            {
                // Old Window and Page are from last app run
                AppActions.OnAppAction -= AppActions_OnAppAction;
                return;
            }

            // The action Id is used as a page type name, so "LokacijeStrana" from OnStart resolves
            // to ZensaVio.Views.LokacijeStrana; creating and pushing the page runs on the main
            // thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
                Page odredjenaStrana = Activator.CreateInstance(Type.GetType("ZensaVio.Views." + e.AppAction.Id)) as Page;
                await MainPage.Navigation.PushAsync(odredjenaStrana);
                
            });                       
        }

        /// <summary>
        /// Returns the notification unchanged, so it is shown as received.
        /// </summary>
        private OneSignalSDK.Xamarin.Core.Notification Default_NotificationWillShow(OneSignalSDK.Xamarin.Core.Notification notification)
        {
            Console.WriteLine("Notification received!");
            return notification;
        }

        protected override async void OnStart()
        {
            try
            {
                // These ids must match page class names, because AppActions_OnAppAction turns them
                // into types.
                await AppActions.SetAsync(
                    new AppAction("AOKalkulatorStrana", "Kalkulator autoodgovornosti", icon: "not_icon"),
                    new AppAction("LokacijeStrana", "Lokacije", icon: "not_icon")
                    );
            }
            catch (FeatureNotSupportedException) //app actions can be disabled on some devices
            { }
            // Running OnResume here applies the theme and attaches the theme handler on first
            // launch too, not only after a sleep.
            OnResume();

            GetLokacija();
        }

        
        private async void GetLokacija()
        {
            try
            {
                // Uses the cached location first and asks for a fresh medium-accuracy fix only
                // when none exists. Any exception, such as a denied permission or a timeout, is
                // swallowed and leaves the property unset.
                Location lokacija = await Geolocation.GetLastKnownLocationAsync();
                if (lokacija == null)
                {
                    lokacija = await Geolocation.GetLocationAsync(new GeolocationRequest
                    {
                        DesiredAccuracy = GeolocationAccuracy.Medium,
                        Timeout = TimeSpan.FromSeconds(30)
                    });
                }
                              
                // Can still store null if the fresh request returns no location.
                Current.Properties["lokacija"] = lokacija;
            }
            catch (Exception)
            {
            }
        }      

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
        }




        protected override void OnSleep()
        {
            Helpers.TheTheme.SetTheme();
            // The handler is removed while the app sleeps and added back in OnResume, so it is not
            // subscribed twice.
            RequestedThemeChanged -= App_RequestedThemeChanged;
        }


        protected override void OnResume()
        {
            Helpers.TheTheme.SetTheme();
            RequestedThemeChanged += App_RequestedThemeChanged;
        }

        private void App_RequestedThemeChanged(object sender, AppThemeChangedEventArgs e)
        {
            MainThread.BeginInvokeOnMainThread(() => { Helpers.TheTheme.SetTheme(); });
        }
    }
}
