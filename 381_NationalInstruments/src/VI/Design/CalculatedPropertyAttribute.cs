/*
 * Attribute that names the properties a computed property depends on, so that a change to any of
 * them can also be announced for the computed one.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.VI.Design
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class CalculatedPropertyAttribute : Attribute
    {
        public CalculatedPropertyAttribute(params string[] dependencies)
        {
            // Duplicate names collapse into one entry, and no arguments gives an empty set.
            _dependencies = new HashSet<string>(dependencies);
        }

        public HashSet<string> Dependencies
        {
            get
            {
                return _dependencies;
            }
        }

        private readonly HashSet<string> _dependencies;
    }
}
