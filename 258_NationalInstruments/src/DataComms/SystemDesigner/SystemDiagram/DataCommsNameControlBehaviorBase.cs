using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.DataComms.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// Base implementation for a named IO Usage behavior
    /// </summary>
    internal abstract class DataCommsNameControlBehaviorBase
    {
        /// <summary>
        /// Path to the icon to be used for a TagConstant
        /// </summary>
        protected const string TagConstantIconPath = "VI/Design/Resources/TagConstantGlyph_16x16.xml";
        /// <summary>
        /// Path to the icon to be used for a TagControl
        /// </summary>
        protected const string TagControlIconPath = "VI/Design/Resources/TagControlGlyph_24x24.xml";
        /// <summary>
        /// Path to the icon to be used for a MessageControl
        /// </summary>
        protected const string MessageControlIconPath = "VI/Design/Resources/MessageControlGlyph_24x24.xml";

        #region Constructor

        /// <summary>
        /// The same icon is used for both the named constant and the named control.
        /// </summary>
        protected DataCommsNameControlBehaviorBase(string className, string iconPath, DataCommsNameControlProvider rootProvider)
            : this(className, iconPath, iconPath, rootProvider)
        { }

        protected DataCommsNameControlBehaviorBase(string className, string constantIconPath, string controlIconPath, DataCommsNameControlProvider provider)
        {
            ClassName = className;
            ConstantIconPath = constantIconPath;
            ControlIconPath = controlIconPath;
            Provider = provider;
        }

        #endregion
        /// <summary>
        /// Gets the name control provider for this behavior
        /// </summary>
        protected DataCommsNameControlProvider Provider { get; }

        /// <summary>
        /// Gets the envoy that this behavior is associated with
        /// </summary>
        protected Envoy AssociatedEnvoy
        {
            // This is not cached. It is read from the provider on every access.
            get { return Provider.AssociatedEnvoy; }
        }

        /// <summary>
        /// Gets the resources available to this named IO Usage
        /// </summary>
        /// <param name="instanceData">The instance data for the udr to use for filtering resources.</param>
        /// <returns>An enumerable collection of resources</returns>
        public virtual IEnumerable<IONameControlResource> GetResources(InstanceDataDictionary instanceData)
        {
            // By default no resources are offered. Subclasses override this to list their own.
            return Enumerable.Empty<IONameControlResource>();
        }

        /// <summary>
        /// Gets the class name of this IO Usage
        /// </summary>
        public string ClassName { get; }

        /// <summary>
        /// Gets the path to the Icon to be used for a named IO constant
        /// </summary>
        public string ConstantIconPath { get; }

        /// <summary>
        /// Gets the path to the Icon to be used for a named IO control
        /// </summary>
        public string ControlIconPath { get; }

        /// <summary>
        /// Get a list of objects the destination of any when dependency that might break due to the value of this control.
        /// The IO Usage base provides an implementation that returns an empty enumerable collection
        /// </summary>
        /// <param name="text">The value of the control, which will be the non-automatically resolved dependency target</param>
        /// <param name="udrNamespace">the namespace of the udr that the named IO control is configured for</param>
        /// <param name="udrClass">the class of the udr that the named IO control is configured for</param>
        /// <param name="instanceData">the instance data for the udr instance being interacted with</param>
        /// <returns></returns>
        public virtual IEnumerable<QualifiedName> GetDependencyTargets(string text, string udrNamespace, string udrClass, InstanceDataDictionary instanceData)
        {
            // By default the value of the control creates no dependency.
            return Enumerable.Empty<QualifiedName>();
        }

        /// <summary>
        /// Gets the data type with any filters that should be configured for a give named IO constant applied to this type.
        /// The IO Usage base provides an implementation that returns a the ValriTor.Unset
        /// </summary>
        /// <param name="initialType">The initial type for the constant that the filtered results should be based on</param>
        /// <param name="instanceData">the instance data outlining the configuration of the UDR into which this node is being dropped</param>
        /// <returns>
        /// The resulting type of the range value after having filters applied as configured.
        /// If the value provided cannot be applied to the filter, an exception is thrown.
        /// This exception could be due to incorrectly configured values or the filters.
        /// </returns>
        public virtual ValriTor GetDataTypeWithIONameConstantFilters(ValriTor initialType, InstanceDataDictionary instanceData)
        {
            // By default no filtered type is produced.
            return ValriTor.Unset;
        }

        /// <summary>
        /// Gets the data type for named IO resource of the given name. If no resource with the given name is found, returns ValriTor.Unset
        /// </summary>
        /// <param name="instanceData">the instance data outlining the configuration of the UDR into which this node is being dropped</param>
        /// <param name="resourceName">the name of the resource to get</param>
        /// <returns></returns>
        public virtual ValriTor GetResourceDataType(InstanceDataDictionary instanceData, string resourceName)
        {
            // Each connected service is asked in turn. The first type that is not Unset wins, so
            // service order decides when several services know the name.
            return ConnectectedIOContentNameControlServices().Select(service => service.GetResourceDataType(resourceName)).Where(type => type != ValriTor.Unset).FirstOrDefault();
        }

        /// <summary>
        /// Gets the <see cref="IDataCommsContentNameControlService" /> instances associated with all valid content
        /// connected to <see cref="AssociatedEnvoy" />
        /// </summary>
        /// <returns></returns>
        protected IEnumerable<IDataCommsContentNameControlService> ConnectectedIOContentNameControlServices()
        {
            // Content is null when the envoy is missing or is detached or detaching.
            ISystemModelContent content = AssociatedEnvoy is null || AssociatedEnvoy.IsDetachedOrDetaching() ? null : AssociatedEnvoy.GetAssociatedContent();
            if (content == null)
            {
                return Enumerable.Empty<IDataCommsContentNameControlService>();
            }
            // The subtarget kind is looked up once and passed to the walk filter, so the walk does
            // not descend into subtarget scopes.
            KindInfo subtargetKind = content.FindSystemModelFacade().Curator.GetKind<SubtargetKind>();
            // This is a breadth-first walk limited by the filter below. Only envoys that carry the
            // shared resource collection model definition keyword are kept.
            var envoyManagers = AssociatedEnvoy.GetDescendantsBreadthFirst(x => NonSubtargetAndForEditEnvoyManagers(x, subtargetKind)).OfType<Envoy>().Where(e => e.BindingKeywords.Contains(SharedResourceCollection.ModelDefinitionTypeKeyword));
            var treesToKeepSearchingForServices = new List<Envoy>();
            foreach (var envoyManager in envoyManagers)
            {
                // Services live in the tree of the referenced manager, not on the model definition
                // envoy itself. Envoys with no referenced manager add nothing.
                var referencedManager = envoyManager.GetReferencedEnvoyManager();
                if (referencedManager != null)
                {
                    treesToKeepSearchingForServices.AddRange(referencedManager.GetDescendantsBreadthFirst(null).OfType<Envoy>());
                }
            }
            // The envoy walk runs now. Services are queried each time the result is enumerated.
            return treesToKeepSearchingForServices.SelectMany(y => y.QueryService<IDataCommsContentNameControlService>());
        }

        private bool NonSubtargetAndForEditEnvoyManagers(Element element, KindInfo subtargetKind)
        {
            var contentForScope = element.GetOwningTrueTargetScope()?.Envoy?.GetAssociatedContent();
            // An element is descended into only when its owning true-target scope is not a
            // subtarget and edit envoy managers allow recursion. An element with no scope content
            // counts as not a subtarget.
            return !(contentForScope?.IsKind(subtargetKind) ?? false) && element.RecurseIntoEnvoyManagers(EnvoySearchFlags.None);
        }
    }
}
