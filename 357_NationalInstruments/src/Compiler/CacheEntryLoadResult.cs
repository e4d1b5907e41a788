using System;
using System.Linq;

namespace NationalInstruments.Compiler
{
    using Dfir.Plugin;
    using Dfir;
    using ExecutionFramework;
    using Core;
    using System.Diagnostics.CodeAnalysis;
    using SourceModel.Envoys;
    using SourceModel;

    /// <summary>
    /// Details the Compiled code cache load result status
    /// </summary>
    internal enum CacheEntryLoadResult
    {
        /// <summary>
        ///The compiled code cache entry was successfully loaded 
        /// </summary>
        Success,
        /// <summary>
        /// The build spec returned for a undetermined specName/QName pair was null
        /// </summary>
        BuildSpecCannotBeFound,
        /// <summary>
        /// The compiled code cache entry can not be found
        /// </summary>
        CacheEntryCannotBeFound,
        /// <summary>
        /// The modification token of the compiled type does not match that of the source
        /// </summary>
        ModificationTokenMismatch,
        /// <summary>
        /// At least one dependency of the compiled type hash different signature against the source
        /// </summary>
        CodeDependenciesOutOfDate,
        /// <summary>
        /// The BuiltPackage returned null
        /// </summary>
        NullBuiltPackage,
        /// <summary>
        /// An exception was encountered, generally indicated trying to read a package from an out-of-date database file.
        /// </summary>
        Exception
    }
}
