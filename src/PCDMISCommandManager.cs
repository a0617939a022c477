using System;
using CytaVik.Toolkit.Command;

/**
  Manages the toolkit commands of one part program: it makes the
  Legacy* wrapper of each native command.
*/
internal class PCDMISCommandManager : ICommandManager
{
    /// <summary>
    /// The command that the given command is based on.
    /// </summary>
    public IToolkitCommand GetBaseCommand(IToolkitCommand i_Cmd)
    {
        throw new NotImplementedException("Commands, features and dimensions work");
    }
}
