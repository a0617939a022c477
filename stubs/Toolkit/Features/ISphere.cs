// Stand-in for the toolkit's sphere feature.
namespace CytaVik.Toolkit.Features
{
    public interface ISphere
    {
    }
}
