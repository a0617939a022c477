// Stand-in for the host's machine, probe and path-planning native classes, used through pointers.
internal struct CMachineConfiguration
{
}

internal struct CMachineSettings
{
}

/// <summary>The machine's hardware component array: the element pointers and their count.</summary>
internal unsafe struct HardwareList
{
    internal HardwareComponent** m_pData;
    internal long m_nSize;
}

internal struct HardwareComponent
{
}

internal struct CProbeCDTolerData
{
}

internal struct CPTPParameters
{
}

internal struct CTargetBase
{
}

internal struct CEdgeDescription
{
}

internal struct CSurfaceDescription
{
}

internal struct CPCDinterface
{
}

internal struct CAuxiliaryMethodsForFeature
{
}
