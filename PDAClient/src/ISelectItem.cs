/*
 * Selection contract: an int result plus the chosen text through out.
 */
namespace PDAClient
{
	public interface ISelectItem
	{
		int Select(out string selection);
	}
}
