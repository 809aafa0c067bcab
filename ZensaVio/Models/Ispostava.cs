namespace ZensaVio.Models
{
    /// <summary>
    /// An office: a branch office, or a technical-inspection station when Tehnicki is true.
    /// </summary>
    public class Ispostava
    {
        public int Id { get; set; }
        public string Naziv { get; set; }
        public string Adresa { get; set; }
        public string Telefon1 { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public bool Tehnicki { get; set; }
    }
}
