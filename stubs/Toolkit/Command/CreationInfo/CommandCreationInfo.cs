// Stand-in for the toolkit's creation info of a command type: its creation GUID and names.
using System;

namespace CytaVik.Toolkit.Command.CreationInfo
{
    public class CommandCreationInfo : ICommandCreationInfo
    {
        public CommandCreationInfo(Guid i_CreationGUID, string i_Name, string i_Abbreviation, string i_Category, string i_IconName, string i_ImageName)
        {
            CreationGUID = i_CreationGUID;
            Name = i_Name;
        }

        public Guid CreationGUID { get; }
        public string Name { get; }
    }
}
