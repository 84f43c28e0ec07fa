/*
 * Body of the orders POST: the tenant guid plus the receipts to store.
 */
using System.Collections.Generic;

namespace CalveTec.Models
{
    public class OrderRoot
    {
        public string guid { get; set; }
        public List<Order> orders { get; set; }
    }
}
