/*
 * Sets the inherited Title to a fixed heading when created.
 */
using Xamarin.Forms;

namespace ZensaVio.ViewModels
{
    public class AutoodgovornostViewModel : BaseViewModel
    {
        public AutoodgovornostViewModel()
        {
            Title = "Maksimalna zaštita Vas i Vašeg automobila";
        }
    }
}
