using System;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// Marks a transform of the multirate diagram's compiler as safe to run on a background thread (no part declares the
    /// attribute the transforms name; written new, it carries no members).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class BackgroundThreadSafeAttribute : Attribute
    {
    }
}
