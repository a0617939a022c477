// Stand-in for the toolkit's best-fit slot interface.
namespace CytaVik.Toolkit.MathTools
{
    public interface IBestfitSlot : IBestfit
    {
        Point3 MeasLengthAxisVector { get; }
        Point3 TheoLengthAxisVector { get; }
        Point3 TheoCenter { get; }
        Point3 TheoVector { get; }
        Point3 MeasCenter { get; }
        Point3 MeasVector { get; }
        bool UseVectors { set; }
        void PreserveINOUT();
    }
}
