// Stand-in for the toolkit's cylinder feature.
namespace CytaVik.Toolkit.Features
{
    public interface ICylinder
    {
    }
}
