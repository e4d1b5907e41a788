using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// States whether derived classes must initialize the virtual members of the class it marks.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor, Inherited = true)]
    public sealed class MustInitializeVirtualMembersAttribute : Attribute
    {
        public MustInitializeVirtualMembersAttribute(bool mustInitialize)
        {
            MustInitialize = mustInitialize;
        }

        public bool MustInitialize { get; }
    }
}
