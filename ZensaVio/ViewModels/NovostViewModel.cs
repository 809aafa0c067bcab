/*
 * Backs one news article page: the constructor keeps the post id as text and wires LoadItem to
 * fetch that post, and LoadItemId copies the result into bindable strings. OnAppearing hides the
 * content and raises IsBusy. LoadItemId clears IsBusy and shows the content again, whether the
 * fetch succeeded or failed.
 */
using ZensaVio.Models;
using ZensaVio.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ZensaVio.ViewModels
{
    /// <summary>
    /// News article page: it loads one post by id.
    /// </summary>
    public class NovostViewModel : BaseViewModel
    {
        private string id;
        private string naslov;
        private string datum;
        private string sadrzaj;
        private string slikaUrl;
        private string naslovStranice;
        private bool isVisible;

        public Command LoadItem { get; }

        private readonly APIService<Post> _apiService = new APIService<Post>("Post");

        public NovostViewModel(int ajdi)
        {
            Id = ajdi.ToString();
            // The lambda reads Id when the command runs, not when it is created, so a later change
            // to Id changes which post is loaded.
            LoadItem = new Command(async () => await LoadItemId(Id));
        }

        public void OnAppearing()
        {
            IsVisible = false;
            IsBusy = true;
        }

        public string Id
        {
            get => id;
            set => SetProperty(ref id, value);
        }

        public bool IsVisible
        {
            get => isVisible;
            set => SetProperty(ref isVisible, value);
        }

        public string Naslov
        {
            get => naslov;
            set => SetProperty(ref naslov, value);
        }

        public string Datum
        {
            get => datum;
            set => SetProperty(ref datum, value);
        }

        public string Sadrzaj
        {
            get => sadrzaj;
            set => SetProperty(ref sadrzaj, value);
        }

        public string SlikaUrl
        {
            get => slikaUrl;
            set => SetProperty(ref slikaUrl, value);
        }

        public string NaslovStranice
        {
            get => naslovStranice;
            set => SetProperty(ref naslovStranice, value);
        }

        public async Task LoadItemId(string itemId)
        {
            IsBusy = true;
            try
            {
                // Id always comes from an int, so the conversion succeeds; the cache key carries
                // the id, so id 42 gives the key "novosti/42" and each post is cached apart.
                var item = await _apiService.GetById(Convert.ToInt32(itemId), $"novosti/{itemId}", 1, false);
                Naslov = item.Naslov;
                // Custom format with dots as literal separators: day and month are zero-padded to
                // two digits and the year has four.
                Datum = item.Datum.ToString("dd.MM.yyyy");
                Sadrzaj = item.Sadrzaj;
                SlikaUrl = item.SlikaUrl;
                // The page heading repeats the post title.
                NaslovStranice = item.Naslov;
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs on failure too, so a failed load still shows the content, with empty fields
                // on first load or the previous post's values after that.
                IsBusy = false;
                IsVisible = true;
            }
        }
    }
}
