/*
 * One receipt as posted to the API. Its property names are the JSON keys the server receives, so
 * renaming one changes what is sent, and kupac_id goes out as null when a receipt has no customer.
 */
using System.Collections.Generic;

namespace CalveTec.Models
{
    public class Order
    {
        public string blagajna { get; set; }
        public string broj_racuna { get; set; }
        public string datum { get; set; }
        public decimal total { get; set; }
        public int? kupac_id { get; set; }
        public string status { get; set; }
        public List<OrderItem> items { get; set; }
        public List<Payment> payments { get; set; }
    }
}
