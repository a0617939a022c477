// Stand-in for the toolkit's execution interface IRecordHits.
namespace CytaVik.Toolkit.Execution
{
    public interface IRecordHits
    {
        void Record();
    }
}
