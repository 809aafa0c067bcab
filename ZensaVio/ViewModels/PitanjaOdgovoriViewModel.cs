/*
 * Backs the questions-and-answers page. OnAppearing only raises IsBusy to start a load.
 * LoadCommand clears PitanjaOdgovori and refills it from the API under a fixed cache key, and it
 * ignores any failure. The title and the version line are set once, in the constructor.
 */
using ZensaVio.Models;
using ZensaVio.Services;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace ZensaVio.ViewModels
{
    class PitanjaOdgovoriViewModel : BaseViewModel
    {
        public ObservableCollection<PitanjeOdgovor> PitanjaOdgovori { get; }
        public Command LoadCommand { get; }
        public string NaslovStranice { get; set; }
        public string Verzija { get; set; }

        private readonly APIService<PitanjeOdgovor> _apiService = new APIService<PitanjeOdgovor>("PitanjeOdgovor");

        public PitanjaOdgovoriViewModel()
        {
            NaslovStranice = "Pitanja i odgovori";
            // Both strings are plain auto-properties, so they are read once at binding and a later
            // change would not reach the page.
            Verzija = "Verzija " + AppInfo.VersionString;
            PitanjaOdgovori = new ObservableCollection<PitanjeOdgovor>();
            LoadCommand = new Command(async () => await ExecuteLoadCommand());
        }

        async Task ExecuteLoadCommand()
        {
            IsBusy = true;

            try
            {
                // Cleared before the fetch, so a failed or empty response leaves no entries.
                PitanjaOdgovori.Clear();
                var obj = await _apiService.GetAll("getPitanjaOdgovori", "", "", 1, false);
                foreach (var item in obj.Data)
                {
                    PitanjaOdgovori.Add(item);
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                IsBusy = false;
            }
        }

        public void OnAppearing()
        {
            IsBusy = true;
        }
    }
}
