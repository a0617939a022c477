using CytaVik.Toolkit.Command;

static internal unsafe partial class Module1
{
	/// <summary>
	/// The toolkit command that wraps a native command (the same object each time), or null for
	/// none.
	/// </summary>
	internal static IToolkitCommand GetIToolkitCommand(CPCDcommand* i_pCommand)
	{
		HostCommand command = HostCommand.Find(i_pCommand);
		PCDMISCommandManager commandManager = command == null ? null : GetIPartProgramManager(command.PartProgram)?.CommandManager as PCDMISCommandManager;
		return commandManager?.GetCommand(i_pCommand);
	}

	/// <summary>
	/// The native command behind a toolkit command of the part program, or null for none.
	/// </summary>
	internal static CPCDcommand* GetCPCDcommand(CPCDpart_program* i_pPartProgram, IToolkitCommand i_Command)
	{
		PCDMISCommandManager commandManager = GetIPartProgramManager(i_pPartProgram)?.CommandManager as PCDMISCommandManager;
		return commandManager == null ? null : commandManager.GetPCDMISCommand(i_Command);
	}
}
