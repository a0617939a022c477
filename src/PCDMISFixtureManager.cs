using CytaVik.Toolkit.Fixturing;
using CytaVik.Toolkit.PartProgram;
using PCDLRN;

internal class PCDMISFixtureManager : BaseFixtureManager
{
	/// <summary>
	/// The part program pointer is only stored here; no lifetime is taken on it.
	/// </summary>
	public unsafe PCDMISFixtureManager(CPCDpart_program* partProgram)
	{
		this.m_pPartProgram = partProgram;
	}

	public override IFixtureData CurrentFixtureData
	{
		get
		{
			// A new fixture data object is returned on every read, so two reads never share state.
			IFixtureData result = new PCDMISFixtureData();
			return result;
		}
	}

	public override void Initialize(string path, string languageculture, IPartProgramManager partProgramManager)
	{
	}

	private unsafe CPCDpart_program* m_pPartProgram;
}
