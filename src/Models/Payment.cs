/*
 * One payment on a receipt: a payment method id and the amount paid.
 */
namespace CalveTec.Models
{
    public class Payment
    {
        public int nacin_placanja_id { get; set; }
        public decimal iznos { get; set; }
    }
}
