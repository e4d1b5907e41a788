using System;
using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This dependency simply means the parent of the node depends on something else's existence
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Name = {Name}")]
    public class ExistenceDependency : LinkingMessageDfirDependency, IEquatable<ExistenceDependency>
    {
        /// <summary>
        /// Unmanaged DFIR name of this dependency type. Only required when this is created in the legacy UIHost.
        /// </summary>
        /// <remarks>
        /// Will be added to the top level class by metadata.  Using const string instead of typeof(ExistenceDependency).FullName.
        /// NOTE: Any changes to this name must be made to the Compiler3 value or reconciled in the literals file converter.
        /// </remarks>
        internal const string DependencyTypeName = "NI.Dfir.ExistenceDependency";

        /// <inheritdoc />
        public override string DependencyType
        {
            get;
        } = DependencyTypeName;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExistenceDependency"/> class.
        /// </summary>
        /// <param name="dependeeName">The name of the dependency.</param>
        public ExistenceDependency(DfirDependencyName dependeeName)
            : base(dependeeName, true)
        {
        }

        /// <inheritdoc />
        internal override DfirDependency CloneWithNewBuildSpec(BuildSpec buildSpec)
        {
            return new ExistenceDependency(DependeeName.CloneWithNewBuildSpec(buildSpec));
        }

        /// <summary>
        /// Creates a new instance of <see cref="ExistenceDependency"/> class from a dependency child node.
        /// This is a factory function that gets called by the RSE directly.
        /// </summary>
        /// <param name="args">The creation args.</param>
        /// <returns>new instance of <see cref="ExistenceDependency"/> class.</returns>
        [DfirDependencyFactoryMethod(DependencyTypeName)]
        public static DfirDependency CreateDependency(DfirDependencyCreationArguments args)
        {
            // Existence dependencies are expected to always be needed at runtime; the constructor
            // passes true for that flag regardless.
            Log.Assert(699418561, args.IsDependencyNeededAtRuntime, "Ensure existence dependencies are needed at runtime");
            return new ExistenceDependency(args.DependeeName);
        }

        /// <inheritdoc />
        public override string DependencyTypeForLinkingMessage => DependencyTypeName;

        /// <inheritdoc />
        public bool Equals(ExistenceDependency? other)
        {
            return EqualsCore(other);
        }

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            // A dependency in a NamedDependencySet may be associated with null, so null compares
            // unequal.
            if (ReferenceEquals(null, obj))
            {
                // this occurs when a dependency in a NamedDependencySet is associated with null
                return false;
            }

            return obj is ExistenceDependency && Equals((ExistenceDependency)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Equality and hashing both defer to the base class, so both must use the same fields.
            return base.GetHashCode();
        }
    }
}
