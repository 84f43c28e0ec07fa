/*
 * One payment method from the nacini_placanja list, keyed by sifra and carrying an AtlasID.
 */
namespace CalveTec.Models
{
    public class Placanje
    {
        public int AtlasID { get; set; }
        public string guid { get; set; }
        public string sifra { get; set; }
    }
}
