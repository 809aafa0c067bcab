/*
 * Code-behind for a XAML page: it creates its view model once, makes it the binding source, and
 * passes each appearing event on to it.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using ZensaVio.Models;
using ZensaVio.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NovostiStrana : ContentPage
    {
        private NovostiViewModel _viewModel;

        public NovostiStrana()
        {
            InitializeComponent();

            // The same instance is kept in a field, so OnAppearing can reach it without casting
            // BindingContext.
            BindingContext = _viewModel = new NovostiViewModel();           

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            _viewModel.OnAppearing();
        }
    }
}
