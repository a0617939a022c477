// Stand-in for the host's routines on its data records, hardware list and data files.
static internal unsafe partial class Module1
{
    // The data record holds no data in the stand-in: its destructor has nothing to free.
    internal static void DisposeD2Value(D_TYPES.D_TYPE2* @this)
    {
    }

    // CArray::ElementAt: an index outside the array throws, as the MFC array does.
    internal static HardwareComponent** GetHardwareElement(HardwareList* @this, long nIndex)
    {
        if (nIndex < 0 || nIndex >= @this->m_nSize)
        {
            AfxThrowInvalidArgException();
        }
        return @this->m_pData + nIndex;
    }

    // The data file holds no open file in the stand-in: its destructor only drops the entries read.
    internal static void ReleaseReadWriteDatFile(ReadWriteDatFile* @this)
    {
        DatFileEntries.Remove(@this);
    }
}
