/*
 * View model whose constructor only sets the title string its page shows.
 */
namespace ZensaVio.ViewModels
{
    class NezgodaViewModel : BaseViewModel
    {
        public NezgodaViewModel()
        {
            Title = "Osiguranje od nezgode";
        }
    }
}
