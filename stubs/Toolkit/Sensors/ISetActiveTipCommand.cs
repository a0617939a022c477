// Stand-in for the toolkit's set-active-tip command.
namespace CytaVik.Toolkit.Sensors
{
    public interface ISetActiveTipCommand
    {
        ITipData Tip { get; set; }
    }
}
