using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
	/// <summary>
	/// Informs a third party that the copy hierarchy operation is complete.
	/// </summary>
	/// <param name="exception">Exception if the copy hierarchy failed.</param>
	/// <param name="newlyCreatedCopies">Items that complete with the copy request successfully.</param>
	/// <param name="originalLoadFailures">Any envoys we failed to load.</param>
	/// <param name="duplicationFailures">Any envoys that failed to duplicate.</param>

	public delegate void CopyHierarchyComplete(Exception exception, 
        IEnumerable<ILockedSourceFile> newlyCreatedCopies,
        IEnumerable<SourceFileLoadInfo> originalLoadFailures,
        IEnumerable<SourceFileLoadInfo> duplicationFailures);

	/// <summary>
	/// Provides an API for third parties to participate in the Copy Hierarchy operation. Import in implementation using allow recomposition.
	/// </summary>
	public interface ICopyHierarchyCustomization
	{
		/// <summary>
		/// Override to perform operations on the root after the copy hierarchy process has completed.
		/// <remarks>
		/// Note that all envoys and source files in the hierarchy except the root are available to be edited
		/// after DuplicateComplete </remarks>
		/// </summary>
		/// <param name="resolvedTarget">The copied target.</param>
		/// <param name="copiedSourceFileReferences">The source file envoys copied during the copy hierarchy process.</param>
		/// <param name="newNamePrefix">The typed prefix of the name. Note that this value can be empty if there was no typed prefix.</param>
		/// <param name="newNameSuffix">The typed suffix of the name. Note that this value can be empty if there was no typed suffix.</param>
		void CopyHierarchyCustomization(Envoy resolvedTarget, IEnumerable<Envoy> copiedSourceFileReferences, string newNamePrefix, string newNameSuffix);

		/// <summary>
		/// All processing for all third parties for the given hierarchy has completed.
		/// </summary>
		void CopyHierarchyCustomizationComplete();

		/// <summary>
		/// Allows you to calculate a name for an envoy that may have an invalid target. The target of the returned qualified name will be used as the resolved target.
		/// No other paramaters will be considered.
		/// </summary>
		/// <param name="resolvedTarget">Envoy on the new source that needs to be renamed. Name impacts should be handled in CopyHierarchyResolvedTour.</param>
		/// <param name="newNamePrefix">The text typed to prefix a name by the user.</param>
		/// <param name="newNameSuffix">The text typed to suffix a name by the user.</param>
		/// <returns>The new name or null/empty string indicating that this participant has no opinion on the new name.</returns>
		QualifiedName CopyHierarchyCalculateTargetName(Envoy resolvedTarget, string newNamePrefix, string newNameSuffix);
	}
}
