namespace ZensaVio.ViewModels
{
    /// <summary>
    /// Page model for Pčelica, life insurance for children; it only sets the page title.
    /// </summary>
    class PcelicaViewModel : BaseViewModel
    {
        public PcelicaViewModel()
        {
            Title = "Pčelica - moje prvo osiguranje";
        }
    }
}
