using System;
using System.Collections.Generic;
using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Demands that a dependee Runnable exist, for example as a SubVI block diagram or
    /// Event structure case.  If the dependee does not exist, a compile error occurs.
    /// </summary>
    /// <remarks>This dependency differs from other Dependecies in that this dependency needs to have the name of
    /// class in this file. This is done in order to have different static methods that are compatable with the
    /// DfirDependencyFactoryMethodAttribute.</remarks>
    [System.Diagnostics.DebuggerDisplay("DependeeName = {DependeeName}")]
    public class RunnableExistenceDependency : LinkingMessageDfirDependency, IEquatable<RunnableExistenceDependency>
    {
        /// <summary>
        /// This string is the key that links the factory method below to this dependency type.
        /// Changing it breaks creation by type name.
        /// </summary>
        internal const string DependencyTypeName = @"NI.Dfir.RunnableExistenceDependency";
        /// <summary>
        /// Keyword for possible messages handled by <see cref="ExistenceDependencyMessageHandler"/> in C#
        /// and RunSpecific Vis in G
        /// </summary>
        public const string ErrorInDependency = nameof(ErrorInDependency);

        /// <summary>
        /// Keyword for possible messages handled by <see cref="ExistenceDependencyMessageHandler"/> in C#
        /// and RunSpecific Vis in G
        /// </summary>
        public const string RunningTopLevel = nameof(RunningTopLevel);

        /// <summary>
        /// Keyword for possible messages handled by <see cref="ExistenceDependencyMessageHandler"/> in C#
        /// and RunSpecific Vis in G
        /// </summary>
        public const string InaccessibleComponentMember = nameof(InaccessibleComponentMember);

        /// <summary>
        /// Keyword for possible messages handled by <see cref="ExistenceDependencyMessageHandler"/> in C#
        /// and RunSpecific Vis in G
        /// </summary>
        public const string InaccessibleDefaultComponentMember = nameof(InaccessibleDefaultComponentMember);

        /// <summary>
        /// Keyword for possible messages handled by <see cref="ExistenceDependencyMessageHandler"/> in C#
        /// and RunSpecific Vis in G
        /// </summary>
        public const string InaccessibleInlinedComponentMember = nameof(InaccessibleInlinedComponentMember);

        /// <summary>
        /// Keyword for possible messages handled by <see cref="ExistenceDependencyMessageHandler"/> in C#
        /// and RunSpecific Vis in G
        /// </summary>
        public const string DeploymentWarningInDependency = nameof(DeploymentWarningInDependency);

        /// <inheritdoc/>
        public override string DependencyType { get; } = DependencyTypeName;

        /// <summary>
        /// Initializes a new instance of the <see cref="RunnableExistenceDependency"/> class.
        /// </summary>
        /// <param name="dependeeName">The dependee name.</param>
        /// <param name="mustBeDeployed">Specifies whether this dependencies needs to be deployed.</param>
        public RunnableExistenceDependency(DfirDependencyName dependeeName, bool mustBeDeployed) : base(dependeeName, mustBeDeployed) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="RunnableExistenceDependency"/> class.
        /// </summary>
        /// <param name="dependeeName">The dependee name.</param>
        public RunnableExistenceDependency(DfirDependencyName dependeeName) : base(dependeeName, true) {}

        /// <inheritdoc />
        override internal DfirDependency CloneWithNewBuildSpec(BuildSpec buildSpec)
        {
            // The mustBeDeployed value is carried over to the clone.
            return new RunnableExistenceDependency(DependeeName.CloneWithNewBuildSpec(buildSpec), IsDependencyNeededAtRuntime);
        }

        /// <summary>
        /// Factory method registered with the creator that this dependency implements.
        /// </summary>
        /// <param name="args">Arguments used to create the dependency.</param>
        /// <returns>A newly created dependency.</returns>
        [DfirDependencyFactoryMethod(DependencyTypeName)]
        public static DfirDependency Create(DfirDependencyCreationArguments args)
        {
            // Dependencies created through the factory always get mustBeDeployed set to true.
            return new RunnableExistenceDependency(args.DependeeName);
        }

        /// <summary>
        /// The first entry is a keyword shared with the generic existence dependency. The remaining
        /// entries are the message keywords declared above.
        /// </summary>
        readonly string[] _keywords =
        {
            @"NI.Dfir.ExistenceDependency",
            ErrorInDependency,
            RunningTopLevel,
            InaccessibleComponentMember,
            InaccessibleDefaultComponentMember,
            InaccessibleInlinedComponentMember,
            DeploymentWarningInDependency
        };
        
        [Obsolete("Dependency Rearchitecture")]
        internal override IEnumerable<string> MessageHandlerKeywords => _keywords;

        /// <inheritdoc />
        public override string DependencyTypeForLinkingMessage => string.Empty;

        #region IEquatable
        
        /// <inheritdoc/>
        public bool Equals(RunnableExistenceDependency other) => EqualsCore(other);

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Equality is delegated to EqualsCore from the base class. GetHashCode uses the base
            // hash to match it.
            return obj is RunnableExistenceDependency && Equals((RunnableExistenceDependency)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
    }
}
