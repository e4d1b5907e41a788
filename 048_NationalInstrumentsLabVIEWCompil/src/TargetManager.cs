/*
 * Finds target models exported through composition and adds them to projects. A single
 * TargetManager instance is created from the composition host and cached in a static field, and
 * its imported list supplies the target model metadata. AddTargetModel adds a chosen target in
 * three separate committed transactions: adding the target, making it the default and adding a
 * runtime reference, then adding a VI source file. OnProjectCreation uses a stored preference
 * string to pick which model, if any, to add when a project is created.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using QualifiedName = NationalInstruments.SourceModel.Naming.QualifiedName;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>  
    /// Manages target models for LabVIEW supported targets
    /// </summary>  
    public sealed class TargetManager
    {
        /// <summary>  
        /// Gets or sets the collection of target models  
        /// </summary>  
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        [ImportMany]
        public IEnumerable<Lazy<ITargetServicePublisher, ITargetModel>> TargetModelList { get; set; }

        /// <summary>
        /// Returns null, not an empty list, when no factory or no imported list exists; callers
        /// must check for null.
        /// </summary>
        internal static IList<ITargetModel> GetTargetModels(ICompositionHost host)
        {
            IList<ITargetModel> targetModelList = null;
            var factory = GetFactory(host);
            if (factory != null && factory.TargetModelList != null)
            {
                // Reads only each export's metadata, so the Lazy values themselves are not created
                // here.
                targetModelList = factory.TargetModelList.Select(x => x.Metadata).ToList();
            }

            return targetModelList;
        }

        internal static TargetEnvoy AddTargetModel(Project project, ITargetModel targetModel)
        {
            TargetEnvoy targetEnvoy = null;
            // Each step commits in its own transaction, so the target exists before it is made the
            // default.
            using (var tx = project.TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.User))
            {
                // The display name doubles as the target's qualified name.
                targetEnvoy = project.AddNewTarget(targetModel.TargetModel, new QualifiedName(targetModel.UserFriendlyName));
                tx.Commit();
            }

            using (var tx = project.TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.User))
            {
                project.DefaultTarget = targetEnvoy;
                // Add a default reference to the target
                project.AddReference("NationalInstruments.LabVIEW.CoreRuntime, Version=0.0.0.0", null);
                tx.Commit();
            }

            using (var tx = project.TransactionManager.BeginTransaction(string.Empty, TransactionPurpose.User))
            {
                // The new VI is named from the display name; for example, "Desktop" gives "Desktop
                // VI.vix".
                targetEnvoy.AddNewSourceFileReference("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument", new QualifiedName(targetModel.UserFriendlyName + " VI.vix"));
                tx.Commit();
            }

            return targetEnvoy;
        }

        internal static void OnProjectCreation(Project project)
        {
            var defaultTargetModel = DefaultTargetModel;
            // An empty preference, which is also the value returned when none is stored, means no
            // target is added.
            if (!string.IsNullOrEmpty(defaultTargetModel))
            {
                var targetModelList = TargetManager.GetTargetModels(project.Host);
                if (targetModelList != null)
                {
                    foreach (var targetModel in targetModelList)
                    {
                        // Exact, case-sensitive match on the model name; the display name is not
                        // compared.
                        if (targetModel.TargetModel == defaultTargetModel)
                        {
                            // Unlike AddTargetModel, no transaction is opened here, and no
                            // reference or VI is added.
                            var targetEnvoy = project.AddNewTarget(targetModel.TargetModel, new QualifiedName(targetModel.UserFriendlyName));
                            project.DefaultTarget = targetEnvoy;
                            // Only the first matching model is added.
                            break;
                        }
                    }
                }
            }
        }

        private static TargetManager GetFactory(ICompositionHost host)
        {
            // Created once; later calls return the cached instance even when given a different
            // host.
            if (_theFactory == null)
            {
                _theFactory = host.CreateInstance<TargetManager>();
            }

            return _theFactory;
        }

        private const string DefaultTargetModelPreferenceString = "DefaultTargetModel";

        /// <summary>
        /// The preference used to track the preferred default target
        /// </summary>
        /// <value>The value is of type string (the name of the target)</value>
        public static string DefaultTargetModel
        {
            get
            {
                // Stored under this type and key; returns an empty string when no preference has
                // been set.
                return PreferencesHelper.GetPreference<string>(typeof(TargetManager), DefaultTargetModelPreferenceString, string.Empty);
            }

            set
            {
                PreferencesHelper.SetPreference(typeof(TargetManager), DefaultTargetModelPreferenceString, value);
            }
        }

        /// <summary>
        /// Shared cache for GetFactory, left null until the first call.
        /// </summary>
        private static TargetManager _theFactory;
    }
}
