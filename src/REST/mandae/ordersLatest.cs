/*
 * Shape of the latest-order reply: id, number and url, all strings.
 */
namespace BrasaTec.REST.mandae
{
    class ordersLatest
    {
        public class Latest
        {

            public string id { get; set; }
            public string number { get; set; }
            public string url { get; set; }
        }
    }
}
