/*
 * Supplies the health insurance page title and a menu of three entries, each pairing an icon file
 * with a display name.
 */
namespace ZensaVio.ViewModels
{
    class ZdravljeViewModel : BaseViewModel
    {
        public string NaslovStranice { get; set; }
        public System.Collections.Generic.List<StavkaMenija> SpisakMenija { get; }

        public ZdravljeViewModel()
        {
            NaslovStranice = "Dobrovoljno zdravstveno osiguranje";
            // The health-related cover, named as the app names it elsewhere, with its home tile icon.
            SpisakMenija = new System.Collections.Generic.List<StavkaMenija>
            {
                new StavkaMenija { Ikonica = "i_pocetna_zdravlje.png", Naziv = NaslovStranice },
                new StavkaMenija { Ikonica = "i_pocetna_putnicko.png", Naziv = "Putničko zdravstveno osiguranje" },
                new StavkaMenija { Ikonica = "i_pocetna_nezgoda.png", Naziv = "Osiguranje od nezgode" }
            };
        }
        public void OnAppearing()
        {

        }

        /// <summary>
        /// One menu entry, in which Ikonica holds the image file name shown beside the Naziv text.
        /// </summary>
        public class StavkaMenija
        {
            public string Ikonica { get; set; }
            public string Naziv { get; set; }
        }
    }
}
