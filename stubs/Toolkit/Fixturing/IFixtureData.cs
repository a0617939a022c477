// Stand-in for the toolkit's interface of a part program's fixture data (the fixture .dat files).
namespace CytaVik.Toolkit.Fixturing
{
    public interface IFixtureData
    {
        void Initialize();
        bool ParseSystemDatFile();
        void ParseUserDatFile();
        int GetNext(int index);
    }
}
