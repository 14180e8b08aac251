// Stand-in for the phone's store. It answers unpaid: it lists no product and sells nothing.
using System.Collections.Generic;

public class WP8InAppPurchasesManager
{
	public static WP8InAppPurchasesManager instance = new WP8InAppPurchasesManager();
	public List<WP8ProductTemplate> products = new List<WP8ProductTemplate>();
}

public class WP8ProductTemplate
{
}
