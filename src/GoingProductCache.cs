/*
 * Pairs a product id with its production item data.
 */
using RALREREL;
using SimpleJson;

public class GoingProductCache
{
	public int productId;

	public ProductionItemData productData;
}
