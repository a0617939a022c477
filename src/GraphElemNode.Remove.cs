using System;

// The other half of the node: removing its graphic elements
internal unsafe partial class GraphElemNode
{
    /// <summary>
    /// Deletes the node's element handles from the part program's graphics.
    /// </summary>
    public void RemoveGraphElemList()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }
}
