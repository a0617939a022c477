// Stand-in for the toolkit's meta data object that the factory makes.
namespace CytaVik.Toolkit.Command.CommandData
{
    public class ToolkitMetaData : IToolkitMetaData
    {
        private readonly bool m_bFirstFlag;
        private readonly bool m_bSecondFlag;

        public ToolkitMetaData(string i_DataType, bool i_bFirstFlag, bool i_bSecondFlag, bool i_bExternalCommand)
        {
            DataType = i_DataType;
            m_bFirstFlag = i_bFirstFlag;
            m_bSecondFlag = i_bSecondFlag;
            IsExternalCommand = i_bExternalCommand;
        }

        /// <summary>The key of the entry.</summary>
        public string DataType { get; }

        /// <summary>True when the entry's value is another command that this one refers to.</summary>
        public bool IsExternalCommand { get; }
    }
}
