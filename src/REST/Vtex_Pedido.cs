/*
 * Shapes that JSON answers from the store's API are read into: an order's id and status, and a
 * SKU's list of reservations. Reservation dates are kept as text.
 */
using System.Collections.Generic;

namespace BrasaTec.REST
{
    /// <summary>The fields read from the store's order answer.</summary>
    class Vtex_Pedido
    {
        public class Pedidos
        {
            public string orderId { get; set; }
            public string status { get; set; }
            public string statusDescription { get; set; }
        }
    }

    /// <summary>The store's reservations of a SKU in a warehouse.</summary>
    class estrutura_produto
    {
        public class Item
        {
            public string LockId { get; set; }
            public string ItemId { get; set; }
            /// <summary>
            /// The only numeric field; the ids, status and dates stay strings.
            /// </summary>
            public double Quantity { get; set; }
            public string SalesChannel { get; set; }
            public string ReservationDateUtc { get; set; }
            public string MaximumConfirmationDateUtc { get; set; }
            public string ConfirmedDateUtc { get; set; }
            public string Status { get; set; }
            public string DateUtcAcknowledgedOnBalanceSystem { get; set; }
        }

        public class RootObject
        {
            public List<Item> items { get; set; }
        }
    }
}
