/*
 * Defines the fixed-size panel that holds a control definition's controls; it is parsed from XML
 * but reports that it is not to be generated. It answers queries for its own type and for a search
 * service set up as the editor root. It supplies type-definition merge and binding-info services.
 * Before unbinding a removed control, it stores that control's data-item values for reparenting.
 * It rejects any merge that includes a control reporting itself as not typedefable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon.Resources;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// A panel type for showing a ControlDefinition
    /// </summary>
    public class ControlDefinitionPanel : DataItemControlPanelModel
    {
        private const string ElementName = "ControlDefinitionPanel";

        /// <summary>
        /// The parser builds the panel here and initialises it from the create info; the
        /// constructor is protected, so other code cannot create it directly.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static ControlDefinitionPanel Create(IElementCreateInfo info)
        {
            var panel = new ControlDefinitionPanel();
            panel.Init(info);
            return panel;
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, XmlNamespaces.MocCommon);
            }
        }

        protected ControlDefinitionPanel()
        {
            PanelSizeMode = PanelSizeMode.Fixed;
        }

        /// <inheritdoc/>
        public override bool DoNotGenerateThisElement(ElementGenerationOptions options)
        {
            return true;
        }

        /// <inheritdoc/>
        protected override bool UsesUniqueIdentifier
        {
            get { return false; }
        }

        /// <summary>
        /// These return fixed defaults of 2000 wide and 1600 high whatever the argument is.
        /// </summary>
        public static float GetDefaultControlPanelWidth(bool autoSize)
        {
            return 2000;
        }

        public static float GetDefaultControlPanelHeight(bool autoSize)
        {
            return 1600;
        }

        /// <inheritdoc/>
        public override NationalInstruments.Core.QueryResult<T> QueryService<T>()
        {
            // A query for the panel type itself returns this instance.
            if (typeof(T) == typeof(ControlDefinitionPanel))
            {
                return new NationalInstruments.Core.QueryResult<T>(this as T);
            }
            // Reuses the base searchable service if there is one and otherwise creates a default
            // one. It then marks the service as the editor's root under the type-definition panel
            // title and sets the panel itself as not searchable.
            if (typeof(T) == typeof(ISearchable))
            {
                var searchable = base.QueryService<ISearchable>().FirstOrDefault();
                if (searchable == null)
                {
                    searchable = new DefaultSearchableService(this);
                }
                searchable.IsRootElementForEditor = true;
                searchable.Searchable = false;
                searchable.EditorRootDisplayName = LocalizedStrings.TypeDefinitionPanelTitle;
                return new NationalInstruments.Core.QueryResult<T>(searchable as T);
            }
            return base.QueryService<T>();
        }

        /// <inheritdoc/>
        protected override IUIModelMergeSourceService CreateMergeSourceService()
        {
            return new TypeDefinitionDataItemMergeSourceService();
        }

        /// <inheritdoc/>
        protected override IPropertyBindingInfoService CreatePropertyBindingInfoService()
        {
            return Host.GetSharedExportedValue<PanelPropertyBindingInfoServiceFactory>()
                .Create<ControlDefinitionPanelPropertyBindingInfoService>();
        }

        /// <inheritdoc/>
        protected override void OnRemoveFromContext(UIModel removedModel, IUIModelContext context)
        {
            // Before the bindings are removed, the data item's default value and its current value
            // are stored with the active composite transaction against the removed model. When no
            // current value is set, the unset marker is stored instead.
            var bindableModel = removedModel.ToBindable();
            var dataItem = bindableModel.GetDefaultPropertyDataItem();
            if (dataItem != null)
            {
                var originalValue = dataItem.CurrentValueSet ? dataItem.CurrentValue : DataValueSerializer.UnsetValue;
                ReparentingValueStorageHelpers.AddToReparentingValueStorage(TransactionManager.ActiveCompositeTransaction, removedModel, dataItem.DefaultValue, originalValue);
            }
            bindableModel.RemoveBindings(this);
        }

        /// <inheritdoc/>
        public override MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
        {
            // Controls that expose no typedefable service are accepted. Any control whose service
            // reports false aborts the whole merge with NotSupportedException before the base
            // merge runs.
            if (!toMerge.All(model =>
            {
                var typedefable = model.QueryService<ITypedefable>().FirstOrDefault();
                if (typedefable == null)
                {
                    return true;
                }
                return typedefable.IsTypedefable;
            }))
            {
                throw new NotSupportedException("One of the controls being added to the type definition is not typedefable.");
            }
            return base.Merge(resolver, toMerge);
        }
    }
}
