/*
 * Value pair of a quick-fix key and its description.
 */
namespace PDAClient
{
  public struct QuickFixDetail
  {
    public string mKey;
    public string mDescription;

  }
}
