/*
 * Page that loads its XAML layout and, from an event handler, opens the calculator page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views.Auto
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutoodgovornostStrana : ContentPage
    {
        public AutoodgovornostStrana ()
        {
            InitializeComponent ();
        }
        private async void Kalkulator(System.Object sender, System.EventArgs e)
        {
              // Pushes through the app's main page rather than this page's own Navigation.
              await Application.Current.MainPage.Navigation.PushAsync(new AOKalkulatorStrana());
        }
    }
}
