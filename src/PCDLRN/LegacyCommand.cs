/*
 * Wraps a toolkit command that may or may not have a native command behind it. When the
 * constructor gets a non-null pointer, a CommandAdapter is built and all reads and writes go
 * through it. With a null pointer, Get and Set first call CreateUnderlyingPCDMISCommand, except
 * for a few identity keys. They then use the adapter if the pointer is now set, and the generic
 * temporary dictionary if it is not. The typed properties (flags, IDs, GUIDs, help context) all go
 * through Get and Set, so they follow the same path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CreationInfo;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Serialization;
using CytaVik.PCDMIS;
using CytaVik.Toolkit.Sensors;

namespace PCDLRN
{
	internal partial class LegacyCommand : IToolkitCommand, ISerializationListener, IPCDMISCommand, System.IDisposable
	{
		/// <summary>
		/// This field is static, so every LegacyCommand shares one creation info.
		/// </summary>
		protected static CommandCreationInfo m_CreationInfo;
		protected CommandAdapter m_Adapter;
		protected DataChangeListener m_Listener;
		protected unsafe CPCDcommand* m_PCDMISCommand;
		protected ICommandManager m_CommandManager;
		protected IToolkitCommand m_ParentCommand;
		/// <summary>
		/// Holds keys and values while there is no native command. Add and Remove change only this
		/// dictionary.
		/// </summary>
		protected IDataDictionary m_TempDictionary;
		protected unsafe CPCDpart_program* m_pPartProgram;
		/// <summary>
		/// True only when the constructor received a non-null pointer. A native command created
		/// later leaves it false.
		/// </summary>
		protected bool m_bTrueLegacy;

		static LegacyCommand()
		{
			var gui = new Guid("a1764fdb-364d-4bc0-aa93-6fa969213bfe");
			m_CreationInfo = new CommandCreationInfo(gui, "BaseCommand", "COM", "Command", "", "");
		}

		public unsafe LegacyCommand(CPCDcommand* i_Cmd, ICommandManager i_CmdMgr)
		{
			m_Adapter = null;
			m_PCDMISCommand = i_Cmd;
			// CreateAdapter reads m_PCDMISCommand, so it must run after that assignment. With a
			// null pointer it leaves m_Adapter null.
			CreateAdapter();
			m_CommandManager = i_CmdMgr;
			m_ParentCommand = null;
			m_TempDictionary = ToolkitFactory.GetInstance().CreateIDataDictionary("Generic");
			m_pPartProgram = null;
			m_bTrueLegacy = false;
			if ((IntPtr)m_PCDMISCommand != IntPtr.Zero)
			{
				m_bTrueLegacy = true;
			}
		}

		private void ReleaseResources()
		{
		}

		public virtual DictionaryAlias GetDictionaryAlias(string i_Key)
		{
			return null;
		}

		public virtual DictionaryAliasDelegate GetDictionaryAliasDelegate(string i_Key)
		{
			return null;
		}

		public virtual bool CanBeUnmarked
		{
			get
			{
				// Unboxing throws NullReferenceException when Get yields null, and
				// InvalidCastException for a value that is not a bool.
				return (bool)Get(CommandAdapter.CAN_BE_UNMARKED);
			}
		}

		public virtual bool CanExecuteOnMultipleArms
		{
			get
			{
				return (bool)Get(CommandAdapter.CAN_EXECUTE_ON_MULTIPLE_ARMS);
			}
		}

		public virtual bool ChangesProbeTip
		{
			get
			{
				return (bool)Get(CommandAdapter.CHANGES_PROBE_TIP);
			}
		}

		public virtual string DisplayID
		{
			get
			{
				// The "as" cast yields null for a non-string value instead of throwing.
				return Get("DisplayID") as string;
			}
		}

		public virtual bool GeneratesMotion
		{
			get
			{
				return (bool)Get(CommandAdapter.GENERATES_MOTION);
			}
		}

		public virtual string ID
		{
			get
			{
				return Get("ID") as string;
			}
		}

		public virtual uint HelpContext
		{
			get
			{
				object val = null;
				uint result;
				val = Get("HelpContext");
				if (val != null)
				{
					// Goes through Int32, so help topic ids above 32767 are read as they are. In an
					// unchecked context a negative value wraps, for example -1 becomes 4294967295.
					result = (uint)Convert.ToInt32(val);
				}
				else
				{
					// With no stored help context, the result defaults to 1.
					result = 1;
				}
				return result;
			}
			// The setter discards the value, so the getter keeps reading the stored field.
			set
			{
			}
		}

		public virtual Guid InstanceGUID
		{
			get
			{
				object val = null;
				Guid result;
				// Get does not force a native command for InstanceGUID. Without one, the value
				// comes from the temp dictionary, and Guid.Empty is returned when that yields
				// null.
				val = Get("InstanceGUID");
				if (val != null)
				{
					result = (Guid)val;
				}
				else
				{
					Guid guid = default(Guid);
					result = guid;
				}
				return result;
			}
		}
		public virtual string Description
		{
			get
			{
				object val = null;
				string result;
				val = Get("Description");
				if (val != null)
				{
					// A non-string value gives null here, not the empty string.
					result = val as string;
				}
				else
				{
					result = string.Empty;
				}
				return result;
			}
		}
		public virtual Guid CreationGUID
		{
			get
			{
				object val = null;
				Guid result;
				// Unlike InstanceGUID, this key forces CreateUnderlyingPCDMISCommand first.
				val = Get("CreationGUID");
				if (val != null)
				{
					result = (Guid)val;
				}
				else
				{
					Guid guid = default(Guid);
					result = guid;
				}
				return result;
			}
		}

		public virtual System.Collections.Generic.ICollection<object> Values
		{
			get
			{
				return null;
			}
		}

		public virtual ICommandCreationInfo CreationInfo
		{
			get
			{
				return m_CreationInfo;
			}
		}

		public virtual System.Collections.Generic.ICollection<string> Keys
		{
			get
			{
				return null;
			}
		}

		public virtual System.Collections.Generic.ICollection<IToolkitMetaData> ToolkitMetaData
		{
			get
			{
				// A new empty list is built on each call, so GetMetaData, which searches it,
				// returns null unless a subclass overrides this property.
				return new System.Collections.Generic.List<CytaVik.Toolkit.Command.CommandData.IToolkitMetaData>();
			}
		}

		public virtual DataChangeListener Listener
		{
			get
			{
				return m_Listener;
			}
		}

		public unsafe virtual void Add(object i_Object, IToolkitMetaData i_ToolkitMetaData)
		{
			// Once a native command exists, Add is ignored.
			if ((IntPtr)m_PCDMISCommand == IntPtr.Zero)
			{
				m_TempDictionary.Add(i_Object, i_ToolkitMetaData);
			}
		}

		public unsafe virtual void Remove(string i_Key)
		{
			if ((IntPtr)m_PCDMISCommand == IntPtr.Zero)
			{
				m_TempDictionary.Remove(i_Key);
			}
		}

		public virtual void SetMetaData(string i_Key, IToolkitMetaData i_ToolkitMetaData)
		{
		}

		public virtual IToolkitMetaData GetMetaData(string i_Key)
		{
			System.Collections.Generic.IEnumerator<CytaVik.Toolkit.Command.CommandData.IToolkitMetaData> eTor = null;
			IToolkitMetaData metaData = null;
			IToolkitMetaData result = null;
			eTor = ToolkitMetaData.GetEnumerator();
			try
			{
				while (eTor.MoveNext())
				{
					metaData = eTor.Current;
					// Matches DataType case-insensitively, and the first match wins.
					if (string.Compare(i_Key, metaData.DataType, true) == 0)
					{
						result = metaData;
						break;
					}
				}
			}
			finally
			{
				if (eTor != null)
				{
					eTor.Dispose();
				}
			}
			return result;
		}

		public virtual ICommandManager CommandManager
		{
			get
			{
				return m_CommandManager;
			}
			set
			{
				m_CommandManager = value;
			}
		}

		public virtual IToolkitCommand ParentCommand
		{
			get
			{
				return m_ParentCommand;
			}
			set
			{
				m_ParentCommand = value;
			}
		}

		public virtual IToolkitCommand BaseCommand
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public virtual bool IsReady
		{
			get
			{
				return (bool)Get("IsReady");
			}
		}

		public unsafe virtual object Get(string i_Key)
		{
			// With a null pointer, Get("ID") reads the temp dictionary directly.
			// Get("Description") first calls CreateUnderlyingPCDMISCommand and uses the adapter
			// only if the pointer is set afterwards.
			if ((IntPtr)m_PCDMISCommand == IntPtr.Zero && i_Key != "ID" && i_Key != "InstanceGUID")
			{
				CreateUnderlyingPCDMISCommand();
			}
			object result;
			if ((IntPtr)m_PCDMISCommand != IntPtr.Zero)
			{
				// m_Adapter must exist whenever the pointer is non-null. The constructor ensures
				// this for a pointer passed in.
				result = m_Adapter.Get(i_Key);
			}
			else
			{
				result = m_TempDictionary.Get(i_Key);
			}
			return result;
		}

		public unsafe virtual void Set(string i_Key, object i_Object)
		{
			// Only ID writes skip creation. Unlike in Get, writing InstanceGUID forces a native
			// command.
			if ((IntPtr)m_PCDMISCommand == IntPtr.Zero && i_Key != "ID")
			{
				CreateUnderlyingPCDMISCommand();
			}
			if ((IntPtr)m_PCDMISCommand != IntPtr.Zero)
			{
				m_Adapter.Set(i_Key, i_Object);
			}
			else
			{
				m_TempDictionary.Set(i_Key, i_Object);
			}
		}

		public unsafe virtual bool Contains(string i_Key)
		{
			bool val = false;
			if ((IntPtr)m_PCDMISCommand != IntPtr.Zero)
			{
				if (Keys != null)
				{
					// As Keys is written here it returns null, so with a native command the only
					// key reported present is "PCDMISTYPE", in any case.
					val = Keys.Contains(i_Key.ToUpper());
				}
				else if (m_Adapter != null && i_Key.ToUpper() == "PCDMISTYPE")
				{
					return true;
				}
				return val;
			}
			// The temp dictionary gets the key unchanged, not upper-cased.
			val = m_TempDictionary.Contains(i_Key);
			return val;
		}

		public virtual object Clone()
		{
			// Returns this same instance, not a copy.
			return this;
		}

		public virtual string IconName
		{
			get
			{
				return null;
			}
		}

		public virtual string ImageName
		{
			get
			{
				return null;
			}
		}
		public virtual void DoBeforeSerialization()
		{
		}

		public virtual void DoAfterSerialization()
		{
		}

		public virtual void DoBeforeDeserialization()
		{
		}

		public virtual void DoAfterDeserialization()
		{
		}

		public unsafe virtual CPCDcommand* PCDMISCommand
		{
			get
			{
				// Reading this property forces creation. Callers get whatever pointer is set
				// afterwards.
				if ((IntPtr)m_PCDMISCommand == IntPtr.Zero)
				{
					CreateUnderlyingPCDMISCommand();
				}
				return m_PCDMISCommand;
			}
		}

		public virtual int DispatchPointer
		{
			get
			{
				return 0;
			}
		}

		public unsafe virtual void SetToggleString(int i_Value, int i_DType, long i_TypeIndex)
		{
			// Going through PCDMISCommand forces creation. The cast to int drops the high bits of
			// indexes outside the Int32 range.
			Module1.SetCommandToggleString(PCDMISCommand, i_Value, i_DType, (int)i_TypeIndex);
		}

		public virtual bool HasBeenExecuted
		{
			get
			{
				// The value is stored under the key with the "Flag" suffix, and unboxing throws
				// when Get yields null.
				return (bool)Get("HasBeenExecutedFlag");
			}
			set
			{
				Set("HasBeenExecutedFlag", value);
			}
		}

		public virtual bool Executing
		{
			get
			{
				return (bool)Get("ExecutingFlag");
			}
			set
			{
				Set("ExecutingFlag", value);
			}
		}

		public virtual bool Marked
		{
			get
			{
				// When a native command exists, this follows the adapter's MarkedFlag rule.
				return (bool)Get("MarkedFlag");
			}
			set
			{
				Set("MarkedFlag", value);
			}
		}

		/// <summary>
		/// Returns whether an adapter was made. A call with the pointer set replaces any existing
		/// adapter.
		/// </summary>
		protected unsafe bool CreateAdapter()
		{
			bool result = false;
			if ((IntPtr)m_PCDMISCommand != IntPtr.Zero)
			{
				m_Adapter = new CommandAdapter(m_PCDMISCommand, this);
				result = true;
			}
			return result;
		}

		protected virtual bool Evaluate()
		{
			return false;
		}

		/// <summary>
		/// Neither the native command nor the temp dictionary is freed here, because
		/// ReleaseResources is empty.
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
