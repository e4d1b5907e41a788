using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    /// <summary>
    /// A dependency on the base type referenced by a <see cref="NationalInstruments.MocCommon.SourceModel.GTypeControlDefinition"/>.
    /// </summary>
    public sealed class BaseTypeDependency : LinkingMessageDfirDependency
    {
        /// <summary>
        /// The dependency type name is used both as the DependencyType value and as the key in the
        /// factory-method attribute, so the linker can recreate this dependency from its stored
        /// name; changing it breaks that lookup.
        /// </summary>
        internal const string DependencyTypeName = "NI.TypeDefinitions.Compiler.BaseTypeDependency";
        
        /// <inheritdoc/>
        public override string DependencyType { get; } = DependencyTypeName;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseTypeDependency"/>.
        /// </summary>
        /// <param name="dependeeName">The <see cref="DfirDependencyName"/> the dependee.</param>
        public BaseTypeDependency(DfirDependencyName dependeeName)
            : base(dependeeName, false)
        {
        }

        /// <summary>
        /// Only called by DFIR Linker.
        /// </summary>
        [DfirDependencyFactoryMethodAttribute(DependencyTypeName)]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "Indirectly uses our wire type for integers.")]
        public static DfirDependency CreateDependency(DfirDependencyCreationArguments args)
        {
            // This dependency only exists for linking, so creation through the linker asserts that
            // it is never marked as needed at runtime, matching the false passed to the base
            // constructor.
            Log.Assert(1768395923, !args.IsDependencyNeededAtRuntime, "BaseTypeDependency are not needed at runtime");
            return new BaseTypeDependency(args.DependeeName);
        }

        /// <summary>
        /// A string with the dependency type to be added to <see cref="Compiler.CompileMessage"/>s if the Linker cannot find the depependency. 
        /// This value is localized.
        /// </summary>
        public override string DependencyTypeForLinkingMessage
        {
            // Returns the unlocalized type name, although the summary above says the value is
            // localized.
            get { return DependencyTypeName; }
        }

        /// <inheritdoc/>
        public bool Equals(BaseTypeDependency other)
        {
            // Equality is delegated to the base comparison, so two instances with the same
            // dependee compare equal.
            return EqualsCore(other);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // A dependency of any other type is never equal, even if it shares the dependee name.
            var dependency = obj as BaseTypeDependency;
            return dependency != null && Equals(dependency);
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.ApiDesignGuidelines", "CA1317:WarnCompareOverrideMisuse", Justification = HashCodeOverrideHelper.RembrandtBaseHashJustification)]
        public override int GetHashCode()
        {
            // Kept consistent with Equals by using the base hash, which is based on the same data
            // EqualsCore compares.
            return base.GetHashCode();
        }
    }
}
