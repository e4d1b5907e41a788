using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using System.ComponentModel.Composition;
using NationalInstruments.PanelRuntime;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Globalization;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Main class for accessing information on registered Targets runtimes. Uses the MEF framework
    /// to discover and deliver information about known Targets via the TargetManagerService.
    /// </summary>
    /// <remarks>
    /// This class at some point because become redundant. 
    /// However since it is not a big performance hit at the moment we will
    /// continue to use it. 
    /// </remarks>
    public sealed class TargetManager
    {
        private const string DefaultTargetModelPreferenceString = "DefaultTargetModel";

        /// <summary>
        /// The list of <see cref="ITargetCompilerServices"/> exported. 
        /// MEF will populate from whatever 
        /// catalog is used for the composition.
        /// </summary>
        [ImportMany(RequiredCreationPolicy = CreationPolicy.NonShared)]
        public IEnumerable<Lazy<ITargetCompilerServices, ITargetModel>> TargetModelList { get; set; }

        /// <summary>
        /// Gets a list of the targets.
        /// </summary>
        /// <param name="host">The host to use when looking for information in the catalog.</param>
        /// <returns>A list of <see cref="ITargetModel"/>s.</returns>
        public static IList<ITargetModel> GetTargetModels(ICompositionHost host)
        {
            // Returns null rather than an empty list when nothing is exported, so callers must
            // check for null.
            IList<ITargetModel> retValue = null;
            var exports = host.GetExports<ITargetCompilerServices, ITargetModel>();
            if (exports != null && exports.Any())
            {
                // Only the metadata is read, so no compiler service instance is created.
                retValue = exports.Select(x => x.Metadata).ToList();
            }

            return retValue;
        }

        /// <summary>
        /// Add the specified target model to the project scope pool
        /// </summary>
        /// <param name="project">the project to add to</param>
        /// <param name="targetModel">target model</param>
        /// <returns>the <see cref="ITargetScopeService"/></returns>
        public static ITargetScopeService AddTargetModel(Project project, ITargetModel targetModel)
        {
            ITargetScopeService returnValue;
            // Adding the scope is committed in its own transaction before the scope becomes the
            // active target.
            using (var transaction = project.TransactionManager.BeginTransaction(string.Empty))
            {
                returnValue = project.AddNewScope((BindingKeyword)targetModel.TargetModel, new global::NationalInstruments.Core.QualifiedName(targetModel.UserFriendlyName));
                transaction.Commit();
            }

            using (var transaction = project.TransactionManager.BeginTransaction(string.Empty))
            {
                // Setting the active target uses a second transaction, so it is recorded
                // separately from adding the scope.
                project.ActiveTarget = returnValue;
                transaction.Commit();
            }
            return returnValue;
        }

        /// <summary>
        /// Get the default target that should be used if no better info is available.
        /// looks across all exports for one that provides the default
        /// </summary>
        /// <param name="host">the composition host</param>
        internal static ITargetModel DefaultDefaultTarget(ICompositionHost host)
        {
            IList<ITargetModel> targets = GetTargetModels(host);
            if (targets != null && targets.Count > 0)
            {
                // Find the export that has arbitrator with the lowest weighting.
                int currentWeighting = Int32.MaxValue;
                // With equal weightings the earliest export wins because the comparison is strict.
                // For example, weightings 100, 50 and 50 select index 1.
                int currentExport = 0;
                for (int i = 0; i < targets.Count; i++)
                {
                    var export = targets[i];
                    if (currentWeighting > export.DefaultDefaultWeighting)
                    {
                        currentWeighting = export.DefaultDefaultWeighting;
                        currentExport = i;
                    }
                }
                return targets[currentExport];
            }
            else
            {
                return null;
            }
        }

        internal static ITargetModel GetTargetModelFromModelName(ICompositionHost host, string targetModelName)
        {
            if (string.IsNullOrEmpty(targetModelName))
            {
                // A null or empty name falls back to the remembered default target model and not
                // to the lowest weighting.
                return GetDefaultTargetModel(host);
            }
            var targets = GetTargetModels(host);
            // Find here comes from a helper for IList; the name must match the TargetModel string
            // exactly.
            return targets?.Find(x => x.TargetModel == targetModelName);
        }

        /// <summary>
        /// Gets the target model by it's display name.
        /// </summary>
        /// <param name="host">the composition host</param>
        /// <param name="displayName">the string display name</param>
        /// <returns>the <see cref="ITargetModel"/> which has the specific display name, otherwise null</returns>
        public static ITargetModel GetTargetModelFromDisplayName(ICompositionHost host, string displayName)
        {
            if (string.IsNullOrEmpty(displayName))
            {
                return GetDefaultTargetModel(host);
            }
            var targets = GetTargetModels(host);
            // Display names are matched exactly against UserFriendlyName, which may be localized
            // for the current UI culture.
            return targets?.Find(x => x.UserFriendlyName == displayName);
        }

        /// <summary>
        /// Creates the specified target scope depending on the IOptionsService, which determines which 
        /// target should be based on the project type
        /// </summary>
        public static void OnProjectCreation(Project project)
        {
            var targetModel = GetDefaultTargetModel(project.Host);
            if (targetModel != null)
            {
                // If no target models are registered, the project is created without a target
                // scope.
                OnProjectCreation(project, targetModel.TargetModel, targetModel.UserFriendlyName);
            }
        }

        /// <summary>
        /// Creates the specified target scope and sets it as the active target
        /// </summary>
        /// <param name="project">project to create</param>
        /// <param name="targetModelName">target type</param>
        /// <param name="userFriendlyTargetName">the name of the target in the UI</param>
        public static void OnProjectCreation(Project project, string targetModelName, string userFriendlyTargetName)
        {
            // Create the target scope if we know about this targetType
            var targetModel = GetTargetModelFromModelName(project.Host, targetModelName);
            if (targetModel != null)
            {
                // Passing null or empty uses the model's display name as the scope name.
                if (string.IsNullOrEmpty(userFriendlyTargetName))
                {
                    userFriendlyTargetName = targetModel.UserFriendlyName;
                }
                // A transaction is begun only if none is already open, so this call can join one
                // held by the caller.
                using (IActiveTransaction transaction = project.TransactionManager.BeginTransactionIfNecessary("Adding new scope to project", TransactionPurpose.CreateUserData))
                {
                    // The scope is created with the resolved model's name, so an empty name that
                    // made the lookup fall back to the default model uses that model's name.
                    project.ActiveTarget = project.AddNewScope((BindingKeyword)targetModel.TargetModel, new global::NationalInstruments.Core.QualifiedName(userFriendlyTargetName));
                    // If the caller's transaction is being used, transaction is null and that
                    // caller decides whether to commit.
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Get the default target. It is stored in the user specific preference service.
        /// </summary>
        /// <param name="host">the compsition host</param>
        /// <returns>the <see cref="ITargetModel"/> which is a default target</returns>
        public static ITargetModel GetDefaultTargetModel(ICompositionHost host)
        {
            // An empty preference means none has been saved yet, or that the default was cleared.
            var targetModelName = PreferencesHelper.GetPreference(typeof(TargetManager), DefaultTargetModelPreferenceString, string.Empty);
            if (!String.IsNullOrEmpty(targetModelName))
            {
                var targets = GetTargetModels(host);
                var target = targets?.Find(x => x.TargetModel == targetModelName);
                // A saved name that no longer matches any export falls back to the lowest
                // weighting instead of returning null.
                if (target != null)
                {
                    return target;
                }
            }
            return DefaultDefaultTarget(host);
        }

        /// <summary>
        /// Sets the default target. It saved in the user specific preference service
        /// </summary>
        /// <param name="targetModel">the active target model set by the user</param>
        public static void SetDefaultTargetModel(ITargetModel targetModel)
        {
            // Passing null stores an empty string, which clears the preference so the lowest
            // weighting decides again.
            var targetModelName = targetModel != null ? targetModel.TargetModel : string.Empty;
            PreferencesHelper.SetPreference(typeof(TargetManager), DefaultTargetModelPreferenceString, targetModelName);
        }

        /// <summary>
        /// Creates the default target compiler service.
        /// </summary>
        /// <param name="host">The host to use when looking for information in the catalog.</param>
        public static ITargetCompilerServices CreateDefaultTargetCompilerService(ICompositionHost host)
        {
            var defaultTarget = GetDefaultTargetModel(host);
            if (defaultTarget != null)
            {
                // A new TargetManager is composed each time; because of the NonShared import
                // policy, the service returned is a new instance and not shared.
                var exports = host.CreateInstance<TargetManager>().TargetModelList;
                if (exports != null)
                {
                    foreach (var export in exports)
                    {
                        if (export.Metadata.TargetModel == defaultTarget.TargetModel)
                        {
                            // Returns the first export whose model name matches; later exports
                            // with the same name are ignored.
                            return export.Value;
                        }
                    }
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Attribute for a target model (particular kind of Target, like the FPGA) implementing <see cref="Compiler.TargetCompiler"/>
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class TargetModelAttribute : ExportAttribute, ITargetModel
    {
        private readonly Type _typeForUserFriendlyName;

        /// <summary>
        /// Initializes a new instance of the <see cref="TargetModelAttribute"/> class.
        /// </summary>
        /// <param name="targetModel">Name identifying type of target this ExportAttribute is for (e.g. "RealTime" for fpga or "RT" for RT)</param>        
        /// <param name="contract">The type of export.</param>
        public TargetModelAttribute(string targetModel, Type contract)
            : this(targetModel, null, 100, contract)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TargetModelAttribute"/> class, that also takes a type for user friendlyname
        /// </summary>
        /// <param name="targetModel">Name identifying type of target this ExportAttribute is for (e.g. "RealTime" for fpga or "RT" for RT)</param>        
        /// <param name="typeForUserFriendlyName">Type from who to look up to get a localized name via TargetDisplayName (if that doesn't work, use targetType)</param>
        /// <param name="contract">The type of export.</param>
        public TargetModelAttribute(string targetModel, Type typeForUserFriendlyName, Type contract)
            : this(targetModel, typeForUserFriendlyName, 100, contract)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TargetModelAttribute"/> class, that also can take a weighting for the default target
        /// </summary>
        /// <param name="targetModel">Name identifying type of target this ExportAttribute is for (e.g. "RealTime" for fpga or "RT" for RT)</param>        
        /// <param name="defaultDefaultWeighting">The lower, the more chance this will get picked at app start of NO preference is set (being a recently used target)</param>        
        /// <param name="contract">The type of export.</param>
        public TargetModelAttribute(string targetModel, int defaultDefaultWeighting, Type contract)
            : this(targetModel, null, defaultDefaultWeighting, contract)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TargetModelAttribute"/> class, that allows explicit specification of user friendly name and default default weighting
        /// </summary>
        /// <param name="targetModel">Name identifying type of target this ExportAttribute is for (e.g. "RealTime" for fpga or "RT" for RT)</param>        
        /// <param name="defaultDefaultWeighting">The lower, the more chance this will get picked at app start of NO preference is set (being a recently used target)</param>        
        /// <param name="typeForUserFriendlyName">Type from who to look up to get a localized name via TargetDisplayName (if that doesn't work, use targetModel)</param>
        /// <param name="contract">The type of export.</param>
        public TargetModelAttribute(string targetModel, Type typeForUserFriendlyName, int defaultDefaultWeighting, Type contract)
            : base(contract)
        {
            _typeForUserFriendlyName = typeForUserFriendlyName;
            TargetModel = targetModel;
            DefaultDefaultWeighting = defaultDefaultWeighting;
        }

        /// <summary>
        /// Name identifying type of target this ExportAttribute is for (e.g. "RealTime" for fpga or "RT" for RT)
        /// </summary>
        public string TargetModel { get; private set; }

        /// <summary>
        /// The name to show to the user:
        /// Gets/sets the UserFriendlyName to show the name from the resource file
        /// </summary>
        public string UserFriendlyName
        {
            get
            {
                // Without a type for localization, the model name is shown as it is.
                string userFriendlyName = TargetModel;
                if (_typeForUserFriendlyName != null)
                {
                    // With a type given, the TargetDisplayName resource for the current UI culture
                    // replaces the model name.
                    userFriendlyName = LocalizationHelpers.GetLocalizedStringForType(_typeForUserFriendlyName, "TargetDisplayName", true, CultureInfo.CurrentUICulture);
                }
                return userFriendlyName;
            }
        }

        /// <summary>
        /// The lower, the more chance this will get picked at app start of NO preference is set (being a recently used target)
        /// </summary>
        public int DefaultDefaultWeighting { get; private set; }
    }
}
