using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// A package that a target's compiler built, ready to be deployed to that target.
	/// </summary>
	public interface IBuiltPackage
	{
		/// <summary>
		/// Gets the identity of the built entity.
		/// </summary>
		IRuntimeEntityIdentity RuntimeEntityIdentity { get; }

		/// <summary>
		/// Gets the name of the target that built this package.
		/// </summary>
		QualifiedName TargetIdentity { get; }

		/// <summary>
		/// Gets or sets the token the compiled code cache gives this package.
		/// </summary>
		BuiltPackageToken Token { get; set; }

		/// <summary>
		/// Gets the identities of the packages this package depends on.
		/// </summary>
		IEnumerable<IRuntimeEntityIdentity> GetDependencies();
	}

	/// <summary>
	/// Returns the built package of the given identity, or null when there is none.
	/// </summary>
	public delegate IBuiltPackage GetBuiltPackage(IRuntimeEntityIdentity packageIdentity);
}
