/*
 * One article row from the artikli list. Its JSON keys bind to these property names, and its
 * values end up in the Artikli table, AtlasID included.
 */
namespace CalveTec.Models
{
    public class Artikal
    {
        public string sifra { get; set; }
        public string naziv { get; set; }
        public string dobavljac { get; set; }
        public decimal mpc { get; set; }
        public decimal Nc { get; set; }
        public string vms { get; set; }
        public string Ak { get; set; }
        public string acTarSt { get; set; }
        public decimal zaliha { get; set; }
        public int AtlasID { get; set; }
    }
}
