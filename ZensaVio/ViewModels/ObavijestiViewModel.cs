/*
 * Backs the notifications page. OnAppearing only raises IsBusy to start a load.
 * LoadNotifikacijeCommand clears Notifikacije and refills it with what the API returns under one
 * fixed cache key, and it ignores any failure. Tapping a notification opens the article page for
 * its PostId, not for its own Id.
 */
using ZensaVio.Models;
using ZensaVio.Services;
using ZensaVio.Views;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ZensaVio.ViewModels
{
    public class ObavijestiViewModel : BaseViewModel
    {
        public ObservableCollection<Notifikacija> Notifikacije { get; }
        public Command LoadNotifikacijeCommand { get; }
        public Command<Notifikacija> ItemTapped { get; }
        public string NaslovStranice { get; set; }

        private readonly APIService<Notifikacija> _apiService = new APIService<Notifikacija>("Notifikacija");

        public ObavijestiViewModel()
        {
            // NaslovStranice is a plain auto-property, so it notifies nothing; it is meant to be
            // set only here, before binding.
            NaslovStranice = "Obavijesti";
            Notifikacije = new ObservableCollection<Notifikacija>();
            LoadNotifikacijeCommand = new Command(async () => await ExecuteLoadNotifikacijeCommand());
            ItemTapped = new Command<Notifikacija>(OnNotifikacijaSelected);
        }

        async Task ExecuteLoadNotifikacijeCommand()
        {
            IsBusy = true;

            try
            {
                // Cleared before the fetch, so a failed load leaves the list empty.
                Notifikacije.Clear();
                // The cache key is the same on every load because no search text is passed.
                var obj = await _apiService.GetAll("getNotifikacije", "", "", 1, false);
                foreach (var item in obj.Data)
                {
                    Notifikacije.Add(item);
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

        /// <summary>
        /// Opens the news post that the notification announces.
        /// </summary>
        async void OnNotifikacijaSelected(Notifikacija item)
        {
            if (item == null)
                return;

            await Application.Current.MainPage.Navigation.PushAsync(new NovostStrana(item.PostId));
        }
    }
}
