/*
 * Keeps a part-program pointer and a fixture path, and builds fixture data from that path.
 * Initialize has to run first.
 */
using CytaVik.Toolkit.Fixturing;
using CytaVik.Toolkit.PartProgram;
using PCDLRN;

internal class PCDMISFixtureManager : BaseFixtureManager
{
	public unsafe PCDMISFixtureManager(CPCDpart_program* partProgram)
	{
		this.m_pPartProgram = partProgram;
	}

	public override IFixtureData CurrentFixtureData
	{
		get
		{
			// Each read builds a new object, and before Initialize the path is null.
			return new PCDMISFixtureData(m_Path);
		}
	}

	public override void Initialize(string path, string languageculture, IPartProgramManager partProgramManager)
	{
		// Only the path is kept, and the other two arguments are not stored.
		m_Path = path;
	}

	private unsafe CPCDpart_program* m_pPartProgram;
	// The directory of the fixture .dat files, from Initialize.
	private string m_Path;
}
