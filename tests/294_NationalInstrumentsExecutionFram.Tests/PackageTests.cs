/*
 * Checks two ways of ordering a package graph for deployment against one small graph that has a
 * cycle and a dangling dependency. Hierarchy builds the four test packages and a dictionary from
 * identity to package. The helper test hands the roots A and D and a lookup delegate to
 * ComputeHierarchyHelper. The calculator test subclasses BuiltPackageHierarchyCalculator over the
 * same dictionary and starts from A alone. Both must yield C,B,D,A, which Names renders as a
 * comma-joined list of runtime names.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using Xunit;

namespace NationalInstruments.ExecutionFramework.Tests
{
	/// <summary>
	/// The order in which a hierarchy of built packages is deployed: every dependency before the packages that
	/// depend on it, each package once.
	/// </summary>
	public class PackageTests
	{
		/// <summary>
		/// Identity overrides no equality, so dictionary lookups match only the very instance a
		/// package was created with; a fresh Identity carrying an existing name would not be found.
		/// </summary>
		private sealed class Identity : IRuntimeEntityIdentity
		{
			public Identity(string name)
			{
				RuntimeName = name;
				EditorName = new CompilableDefinitionName(new QualifiedName(name), CompilableDefinitionName.NoComponent);
			}

			public CompilableDefinitionName EditorName { get; }

			public string RuntimeName { get; }
		}

		private sealed class Package : IBuiltPackage
		{
			public Package(string name)
			{
				RuntimeEntityIdentity = new Identity(name);
			}

			public List<IRuntimeEntityIdentity> Dependencies { get; } = new List<IRuntimeEntityIdentity>();

			public IRuntimeEntityIdentity RuntimeEntityIdentity { get; }

			public QualifiedName TargetIdentity => QualifiedName.Empty;

			public BuiltPackageToken Token { get; set; }

			public IEnumerable<IRuntimeEntityIdentity> GetDependencies() => Dependencies;
		}

		private sealed class Calculator : BuiltPackageHierarchyCalculator
		{
			private readonly Dictionary<IRuntimeEntityIdentity, IBuiltPackage> _packages;

			public Calculator(Dictionary<IRuntimeEntityIdentity, IBuiltPackage> packages)
			{
				_packages = packages;
			}

			/// <summary>
			/// Returns null for an identity with no package, which is how the dangling "missing"
			/// dependency reaches the base class.
			/// </summary>
			protected override IBuiltPackage GetBuiltPackage(IRuntimeEntityIdentity packageIdentity) =>
				_packages.TryGetValue(packageIdentity, out var package) ? package : null;

			protected override IEnumerable<IRuntimeEntityIdentity> GetDependencyIdentities(IBuiltPackage builtPackage) =>
				builtPackage.GetDependencies();
		}

		/// <summary>
		/// A uses B and D, B and D use C, C uses A back (a cycle), and B uses an identity no package has.
		/// </summary>
		private static Dictionary<IRuntimeEntityIdentity, IBuiltPackage> Hierarchy(out Package a, out Package d)
		{
			a = new Package("A");
			var b = new Package("B");
			var c = new Package("C");
			d = new Package("D");
			a.Dependencies.AddRange(new[] { b.RuntimeEntityIdentity, d.RuntimeEntityIdentity });
			b.Dependencies.AddRange(new[] { c.RuntimeEntityIdentity, new Identity("missing") });
			c.Dependencies.Add(a.RuntimeEntityIdentity);
			d.Dependencies.Add(c.RuntimeEntityIdentity);
			return new IBuiltPackage[] { a, b, c, d }.ToDictionary(package => package.RuntimeEntityIdentity);
		}

		private static string Names(IEnumerable<IBuiltPackage> packages) =>
			string.Join(",", packages.Select(package => package.RuntimeEntityIdentity.RuntimeName));

		[Fact]
		public void HelperListsDependenciesFirstAndEachPackageOnce()
		{
			var packages = Hierarchy(out var a, out var d);

			var order = ComputeHierarchyHelper.CalculateHierarchyBottomUp(new IBuiltPackage[] { a, d }, identity => packages.TryGetValue(identity, out var package) ? package : null);

			// Traced from A: B is visited, then C, whose dependency A is already in progress, so C
			// is listed first. The missing identity resolves to nothing, then B is listed. D finds
			// C already listed, then A is listed. The second root D is not repeated.
			Assert.Equal("C,B,D,A", Names(order));
		}

		[Fact]
		public void CalculatorListsDependenciesFirstAndEachPackageOnce()
		{
			var packages = Hierarchy(out var a, out _);

			var order = new Calculator(packages).CalculateBottomUpHierarchy(a);

			Assert.Equal("C,B,D,A", Names(order));
		}
	}
}
