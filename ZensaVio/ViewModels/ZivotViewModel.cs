/*
 * Provides the Zivot page title and two tap commands, each of which pushes a newly created page
 * onto the main page's navigation stack.
 */
using System;
using Xamarin.Forms;
using ZensaVio.Views.Zivot;

namespace ZensaVio.ViewModels
{
    class ZivotViewModel : BaseViewModel
    {
        public Command TapPcelica { get; set; }
        public Command TapOdrasli { get; set; }

        public ZivotViewModel()
        {
            TapPcelica = new Command(async () => await Application.Current.MainPage.Navigation.PushAsync(new PcelicaStrana()));
            TapOdrasli = new Command(async () => await Application.Current.MainPage.Navigation.PushAsync(new OdrasliStrana()));

            Title = "Zivot";
        }
    }
}
