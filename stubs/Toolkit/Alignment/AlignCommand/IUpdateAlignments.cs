// Stand-in for the toolkit's interface of an object whose alignments an execution step updates.
namespace CytaVik.Toolkit.Alignment.AlignCommand
{
    public interface IUpdateAlignments
    {
    }
}
