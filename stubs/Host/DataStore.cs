// Stand-in for the host's execution data store (one queued execution job), used through pointers.
internal struct DataStore
{
    /// <summary>The execution count of the step this store carries.</summary>
    public int m_ExecutionCount;
}
