using CytaVik.Toolkit.Command;

static internal unsafe partial class Module1
{
	/// <summary>
	/// The toolkit command that wraps a native command (the same object each time), or null for
	/// none.
	/// </summary>
	internal static IToolkitCommand GetIToolkitCommand(CPCDcommand* i_pCommand)
	{
		throw new System.NotImplementedException("Commands, features and dimensions work");
	}

	/// <summary>
	/// The native command behind a toolkit command of the part program, or null for none.
	/// </summary>
	internal static CPCDcommand* GetCPCDcommand(CPCDpart_program* i_pPartProgram, IToolkitCommand i_Command)
	{
		throw new System.NotImplementedException("Commands, features and dimensions work");
	}
}
