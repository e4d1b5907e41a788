using System;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Reflection;

#region Do not remove! Assembly Reference Enforcer
#endregion
// AssemblyReferenceEnforcer.cs must be the only file in at least one .cs file in the project.
// This ensures that the compiler finds at least one file that has a reference to the
// Booleans assembly.  Do not remove the above 'using' statement without removing this class,
// or you will get compiler errors.

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Nothing reads this class. The typeof below compiles into a metadata reference to the
    /// Booleans assembly, so build tools copy that assembly to the output directory. Removing the
    /// field loses the copy.
    /// </summary>
    internal sealed class AssemblyReferenceEnforcer
    {
        // The use of _anyBooleanType will ensure that C# or Visual Basic developers will see
        // a reference to the Booleans assembly.  This is so that the assembly is properly
        // copied to their build output directory.
        private static readonly System.Type _anyBooleanType = typeof(NationalInstruments.Controls.BooleanButton);
    }
}
