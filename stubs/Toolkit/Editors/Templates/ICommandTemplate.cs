// Stand-in for the toolkit's interface of commands with an editor template.
namespace CytaVik.Toolkit.Editors.Templates
{
    public interface ICommandTemplate
    {
    }
}
