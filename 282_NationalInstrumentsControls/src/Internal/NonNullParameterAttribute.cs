// Written new: declared nowhere in the tree; VectorDrawAction and ValidatableRelativeData mark their parameters with it.
using System;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Marks a parameter that callers never pass as null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    internal sealed class NonNullParameterAttribute : Attribute
    {
    }
}
