// Stand-in for the toolkit's component manager: the attribute that names a component.
using System;

namespace CytaVik.Toolkit
{
    public static class ComponentManager
    {
        [AttributeUsage(AttributeTargets.Class)]
        public sealed class ComponentAttribute : Attribute
        {
            public string ComponentName { get; set; }
        }
    }
}
