using System.Collections.Specialized;
using System.Windows.Forms;

namespace PDAClient.products
{
  public interface IProductSource
  {
    /// <summary>
    /// Returns search results matching the pattern
    /// </summary>
    /// <param name="mNumber">Max number of search results</param>
    /// <param name="mMatchPattern">Pattern supplied by user. Prepend and postpend with wildcards in this function.</param>
    /// <returns>Search results, keyed on ProductKey</returns>
    NameValueCollection Matches( int mNumber, string mMatchPattern );
  }
}
