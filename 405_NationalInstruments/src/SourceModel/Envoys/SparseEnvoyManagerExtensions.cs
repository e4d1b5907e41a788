using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Envoys
{
	/// <summary>
	/// Creates SparseEnvoyManager Envoys
	/// </summary>
	public static class SparseEnvoyManagerExtensions
	{
		/// <summary>
		/// Model definition type stamped on every embedded reference created here;
		/// GetChildSparseEnvoyManagers filters children by this same value, so both must stay
		/// equal.
		/// </summary>
		private const string SparseEnvoyManagerModelDefinitionType = "SparseEnvoyManager";
		/// <summary>
		/// Binding keyword that is never copied onto a new sparse reference, even when the source
		/// envoy carries it.
		/// </summary>
		private const string EnvoyManagerKind = "EnvoyManager";

		/// <summary>
		/// Custom EnvoyManager that automatically tracks dependency on its parent's EnvoyManager service
		/// </summary> 
		public static Envoy CreateSparseEnvoyManager(Envoy parent, Envoy envoyManagerLogicalRootEnvoy)
        {
			// Only the root envoy is checked; a null parent fails later, inside
			// AddNewEmbeddedDefinitionReference.
			Verifier.VerifyArgumentIsNotNull(envoyManagerLogicalRootEnvoy, "envoyManager");
			// The new reference takes the root envoy's name, and that name only has to be unique
			// within the parent's scope.
			var sparseEnvoyManager = parent.AddNewEmbeddedDefinitionReference(SparseEnvoyManagerModelDefinitionType, envoyManagerLogicalRootEnvoy.Name, NameUniqueness.LocalToScope);
			sparseEnvoyManager.Reparentable = false;
			// Keywords the root envoy already has are excluded below, so only the additional
			// binding keywords are carried over.
			var envoyKeywords = envoyManagerLogicalRootEnvoy.GetEnvoyKeywords().ToList();
            foreach (var kw in envoyManagerLogicalRootEnvoy.FullBindingKeywords.Where(kw => !envoyKeywords.Contains(kw) && kw != EnvoyManagerKind))
            {
                sparseEnvoyManager.AddBindingKeyword(kw, false);
            }
            
            ((SparseEnvoyManager) (sparseEnvoyManager.ReferenceDefinition)).AssociatedRootEnvoy = envoyManagerLogicalRootEnvoy;
			return sparseEnvoyManager;
        }

		/// <summary>
		/// Custom EnvoyManager that automatically tracks dependency on its parent's EnvoyManager service
		/// </summary> 
		internal static Envoy CreateSparseEnvoyManager(Envoy parent, SparseEnvoyManager originalSparseEnvoyManagerDefinition)
        {
			// This overload needs a named dependency; a definition with neither a root envoy nor a
			// dependency throws here.
			Verifier.VerifyArgumentIsNotNull(originalSparseEnvoyManagerDefinition.SparseEnvoyManagerDependency, "SparseEnvoyManagerDependency");
			var envoyManagerRef = originalSparseEnvoyManagerDefinition.SparseEnvoyManagerDependency.Target;
            var targetEnvoy = originalSparseEnvoyManagerDefinition.ReferencingEnvoy;
            
            // Copies the name and keywords of the envoy that references the original definition,
            // not those of the dependency target.
            var sparseEnvoyManager = parent.AddNewEmbeddedDefinitionReference(SparseEnvoyManagerModelDefinitionType, targetEnvoy.Name, NameUniqueness.LocalToScope);
            sparseEnvoyManager.Reparentable = false;
			var envoyKeywords = targetEnvoy.GetEnvoyKeywords().ToList();
			foreach (var kw in targetEnvoy.FullBindingKeywords.Where(kw => !envoyKeywords.Contains(kw) && kw != EnvoyManagerKind))
			{
				sparseEnvoyManager.AddBindingKeyword(kw, false);
			}
			((SparseEnvoyManager) (sparseEnvoyManager.ReferenceDefinition)).AssociateWithEnvoyManagerByName(envoyManagerRef);
            return sparseEnvoyManager;
        }

        /// <summary>
        /// Duplicates a Sparse Envoy and optionally replaces any direct dependencies to their own associated Envoy Manager.
        /// </summary>
        /// <param name="parent">The parent that will own the duplicated SparseEnvoyManager.</param>
        /// <param name="originalSparseEnvoyManager">The SparseEnvoyManager being duplicated.</param>
        /// <returns>A new SparseEnvoyManager that is based on the one that was duplicated.</returns>
        public static Envoy DuplicateSparseEnvoyManager(this Envoy parent, Envoy originalSparseEnvoyManager)
        {
            Verifier.VerifyArgumentIsNotNull(originalSparseEnvoyManager, "originalEnvoyManager");
            // A direct cast, so an envoy whose definition is some other type throws
            // InvalidCastException before the null check runs.
            var definition = (SparseEnvoyManager)originalSparseEnvoyManager.ReferenceDefinition;
            Verifier.VerifyArgumentIsNotNull(definition, "originalSparseEnvoyManager");

            //Get the actual root envoy created by the SparseEnvoy Manager
            var originalRootEnvoy = definition.AssociatedRootEnvoy;

            //if it does not have it's own root envoy, then it's pointing at an existing envoy manager
            if (originalRootEnvoy != null)
            {
                // Duplicates that own a root envoy are rebuilt from that root, so the copy keeps
                // the direct association.
                return CreateSparseEnvoyManager(parent, originalRootEnvoy);
            }

            //finally, the SparseEnvoy Manager must be referencing an Envoy Manager by qualified name.
            return CreateSparseEnvoyManager(parent, definition);
        }

        /// <summary>
        /// Gets all child SparseEnvoyManagers of a parent Envoy.
        /// </summary>
        /// <param name="parent">Parent to search for SparseEnvoyManagers under.</param>
        /// <returns>Envoy Manager references that target the local EnvoyManager.</returns>
        public static IEnumerable<Envoy> GetChildSparseEnvoyManagers(this Envoy parent)
        {
            Verifier.VerifyArgumentIsNotNull(parent, "parent");

            // Matches on model definition type only; the result is lazy and re-reads parent.Envoys
            // each time it is enumerated.
            return parent.Envoys.Where(envoy => envoy.ModelDefinitionType == SparseEnvoyManagerModelDefinitionType);
        }
        
        /// <summary>
        /// Find all SparseEnvoyManagers that matches identical to SparseEnvoyManagerEnvoys (ie same model and target)
        /// </summary>
        /// <param name="parent">Parent to search for SparseEnvoyManagers under.</param>
        /// <param name="sourceSparseEnvoyManager">SparseEnvoyManagerEnvoy</param>
        /// <returns>Returns Envoys of type SparseEnvoyManagerEnvoy</returns>
        public static IEnumerable<Envoy> FindMatchingSparseEnvoyManagers(this Envoy parent, Envoy sourceSparseEnvoyManager)
        {
            Verifier.VerifyArgumentIsNotNull(parent, "parent");
            Verifier.VerifyArgumentIsNotNull(sourceSparseEnvoyManager, "sourceSparseEnvoyManager");

            // Direct cast; a definition of another type throws InvalidCastException rather than
            // ArgumentException.
            var sourceSparseEnvoyManagerDefinition = (SparseEnvoyManager) (sourceSparseEnvoyManager.ReferenceDefinition);
            if (sourceSparseEnvoyManagerDefinition == null)
            {
                throw new ArgumentException(
                    LocalizationHelpers.NotLocalized("The referenced definition is null"),
                    "sourceSparseEnvoyManager");
            }


            // Each child is compared by the target of its dependency; a child with a null
            // dependency throws a NullReferenceException.
            foreach(var check in GetChildSparseEnvoyManagers(parent)){
                var checkSparseEnvoyManager = (SparseEnvoyManager)(check.ReferenceDefinition);
                if (sourceSparseEnvoyManagerDefinition.SparseEnvoyManagerDependency.Target == checkSparseEnvoyManager.SparseEnvoyManagerDependency.Target)
                {
                    // An iterator, so the argument checks above run at first enumeration, not when
                    // the method is called.
                    yield return check;
                }
            }
        }

        /// <summary>
        /// Find if all SparseEnvoyManagers that matches identical to SparseEnvoyManagerEnvoys (ie same model and target)
        /// </summary>
        /// <param name="parent">Parent to search for SparseEnvoyManagers under.</param>
        /// <param name="sourceSparseEnvoyManager">SparseEnvoyManagerEnvoy</param>
        /// <returns>Returns true if an Envoy of type SparseEnvoyManagerEnvoy is found</returns>
        public static bool HasMatchingSparseEnvoyManagers(this Envoy parent, Envoy sourceSparseEnvoyManager)
        {
            // Stops at the first match, because Any ends the lazy enumeration early.
            return FindMatchingSparseEnvoyManagers(parent, sourceSparseEnvoyManager).Any();
        }
    }
}
