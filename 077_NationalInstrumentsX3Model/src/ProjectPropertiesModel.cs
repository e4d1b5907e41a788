/*
 * ProjectPropertiesModel stores a per-project DaisyChainMode flag under ProjectSettings, recording
 * changes in transactions. DaisyChainModel is a single bindable front for the flag of whichever
 * project is active. Reading the flag never creates the model and yields false when it is absent.
 * Writing opens a user transaction, creates the model if needed, and sets the flag.
 * PropertyChanged for DaisyChainMode reaches DaisyChainModel listeners on a direct set, on undo
 * and redo through the transaction callback, and whenever the active project changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.X3.Model
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(ProjectPropertiesModel))]
    public class ProjectPropertiesModel : Content, IModel
    {
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// The imported DaisyChainModel is the shared instance, so notifications from any project's
        /// model reach the same listeners.
        /// </summary>
        [Import]
        public DaisyChainModel DaisyChainModel { get; set; }

        private bool _daisyChainMode;
        public bool DaisyChainMode
        {
            get
            {
                return _daisyChainMode;
            }
            set
            {
                // An unchanged value returns before enlisting or notifying, so listeners only hear
                // real changes.
                if (_daisyChainMode == value)
                    return;

                bool oldValue = _daisyChainMode;
                _daisyChainMode = value;
                // The callback sets the field directly and notifies itself, so values restored by
                // the transaction also refresh bound views without enlisting again.
                TransactionRecruiter.EnlistPropertyItem(this, DaisyChainModePropertyName, oldValue, _daisyChainMode, (t, reason) =>
                {
                    _daisyChainMode = t;
                    DaisyChainModel.NotifyPropertyChanged(DaisyChainModePropertyName);
                }, TransactionHints.Semantic);
                DaisyChainModel.NotifyPropertyChanged(DaisyChainModePropertyName);
            }
        }

        public ProjectPropertiesModel()
        {
        }

        #region IModel Members

        public IModelGenerator CreateGenerator()
        {
            return Host.CompositionContainer.CreateInstance<ProjectPropertiesModelGenerator>();
        }

        public IList<ModelBatchRule> ModelBatchRules
        {
            get { return new List<ModelBatchRule>(); }
        }

        public string ModelName
        {
            get { return "ProjectPropertiesModel"; }
        }

        public IWiringBehavior DefaultWiringBehavior
        {
            get { throw new NotImplementedException(); }
        }

        #endregion

        /// <summary>
        /// The static name is used both as the transaction property name and as the PropertyChanged
        /// name, and it matches DaisyChainModel's own DaisyChainMode property.
        /// </summary>
        public static string DaisyChainModePropertyName = "DaisyChainMode";
    }

    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DaisyChainModel : INotifyPropertyChanged, IPartImportsSatisfiedNotification
    {
        [Import]
        public IDocumentManager DocumentManager { get; set; }

        [Import]
        public ICompositionHost Host { get; set; }


        public bool DaisyChainMode
        {
            get
            {
                // A project with no settings or no properties model reads as false without
                // anything being added to it.
                var projectPropertiesModel = DocumentManager.ActiveProject.ProjectPropertiesModel();
                return projectPropertiesModel != null && projectPropertiesModel.DaisyChainMode;
            }
            set
            {
                // Creating the model and setting the flag happen inside one transaction, and only
                // reaching Commit completes it.
                using (var transaction = DocumentManager.ActiveProject.TransactionManager.BeginTransaction("Daisy Chain Mode Set", TransactionPurpose.User))
                {
                    // Ensuring first guarantees the lookup on the next line finds a model,
                    // provided the project has a ProjectSettings child.
                    DocumentManager.ActiveProject.EnsureProjectPropertiesModelExists(Host);
                    var projectPropertiesModel = DocumentManager.ActiveProject.ProjectPropertiesModel();
                    projectPropertiesModel.DaisyChainMode = value;
                    transaction.Commit();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local keeps a handler removed between the null check and
            // the call from causing a null dereference.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Imports are needed before subscribing, because DocumentManager is only set then. A
        /// switch of active project is reported as a DaisyChainMode change, because the getter
        /// reads from whichever project is active.
        /// </summary>
        public void OnImportsSatisfied()
        {
            DocumentManager.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "ActiveProject")
                {       
                    NotifyPropertyChanged(ProjectPropertiesModel.DaisyChainModePropertyName);
                }
            };
        }
    }

    public static class ProjectPropertiesModelExtensions
    {
        #region Extensions Methods

        public static ProjectPropertiesModel ProjectPropertiesModel(this Project project)
        {
            // SingleOrDefault throws on several ProjectSettings children. With none the result is
            // null.
            var settings = project.Children.OfType<ProjectSettings>().SingleOrDefault();
            if (settings != null)
            {
                return settings.Children.Where(t => t is ProjectPropertiesModel).FirstOrDefault() as ProjectPropertiesModel;
            }
            return null;
        }

        public static void EnsureProjectPropertiesModelExists(this Project project, ICompositionHost host)
        {
            if (project.ProjectPropertiesModel() == null)
            {
                var model = host.CreateInstance<ProjectPropertiesModel>();
                // Single throws when no ProjectSettings child exists.
                var settings = project.Children.OfType<ProjectSettings>().Single();
                settings.Children.Add(model);
            }
        }
        #endregion
    }
}
