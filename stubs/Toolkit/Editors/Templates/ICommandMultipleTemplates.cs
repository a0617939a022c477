// Stand-in for the toolkit's interface of commands with several editor templates.
namespace CytaVik.Toolkit.Editors.Templates
{
    public interface ICommandMultipleTemplates
    {
    }
}
