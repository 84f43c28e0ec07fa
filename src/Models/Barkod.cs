/*
 * Pairs an article's sifra with one barkod, as the barkodovi list returns it.
 */
namespace CalveTec.Models
{
    public class Barkod
    {
        public string sifra { get; set; }
        public string barkod { get; set; }
    }
}
