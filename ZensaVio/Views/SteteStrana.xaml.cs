/*
 * Binds the page to a SteteViewModel made in its constructor, passes each appearing event on to
 * that view model, and opens the phone dialer with a fixed number when the button is tapped.
 */
using ZensaVio.ViewModels;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SteteStrana : ContentPage
    {
        SteteViewModel _viewModel;
        public SteteStrana()
        {
            InitializeComponent();
            // The same instance goes into the field so OnAppearing can reach it without casting
            // BindingContext.
            BindingContext = _viewModel = new SteteViewModel();
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Every exception is swallowed, so on a device with no dialer the tap silently
                // does nothing.
                PhoneDialer.Open("+38761000000");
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

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
