// Stand-in for the toolkit's object factory.
namespace CytaVik.Toolkit
{
    public interface IToolkitFactory
    {
    }

    public class ToolkitFactory : IToolkitFactory
    {
        private static readonly ToolkitFactory s_Instance = new ToolkitFactory();

        public static IToolkitFactory GetInstance()
        {
            return s_Instance;
        }
    }
}
