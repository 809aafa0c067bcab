/*
 * Backs the news list. OnAppearing and SearchCommand only raise IsBusy, and the RefreshView then
 * runs RefreshCommand, which clears Novosti and refills it from the API with the current Search
 * text. Tapping a post pushes its article page, and ObavijestiCommand pushes the notifications
 * page.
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
    public class NovostiViewModel : BaseViewModel
    {
        private string search;

        public ObservableCollection<Post> Novosti { get; }
        public Command RefreshCommand { get; }
        public Command SearchCommand { get; }
        public Command ObavijestiCommand { get; }
        public Command<Post> ItemTapped { get; }

        private readonly APIService<Post> _apiService = new APIService<Post>("Post");

        public NovostiViewModel()
        {
            Novosti = new ObservableCollection<Post>();
            RefreshCommand = new Command(async () => await ExecuteLoadNovostiCommand());
            // The RefreshView runs RefreshCommand once IsBusy turns true.
            SearchCommand = new Command(() => IsBusy = true);
            ObavijestiCommand = new Command(async () => await Application.Current.MainPage.Navigation.PushAsync(new ObavijestiStrana()));
            ItemTapped = new Command<Post>(OnNovostSelected);
        }

        public string Search
        {
            get => search;
            set => SetProperty(ref search, value);
        }

        async Task ExecuteLoadNovostiCommand()
        {
            IsBusy = true;

            try
            {
                // Cleared before the await, so the list is empty while the fetch runs, and it
                // stays empty if the fetch throws, because the catch swallows the error.
                Novosti.Clear();
                // Each search has its own cache key.
                var obj = await _apiService.GetAll("getNovosti" + Search, Search, "", 1, false);
                foreach (var item in obj.Data)
                {
                    Novosti.Add(item);
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                // Lowering IsBusy here lets the next OnAppearing or search raise it again and
                // start another load.
                IsBusy = false;
            }
        }

        public void OnAppearing()
        {
            IsBusy = true;
        }

        async void OnNovostSelected(Post item)
        {
            // A null tap is ignored rather than dereferenced for its Id.
            if (item == null)
                return;

            await Application.Current.MainPage.Navigation.PushAsync(new NovostStrana(item.Id));
        }
    }
}
