// Stand-in for the host's execution data store (one queued execution job), used through pointers.
internal unsafe struct DataStore
{
    /// <summary>The execution count of the step this store carries.</summary>
    public int m_ExecutionCount;
    /// <summary>Where the machine is sent: a point and a vector (CPoint3) per target, in order.</summary>
    public CPoint3* m_pTargets;
    /// <summary>The rotary table angle of each target.</summary>
    public double* m_pTableAngles;
    public int m_nTargets;
    /// <summary>The hits of the finished step: a point and a vector (CPoint3) per target.</summary>
    public CPoint3* m_pHits;
    /// <summary>The next step queued on the machine.</summary>
    public DataStore* m_pNext;
}
