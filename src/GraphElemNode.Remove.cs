using System;

// The other half of the node: removing its graphic elements
internal unsafe partial class GraphElemNode
{
    /// <summary>
    /// Deletes the node's element handles from the part program's graphics; the handles stay in
    /// the list.
    /// </summary>
    public void RemoveGraphElemList()
    {
        foreach (IntPtr hGraphElem in m_hGraphElemList)
        {
            Module1.DeleteGraphElem(m_pPartProgram, hGraphElem);
        }
    }
}
