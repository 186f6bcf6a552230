/*
 * Declares five event delegate signatures for tools, each taking the raising object and its own
 * argument type for commands, page switches, code runs, log messages or variable sets.
 */
namespace SolviRex
{
	public delegate void ToolControllerCommandEvent (object sender, ToolControllerCommandArgs e);
	public delegate void ToolPageSwitchEvent (object sender, ToolPageSwitchArgs e);
	public delegate void ToolRunCodeEvent (object sender, ToolRunCodeArgs e);
	public delegate void ToolLogMessageEvent (object sender, ToolLogMessageArgs e);
	public delegate void ToolSetVarEvent (object sender, ToolSetVarArgs e);
}
