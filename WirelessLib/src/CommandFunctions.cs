/*
 * Pairs a command string with a parameterless delegate that produces a string result.
 */
namespace WirelessLib
{
	public delegate string CommandFunctionDelegate();

	public class CommandFunction
	{
		public string CommandString;
		public CommandFunctionDelegate CmdFn;
		public CommandFunction(string NewCommand,CommandFunctionDelegate NewCmd)
		{
			CommandString=NewCommand;
			CmdFn = NewCmd;
		}
	}
}
