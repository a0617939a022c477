// Stand-in for the toolkit's base class of a fixture manager: the members a fixture manager overrides.
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.PartProgram;

namespace CytaVik.Toolkit.Fixturing
{
    public abstract class BaseFixtureManager : ToolkitManager
    {
        public abstract IFixtureData CurrentFixtureData { get; }

        public abstract void Initialize(string path, string languageculture, IPartProgramManager partProgramManager);
    }
}
