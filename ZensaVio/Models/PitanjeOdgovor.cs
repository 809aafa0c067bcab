/*
 * Pairs one question with its answer under a numeric id.
 */
namespace ZensaVio.Models
{
    class PitanjeOdgovor
    {
        public int Id { get; set; }
        public string Pitanje { get; set; }
        public string Odgovor { get; set; }
    }
}
