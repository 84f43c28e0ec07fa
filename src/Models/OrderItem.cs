/*
 * One receipt line inside Order.items. artikal_id carries the article's AtlasID, for example 501
 * for ident 1001 in the tests.
 */
namespace CalveTec.Models
{
    public class OrderItem
    {
        public int artikal_id { get; set; }
        public string naziv { get; set; }
        public decimal cijena { get; set; }
        public decimal stvarna_mpc { get; set; }
        public decimal total { get; set; }
        public decimal kolicina { get; set; }
        public string acTarSt { get; set; }
        public decimal nc { get; set; }
    }
}
