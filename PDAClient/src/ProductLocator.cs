/*
 * Fills a set of form controls with product details, then enables or disables input depending on
 * whether a product was found. LocateProduct sends identifiers that parse as a 64-bit integer
 * straight to a lookup through AppObject.mCommand. Any other identifier goes to a pick list built
 * over the shared source, and the chosen item is then looked up the same way. GetProduct writes
 * each field through setters that skip unassigned controls, and DoControls then toggles
 * DisableControls and BlankControls, so the caller must fill those lists and control fields before
 * any lookup.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using PDAClient.products;

namespace PDAClient
{
	public class ProductLocator
  {
    /// <summary>
    /// Enabled or disabled as a group after each lookup; DoControls casts every entry to Control.
    /// </summary>
    public ArrayList DisableControls = new ArrayList();
    /// <summary>
    /// Made editable after a successful lookup and read-only otherwise; NotifyControls empties them
    /// and SetControl focuses the first. Every entry must be a TextBox or the foreach casts throw.
    /// </summary>
    public ArrayList BlankControls  = new ArrayList();

    public TextBox controlBarcode  ;
    public TextBox controlDescription ;
    public TextBox controlSOH ;
    public TextBox controlPrice ;
    public TextBox controlMarkup ;
    public TextBox controlCost ;
    public TextBox controlDate ;
    public TextBox controlOrderedQty ;
    public TextBox controlRecievedQty ;
    public TextBox controlPromoPrice ;
    public CheckBox controlStocked ;

    /// <summary>
    /// Like the other write-only properties below, this pushes the value into its control and does
    /// nothing while the control field is null.
    /// </summary>
    public string Barcode
    {
      set
      {
        if(this.controlBarcode!=null)
        {
        this.controlBarcode.Text = value;
        }
      }
    }

    public string Description
    {
      set
      {
        if(this.controlDescription!=null)
        {
        this.controlDescription.Text = value;
        }
      }
    }

    public string SOH
    {
      set
      {
        if(this.controlSOH!=null)
        {
        this.controlSOH.Text = value;
        }
      }
    }
    public string Price
    {
      set
      {
        if(this.controlPrice!=null)
        {
        this.controlPrice.Text = value;
        }
      }
    }
    public string Markup
    {
      set
      {
        if(this.controlMarkup!=null)
        {
        this.controlMarkup.Text = value;
        }
      }
    }
    public string Cost
    {
      set
      {
        if(this.controlCost!=null)
        {
        this.controlCost.Text = value;
        }
      }
    }
    public string Date
    {
      set
      {
        if(this.controlDate!=null)
        {
        this.controlDate.Text = value;
        }
      }
    }
    public string OrderedQty
    {
      set
      {
        if(controlOrderedQty!=null)
        {
        this.controlOrderedQty.Text = value;
        }
      }
    }
    public string RecievedQty
    {
      set
      {
        if(this.controlRecievedQty!=null)
        {
        this.controlRecievedQty.Text = value;
        }
      }
    }
    public bool IsStocked
    {
      set
      {
        if(this.controlStocked!=null)
        {
        this.controlStocked.Checked = value;
        }
      }
    }
    public string PromoPrice
    {
      set
      {
        if(this.controlPromoPrice!=null)
        {
        this.controlPromoPrice.Text = value;
        }
      }
    }

    /// <summary>
    /// Handed to the pick lists that SearchForProduct builds.
    /// </summary>
    public IProductSource source = new ProductSource();

		public ProductLocator()
		{
		}

    /// <summary>
    /// Looks up the identifier directly and leaves the editable controls enabled only when the
    /// lookup succeeded.
    /// </summary>
    public bool FindProduct( string ProductId , ProductData Product )
    {
      bool bRet = this.GetProduct( ProductId , Product );
      DoControls(bRet);
      return bRet;
    }

    public bool LocateProduct( string ProductId , ProductData Product )
    {
      try
      {
        // The conversion only serves as the numeric test, throwing on non-numeric input.
        System.Convert.ToInt64(ProductId);
        return this.FindProduct( ProductId , Product );
      }
      catch(Exception e) when (e is FormatException || e is OverflowException)
      {
        // Text such as "ABC", or a digit string beyond the Int64 range, lands here and goes to the
        // interactive search instead of a direct lookup.
        return this.SearchForProduct( ProductId , Product );
      }
    }

    public bool SearchForProduct( string ProductId , ProductData Product )
    {
      bool bRet;
      string ItemId;
      // The narrower list is used only when the platform string is exactly "Pocket PC"; any other
      // value gets the wider list. Both receive the typed text, 10 and the shared source.
      ISelectItem psl =  ( AppObject.mPlatformType == "Pocket PC" ) ? new ProductList( ProductId , 10 ,this.source) : (ISelectItem) new ProductListWider( ProductId , 10 ,this.source) ;
      // A positive result means an item was chosen and ItemId holds its identifier.
      if ( psl.Select( out ItemId ) > 0 )
      {
        bRet = this.GetProduct( ItemId , Product );
        this.SetControl();
      }
      else
      {
        // The message is written after clearing, because NotifyControls would otherwise blank the
        // description.
        this.ClearControls();
        this.Description = "Product Not Selected";
        bRet = false;
      }

      DoControls(bRet);
      return bRet;

    }

    public void ValidateProduct( ProductData Product )
    {
      DoControls(Product.mIsValidProduct);
    }

    protected void DoControls(System.Boolean bEnable)
    {
      foreach ( System.Windows.Forms.Control peControl in this.DisableControls)
      {
        peControl.Enabled = bEnable;
      }
      foreach ( System.Windows.Forms.TextBox teBox in this.BlankControls)
      {
        teBox.Enabled = bEnable;
        // ReadOnly always takes the opposite of Enabled, so after a failed lookup none of these
        // boxes can be edited.
        teBox.ReadOnly = !bEnable;
      }
    }

    /// <summary>
    /// Blanks the price-related fields and every BlankControls box and shows the note as the
    /// description. The barcode, quantity fields and stocked box keep their values. The barcode
    /// text is then selected so the next scan replaces it. controlBarcode must be assigned, because
    /// unlike the setters this code does not check it for null.
    /// </summary>
    public void NotifyControls( string note)
    {
        this.Description = note;
        this.SOH = "";
        this.Price = "" ;
        this.Markup = "";
        this.Cost = "";
        this.Date = "";
        this.PromoPrice = "";

        foreach ( System.Windows.Forms.TextBox teBox in this.BlankControls)
        {
          teBox.Text = "";
        }

        this.controlBarcode.SelectAll();
        this.controlBarcode.Focus();

    }
    public void ClearControls()
    {
      this.NotifyControls(String.Empty);
    }

    public void SetControl()
    {
      // Focuses only the first entry; with an empty list nothing happens.
      foreach ( System.Windows.Forms.Control peControl in this.BlankControls)
      {
        peControl.Focus();
        break;
      }
    }

    protected bool GetProduct( string ProductId , ProductData Product )
    {
      bool bRet = false;
      // An empty identifier returns false without touching any control.
      if ( ProductId.Length > 0 )
      {
        if (AppObject.mCommand.GetProductDetails( ProductId , Product))
        {
          // The barcode box is overwritten only when the product has a non-empty barcode;
          // otherwise the typed value stays.
          if ( Product.mBarcode != null && Product.mBarcode.Length > 0 )
          {
            this.Barcode = Product.mBarcode.Trim();
          }
          this.Description = Product.mDescription;
          this.SOH = Product.mSoh;
          this.IsStocked = Product.mIsStocked;
          this.Price = Product.mPrice;
          this.Markup = Product.mMarkup;
          this.Cost = Product.mCost;
          this.Date = Product.mDate;
          this.OrderedQty = Product.mOrderedQty;
          this.RecievedQty = Product.mRecievedQty;
          this.PromoPrice = Product.mPromoPrice;
          this.SetControl();
          bRet = true;
        }
        else
        {
          // Clearing comes first so the unknown-product message is not wiped by NotifyControls.
          this.ClearControls();
          this.Description = "<Unknown Product>";
        }
      }
      return bRet;
    }
	}
}
