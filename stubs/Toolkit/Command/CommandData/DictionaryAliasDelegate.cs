// Stand-in for the toolkit's dictionary entry whose value comes from a getter and goes to a setter.
namespace CytaVik.Toolkit.Command.CommandData
{
    public delegate object AliasDelegateGet();

    public delegate void AliasDelegateSet(object i_Value);

    public class DictionaryAliasDelegate
    {
        public DictionaryAliasDelegate(AliasDelegateGet i_Get)
            : this(i_Get, null)
        {
        }

        public DictionaryAliasDelegate(AliasDelegateSet i_Set)
            : this(null, i_Set)
        {
        }

        public DictionaryAliasDelegate(AliasDelegateGet i_Get, AliasDelegateSet i_Set)
        {
            Getter = i_Get;
            Setter = i_Set;
        }

        public AliasDelegateGet Getter { get; }
        public AliasDelegateSet Setter { get; }
    }
}
