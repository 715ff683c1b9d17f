/*
 * Lookup contract: display text, a settable menu, Run on an entered value, and a follow-on form.
 */
using System.Windows.Forms;


namespace PDAClient
{
  public interface ILookup
  {
    string Title
    {
      get;
    }

    string ValuePrompt
    {
      get;
    }

    string ExecuteLabel
    {
      get;
    }

    MainMenu MainMenu
    {
      set;
    }

		Form NextDialog
		{
			get;
		}

		string Run(string lookupValue);

  }
}
