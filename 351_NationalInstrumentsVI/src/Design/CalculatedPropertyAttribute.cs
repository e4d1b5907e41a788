/*
 * Property attribute that records the names of the properties a calculated property depends on,
 * and exposes them as a set.
 */
using System;

namespace NationalInstruments.VI.Design
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class CalculatedPropertyAttribute : Attribute
    {
        private readonly System.Collections.Generic.HashSet<string> _dependencies;
        
        public CalculatedPropertyAttribute(params string[] dependencies)
        {
            // Duplicate dependency names collapse into one entry.
            _dependencies = new(dependencies);
        }
        
        public System.Collections.Generic.HashSet<string> Dependencies => _dependencies;
    }
}
