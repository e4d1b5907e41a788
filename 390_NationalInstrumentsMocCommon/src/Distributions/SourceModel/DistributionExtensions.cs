using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Compiler;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
	/// <summary>
	/// Provides static helper methods for working with distribution documents and <see cref="NationalInstruments.MocCommon.Distributions.SourceModel.DistributionDefinition"/>.
	/// </summary>
	public static partial class DistributionExtensions
	{
		/// <summary>
		/// Gets the <see cref="NationalInstruments.MocCommon.Distributions.SourceModel.DistributionDefinition"/> associated with the envoy
		/// </summary>
		/// <param name="envoy">Envoy for which the associated <see cref="Distributions.SourceModel.DistributionDefinition"/> is to be fetched.</param>
		/// <returns>The <see cref="NationalInstruments.MocCommon.Distributions.SourceModel.DistributionDefinition"/> associated with the envoy</returns>
		internal static DistributionDefinition GetAssociatedDistributionDefinition(this Envoy envoy)
		{
			// Checked first so that a wrong envoy produces a clear ArgumentException rather than a
			// silent null from the cast below.
			if (!ReferencesDistributionDefinition(envoy))
			{
				throw new ArgumentException("The envoy does not reference a distribution definition.", nameof(envoy));
			}

			return envoy.ReferenceDefinition as DistributionDefinition;
		}

		/// <summary>
		/// Determines whether the specified <paramref name="envoy"/> references a <see cref="Distributions.SourceModel.DistributionDefinition"/>.
		/// </summary>
		/// <param name="envoy">The <see cref="Envoy"/> to consider</param>
		/// <returns><see langword="true"/> if the envoy references a <see cref="Distributions.SourceModel.DistributionDefinition"/>; otherwise, <see langword="false"/></returns>
		public static bool ReferencesDistributionDefinition(this Envoy envoy)
		{
			// A null envoy counts as not referencing a definition instead of throwing.
			if (envoy != null && envoy.ModelDefinitionType.Equals(DistributionDefinition.ModelDefinitionTypeKeyword))
			{
				return true;
			}
			return false;
		}

		internal static QualifiedName GetDefaultCompiledTargetName(this Project project)
		{
			// Returns Empty when the project has no default compiled target, and callers test for
			// IsEmpty rather than null.
			var devSystemTargetScope = project.FindDefaultCompiledTarget();
			if (devSystemTargetScope == null)
				return QualifiedName.Empty;
			return devSystemTargetScope.TargetScope.MakeAbsoluteQualifiedName();
		}

		internal static QualifiedName RetargetToDefaultCompiledTarget(this Project project, QualifiedName name)
		{
			// Only absolute names are accepted, because retargeting swaps out their leading
			// identifiers.
			if (!name.IsAbsolute)
			{
				throw new ArgumentException("name must be absolute QualifiedName.");
			}

			var defaultCompiledTargetName = GetDefaultCompiledTargetName(project);
			// Retargeting still goes ahead when the assert fails, and with an empty target the
			// result simply loses its first two identifiers.
			Log.Assert(2351981073u, !defaultCompiledTargetName.IsEmpty, "Unable to find the default compiled target (DevSystem).");
			return name.RetargetAbsoluteQualifiedName(defaultCompiledTargetName);
		}

		/// <summary>
		/// Replaces the first two identifiers with those of newTarget. For example, A.B.c.d
		/// retargeted to X.Y gives X.Y.c.d; with a newTarget of three identifiers the result is one
		/// identifier longer.
		/// </summary>
		internal static QualifiedName RetargetAbsoluteQualifiedName(this QualifiedName name, QualifiedName newTarget)
		{
			// the qualifiedName will be relative to the target parent, first two identifiers are the distribution definition name and the build target name
			var targetParentAndDefinitionRelativeIdentifiers = name.RemoveIdentifiers(0, 2).Identifiers.ToList();

			// insert the target parent identifiers for the new target
			targetParentAndDefinitionRelativeIdentifiers.InsertRange(0, newTarget.Identifiers);

			// now that we have the qualified names identifiers relative to the root, make a new qualified name
			return new QualifiedName(targetParentAndDefinitionRelativeIdentifiers);
		}

		/// <summary>
		/// Checks whether the <paramref name="name"/> is located under the default compiled target.
		/// </summary>
		/// <param name="project">the owning project</param>
		/// <param name="name">qualified name to check</param>
		/// <returns><see langword="true"/> if the <paramref name="name"/> is located under the default compiled target; otherwise, <see langword="false"/></returns>
		internal static bool IsUnderDefaultCompiledTarget(this Project project, QualifiedName name)
		{
			if (!name.IsAbsolute)
			{
				throw new ArgumentException("name must be absolute QualifiedName.");
			}

			// The first two identifiers of the name are treated as the build target and compared
			// as a whole qualified name.
			var buildTarget = name.GetBuildTargetName();
			var defaultCompiledTarget = GetDefaultCompiledTargetName(project);
			// A project with no default compiled target never reports a name as under it.
			return !defaultCompiledTarget.IsEmpty && buildTarget == defaultCompiledTarget;
		}

		/// <summary>
		/// Checks whether the <paramref name="qualifiedName"/> is located under the target that the <paramref name="distributionDefinition"/> is configured to build
		/// </summary>
		/// <param name="distributionDefinition">distribution definition</param>
		/// <param name="qualifiedName">qualified name to check</param>
		/// <returns><see langword="true"/> if the <paramref name="qualifiedName"/> is located under the configured build target of the <paramref name="distributionDefinition"/>; otherwise, <see langword="false"/></returns>
		internal static bool IsUnderBuildTarget(this DistributionDefinition distributionDefinition, QualifiedName qualifiedName)
		{
			var buildTarget = qualifiedName.GetBuildTargetName();
			// A definition with no configured build target never matches, even though an empty
			// name could otherwise compare equal.
			return !distributionDefinition.BuildTarget.IsEmpty && buildTarget == distributionDefinition.BuildTarget;
		}

		/// <summary>
		/// Gets the build target part of the passed <paramref name="qualifiedName"/>.
		/// </summary>
		/// <param name="qualifiedName">The qualified name to take the build target from.</param>
		/// <returns>The qualified name of the build target.</returns>
		private static QualifiedName GetBuildTargetName(this QualifiedName qualifiedName)
		{
			// first two identifiers are the distribution definition name and the build target name
			return qualifiedName.BeginningSegment.BeginningSegment;
		}

		/// <summary>
		/// Determines whether the <see cref="NationalInstruments.MocCommon.Distributions.SourceModel.DistributionDefinition"/> document type is available for use.
		/// </summary>
		/// <param name="host">Composition host for checking
		/// <see cref="NationalInstruments.MocCommon.Distributions.SourceModel.DistributionDefinition"/> document type availability</param>
		/// <returns><see langword="true"/> if document support is available; otherwise, <see langword="false"/></returns>
		public static bool IsDistributionDocumentTypeAvailable(this ICompositionHost host)
		{
			// Throws if the host is null or exports no IFileTypeManager; it returns false only
			// when the distribution file type is not registered.
			return host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeAndInfo(DistributionDefinition.ModelDefinitionTypeKeyword) != null;
		}

		public static Package GetPackage(this DistributionDependencyContent dependencyContent)
		{
			// The package is always marked user-visible, whatever the dependency content says.
			return Package.CreateBuilder(dependencyContent.Name)
				.WithDisplayName(dependencyContent.DisplayName)
				.WithPackageVersion(dependencyContent.Version)
				.WithMaintainerName(dependencyContent.MaintainerName)
				.WithUserVisibility(true)
				.Build();
		}
	}
}
