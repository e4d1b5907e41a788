using System;
using NationalInstruments.Compiler;
using NationalInstruments.PlatformFramework;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents linking dependency for MethodCalls.
    /// An instance of this dependency should exist, when the specified MethodCall needs to be rebuilt and relinked even if it is up-to-date.
    /// For example: For vi building if any SubVis is modified, the enclosing Vi needs to be rebuilt and relinked even though it is up-to-date.
    /// </summary>
    public class MethodCallLinkingDependency : LinkingMessageDfirDependency, IEquatable<MethodCallLinkingDependency>
    {
        /// <summary>
        /// Type name used for dependencies
        /// </summary>
        public const string DependencyTypeName = "NI.Dfir.MethodCallLinkingDependency";

        /// <inheritdoc />
        public MethodCallLinkingDependency(DfirDependencyName dependeeName) : base(dependeeName, mustBeDeployed: false)
        { }

        /// <inheritdoc />
        public override string DependencyType
        {
            // Same string as the factory key on Create, so persisted instances can be recreated;
            // renaming it breaks loading.
            get { return DependencyTypeName; }
        }

        /// <inheritdoc />
        public override string DependencyTypeForLinkingMessage
        {
            // Linking messages are tagged with the same name as the dependency type.
            get { return DependencyTypeName; }
        }

        /// <summary>
        /// Recreates a DfirDependency based on the given arguments
        /// </summary>
        /// <param name="args"></param>
        /// <returns>newly created DfirDependency</returns>
        [DfirDependencyFactoryMethod(DependencyTypeName)]
        public static DfirDependency Create(DfirDependencyCreationArguments args)
        {
            // Nothing beyond the dependee name is persisted, so recreation needs no persisted
            // information.
            return new MethodCallLinkingDependency(args.DependeeName);
        }

        /// <inheritdoc />
        internal override DfirDependency CloneWithNewBuildSpec(BuildSpec buildSpec)
        {
            // Deep clone
            return new MethodCallLinkingDependency(DependeeName.CloneWithNewBuildSpec(buildSpec));
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // A null or differently typed object fails the cast and compares unequal.
            var other = obj as MethodCallLinkingDependency;
            return other != null && Equals(other);
        }

        /// <inheritdoc />
        public bool Equals(MethodCallLinkingDependency other)
        {
            // Carries no extra state, so base equality on the dependee name is all that
            // distinguishes instances.
            return EqualsCore(other);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
