// Stand-in for the host's functions that read a part program's settings.
static internal unsafe partial class Module1
{
    /// <summary>The file schema version that the part program was saved with.</summary>
    internal static int program_version(CPCDpart_program* i_pPartProgram)
    {
        return i_pPartProgram->Version;
    }
}
