/*
 * Models the carrier's pickup request and its two answers as classes whose property names are the
 * JSON field names. The request carries the customer, the scheduled time, the sender and a list of
 * items. Each item is one parcel for one recipient, with its SKUs, invoice, dimensions and extra
 * services. The success answer returns the created id; the error answer wraps a code and a
 * message.
 */
using System;
using System.Collections.Generic;

namespace BrasaTec.REST.mandae
{
    /// <summary>The carrier's pickup request: the sender and one item (parcel) per order.</summary>
    class mandae_requisicao
    {
        public string customerId { get; set; }
        /// <summary>
        /// The only date of the request, held as a DateTime, so its text form is left to the
        /// serializer.
        /// </summary>
        public DateTime scheduling { get; set; }
        public List<Item> items { get; set; }
        public Sender sender { get; set; }
        public string observation { get; set; }
        public string vehicle { get; set; }
        public string partnerOrderId { get; set; }

        public class Address2
        {
            public string postalCode { get; set; }
            public string street { get; set; }
            public string number { get; set; }
            public string neighborhood { get; set; }
            public string city { get; set; }
            public string state { get; set; }
            public string country { get; set; }
        }

        /// <summary>
        /// Address adds only reference to Address2. A recipient's address therefore has every field
        /// of the sender's plus that line.
        /// </summary>
        public class Address : Address2
        {
            public string reference { get; set; }
        }

        public class Sender
        {
            public string fullName { get; set; }
            public Address2 address { get; set; }
        }

        public class Recipient
        {
            public string fullName { get; set; }
            public string phone { get; set; }
            public string email { get; set; }
            public string document { get; set; }
            public Address address { get; set; }
        }

        public class Invoice
        {
            public string id { get; set; }
            public string key { get; set; }
        }

        public class Dimensions
        {
            /// <summary>
            /// Size and weight are text, so the caller formats the numbers, decimal separator
            /// included.
            /// </summary>
            public string width { get; set; }
            public string weight { get; set; }
            public string length { get; set; }
            public string height { get; set; }
        }

        public class ValueAddedService
        {
            public string name { get; set; }
            public string value { get; set; }
        }

        public class Sku
        {
            public string skuId { get; set; }
            public string description { get; set; }
            public string ean { get; set; }
            /// <summary>
            /// Price, freight and quantity are text as well.
            /// </summary>
            public string price { get; set; }
            public string freight { get; set; }
            public string quantity { get; set; }
        }

        public class Item
        {
            public Recipient recipient { get; set; }
            public string shippingService { get; set; }
            public string trackingId { get; set; }
            /// <summary>
            /// A list, so one parcel can carry several named services, each with its value as text.
            /// </summary>
            public List<ValueAddedService> valueAddedServices { get; set; }
            public string observation { get; set; }
            public List<string> qrCodes { get; set; }
            public string partnerItemId { get; set; }
            public List<Sku> skus { get; set; }
            public Invoice invoice { get; set; }
            public Dimensions dimensions { get; set; }
        }
    }

    /// <summary>The carrier's answer to a pickup request.</summary>
    class mandae_retorno
    {
        public string id { get; set; }
    }

    /// <summary>The carrier's error answer.</summary>
    class mandae_error
    {
        public class Error
        {
            public string code { get; set; }
            public string message { get; set; }
        }

        public class RootObject
        {
            public Error error { get; set; }
        }
    }
}
