/*
 * Code-behind for a page whose two buttons hand contact actions to the device: one opens a mail
 * link with a preset subject, the other opens the phone dialer with a fixed number.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views.Zivot
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OdrasliStrana : ContentPage
    {
        public OdrasliStrana()
        {
            InitializeComponent();
        }

        private void Mail_Clicked(object sender, EventArgs e)
        {
            // The subject sits in the mailto query string, so the mail app opens with it
            // prefilled.
            Launcher.OpenAsync(new System.Uri("mailto:zivotno@insurer.example?subject=Životno"));
        }

        private void Poziv_Clicked(object sender, EventArgs e)
        {
            try
            {
                // If the dialer is missing or fails, both catches swallow the exception and the
                // tap does nothing.
                PhoneDialer.Open("033 555 0100");
            }
            catch (FeatureNotSupportedException)
            {
                // Phone Dialer is not supported on this device.
            }
            catch (Exception)
            {
                // Other error has occurred.
            }
        }
    }
}
