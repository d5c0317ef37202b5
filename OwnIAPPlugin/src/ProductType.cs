namespace OwnIAPPlugin
{
    public enum ProductType
    {
        Consumable,
        NonConsumable
    }
}
