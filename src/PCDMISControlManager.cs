using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using NLog;
using CytaVik.PCDMIS;
using CytaVik.Toolkit.Control;
using CytaVik.Toolkit.Windows.Forms;

internal class PCDMISControlManager : BaseControlManager, IPCDMISControlManager, IDisposable
{
    /// <summary>
    /// Raw pointer to the part program, kept as passed in; this class only clears it and never
    /// frees it.
    /// </summary>
    private unsafe CPCDpart_program* m_pPartProgram;
    public unsafe PCDMISControlManager(CPCDpart_program* i_PartProgram)
    {
        this.m_pPartProgram = i_PartProgram;
    }
    unsafe private void ReleasePartProgram()
    {
        // Drops the reference without releasing the object it points to.
        this.m_pPartProgram = null;
    }
    public virtual IPCDMISControlHostWindow ShowHostWindow(string i_ControlName)
    {
        return null;
    }
    public virtual void HideHostWindow(string i_ControlName)
    {
    }
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // The pointer is cleared only on the explicit Dispose path, not when disposing is false.
        if (disposing)
        {
            this.ReleasePartProgram();
        }
    }
    public sealed override void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
