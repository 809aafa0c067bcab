/*
 * Holds one insurance offering with an id, a name, details and a picture location.
 */
namespace ZensaVio.Models
{
    public class Osiguranje
    {
        public int Id { get; set; }
        public string Naziv { get; set; }
        public string Detalji { get; set; }
        public string SlikaUrl { get; set; }
    }
}
