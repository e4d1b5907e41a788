/*
 * ProjectOriginModel keeps one origin path string as a child of the project's ProjectSettings
 * element and records every change to it in the project's transactions. It serializes through
 * ProjectOriginGenerator, created by the composition container. The extension methods find that
 * child, or add a fresh one when it is absent. Add one with EnsureProjectOriginModelExists before
 * setting Origin, because lookup alone returns null when nothing is stored yet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Persistence;

namespace NationalInstruments.X3.Model.ProjectOrigin
{
    [Export(typeof(ProjectOriginModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ProjectOriginModel : Content, IModel
    {
        [Import]
        public ICompositionHost Host { get; set; }

        private string _origin;
        public string Origin
        {
            get
            {
                return _origin;
            }
            set
            {
                // An unchanged value returns early, so no empty transaction item is enlisted.
                if (_origin == value)
                    return;

                var oldValue = _origin;
                _origin = value;
                // The callback assigns the field rather than the property, so applying a recorded
                // value does not enlist another item.
                TransactionRecruiter.EnlistPropertyItem(this, OriginPropertyName, oldValue, _origin, (t, reason) => _origin = t, TransactionHints.Semantic);
            }
        }
        public string OriginPropertyName = "Origin";
        public ProjectOriginModel()
        {
        }

        #region IModel Members

        public IModelGenerator CreateGenerator()
        {
            // Host is set by composition, so this works only on instances created through the
            // container, as the extension method and the parser do.
            return Host.CompositionContainer.CreateInstance<ProjectOriginGenerator>();
        }

        public IList<ModelBatchRule> ModelBatchRules
        {
            get { return new List<ModelBatchRule>(); }
        }

        public string ModelName
        {
            get { return "ProjectOrigin"; }
        }

        public IWiringBehavior DefaultWiringBehavior
        {
            get { throw new NotImplementedException(); }
        }

        #endregion
    }

    // For setting the Origin model in Project.lvproj and then saving it
    public static class ProjectOriginExtensions
    {
        #region Extensions Methods

        public static ProjectOriginModel ProjectOriginModel(this Project project)
        {
            // SingleOrDefault throws if a project has more than one ProjectSettings child. With
            // none it yields null, and the method then returns null.
            var settings = project.Children.OfType<ProjectSettings>().SingleOrDefault();
            if (settings != null)
            {
                return settings.Children.Where(t => t is ProjectOriginModel).FirstOrDefault() as ProjectOriginModel;
            }
            return null;
        }

        public static void EnsureProjectOriginModelExists(this Project project, ICompositionHost host)
        {
            if (project.ProjectOriginModel() == null)
            {
                var model = host.CreateInstance<ProjectOriginModel>();
                // Single throws when the project has no ProjectSettings child, so the model can
                // only be added under existing settings.
                var settings = project.Children.OfType<ProjectSettings>().Single();
                settings.Children.Add(model);
            }
        }
        #endregion
    }
}
