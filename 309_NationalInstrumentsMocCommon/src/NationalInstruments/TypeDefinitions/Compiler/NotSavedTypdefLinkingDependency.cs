using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using System;
using System.Diagnostics;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    /// <summary>
    /// Type definitions that are several levels deep must be saved with all of the namespace parents,
    /// otherwise we won't be able to recover the unsaved type definitions because we don't keep track of intermediest
    /// unsaved type definitions
    /// </summary>
    [DebuggerDisplay("Name = {Name}")]
    public class NotSavedTypdefLinkingDependency : LinkingMessageDfirDependency, IEquatable<NotSavedTypdefLinkingDependency>
    {
        internal const string DependencyTypeName = "NI.Dfir.NotSavedTypdefLinkingDependency";

        /// <inheritdoc/>
        public override string DependencyType { get; } = NotSavedTypdefLinkingDependency.DependencyTypeName;

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public NotSavedTypdefLinkingDependency(SpecAndQName specAndQName) : base(specAndQName, false)
        {
        }

        /// <summary>
        /// Dependency factory method.
        /// </summary>
        /// <param name="args">The arguments that describe the dependency instance to be created.</param>
        [DfirDependencyFactoryMethod(DependencyTypeName)]
        public static DfirDependency CreateDependency(DfirDependencyCreationArgs args)
        {
            // The asserts mirror the constructor, which passes false to the base, so a factory
            // call with runtime requirements is flagged.
            Log.Assert(3031465850, !args.RequireRunnable, "NotSavedTypdefLinkingDependency do not require runnable");
            Log.Assert(699418561, !args.IsDependencyNeededAtRuntime, "NotSavedTypdefLinkingDependency are not needed at runtime");
            return new NotSavedTypdefLinkingDependency(args.SpecAndQName);
        }

        /// <inheritdoc/>
        public override string DependencyTypeForLinkingMessage => NotSavedTypdefLinkingDependency.DependencyTypeName;

        /// <inheritdoc cref="IEquatable{NotSavedTypdefLinkingDependency}.Equals(NotSavedTypdefLinkingDependency)" />
        public bool Equals(NotSavedTypdefLinkingDependency other)
        {
            // Equality is delegated to EqualsCore, and GetHashCode defers to the base, so equal
            // objects keep equal hash codes.
            return this.EqualsCore(other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // Any subclass instance also passes this type test.
            return obj is NotSavedTypdefLinkingDependency && Equals((NotSavedTypdefLinkingDependency)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
