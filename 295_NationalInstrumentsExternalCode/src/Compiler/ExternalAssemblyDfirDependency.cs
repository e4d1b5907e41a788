using System.Collections.Immutable;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Compiler;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// A DfirDependency representing an external assemby dependency and its persisted format: the assemby name (full assemby name).
    /// </summary>
    public class ExternalAssemblyDfirDependency : ExternalAssemblyDfirDependencyBase
    {
        #region Dependency Type Name

        /// <summary>
        /// The dependency type name.
        /// </summary>
        internal const string DependencyTypeName = "NI.ExternalCode.Dfir.ExternalAssemblyDependency";

        /// <summary>
        /// Gets the dependency type to be used for display in LinkingMessages
        /// Dependency type corresponding to the Assembly Name.
        /// </summary>
        public override string DependencyTypeForLinkingMessage => DependencyType;

        /// <summary>
        /// Gets the dependency type.
        /// </summary>
        public override string DependencyType { get; } = DependencyTypeName;
        #endregion

        /// <summary>
        /// Instantiates an external assembly Dfir dependency given the data that would uniquely identify
        /// the dependency as described
        /// in <see cref="ExternalAssemblyDfirDependency.Identity" />.
        /// </summary>
        /// <param name="dependeeName">The name of the envoy being depended upon in serializable format.</param>
        /// <param name="assemblyName">Name of the assembly in human readable string.</param>
        public ExternalAssemblyDfirDependency(string assemblyName,
            DfirDependencyName dependeeName) : base(assemblyName, dependeeName, false)
        {

        }

        /// <summary>
        /// The method used by the DFIR Dependency Serivce to create 
        /// concrete instance of a dependency.
        /// This method is assigned as the dependency creation service.
        /// </summary>
        /// <param name="args">The arguments needed to create this dependency.</param>
        /// <returns>The dependency</returns>
        [DfirDependencyFactoryMethod(ExternalAssemblyDfirDependency.DependencyTypeName)]
        public static DfirDependency CreateDependency(DfirDependencyCreationArguments args)
        {
            // PersistedInformation is cast to string. This must match GetPersistedInformation
            // below, which returns AssemblyName, or restoring a saved dependency throws.
            return new ExternalAssemblyDfirDependency((string) args.PersistedInformation, args.DependeeName);
        }

        public override object GetPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments)
        {
            // The assembly name is the only persisted data. CreateDependency rebuilds the
            // dependency from this value together with the dependee name.
            return AssemblyName;
        }

        public override bool Equals(object obj)
        {
            var dependency = obj as ExternalAssemblyDfirDependency;

            // The pattern match rejects null and other types. "dependency" and "other" refer to
            // the same object.
            if (!(obj is ExternalAssemblyDfirDependency other))
            {
                return false;
            }

            // Two dependencies are equal when their assembly names match exactly, case included,
            // and the base fields compare equal.
            return (dependency != null)
                   && AssemblyName.Equals(dependency.AssemblyName)
                   && EqualsCore(other);
        }

        public override int GetHashCode()
        {
            // Equal dependencies share AssemblyName and base state, so combining the base hash
            // with the name keeps the hash consistent with Equals.
            return HashCodeHelper.CombineHashCodes(base.GetHashCode(), AssemblyName);
        }
    }
}
