/*
 * One customer from the kupci list. The grid's AtlasID column and the Kupci table's AtlasID,
 * sifra, Naziv, adresa, grad and pdv columns are filled from these values.
 */
namespace CalveTec.Models
{
    public class Kupac
    {
        public int AtlasID { get; set; }
        public string guid { get; set; }
        public string sifra { get; set; }
        public string naziv { get; set; }
        public string adresa { get; set; }
        public string posta { get; set; }
        public string grad { get; set; }
        public string jib { get; set; }
        public string pdv { get; set; }
        public string telefon { get; set; }
        public string email { get; set; }
    }
}
