/*
 * A marker attribute with no members, applicable only to classes.
 */
#pragma warning disable 1591 // Missing XML comment

using System;

namespace NationalInstruments.Controls.Internal
{
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class UsesWeakReferencesAttribute : Attribute
    {
    }
}
