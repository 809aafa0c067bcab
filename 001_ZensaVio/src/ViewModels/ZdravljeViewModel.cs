namespace ZensaVio.ViewModels
{
    class ZdravljeViewModel : BaseViewModel
    {
        public string NaslovStranice { get; set; }
        public ZdravljeViewModel()
        {
            NaslovStranice = "Dobrovoljno zdravstveno osiguranje";
        }
        public void OnAppearing()
        {

        }
    }
}
