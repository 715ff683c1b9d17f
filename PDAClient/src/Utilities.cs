/*
 * Static helpers that load Settings.xml, which also sets AppObject.mPlatformType, and shift form
 * controls down on Windows CE.
 */
using System.Windows.Forms;

namespace PDAClient
{
  /// <summary>
  /// Global functions
  /// </summary>
  public class Utilities
  {
    public static int mOffset = 25;

    //Make static
    private Utilities()
    {
    }

    /// <summary>
    /// Moves each top-level control of the form down by mOffset, only when the platform is exactly
    /// "Windows CE".
    /// </summary>
    public static void OffSet(System.Windows.Forms.Form dForm)
    {
      if ( AppObject.mPlatformType == "Windows CE")
      {
        foreach (System.Windows.Forms.Control lCtl in dForm.Controls)
        {
          lCtl.Top += mOffset;
        }
      }
    }

    public static Settings mSettings = null;
    /// <summary>
    /// Sets the platform string that OffSet and ProductLocator compare against, so it must run
    /// before either.
    /// </summary>
    public static void LoadSettings()
    {
      mSettings = new Settings(@"Settings.xml");
      mSettings.LoadSettings();
      AppObject.mPlatformType = mSettings.mPlatform;
    }
  }
}
