// Stand-in for the toolkit's helper functions over data dictionaries.
using System.Collections.Generic;
using CytaVik.Toolkit.Command;

namespace CytaVik.Toolkit.Command.CommandData
{
    public static class DictionaryHelper
    {
        /// <summary>
        /// The commands that the dictionary refers to: the values of its entries whose meta data
        /// marks an external command, in the order of the meta data; entries without a command are
        /// skipped.
        /// </summary>
        public static IEnumerable<IToolkitCommand> GetExternalCommands(IDataDictionary i_Dictionary)
        {
            List<IToolkitCommand> commands = new List<IToolkitCommand>();
            ICollection<IToolkitMetaData> metaData = i_Dictionary.ToolkitMetaData;
            if (metaData == null)
            {
                return commands;
            }
            foreach (IToolkitMetaData entry in metaData)
            {
                if (entry.IsExternalCommand)
                {
                    IToolkitCommand command = i_Dictionary.Get(entry.DataType) as IToolkitCommand;
                    if (command != null)
                    {
                        commands.Add(command);
                    }
                }
            }
            return commands;
        }
    }
}
