using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views.Auto
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AsistencijaStrana : ContentPage
    {
        public AsistencijaStrana()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Handlers are wired by name from the XAML, so renaming breaks the page.
        /// </summary>
        void Button_Clicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Only opens the dialer with the number filled in; the user still places the call.
                // A number the dialer rejects throws and falls to the general catch below, so the
                // tap silently does nothing.
                PhoneDialer.Open("+38700000001");
            }
            catch (FeatureNotSupportedException ex)
            {
                // Phone Dialer is not supported on this device.
            }
            catch (Exception ex)
            {
                // Other error has occurred.
            }
        }
        void Button_Clicked2(System.Object sender, System.EventArgs e)
        {
            try
            {
                PhoneDialer.Open("+38700000002");
            }
            catch (FeatureNotSupportedException ex)
            {
                // Phone Dialer is not supported on this device.
            }
            catch (Exception ex)
            {
                // Other error has occurred.
            }
        }
    }
}
