/*
 * Backs a list page of Steta records. LoadSteteCommand refills the Stete collection from the
 * "Steta" API route through a one-minute cache. Choosing an item, either through ItemTapped or by
 * setting SelectedItem, pushes a StetaStrana page for that item's id. IsBusy is raised while
 * loading and reset in a finally block, so it drops even after a failure.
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
    class SteteViewModel : BaseViewModel
    {
        private Steta _selectedItem;

        public ObservableCollection<Steta> Stete { get; }
        public Command LoadSteteCommand { get; }
        public Command<Steta> ItemTapped { get; }
        public string NaslovStranice { get; set; }

        private readonly APIService<Steta> _apiService = new APIService<Steta>("Steta");

        public SteteViewModel()
        {
            NaslovStranice = "Štete";
            Stete = new ObservableCollection<Steta>();
            LoadSteteCommand = new Command(async () => await ExecuteLoadSteteCommand());

            ItemTapped = new Command<Steta>(OnStetaSelected);
        }

        async Task ExecuteLoadSteteCommand()
        {
            IsBusy = true;

            try
            {
                // Clearing first means the list never mixes old items with newly loaded ones; on
                // failure GetAll returns an empty page, so the list stays empty.
                Stete.Clear();
                // The call is not forced, so a list cached under "getStete" within the last minute
                // is reused without a request.
                var obj = await _apiService.GetAll("getStete", "", "", 1, false);
                foreach (var item in obj.Data)
                {
                    Stete.Add(item);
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
            // Resetting the selection lets the same item be chosen again. The setter passes null
            // on to OnStetaSelected, which returns early, so no navigation happens.
            SelectedItem = null;
        }

        public Steta SelectedItem
        {
            get => _selectedItem;
            set
            {
                SetProperty(ref _selectedItem, value);
                OnStetaSelected(value);
            }
        }

        async void OnStetaSelected(Steta item)
        {
            if (item == null)
                return;

            await Application.Current.MainPage.Navigation.PushAsync(new StetaStrana(item.id));
        }
    }
}
