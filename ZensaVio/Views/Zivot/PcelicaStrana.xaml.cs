/*
 * Code-behind for a page that binds a new PcelicaViewModel and offers two contact actions: one
 * opens a mail link with a preset subject through the platform launcher, the other opens the phone
 * dialer and ignores any failure.
 */
using Xamarin.Essentials;
using ZensaVio.Models;
using ZensaVio.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views.Zivot
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PcelicaStrana : ContentPage
    {
        private PcelicaViewModel _viewModel;

        public PcelicaStrana()
        {
            InitializeComponent();
            // Each page instance gets its own view model, kept both in the field and as the
            // binding context.
            BindingContext = _viewModel = new PcelicaViewModel();
        }
        private void Mail_Clicked(object sender, EventArgs e)
        {
            Launcher.OpenAsync(new Uri("mailto:zivotno@insurer.example?subject=Pčelica"));
        }

        void Poziv_Clicked(object sender, EventArgs e)
        {
            try
            {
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
