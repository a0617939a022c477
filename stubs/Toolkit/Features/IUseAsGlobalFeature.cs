// Stand-in for the toolkit's interface of features usable as global features.
namespace CytaVik.Toolkit.Features
{
    public interface IUseAsGlobalFeature
    {
    }
}
