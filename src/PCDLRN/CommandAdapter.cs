using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.CreationInfo;
using CytaVik.Toolkit.Sensors;


namespace PCDLRN
{
	/// <summary>
	/// Presents a native command through the toolkit data dictionary interface. The constants below
	/// are the keys LegacyCommand uses to read its boolean flags.
	/// </summary>
	internal class CommandAdapter : CytaVik.Toolkit.Command.CommandData.IDataDictionary, System.IDisposable
	{
		/// <summary>
		/// LegacyCommand unboxes the values read under these keys straight to bool, so each key
		/// must yield a bool.
		/// </summary>
		public static string CAN_BE_UNMARKED = "CanBeUnmarked";
		public static string CAN_EXECUTE_ON_MULTIPLE_ARMS = "CanExecuteOnMultipleArms";
		public static string CHANGES_PROBE_TIP = "ChangesProbeTip";
		public static string GENERATES_MOTION = "GeneratesMotion";

		private IToolkitCommand m_Command;
		private Guid m_CreationGuid;
		private unsafe CPCDcommand* m_pPCDMISCommand;
		private unsafe CPCDpart_program* m_pPartProgram;
		private ulong m_PrevUID;

		public unsafe CommandAdapter()
		{
			this.m_Command = null;
			this.m_pPCDMISCommand = null;
			this.m_pPartProgram = null;
		}

		public unsafe CommandAdapter(CPCDcommand* i_pPCDMISCommand, IToolkitCommand i_Command)
		{
			this.m_Command = i_Command;
			this.m_pPCDMISCommand = i_pPCDMISCommand;
			this.m_pPartProgram = null;
		}

		private void ReleaseResources()
		{
		}

		public virtual DictionaryAlias GetDictionaryAlias(string i_Key)
		{
			DictionaryAlias result = null;
			return result;
		}

		public virtual DictionaryAliasDelegate GetDictionaryAliasDelegate(string i_Key)
		{
			DictionaryAliasDelegate result = null;
			return result;
		}

		public virtual void Add(object i_obj, IToolkitMetaData i_MetaData)
		{
		}

		public virtual void Remove(string i_Key)
		{
		}

		public virtual object Get(string i_Key)
		{
			throw new NotImplementedException("Commands, features and dimensions work");
		}

		public virtual void Set(string i_Key, object i_Object)
		{
			throw new NotImplementedException("Commands, features and dimensions work");
		}

		public virtual void SetMetaData(string i_Key, IToolkitMetaData i_ToolkitMetaData)
		{
		}

		public virtual IToolkitMetaData GetMetaData(string i_Key)
		{
			IToolkitMetaData result = null;
			return result;
		}

		public virtual System.Collections.Generic.ICollection<object> Values
		{
			get
			{
				System.Collections.Generic.ICollection<object> result = null;
				return result;
			}
		}

		public virtual System.Collections.Generic.ICollection<string> Keys
		{
			get
			{
				System.Collections.Generic.ICollection<string> result = null;
				return result;
			}
		}

		public virtual System.Collections.Generic.ICollection<IToolkitMetaData> ToolkitMetaData
		{
			get
			{
				System.Collections.Generic.ICollection<IToolkitMetaData> result = null;
				return result;
			}
		}

		public virtual DataChangeListener Listener
		{
			get
			{
				DataChangeListener result = null;
				return result;
			}
		}

		public virtual Guid CreationGUID
		{
			get
			{
				Guid result = m_CreationGuid;
				return result;
			}
		}

		/// <summary>
		/// Returns the creation GUID, so an adapter reports the same value for InstanceGUID and
		/// CreationGUID.
		/// </summary>
		public virtual Guid InstanceGUID
		{
			get
			{
				Guid guid = m_CreationGuid;
				return guid;
			}
		}

		/// <summary>
		/// Returns this same instance, not a copy, so a "clone" shares all state with the original.
		/// </summary>
		public virtual object Clone()
		{
			object result = this;
			return result;
		}

		public virtual string Description
		{
			get
			{
				string result = "";
				return result;
			}
		}

		public virtual string IconName
		{
			get
			{
				string result = null;
				return result;
			}
		}

		public virtual string ImageName
		{
			get
			{
				string result = null;
				return result;
			}
		}

		/// <summary>
		/// The key is upper-cased before the lookup, so only upper-case stored keys can match. A
		/// null key throws.
		/// </summary>
		public virtual bool Contains(string i_Key)
		{
			bool result = Keys.Contains(i_Key.ToUpper());
			return result;
		}

		/// <summary>
		/// Releases resources only when called with disposing true, which happens through
		/// Dispose().
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseResources();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
