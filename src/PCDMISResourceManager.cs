using System;
using CytaVik.Toolkit.Resource;

/// <summary>
/// Adds no resources or state of its own to BaseResourceManager. Disposal only routes through the
/// standard disposable pattern.
/// </summary>
internal class PCDMISResourceManager : BaseResourceManager, IDisposable
{
	#region Constructors
    public PCDMISResourceManager()
	{
	    
	}
	#endregion

    #region Destructors
    private void Class_Terminate_Renamed()
    {
	}
    #endregion

    #region IDisposable Support
	// This code is added to correctly implement the disposable pattern.
	protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool Disposing)
	{
		// The finalizer path does nothing.
		if (Disposing) {
			Class_Terminate_Renamed();
		}
	}

	// This code is added to correctly implement the disposable pattern.
    public sealed override void Dispose()
	{
        Dispose(true);
        System.GC.SuppressFinalize(this);
	}
	#endregion


}
