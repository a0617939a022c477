/*
 * Wraps a native surface polyline behind the toolkit interface, passing the MaxT and IsClosed
 * queries to Module1 and destroying the native object on Dispose.
 */
using System;
using System.Runtime.InteropServices;

internal class CADPolyLineOnSurface : CytaVik.Toolkit.Cad.ICADPolyLineOnSurface, IDisposable
{
    /// <summary>
    /// Owned native pointer, which is set to null once the polyline has been destroyed.
    /// </summary>
    private unsafe CCadPolylineOnSurface* m_pPolyline;

    /// <summary>
    /// Wraps the native polyline, which this object then owns: Dispose destroys and frees it.
    /// </summary>
    public unsafe CADPolyLineOnSurface(CCadPolylineOnSurface* i_pPolyline)
    {
        m_pPolyline = i_pPolyline;
    }

    private unsafe void ReleasePolyline()
    {
        CCadPolylineOnSurface* polyline = m_pPolyline;
        if (polyline != null)
        {
            Module1.DestroyCadPolyline(polyline, 1u);
            // Clearing the pointer makes a repeated Dispose skip the destroy call.
            m_pPolyline = null;
        }
    }

    public virtual unsafe double MaxT
    {
        get
        {
            return Module1.GetPolylineMaxT(m_pPolyline);
        }
    }

    public virtual unsafe bool IsClosed
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return Module1.IsPolylineClosed(m_pPolyline);
        }
    }

    /// <summary>
    /// The native polyline is released only when disposing is true; a call with false leaves it
    /// alive.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            ReleasePolyline();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
