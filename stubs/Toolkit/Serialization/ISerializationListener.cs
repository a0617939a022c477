// Stand-in for the toolkit's serialization listener.
namespace CytaVik.Toolkit.Serialization
{
    public interface ISerializationListener
    {
    }
}
