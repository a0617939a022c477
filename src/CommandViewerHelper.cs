using System;
using CytaVik.PCDMIS;
using Model;

class CommandViewerHelper : IPCDMISCommandViewerHelper, IDisposable
{
    unsafe CPCDpart_program* m_pPartProgram;
    unsafe CPCDcommand* m_CurrentCommand; // Keep a handle on our current command

    /// <summary>
    /// The part program pointer is kept as given; this helper never frees it.
    /// </summary>
    public unsafe CommandViewerHelper(CPCDpart_program* i_PartProgram)
    {
        m_pPartProgram = i_PartProgram;
        m_CurrentCommand = null;
    }

    #region IPCDMISCommandViewerHelper Members
    /// <summary>
    /// Starts a new line in the part program.
    /// </summary>
    public virtual unsafe void NewLine(int i_Language)
    {
        Module1.new_line(m_pPartProgram);
    }



    /// <summary>
    /// Ends the current command of the part program.
    /// </summary>
    public virtual unsafe void EndCommand()
    {
        // After Dispose the pointer is null, and then this call does nothing.
        if (m_pPartProgram != null) //don't know from where we are comming, could be WWriteDlg
        {
            Module1.end_command(m_pPartProgram);
        }
    }


    /// <summary>
    /// Ends the current local group of the part program.
    /// </summary>
    public virtual unsafe void EndLocalGroup()
    {
        // A null part program, whether set at construction or cleared by Dispose, makes this a
        // no-op.
        if (m_pPartProgram != null)
        {
            Module1.end_local_group(m_pPartProgram);
        }
    }

#endregion

    #region IDisposable
    /*****************************************
        * The Main Body of the Destructor
        ****************************************/
    protected virtual unsafe void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Clearing the pointers drops the references without releasing the native objects.
            m_pPartProgram = null;
            m_CurrentCommand = null;
        }

    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion    
}
