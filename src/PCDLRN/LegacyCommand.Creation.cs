using System;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.CreationInfo;

namespace PCDLRN
{
	internal partial class LegacyCommand
	{
		/// <summary>
		/// The creation identity of the base class; subclasses hide it with their own.
		/// </summary>
		public static Guid StaticCreationGUID
		{
			get
			{
				return m_CreationInfo.CreationGUID;
			}
		}

		/// <summary>
		/// The name of the command type, taken from the creation info.
		/// </summary>
		public virtual string TypeDescription
		{
			get
			{
				return m_CreationInfo.Name;
			}
		}

		/// <summary>
		/// Makes the native command of a toolkit-made command in the command manager's part
		/// program, builds its adapter and moves the temporary values into it.
		/// </summary>
		protected unsafe virtual void CreateUnderlyingPCDMISCommand()
		{
			PCDMISCommandManager commandManager = m_CommandManager as PCDMISCommandManager;
			if ((IntPtr)m_PCDMISCommand != IntPtr.Zero || commandManager == null)
			{
				return;
			}
			m_PCDMISCommand = commandManager.CreatePCDMISCommand(this);
			CreateAdapter();
			// ID is the one key Set keeps here without creating; the others came through Add.
			foreach (IToolkitMetaData metaData in m_TempDictionary.ToolkitMetaData)
			{
				m_Adapter.Set(metaData.DataType, m_TempDictionary.Get(metaData.DataType));
			}
			if (m_TempDictionary.Contains("ID"))
			{
				m_Adapter.Set("ID", m_TempDictionary.Get("ID"));
			}
		}
	}
}
