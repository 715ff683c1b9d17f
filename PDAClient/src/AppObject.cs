/*
 * Process-wide static state shared by the client's forms and helpers: the command channel, the
 * current product, the chosen application, stock-take options and a single reused splash screen.
 * ClientSocket.Connect overwrites mPdaName and mSearchPreference from loaded settings.
 */
using System.Windows;
using System.Windows.Forms;


namespace PDAClient
{
	public enum tAppSelection
	{
		eStockTake,   // 0
		ePriceFix,    // 1
		eCreateOrder, // 2
		eEditOrder,   // 3
		eReceiptOrder,// 4
		eDetails,     // 5
		eQuickFix,    // 6
		eSettings,    // 7
		eQuit,        // 8
		eNone         // 9
	}
	public class AppObject
	{
		static public CommandIf mCommand = new CommandIf();
		static public tAppSelection mApplication;
		static public ProductData mProductData = new ProductData();
		static public string mPdaName;
		static public string mSearchPreference = "STANDARD";
		static public string mPlatformType = "Pocket PC";

    static public SplashScreen mSplash;

    static public StockControlData mStockControlData = new StockControlData();
    static public bool mUseStockControlData = false;
   
    
    
    /// <summary>
    /// The first call creates the splash and later calls re-show it; either way the calling form
    /// becomes its owner.
    /// </summary>
    public static void StartSplash(System.Windows.Forms.Form starter) 
    {
      if (mSplash == null)
      {
        mSplash = PDAClient.SplashScreen.StartSplash(starter.Menu);
      }
      else
      {
        mSplash.Show();
        mSplash.Update();
      }
      mSplash.Owner = starter;
    }

    public static void StopSplash()
    {
      if (mSplash != null)
      {
        SplashScreen.StopSplash(mSplash);
        // Nulling this lets the next StartSplash create a new splash.
        mSplash = null;
      }
    }
	
    }
}
