/*
 * Holds one Steta record with its id, name, details, picture location and a list of Dokument
 * attachments, plus the kreirao and modifikovao strings.
 */
using System.Collections.Generic;

namespace ZensaVio.Models
{
    class Steta
    {
        public int id { get; set; }
        public string naziv { get; set; }
        public string detalji { get; set; }
        public List<Dokument> dokumenti { get; set; }
        public string slikaUrl { get; set; }
        public string kreirao { get; set; }
        public string modifikovao { get; set; }
    }
}
