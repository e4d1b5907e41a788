using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A class that is only used to ensure a correct assembly reference is added on the client side.  It should never be used
    /// for anything.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Used to enforce references to correct version in Controls.Controls assembly.")]
    class AssemblyReferenceEnforcer
    {
        #pragma warning disable 169 // unused private field
        // Ensure that a Controls.Controls type is present so that the client can reference the
        // correct version of Controls.Controls
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "Required for Visual Studio to include a reference to the Controls.Controls assembly.")]
        static readonly Type _anyControlsType = typeof(NationalInstruments.Controls.RelativeLocation);
        #pragma warning restore 169
    }
}
