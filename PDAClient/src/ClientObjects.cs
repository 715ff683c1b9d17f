namespace ClientObjects
{
	/// <summary>
	/// GetList types used by the order searches.
	/// </summary>
	public class SearchType
	{
		public const int SEARCH_ORDER_PARTIAL = 9;
	}
}
