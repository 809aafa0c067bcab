using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZensaVio.Models;
using ZensaVio.ViewModels;
using ZensaVio.Views;
using ZensaVio.Repositories;

namespace ZensaVio.Views.Zivot
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PcelicaStrana : ContentPage
    {
    }
}
