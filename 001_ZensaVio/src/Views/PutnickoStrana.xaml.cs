using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using ZensaVio.ViewModels;

namespace ZensaVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PutnickoStrana : ContentPage
    {
        PutnickoViewModel _viewModel;

        public PutnickoStrana()
        {
            InitializeComponent();

            // The page keeps its own view model, which also serves as the binding source for the
            // XAML.
            BindingContext = _viewModel = new PutnickoViewModel();
        }

        void Button_Clicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                // PhoneDialer.Open only hands the number to the system dialer; the user still
                // confirms the call. Both catches swallow failures, so a missing dialer leaves the
                // button doing nothing.
                PhoneDialer.Open("+38760000000");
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
