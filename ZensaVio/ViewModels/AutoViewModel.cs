/*
 * Serves the vehicle-insurance menu page with a fixed heading and five commands. Each command
 * pushes a newly created page onto the main page's navigation stack.
 */
using Xamarin.Forms;
using ZensaVio.Models;
using ZensaVio.Views;
using ZensaVio.Views.Auto;

namespace ZensaVio.ViewModels
{
    public class AutoViewModel : BaseViewModel
    {
        #region Commands
        public Command OtvoriAutoodgovornostCommand { get; set; }
        public Command OtvoriKalkulatorCommand { get; set; }
        public Command OtvoriAsistencijuCommand { get; set; }
        public Command OtvoriKaskoCommand { get; set; }
        public Command OtvoriPaketeCommand { get; set; }
        #endregion

        #region Properties
        public string NaslovStranice { get; set; }
        #endregion

        public AutoViewModel()
        {
            NaslovStranice = "Osiguranje motornih vozila";
            // Each execution builds a new page instance, so repeated taps push separate pages.
            OtvoriKalkulatorCommand = new Command(() => Application.Current.MainPage.Navigation.PushAsync(new AOKalkulatorStrana()));
            OtvoriAutoodgovornostCommand = new Command(() => Application.Current.MainPage.Navigation.PushAsync(new AutoodgovornostStrana()));
            OtvoriAsistencijuCommand = new Command(() => Application.Current.MainPage.Navigation.PushAsync(new AsistencijaStrana()));
            OtvoriKaskoCommand = new Command(() => Application.Current.MainPage.Navigation.PushAsync(new AutoKaskoStrana()));
            OtvoriPaketeCommand = new Command(() => Application.Current.MainPage.Navigation.PushAsync(new AutoPaketiStrana()));
        }
    }
}
