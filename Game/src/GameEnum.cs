namespace GameEnum {

// In the order of the shop's buttons.
public enum ShopItem {
	PotOfGold,
	Dynamite,
	Amulet,
	Snowman,
	SnowRabbitRing
}

}
