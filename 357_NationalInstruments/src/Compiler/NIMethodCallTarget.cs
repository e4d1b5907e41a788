namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Marks the signature of a method a call targets as implemented by no model of computation's compiler: a method of
    /// the runtime or of a library (a .NET method, a native method) rather than a source-based subroutine the compiler
    /// compiles. A call of such a method has no compile of its own to wait for.
    /// </summary>
    public static class NIMethodCallTarget
    {
        /// <summary>The attribute of the mark.</summary>
        public const string DoesNotImplementMocCompilerAttributeName = "NIMethodCallTarget.DoesNotImplementMocCompiler";

        /// <summary>Returns <paramref name="methodType"/> marked as implemented by no compiler (unchanged when marked already).</summary>
        /// <param name="methodType">A method signature.</param>
        /// <returns>The marked signature.</returns>
        public static ValriTor AddDoesNotImplementMocCompilerAttribute(this ValriTor methodType)
        {
            if (methodType.IsUnset() || DoesNotImplementMocCompilerAttribute(methodType))
            {
                return methodType;
            }
            return methodType.DefineAttributed(DoesNotImplementMocCompilerAttributeName, true, true).CreateType();
        }

        /// <summary>Gets whether <paramref name="methodType"/> is marked as implemented by no compiler.</summary>
        /// <param name="methodType">A method signature.</param>
        /// <returns>Whether it is marked.</returns>
        public static bool DoesNotImplementMocCompilerAttribute(this ValriTor methodType)
        {
            return !methodType.IsUnset()
                && methodType.TryGetAttributeValue(DoesNotImplementMocCompilerAttributeName)?.Value is bool marked
                && marked;
        }
    }
}
