/*
 * View model for one record loaded by id: it fetches the record, copies its fields into bindable
 * properties and fills an observable list of documents. Tapping a document downloads it through a
 * platform downloader taken from the dependency service, then opens the saved file when the
 * downloader raises its completion event. IsVisible and Loading control what the page shows:
 * OnAppearing hides the content, and both a finished load and an opened file show it again.
 * LoadItem has to run before the list holds anything to tap.
 */
using ZensaVio.Helpers;
using ZensaVio.Models;
using ZensaVio.Services;
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ZensaVio.ViewModels
{
    class StetaViewModel : BaseViewModel
    {
        public bool IsVisible { get { return _isVisible; } set { 
                _isVisible = value;
            OnPropertyChanged("IsVisible");
            } }
        public bool Loading { get { return loading; } set { 
                loading = value;
                OnPropertyChanged("Loading");
            } }
        private string fileName { get; set; }
        private string id;
        private string naziv;
        private string sadrzaj;
        private string slikaUrl;
        private bool _isVisible;
        private bool loading;

        private string naslovStrane;

        /// <summary>
        /// The list is cleared and refilled in place rather than replaced, so a view bound to it
        /// keeps the same instance and sees each add.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Dokument> dokumenti { get; }
        public Command LoadItem { get; }
        public Command<Dokument> DokumentTapped { get; }
        public string NaslovStranice { get { return naslovStrane; } set { 
                naslovStrane = value;
                OnPropertyChanged("NaslovStranice");
            } }
        

        private readonly APIService<Steta> _apiService = new APIService<Steta>("Steta");

        /// <summary>
        /// This is fetched as the global instance, so every view model shares one downloader and
        /// one OnFileDownloaded event.
        /// </summary>
        IDownloader downloader = DependencyService.Get<IDownloader>(DependencyFetchTarget.GlobalInstance);
        public StetaViewModel(int ajdi)
        {
            // For ajdi 7, Id becomes "7" and LoadItem later requests the path "stete/7".
            Id = ajdi.ToString();
            LoadItem = new Command(async () => await LoadItemId(Id));
            DokumentTapped = new Command<Dokument>(OnDokumentSelected);
            dokumenti = new System.Collections.ObjectModel.ObservableCollection<Dokument>();
        }

        void OnDokumentSelected(Dokument item)
        {
            // The page stays visible: "Preuzimam..." is inside it.
            Loading = true;
            if (item == null)
                return;
            // fileName is read only when the download event fires, so after two quick taps it
            // holds the name from the later tap.
            fileName = item.originalFileName;
            // Removing the handler before adding it keeps at most one subscription from this view
            // model, however many times documents are tapped.
            downloader.OnFileDownloaded -= Downloader_OnFileDownloaded;
            downloader.OnFileDownloaded += Downloader_OnFileDownloaded;
            downloader.DownloadFile(item.fileUrl, "SoldeTo");
        }

        void OpenPdfFile()
        {
            // The path is StorageDirectory/SoldeTo/fileName. For example, "a.pdf" becomes
            // <StorageDirectory>/SoldeTo/a.pdf.
            var pdfFile = Path.Combine(Path.Combine(downloader.StorageDirectory, "SoldeTo"), fileName);
            downloader.OpenFile(pdfFile);
            Loading = false;
            IsVisible = true;
        }
        
        void Downloader_OnFileDownloaded(object sender, DownloadEventArgs e)
        {
           // Unsubscribed once its download is done, so a page left behind opens nothing later.
           downloader.OnFileDownloaded -= Downloader_OnFileDownloaded;
           OpenPdfFile();
        }        
        public void OnAppearing()       
        {
            // Content stays hidden until LoadItemId's finally block or OpenPdfFile sets IsVisible
            // back to true.
            IsVisible = false;
            IsBusy = true;
        }

        public string Naziv
        {
            get => naziv;
            set => SetProperty(ref naziv, value);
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

        public string Id
        {
            get => id;
            set => SetProperty(ref id, value);
        }

        public async Task LoadItemId(string itemId)
        {
            IsBusy = true;
            try
            {
                // Clear runs only after this call returns, so if the call throws, the list and
                // fields keep their previous values, while finally still clears IsBusy and shows
                // the page.
                var item = await _apiService.GetById(Convert.ToInt32(itemId), $"stete/{itemId}", 1, false);
                dokumenti.Clear();
                foreach(var doc in item.dokumenti)
                {
                    dokumenti.Add(doc);
                }
                // Id is overwritten with the id the service returned, not the one that was
                // requested.
                Id = item.id.ToString();
                Naziv = item.naziv;
                Title = item.naziv;
                Sadrzaj = item.detalji;
                SlikaUrl = item.slikaUrl;
                NaslovStranice = item.naziv;
            }
            catch (Exception)
            {
            }
            finally
            {
                IsBusy = false;
                IsVisible = true;
            }
        }
    }
}
