/*
 * Holds one product's license flags and id, readable publicly but set only within this assembly.
 */
namespace OwnIAPPlugin
{
    public class ProductLicense
    {
        public bool IsActive { get; internal set; }
        public bool IsConsumable { get; internal set; }
        public string ProductId { get; internal set; }
    }
}
