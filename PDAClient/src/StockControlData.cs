using System.Collections.Generic;

namespace PDAClient
{
  /// <summary>
  /// Container to hold options that the Stock Take screen can override when saving changes
  /// </summary>
  public class StockControlData
  {
    public bool m_quickFix = false;
    public bool m_queueLabels = false;
    public bool m_hiddenStocked = false;
    public string m_prodCount;
    public string m_shelfCount;
    public Dictionary<int, KeyValuePair<string, string>> m_quickFixList = new Dictionary<int, KeyValuePair<string, string>>();
    public bool m_markAsStocked = true;


    /// <summary>
    /// Update stock data with the information stored in this object
    /// </summary>
    /// <param name="barCode">Barcode. Always blank for Quickfix</param>
    public void Update(string barCode)
    {
      // Quick fix takes priority: when set, the single-product stock update below is skipped even
      // if m_markAsStocked is true.
      if (m_quickFix)  // Quick fix thingies
      {
        // The server receives the stocked flag as "Y" or "N", applied to every entry in
        // m_quickFixList.
        string ShelfToStockString = (m_markAsStocked ? "Y" : "N");
        foreach ( KeyValuePair<int, KeyValuePair<string, string> > kvp in m_quickFixList )
        {

          AppObject.mCommand.QuickFix(barCode, kvp.Key, kvp.Value.Key, ShelfToStockString  );
        }
      }
      else if (m_markAsStocked && ! AppObject.mProductData.mIsStocked)
      {
        // Uses the current product's barcode and stocked flag from AppObject, not the barCode
        // argument.
        AppObject.mCommand.UpdateSOH("-1", AppObject.mProductData.mBarcode, "_", m_markAsStocked);
      }
      if (m_queueLabels)
      {
        // Only a non-empty count queues labels; a null count also passes this check.
        if (m_prodCount != "")
          QueueLabelsWorker.DoQueueLabels(true, barCode, m_prodCount);
        if (m_shelfCount != "")
          QueueLabelsWorker.DoQueueLabels(false, barCode, m_shelfCount);
      }
    }

  }
}
