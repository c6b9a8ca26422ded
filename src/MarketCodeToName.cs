/// <summary>
/// The store name of a market code: 20 Google, 21 IOS, 22 OneStore; any other code gives "".
/// </summary>
public class MarketCodeToName
{
	public string getMarketName(int MARKET_CODE)
	{
		switch(MARKET_CODE)
		{
		case 20:
			return "Google";
		case 21:
			return "IOS";
		case 22:
			return "OneStore";
		}
		return "";
	}
}
