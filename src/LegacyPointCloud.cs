/*
 * Wraps a native command pointer as a point-cloud command by passing it, with the command manager,
 * to the LegacyCommand base. PackedLong is an 8-byte struct whose Copy and Reset hand raw pointers
 * to Module1's InitRefPtr and ReleaseRefPtr.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Sensors;
using PCDLRN;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct PackedLong
{
    private long value;

    [SpecialName]
    public static unsafe void Copy(PackedLong* self, PackedLong* smartPtr)
    {
        Module1.InitRefPtr(self, smartPtr);
    }

    [SpecialName]
    public static unsafe void Reset(PackedLong* self)
    {
        Module1.ReleaseRefPtr(self);
    }
}

internal class LegacyPointCloud : LegacyCommand, IPointCloud
{
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // With disposing true, OnDispose runs first and the finally block still calls
        // base.Dispose(true) if it throws; with false, OnDispose is skipped.
        if (disposing)
        {
            try
            {
                OnDispose();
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

    public unsafe LegacyPointCloud(CPCDcommand* i_PCDMISCommand, ICommandManager i_CmdMgr)
        : base(i_PCDMISCommand, i_CmdMgr)
    {
    }

    private void OnDispose()
    {
    }
}
