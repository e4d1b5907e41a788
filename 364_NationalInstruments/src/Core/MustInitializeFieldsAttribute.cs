using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// States whether derived classes must initialize the fields of the class it marks.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor, Inherited = true)]
    public sealed class MustInitializeFieldsAttribute : Attribute
    {
        public MustInitializeFieldsAttribute(bool mustInitialize)
        {
            MustInitialize = mustInitialize;
        }

        public bool MustInitialize { get; }
    }
}
