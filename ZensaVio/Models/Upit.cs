/*
 * Holds one message record with an id and the Ime, BrojTelefona, Mail, Predmet and Poruka text
 * fields.
 */
namespace ZensaVio.Models
{
    public class Upit
    {
        public int Id { get; set; }
        public string Ime { get; set; }
        public string BrojTelefona { get; set; }
        public string Mail { get; set; }
        public string Predmet { get; set; }
        public string Poruka { get; set; }
    }
}
