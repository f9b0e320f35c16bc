// Stand-in for the Inspector's Foldout attribute (namespace Homebrew): in the editor it groups the
// fields that follow it under one heading; outside the editor it has no effect.
using System;

namespace Homebrew
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FoldoutAttribute : Attribute
    {
        public string name;
        public bool foldEverything;

        public FoldoutAttribute(string name, bool foldEverything = false)
        {
            this.name = name;
            this.foldEverything = foldEverything;
        }
    }
}
