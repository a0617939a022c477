using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/**
  This class exists to house a list of graphic elements.
*/
internal unsafe partial class GraphElemNode : System.IDisposable
{
    private CPCDpart_program* m_pPartProgram;
    private List<IntPtr> m_hGraphElemList;

    /// <summary>
    /// A node always starts out holding one handle.
    /// </summary>
    public GraphElemNode(IntPtr i_hGraphElem,
                         CPCDpart_program* i_pPartProgram)
    {
        this.m_pPartProgram = i_pPartProgram;
        m_hGraphElemList = new List<IntPtr>();
        this.m_hGraphElemList.Add(i_hGraphElem);
    }

    /// <summary>
    /// Returns the count after adding, so the first call returns 2 because the constructor already
    /// stored a handle. Duplicate handles are not checked.
    /// </summary>
    public int AddGraphElemToList(IntPtr i_hGraphElem)
    {
        m_hGraphElemList.Add(i_hGraphElem);
        return m_hGraphElemList.Count;
    }

    /// <summary>
    /// Runs only from Dispose(true). Because the list is nulled afterwards, AddGraphElemToList
    /// after disposal throws NullReferenceException.
    /// </summary>
    private void Class_Terminate_Renamed()
    {
        RemoveGraphElemList();

        // Free up the array list
        m_hGraphElemList = null;
    }

    #region IDisposable Support
	// This code is added to correctly implement the disposable pattern.
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool Disposing)
	{
		// The finalizer path does nothing.
		if (Disposing) {
            Class_Terminate_Renamed();
		}
	}

	// This code is added to correctly implement the disposable pattern.
	public void Dispose()
	{
        Dispose(true);
        System.GC.SuppressFinalize(this);
	}
	#endregion


}
