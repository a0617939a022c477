// Stand-in for the toolkit's optional interface of commands that execute step by step.
namespace CytaVik.Toolkit.Command.Optional
{
    public interface IStepExecute
    {
    }
}
