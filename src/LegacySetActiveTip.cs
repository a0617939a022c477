/*
 * Wraps a native command pointer as the set-active-tip command, with its Tip kept through the base
 * Get and Set under the "Tip" key. Instances report the fixed GUID from StaticCreationGUID as
 * their creation GUID.
 */
using System;
using CytaVik.Toolkit.Command;
using System.Runtime.InteropServices;
using CytaVik.Toolkit.Sensors;
using System.Runtime.ExceptionServices;
using PCDLRN;

internal class LegacySetActiveTip : LegacyCommand, ISetActiveTipCommand
{
	public static Guid StaticCreationGUID
	{
		get
		{
			Guid result;
			// The same literal is parsed on every read, so every instance reports one identical
			// value.
			Guid result2 = new Guid("9AE9C277-6283-4B53-BA8E-67309ED8F052");
			result = result2;
			return result;
		}
	}

	public unsafe LegacySetActiveTip(CPCDcommand* PCDMISCommand, ICommandManager cmdMgr) : base(PCDMISCommand, cmdMgr)
	{
	}

	private void OnDispose()
	{
	}

	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Same order as the point-cloud command: OnDispose before base.Dispose(true), guarded by
		// finally.
		if (disposing)
		{
			try
			{
				this.OnDispose();
			}
			finally
			{
				base.Dispose(true);
			}
		}
		else
		{
			base.Dispose(false);
		}
	}

	public virtual ITipData Tip
	{
		get
		{
			// A stored value that does not implement ITipData makes this cast throw
			// InvalidCastException.
			return (ITipData)this.Get("Tip");
		}
		set
		{
			this.Set("Tip", value);
		}
	}

	public override Guid CreationGUID
	{
		get
		{
			return LegacySetActiveTip.StaticCreationGUID;
		}
	}

	protected unsafe CPCDload_probes* baseCommand;
}
