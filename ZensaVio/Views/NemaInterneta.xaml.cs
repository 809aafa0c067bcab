/*
 * Page that waits three seconds each time it appears, then pops the main page's navigation stack
 * back to its root.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NemaInterneta : ContentPage
    {
        public NemaInterneta()
        {
            InitializeComponent();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // The pop still runs after the 3000 ms delay even if this page has disappeared in the
            // meantime.
            await System.Threading.Tasks.Task.Delay(3000);
            await Application.Current.MainPage.Navigation.PopToRootAsync();
        }
    }
}
