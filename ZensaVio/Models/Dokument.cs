/*
 * Describes one attached file by its location, its original name and its stored name.
 */
namespace ZensaVio.Models
{
    class Dokument
    {
        public string fileUrl { get; set; }
        public string originalFileName { get; set; }
        public string fileName { get; set; }
    }
}
