/*
 * Shows a one-value prompt whose title, prompt and button caption come from an ILookup, with fixed
 * text used when no lookup is given. Pressing the button, or Enter with non-empty text, runs the
 * lookup on the typed value. An empty or null reply closes the form; any other reply is shown in
 * the message label and the text is reselected for another try.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace PDAClient
{
	public class LookupForm : System.Windows.Forms.Form
	{
    protected System.Windows.Forms.Label label1;
    private System.Windows.Forms.MainMenu mainMenu1;
    protected System.Windows.Forms.Button m_btnExecute;
    protected System.Windows.Forms.TextBox m_txtValue;
    private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
    private System.Windows.Forms.Label ErrorMessage;
    private ILookup lookup;
   
   	public LookupForm(ILookup _lookup, MainMenu pMenu)
		{
      lookup = _lookup;
      if (lookup != null)
      {
        // The lookup receives the menu before the designer code runs, and the form then attaches
        // the same menu to itself.
        lookup.MainMenu = pMenu;
      }
			mainMenu1 = pMenu;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// These captions must be set after InitializeComponent, which creates the controls and
			// writes its own "Ok" and "Enter Value" text that would otherwise remain.
			this.m_btnExecute.Text = (lookup != null ? lookup.ExecuteLabel : "Ok");
			this.Text = (lookup != null ? lookup.Title : "Lookup");
			this.label1.Text = (lookup != null ? lookup.ValuePrompt : "Enter Value");
			this.Menu = mainMenu1;
			m_txtValue.SelectAll();
			m_txtValue.Focus();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.m_btnExecute = new System.Windows.Forms.Button();
      this.m_txtValue = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
      this.ErrorMessage = new System.Windows.Forms.Label();
      // 
      // m_btnExecute
      // 
      this.m_btnExecute.Location = new System.Drawing.Point(168, 24);
      this.m_btnExecute.Size = new System.Drawing.Size(64, 20);
      this.m_btnExecute.Text = "Ok";
      this.m_btnExecute.Click += new System.EventHandler(this.m_btnExecute_Click);
      // 
      // m_txtValue
      // 
      this.m_txtValue.Location = new System.Drawing.Point(8, 24);
      this.m_txtValue.Size = new System.Drawing.Size(152, 20);
      this.m_txtValue.Text = "";
      this.m_txtValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Value_KeyPress);
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(8, 8);
      this.label1.Size = new System.Drawing.Size(152, 20);
      this.label1.Text = "Enter Value";
      // 
      // ErrorMessage
      // 
      this.ErrorMessage.Location = new System.Drawing.Point(16, 56);
      this.ErrorMessage.Size = new System.Drawing.Size(216, 208);
      // 
      // LookupForm
      // 
      this.BackColor = System.Drawing.Color.LightGray;
      this.ClientSize = new System.Drawing.Size(330, 270);
      this.ControlBox = false;
      this.Controls.Add(this.ErrorMessage);
      this.Controls.Add(this.m_btnExecute);
      this.Controls.Add(this.m_txtValue);
      this.Controls.Add(this.label1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Text = "Lookup";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Load += new System.EventHandler(this.LookupForm_Load);
		}


		#endregion

		private void LookupForm_Load(object sender, System.EventArgs e)
		{
			Utilities.OffSet(this);
		}

		private void m_btnExecute_Click(object sender, System.EventArgs e)
		{
			Search();
		}

		private void Search()
		{
			Cursor.Current = Cursors.WaitCursor;
			// With no lookup the fixed reply is never empty, so the form only shows the message
			// and never closes by itself.
			string response = (lookup != null? lookup.Run(m_txtValue.Text) : "Lookup Function Not Assigned");
			if (response == null || response.Length == 0)
			{
				Close();
			}
			else
			{
				ErrorMessage.Text = response;
			}

			m_txtValue.SelectAll();
			m_txtValue.Focus();
			Cursor.Current = Cursors.Default;
		}

		private void Value_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char character = e.KeyChar;
			// Enter in an empty box is ignored, so a blank value never reaches the lookup from the
			// keyboard.
			if (m_txtValue.Text.Length > 0 && character == '\r')
			{
				Search();
			}
		}

	}
}
