/*
 * Listing details for one product, readable publicly but assigned only within this assembly.
 */
namespace OwnIAPPlugin
{
    public class ProductListing
    {
        public string FormattedPrice { get; internal set; }
        public string Name { get; internal set; }
        public string ProductId { get; internal set; }
        public ProductType ProductType { get; internal set; }
    }
}
