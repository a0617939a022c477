/*
 * Presents one native command as a toolkit data dictionary, and LegacyCommand creates it with
 * itself as the toolkit command. Get sends flags, GUIDs, the command type, dimension results and
 * the "FeatureN" keys to dedicated native queries. Every other key goes to the generic native
 * field read, and a three-double array comes back as a Point3. Set makes the reverse conversion.
 * Most other dictionary members return null or do nothing, so the adapter cannot list its keys,
 * values or metadata.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.CreationInfo;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Sensors;


namespace PCDLRN
{
	internal class CommandAdapter : CytaVik.Toolkit.Command.CommandData.IDataDictionary, System.IDisposable
	{
		/// <summary>
		/// These strings match the case labels in Get, and LegacyCommand's flag properties use
		/// them. If one changes without the other, the key falls through to the generic field read.
		/// </summary>
		public static string CAN_BE_UNMARKED = "CanBeUnmarked";
		public static string CAN_EXECUTE_ON_MULTIPLE_ARMS = "CanExecuteOnMultipleArms";
		public static string CHANGES_PROBE_TIP = "ChangesProbeTip";
		public static string GENERATES_MOTION = "GeneratesMotion";

		private IToolkitCommand m_Command;
		private Guid m_CreationGuid;
		/// <summary>
		/// Get and Set work only through this pointer, and the parameterless constructor leaves it
		/// null.
		/// </summary>
		private unsafe CPCDcommand* m_pPCDMISCommand;
		private unsafe CPCDpart_program* m_pPartProgram;
		private ulong m_PrevUID;

		public unsafe CommandAdapter()
		{
			this.m_Command = null;
			this.m_pPCDMISCommand = null;
			this.m_pPartProgram = null;
		}

		/// <summary>
		/// Binds the adapter to the native command. The part program pointer stays null.
		/// </summary>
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
			return null;
		}

		public virtual DictionaryAliasDelegate GetDictionaryAliasDelegate(string i_Key)
		{
			return null;
		}

		public virtual void Add(object i_obj, IToolkitMetaData i_MetaData)
		{
		}

		public virtual void Remove(string i_Key)
		{
		}

		/// <summary>
		/// Flags, identity and dimension links come from the native command itself; every other
		/// key is a field of it (a point as three doubles).
		/// </summary>
		public unsafe virtual object Get(string i_Key)
		{
			// The native GUID getters write into this local, and the pointer they return is read
			// back as a Guid.
			PCDMISGuid guid;
			// FeatureN is the ID of the dimension's Nth measured feature ("" for none), FeatureNCommand
			// its toolkit command.
			if (i_Key.StartsWith("Feature") && i_Key.Length > 7 && (i_Key.Length == 8 || i_Key.Substring(8) == "Command") && i_Key[7] >= '1' && i_Key[7] <= '3')
			{
				// For "Feature2Command" (length 15, char 7 is '2'), index 1 is passed and the
				// toolkit command is returned. "Features" fails the digit test, and "Feature12"
				// fails the suffix test, so both fall through to the switch.
				CPCDcommand* pFeature = Module1.getFeatMeasured((CPCDbasic_dimension*)m_pPCDMISCommand, i_Key[7] - '1');
				if (i_Key.Length > 8)
				{
					return Module1.GetIToolkitCommand(pFeature);
				}
				// An ID value that is not a string also yields "".
				return pFeature != null ? Module1.GetCommandField(pFeature, "ID") as string ?? "" : "";
			}
			switch (i_Key)
			{
				case "InstanceGUID":
					return *(Guid*)Module1.GetInstanceGuid(m_pPCDMISCommand, &guid);
				case "CreationGUID":
					// This query takes no command pointer, so the result does not depend on the
					// wrapped command.
					return *(Guid*)Module1.GetCreationGuid(&guid);
				case "PCDMISType":
					return (int)Module1.GetCommandType(m_pPCDMISCommand);
				case "CanBeUnmarked":
					return Module1.can_be_unmarked(m_pPCDMISCommand);
				case "CanExecuteOnMultipleArms":
					return Module1.can_execute_on_multiple_arms(m_pPCDMISCommand);
				case "ChangesProbeTip":
					return Module1.changes_probe_tip(m_pPCDMISCommand);
				case "GeneratesMotion":
					return Module1.generates_motion(m_pPCDMISCommand);
				case "IsReady":
					return Module1.is_ready(m_pPCDMISCommand);
				case "MarkedFlag":
					// A command that cannot be unmarked always reads as marked. Otherwise the
					// stored field counts only when it is a bool equal to true, so null or a
					// non-bool reads false.
					return !Module1.can_be_unmarked(m_pPCDMISCommand) || Module1.GetCommandField(m_pPCDMISCommand, i_Key) as bool? == true;
				case "Deviation":
					return Module1.dimension_deviation((CPCDbasic_dimension*)m_pPCDMISCommand);
				case "OutTolerance":
					return Module1.dimension_out_tolerance((CPCDbasic_dimension*)m_pPCDMISCommand);
				case "DisplayID":
					// When no display ID is stored (null), the plain ID field is returned instead.
					return Module1.GetCommandField(m_pPCDMISCommand, i_Key) ?? Module1.GetCommandField(m_pPCDMISCommand, "ID");
			}
			object value = Module1.GetCommandField(m_pPCDMISCommand, i_Key);
			// Any double array is treated as a point, and only elements 0 to 2 are read. An array
			// shorter than three throws IndexOutOfRangeException.
			double[] xyz = value as double[];
			if (xyz != null)
			{
				return new Point3(xyz[0], xyz[1], xyz[2]);
			}
			return value;
		}

		/// <summary>
		/// Stores the field; writing a key that Get answers from the native command itself changes
		/// nothing Get yields. A point is stored as a copy of its three doubles.
		/// </summary>
		public unsafe virtual void Set(string i_Key, object i_Object)
		{
			Point3 point = i_Object as Point3;
			// Values that are not points, null included, are passed to the native field unchanged.
			Module1.SetCommandField(m_pPCDMISCommand, i_Key, point != null ? new double[] { point.X, point.Y, point.Z } : i_Object);
		}


		public virtual void SetMetaData(string i_Key, IToolkitMetaData i_ToolkitMetaData)
		{
		}

		public virtual IToolkitMetaData GetMetaData(string i_Key)
		{
			return null;
		}

		/// <summary>
		/// These enumeration properties all return null, so callers must check for null, as
		/// Contains does.
		/// </summary>
		public virtual System.Collections.Generic.ICollection<object> Values
		{
			get
			{
				return null;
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
				return null;
			}
		}

		public virtual DataChangeListener Listener
		{
			get
			{
				return null;
			}
		}

		public virtual Guid CreationGUID
		{
			get
			{
				return m_CreationGuid;
			}
		}

		public virtual Guid InstanceGUID
		{
			get
			{
				return m_CreationGuid;
			}
		}

		/// <summary>
		/// Returns this same instance, so a clone shares the native pointer.
		/// </summary>
		public virtual object Clone()
		{
			return this;
		}

		public virtual string Description
		{
			get
			{
				return "";
			}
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

		/// <summary>
		/// The key is upper-cased before the lookup, so only upper-case stored keys can match. With
		/// no keys (Keys is null) nothing is contained.
		/// </summary>
		public virtual bool Contains(string i_Key)
		{
			return Keys != null && Keys.Contains(i_Key.ToUpper());
		}

		/// <summary>
		/// The adapter never frees the native command, because ReleaseResources is empty.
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
