/*
 * A news post from the API; its fields feed the news list and the article page.
 */
using System;

namespace ZensaVio.Models
{
    public class Post
    {
        public int Id { get; set; }
        public string Naslov { get; set; }
        public DateTime Datum { get; set; }
        public string SlikaUrl { get; set; }
        public string Sadrzaj { get; set; }
    }
}
