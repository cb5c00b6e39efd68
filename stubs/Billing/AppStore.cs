// Stand-in for the app store's billing service, which these machines lack: a plain replacement,
// not the store. No money moves. Every purchase is answered unpaid; only a test's own call to
// AnswerPaidForTests makes it answer paid, with a receipt that names the order it pays.
using System;

namespace Billing
{
    public class Purchase
    {
        public string Sku;
        public string OrderId;
        public bool Paid;
        // The store's answer as JSON, for the game server to confirm: {"sku","order","token"}.
        public string Receipt;
    }

    public static class AppStore
    {
        static bool answerPaid;

        public static void AnswerPaidForTests(bool paid)
        {
            answerPaid = paid;
        }

        public static void Buy(string sku, string orderId, Action<Purchase> done)
        {
            Purchase p = new Purchase { Sku = sku, OrderId = orderId, Paid = answerPaid };
            if (p.Paid)
            {
                p.Receipt = System.Text.Json.JsonSerializer.Serialize(new { sku = sku, order = orderId, token = Guid.NewGuid().ToString("N") });
            }
            done(p);
        }
    }
}
