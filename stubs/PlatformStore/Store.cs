// Stand-in for the platform's billing service: a catalogue of diamond packs and a purchase that
// answers unpaid. Only a test's own call sets Paid.
using System;

namespace PlatformStore
{
    public record StoreProduct(string Id, string Name, string Price, bool Consumable);

    public static class Store
    {
        public static bool Paid;

        public static readonly StoreProduct[] Catalogue =
        {
            new StoreProduct("diamonds_5000", "5,000 Diamonds", "$0.99", true),
            new StoreProduct("diamonds_12000", "12,000 Diamonds", "$1.99", true),
            new StoreProduct("diamonds_30000", "30,000 Diamonds", "$4.99", true)
        };

        public static bool Purchase(string productId)
        {
            return Paid && Array.Exists(Catalogue, p => p.Id == productId);
        }
    }
}
