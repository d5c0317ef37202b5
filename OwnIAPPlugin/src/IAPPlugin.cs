using System;
using PlatformStore;

namespace OwnIAPPlugin
{
    public static class IAPPlugin
    {
        public static ProductListing GetProductListing(string productId)
        {
            StoreProduct product = Array.Find(Store.Catalogue, p => p.Id == productId);
            return new ProductListing
            {
                ProductId = product.Id,
                Name = product.Name,
                FormattedPrice = product.Price,
                ProductType = product.Consumable ? ProductType.Consumable : ProductType.NonConsumable
            };
        }

        public static ProductLicense Purchase(string productId)
        {
            return new ProductLicense
            {
                ProductId = productId,
                IsActive = Store.Purchase(productId),
                IsConsumable = GetProductListing(productId).ProductType == ProductType.Consumable
            };
        }
    }
}
