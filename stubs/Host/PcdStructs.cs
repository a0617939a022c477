// Stand-in for the host program's native classes that the back end uses only through pointers.

public struct CPCDcommand
{
}

public struct CPCDbasic_hit
{
}

public struct CPCDbasic_feature
{
}

public struct CPCDbasic_dimension
{
}

public struct CPCDpoint_feature
{
}

public struct CPCDcircle_feature
{
}

public struct CPCDcylinder_feature
{
}

public struct CPCDcone_feature
{
}

public struct CPCDsphere_feature
{
}

public struct CPCDcons_set
{
}

public struct CPCDrecall_align
{
}

public struct CPCDBasicScan
{
}

public struct CPCDAFCircle
{
}

public struct CPCDAFCircleContact
{
}

public struct CPCDAFCone
{
}

public struct CPCDAFConeContact
{
}

public struct CPCDAFCylinder
{
}

public struct CPCDAFCylinderContact
{
}

public struct CPCDAFHighPoint
{
}

public struct CPCDAFHighPointContact
{
}

public struct CPCDAFLine
{
}

public struct CPCDAFLineContact
{
}

public struct CPCDAFPlane
{
}

public struct CPCDAFPlaneContact
{
}

public struct CPCDAFSphere
{
}

public struct CPCDAFSphereContact
{
}

public struct CPCDAFVectorPoint
{
}

public struct CPCDAFVectorPointContact
{
}

public struct CAFParameterCircle
{
}

public struct CAFParameterCircleContact
{
}

public struct CAFParameterCone
{
}

public struct CAFParameterConeContact
{
}

public struct CAFParameterCylinder
{
}

public struct CAFParameterCylinderContact
{
}

public struct CAFParameterCylinderContactTMT
{
}

public struct CAFParameterHighPoint
{
}

public struct CAFParameterLine
{
}

public struct CAFParameterPlane
{
}

public struct CAFParameterPlaneContact
{
}

public struct CAFParameterSphere
{
}

public struct CAFParameterSphereContact
{
}

public struct CAFParameterVectorPoint
{
}

public struct CAbsBoundCon
{
    public enum BC_STATUS
    {
    }
}

public struct CAbsCompProc
{
}

public struct CAbsHitType
{
}

public struct CAbsNomsProc
{
}

public struct CCircleCompProc
{
}

public struct ActionInfo
{
}

public struct CExecStNextData
{
}

public struct CExecStPrevData
{
}

public struct CScanRunData
{
}

public struct CThick
{
}

public struct CloudPointsArray
{
}

public struct DeviationResults
{
}

public struct DTypeInfoFormat
{
}

public struct DTypeInfoObjectList
{
}

public struct DTypeInformationLibrary
{
}

public struct DTypeInformationLibraryBase
{
}

public struct myOwnForMaxMinDev
{
}

public struct OutputArray
{
}

public struct PostOutFile
{
}

public struct tagScanHitType
{
}
