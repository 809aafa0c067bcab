using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views.Optimisation
{
    /// <summary>
    /// The gold header band of a package page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Optimisation : ContentView
    {
        public Optimisation()
        {
            InitializeComponent();
        }
    }
}
