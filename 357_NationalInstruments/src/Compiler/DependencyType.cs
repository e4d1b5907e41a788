using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using System.Collections.Concurrent;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Enumerates the types of envoy-to-envoy dependencies.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Statically owned, not expected to need flags.")]
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32", Justification = "Statically Owned.")]
    public enum DependencyType
    {
        /// <summary>
        /// Need to verify that the dependency is compiled and up to date
        /// before compiling the current envoy (e.g. subVI that needs to
        /// be available in order to, maybe through inlining, generate the
        /// code for the top-level diagram being compiled).
        /// </summary>
        Code = 0,

        /// <summary>
        /// Need to verify that the dependency's signature (e.g. generic type arguments)
        /// have been determined before compiling the current envoy (e.g. creating a SubVI
        /// instance within a function that needs to know whether the subVI example's data types
        /// are the same as the top-level diagram so it can individually match/unmatch its copy,
        /// but doesn't need to generate the code for the subVI itself).
        /// </summary>
        Signature = 1,

        /// <summary>
        /// Need to verify that either the current envoy is a type that will be compiled,
        /// or that the dependent envoy exists, so that a compiled envoy will
        /// not have dangling dependencies introduced to instantiated non-compiled envoys
        /// (e.g. a function or subvi calling a VI).
        /// </summary>
        RunnableExistence = 2,

        /// <summary>
        /// Need to verify dependency's existence before compiling the current envoy.  This is
        /// used to create a dependency between an envoy and its compiled version such that
        /// the source envoy is compiled before the compiled version.  This ensures that the
        /// compiled code has been saved before the build frees up the compiled code in memory.
        /// </summary>
        Existence = 3
    }
}
