using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static ZensaVio.ViewModels.AOKalkulatorViewModel;


namespace ZensaVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AOKalkulatorStrana : ContentPage
    {
        /// <summary>
        /// Code-behind only loads the XAML; calculator values come from bindings to its view model.
        /// </summary>
        public AOKalkulatorStrana()
        {
            // Builds the controls declared in the XAML; bindings resolve only after this runs.
            InitializeComponent();
        }
    }

}
