/*
 * Checks that a label quantity typed as text is a valid integer and, if so, sends a label-queue
 * request through the shared AppObject.mCommand object. Both a bad quantity and a failed request
 * are reported with a message box, and false is returned.
 */
using System;
using System.Windows.Forms;

namespace PDAClient
{
    /// <summary>
    /// This object deals with queueing stock control labels.
    /// </summary>
    public class QueueLabelsWorker
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public QueueLabelsWorker()
        {
        }

        /// <summary>
        /// Returns the original text when Convert.ToInt32 accepts it, otherwise null. For example
        /// "12" and "-3" come back unchanged, while "", "abc" and "9999999999" (beyond the Int32
        /// range) return null. The parsed number is thrown away, so callers pass the string on.
        /// </summary>
        public static string GetQuantity(string quantity)
        {
            bool lOk;

            try
            {
                Convert.ToInt32(quantity);
                lOk = true;
            }
            catch
            {
                lOk = false;
            }

            return (lOk == true) ? quantity : null;
        }

        /// <summary>
        /// Handles queueing of labels.
        /// </summary>
        /// <returns>True or False. True on success, False otherwise.</returns>
        public static bool DoQueueLabels(bool bIsProductLabel, string barcode, string quantity)
        {
            bool        liOk = true;
            // The request takes the label kind as an integer: 1 for a product label, 0 otherwise.
            int         iHoldingLabels = bIsProductLabel ? 1 : 0;

            // The wait cursor covers both validation and the request, and is reset before
            // returning on the success and both failure paths.
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            if (GetQuantity(quantity) != null)
            {
                if (!AppObject.mCommand.QueueLabels(barcode, quantity, iHoldingLabels))
                {
                    MessageBox.Show("Error occurred, request unsuccessed.", "Error");
                    liOk = false;
                }
            }
            else
            {
                MessageBox.Show("Please enter a number of labels to queue", "Error");
                liOk = false;
            }

            Cursor.Current = System.Windows.Forms.Cursors.Default;

            return liOk;
        }
    }
}
