// Stand-in for the toolkit's point cloud feature.
namespace CytaVik.Toolkit.Features
{
    public interface IPointCloud
    {
    }
}
