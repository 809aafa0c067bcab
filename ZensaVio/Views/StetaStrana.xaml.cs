/*
 * A Xamarin.Forms page that builds a view model from the given id, binds to it, and forwards each
 * appearance to it.
 */
using ZensaVio.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Effects;
using ZensaVio.Models;

namespace ZensaVio.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StetaStrana : ContentPage {
        StetaViewModel _viewModel;
        public StetaStrana(int id) {
            InitializeComponent();
            
            // One instance serves as both field and BindingContext, so OnAppearing reaches the
            // object the bindings read.
            BindingContext = _viewModel = new StetaViewModel(id);
        }

        protected override void OnAppearing() {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
