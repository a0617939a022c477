// The window handle of the toolkit form, as the current settings read and write it
static internal partial class Module1
{
    internal static int global_ToolkitForm;
}
