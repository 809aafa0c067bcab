using System;

namespace ZensaVio.Models
{
    /// <summary>
    /// A notification announcing the news post PostId.
    /// </summary>
    public class Notifikacija
    {
        public int Id { get; set; }
        public string Naslov { get; set; }
        public DateTime DatumKreiranja { get; set; }
        public string ImageUrl { get; set; }
        public int PostId { get; set; }
    }
}
