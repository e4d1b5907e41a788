using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Compiler;
using System.Collections.Generic;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Produces the executable data blob whose format depends on the target.
    /// </summary>
    public interface IExecutableDataBuilder
    {
        /// <summary>
        /// Gets the executable data. Depends on the target currently.
        /// On Windows, we get back a byte[] (field offsets, etc.), it is not a C data type (always null-terminated strings)
        /// On RT, we get back a native Marshalled struct, containing pointers that were serialized with XxSerializeContext. 
        /// The pointers here MAY BE RELOCATED.
        /// </summary>
        /// <param name="buildSpec">Which DfirRoot?</param>
        /// <param name="componentBuildResult">The build result</param>
        /// <param name="targetName">The name that may appear within the native executable</param>
        /// <param name="sharedLibraryDependencyRelativePaths">The relative path of VIs and libs that this build result depends on</param>
        /// <param name="serializedLeifConfiguration">Serialized Leif configuration</param>
        /// <param name="cancellationToken">the limit to when compile must be finished</param>
        byte[] Build(BuildSpec buildSpec,
            ComponentBuildResult componentBuildResult,
            QualifiedName targetName,
            IEnumerable<string> sharedLibraryDependencyRelativePaths,
            string serializedLeifConfiguration,
            CompileCancellationToken cancellationToken);
    }
}
