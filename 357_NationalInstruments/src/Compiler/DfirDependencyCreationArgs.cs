using System;

using NationalInstruments.Core;


namespace NationalInstruments.Compiler
{
	/// <summary>
	/// A struct that contains all the fields that uniquely define a dependency.
	/// </summary>
	public struct DfirDependencyCreationArgs : IEquatable<DfirDependencyCreationArgs>
	{
        /// <summary>
        /// The symdef and qname of the dependency.
        /// </summary>
        public SpecAndQName SpecAndQName { get; }

        /// <summary>
        /// True if the dependency needs to be runnable.
        /// </summary>
        public bool RequireRunnable { get; }

        /// <summary>
        /// True if the dependency needs to be included in the EBuild's file dependency list. False 
        /// if the dependency is required to build, but does not need to be included to run.
        /// </summary>
        public bool IsDependencyNeededAtRuntime { get; }

        /// <summary>
        /// The dependency status.
        /// </summary>
        public DependencyStatus Status { get; }

        /// <summary>
        /// The type of the dependency.
        /// </summary>
        public string DependencyType { get; }

        /// <summary>
        /// The signature of the dependency. No meaning defined by the compiler.
        /// </summary>
        public object Signature { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DfirDependencyCreationArgs" /> struct.
        /// </summary>
        /// <param name="specAndQName">The SpecAndQName that defines the dependency.</param>
        /// <param name="requireRunnable">True if the dependency needs to be runnable.</param>
        /// <param name="isDependencyNeededAtRuntime">True if the dependency needs to be included in the EBuild's file dependency list.
        /// False if the dependency is required to build, but does not need to be included to run.</param>
        /// <param name="status">The dependency status.</param>
        /// <param name="signature">The signature of the dependency.</param>
        /// <param name="dependencyType">The type of the dependency.</param>
        public DfirDependencyCreationArgs(SpecAndQName specAndQName, bool requireRunnable, bool isDependencyNeededAtRuntime, DependencyStatus status, object signature, string dependencyType)
        {
            SpecAndQName = specAndQName;
            RequireRunnable = requireRunnable;
            IsDependencyNeededAtRuntime = isDependencyNeededAtRuntime;
            Status = status;
            Signature = signature;
            DependencyType = dependencyType;
        }

		/// <inheritdoc />
		public bool Equals(DfirDependencyCreationArgs other)
		{
			// Signature is compared with object.Equals, so equal but separately boxed signatures
			// compare equal. The SpecAndQName
			// == operator is assumed to be defined on that type.
			return SpecAndQName == other.SpecAndQName
                && RequireRunnable == other.RequireRunnable
                && IsDependencyNeededAtRuntime == other.IsDependencyNeededAtRuntime
                && Status == other.Status
                && Equals(Signature, other.Signature)
                && DependencyType == other.DependencyType;
		}

		/// <inheritdoc />
		public override bool Equals(object obj)
		{
			return obj is DfirDependencyCreationArgs && Equals((DfirDependencyCreationArgs)obj);
		}

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // All six fields feed into the hash, matching Equals. A null Signature or
            // DependencyType hashes as zero, as Equals handles nulls without error.
            return HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(
                    HashCodeHelper.CombineHashCodes(
                        HashCodeHelper.CombineHashCodes(
                            HashCodeHelper.CombineHashCodes(SpecAndQName.GetHashCode(), RequireRunnable.GetHashCode()),
                            IsDependencyNeededAtRuntime.GetHashCode()),
                        Status.GetHashCode()),
                    Signature?.GetHashCode() ?? 0),
                DependencyType?.GetHashCode() ?? 0);
        }

        /// <summary>
        /// Whether or not the two instances are equal.
        /// </summary>
        /// <param name="left">The left instance.</param>
        /// <param name="right">The right instance.</param>
        /// <returns>True if <paramref name="left" /> and <paramref name="right" /> are equal by value.</returns>
        public static bool operator ==(DfirDependencyCreationArgs left, DfirDependencyCreationArgs right)
		{
			return left.Equals(right);
		}

        /// <summary>
        /// Whether or not the two instances are different.
        /// </summary>
        /// <param name="left">The left instance.</param>
        /// <param name="right">The right instance.</param>
        /// <returns>True if <paramref name="left" /> and <paramref name="right" /> are different in reference.</returns>
        public static bool operator !=(DfirDependencyCreationArgs left, DfirDependencyCreationArgs right)
		{
			// This is defined through == so the two operators cannot disagree.
			return !(left == right);
		}
	}
}
