using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.SourceModel.Envoys
{
	/// <summary>
	/// Registers a repository manager for a resources folder under the owning target scope.
	/// </summary>
	public abstract class RegisterRepositoryManagerService : EnvoyService
	{
		protected abstract string OuterFolderName { get; }
        protected abstract string InnerFolderName { get; }
           
        protected virtual string RootResourcesFolderName
        {
	        // Root folder under the application directory; overridable.
	        get { return @"Resources"; }
        }

	    #region OverriddenMethods

        protected override void OnAttached(Envoy associatedEnvoy)
        {
			// Checked before base attach runs, so a subclass with no outer folder fails at attach
			// time.
			Verifier.VerifyArgumentIsNotNullOrEmpty(OuterFolderName, @"OuterFolderName");

			base.OnAttached(associatedEnvoy);

			//Find the ScopingEnvoy
			var scopingEnvoy = TargetScopeServiceHelpers.GetTargetScopeService(associatedEnvoy);
						
			if (scopingEnvoy != null)
			{
				// Runs later inside a top-level transaction, so the envoy may be gone or unrooted
				// by then; that is rechecked inside.
				associatedEnvoy.TransactionManager.TransactTopLevelAndDiscard("Create repository manager", () =>
				{
					var envoy = AssociatedEnvoy;
					if (envoy == null || !envoy.Rooted)
						return;
					CreateRepositoryManager(scopingEnvoy);
				});
			}
        }
		#endregion
		
		#region helper methods
		/// <summary>
		/// Find an existing repository manager that either has the same resource or location
		/// </summary>
		protected Envoy GetRepositoryManagerIfAlreadyExists(ITargetScopeService scopingEnvoy,
            QualifiedName repositoryEnvoyName, string location)
		{
			var existingRepositoryManagerEnvoys = scopingEnvoy.Envoy.Envoys
				.Where(envoy => envoy.ModelDefinitionType == RepositoryManagerDefinition.ModelDefinitionTypeString);
			foreach (var existingRepositoryManagerEnvoy in existingRepositoryManagerEnvoys)
			{
				// A match by name wins before the location check, so an entry with the same name
				// but a different location is still reused.
				if (existingRepositoryManagerEnvoy.Name == repositoryEnvoyName)
				{
					//The registered EnvoyManager already exists so we don't need to add it again.
					return existingRepositoryManagerEnvoy;
				}

				var repositoryManagerDefinition = existingRepositoryManagerEnvoy.ReferenceDefinition as RepositoryManagerDefinition;
				// Location comparison ignores case; an empty location never matches on location.
				if (repositoryManagerDefinition != null && 
					!string.IsNullOrEmpty(location) && 
					string.Equals(repositoryManagerDefinition.Location, location, StringComparison.OrdinalIgnoreCase))
				{
					//Don't add another RepositoryManager to the Location if the same location and folder are already in the Logical Tree
					return existingRepositoryManagerEnvoy;
				}
			}

			return null;
		}
		#endregion

		#region Location Helpers
		/// <summary>
		/// For example, outer "A" and inner "B" give "A.B"; with no inner folder the name is just
		/// "A".
		/// </summary>
		public QualifiedName RepositoryName => !string.IsNullOrEmpty(InnerFolderName) ?
			new QualifiedName($@"{OuterFolderName}.{InnerFolderName}") :
			new QualifiedName($@"{OuterFolderName}");
		
		/// <summary>
		/// The location can handle either being just the outer folder or 
		/// with the inner folder name also registered.
		/// </summary>
		public string Location 
		{
			get
			{
				//Resources has to be a top level folder so that Feature Toggle Sources can find it and be enabled when needed.
				var relativeLocation =
					!string.IsNullOrEmpty(InnerFolderName)
						? LongPath.Combine(RootResourcesFolderName, OuterFolderName, InnerFolderName)
						: LongPath.Combine(RootResourcesFolderName, OuterFolderName);

				// For example, outer "A" and inner "B" give the application-directory pseudo path,
				// then "Resources", "A", "B", joined by the directory separator.
				return $"{PseudoPathTokens.ApplicationDirectoryPseudoPath}{LongPath.DirectorySeparatorChar}{relativeLocation}";
			}
		}

		#endregion
		
        /// <summary>
        /// Core method that all implementations of a RepositoryManager Envoy must implement. When called, a repository manager
        /// should register a new repository manager. Implementations can choose what type of repository to register.
        /// </summary>
        /// <param name="scopingService">The target scope to register the repository manager under.</param>
        protected virtual void CreateRepositoryManager(ITargetScopeService scopingService)
        {
			var repositoryEnvoyName = RepositoryName;
			var location = Location;
			// Reuse keeps repeated attaches from adding duplicate managers under the same scope.
			var existingRepositoryManagerEnvoy = GetRepositoryManagerIfAlreadyExists(scopingService, repositoryEnvoyName, location);
			if (existingRepositoryManagerEnvoy == null)
			{
				var repositoryManagerEnvoy = scopingService.Envoy.AddNewEmbeddedDefinitionReference(RepositoryManagerDefinition.ModelDefinitionTypeString, repositoryEnvoyName);
				repositoryManagerEnvoy.Reparentable = false;
				var repositoryManagerDefinition = (RepositoryManagerDefinition)repositoryManagerEnvoy.ReferenceDefinition;
				repositoryManagerDefinition.Location = location;
			}
			else
			{
				var repositoryManagerDefinition = (RepositoryManagerDefinition)existingRepositoryManagerEnvoy.ReferenceDefinition;
				// An existing location is never overwritten; it is filled in only when empty.
				if (string.IsNullOrEmpty(repositoryManagerDefinition.Location) && !string.IsNullOrEmpty(location))
				{
					repositoryManagerDefinition.Location = location;
				}
			}
		}
	}
}
