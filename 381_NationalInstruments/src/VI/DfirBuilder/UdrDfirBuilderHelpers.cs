/*
 * Registers dependencies for user-defined refnum classes during DFIR building, passing each result
 * to a caller-supplied callback instead of returning it. CreateDeploymentDependency resolves the
 * class's deployment dependency name in the owning target scope and registers a runnable existence
 * dependency, with a child build spec when one can be made. ReserveUdrSignatureDependency turns a
 * refnum signature dependency into a reserve dependency owned by the true target scope.
 */
using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.DfirBuilder
{
	/// <summary>
	/// Helper methods for building DFIR from source model that relates to user-defined refnum classes.
	/// </summary>
	public static class UdrDfirBuilderHelpers
	{
		internal const string ReserveUdrClassSignatureDependenciesFeatureName =
			"NI.ReserveUdrClassSignatureDependencies";

		internal static void CreateDeploymentDependency(this UdrClass udrClass,
			Element dependencySource,
			DfirRoot dfirRoot,
			Action<RunnableExistenceDependency> registerDependency)
		{
			// An empty name means there is no deployment dependency, so nothing is registered.
			if (udrClass.DeploymentDependencyName.IsEmpty)
				return;

			var envoy = dependencySource
				.GetOwningTargetScope()
				.Scope
				.LocalResolve(udrClass.DeploymentDependencyName)
				.FirstOrDefault();

			if (envoy == null)
				return;

			var qualifiedName = envoy.CreateExtendedQualifiedName();

			var buildSpec = dfirRoot.BuildSpec;
			// Stays null without a build spec or target compiler, yet the dependency is still
			// registered.
			BuildSpec childBuildSpec = null;

			if(buildSpec != null)
			{
				var targetCompiler = buildSpec.TargetCompiler;

				if (targetCompiler != null)
					childBuildSpec = targetCompiler.CreateChildBuildSpec(buildSpec, qualifiedName);
			}

			registerDependency(new RunnableExistenceDependency(qualifiedName, childBuildSpec));
		}

		public static void ReserveUdrSignatureDependency(Element dependencySource,
			SignatureDependency udrSignatureDependency,
			Action<ReserveDependency> registerDependency)
		{
			// Only user-defined refnum signatures qualify, and only while the feature preference
			// is enabled.
			if (!udrSignatureDependency.Signature.IsUserDefinedRefnum() ||
				!PreferencesHelper.Instance.IsIncompleteFeatureEnabled(ReserveUdrClassSignatureDependenciesFeatureName))
				return;

			var owner = dependencySource.GetOwningTrueTargetScope().Scope.MakeAbsoluteQualifiedName();

			var reserveDependency = ReserveDependency.CreateFromSignatureDependency(udrSignatureDependency, owner);

			registerDependency(reserveDependency);
		}
	}
}
