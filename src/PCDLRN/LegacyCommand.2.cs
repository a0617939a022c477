using System;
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
				Guid result = m_CreationInfo.CreationGUID;
				return result;
			}
		}

		/// <summary>
		/// The name of the command type, taken from the creation info.
		/// </summary>
		public virtual string TypeDescription
		{
			get
			{
				string result = m_CreationInfo.Name;
				return result;
			}
		}

		/// <summary>
		/// Makes the native command of a toolkit-made command in the command manager's part
		/// program, builds its adapter and moves the temporary values into it.
		/// </summary>
		protected virtual void CreateUnderlyingPCDMISCommand()
		{
			throw new NotImplementedException("Commands, features and dimensions work");
		}
	}
}
