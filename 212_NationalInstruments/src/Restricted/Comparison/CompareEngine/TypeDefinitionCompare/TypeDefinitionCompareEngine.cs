/*
 * Compares two type definitions. CreateFullContentInformationFromDefinition holds the model read
 * lock while it builds separate wrapper sets for the icon, data items, contents, definition
 * properties and control panel. It then links each data item wrapper with the wrappers of the
 * controls bound to it. CompareDefinitions runs only when both inputs are
 * TypeDefinitionFullContentInformation. It compares the icon and the properties directly and runs
 * the contents and panel engines together. GroupCompareResult later turns the stored result into
 * groups for each of those parts. The exported type hands out one lazily created engine to every
 * caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.SourceModel;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.TypeDefinitionCompare
{
    /// <summary>
    /// The TypeDefinition compare engine type definition
    /// </summary>
    [Export(typeof (IDefinitionCompareEngineType))]
    [BindsToModelDefinitionType("NationalInstruments.MocCommon.Modeling.TypeDefinition")]
    [PartMetadata("CodeReadiness", CodeReadiness.ReadyWithChanges)]
    public class TypeDefinitionCompareEngineType : IDefinitionCompareEngineType
    {
        /// <summary>
        /// Each call returns the same engine instance, which is created on the first call.
        /// </summary>
        public IDefinitionCompareEngine CreateDefinitionCompareEngine()
        {
            return _definitionCompareEngine.Value;
        }

        private readonly Lazy<IDefinitionCompareEngine> _definitionCompareEngine = new Lazy<IDefinitionCompareEngine>(()=> new TypeDefinitionCompareEngine());
    }
    public class TypeDefinitionCompareEngine : IDefinitionCompareEngine
    {
        internal static readonly string ModelTypeName = "";



        /// <summary>
        /// Because the parameter is passed by ref, a null filter is replaced with a new
        /// DocumentFilterViewModel and handed back to the caller. The sub-filters are keyed by the
        /// icon group type and the panel type, the same keys TypeDefinitionCompareResult uses to
        /// look up sub-filters when it filters results.
        /// </summary>
        public void UpdateCompareResultFilterViewModel(ref ICompareResultDocumentFilterViewModel filterViewModel)
        {
            if(filterViewModel == null)
            {
                filterViewModel = new DocumentFilterViewModel();
            }

            // Add filtering support for td specific information
            filterViewModel.AddSubFilterViewModel(new List<Tuple<Type, RootComponentFilterViewModel>>
            {
                new Tuple<Type, RootComponentFilterViewModel>(IconWrapper.IconGroupType, new IconAndConnectorPaneFilterViewModel(filterViewModel)),
                new Tuple<Type, RootComponentFilterViewModel>(ControlDefinitionPanelWrapper.ControlDefinitionPanelType, new PanelFilterViewModel(filterViewModel))
            });
        }

        /// <summary>
        /// Returns null when either side is some other kind of content information, for example one
        /// built by a different engine.
        /// </summary>
        public IDefinitionCompareResult CompareDefinitions(IDefinitionContentInformation source, IDefinitionContentInformation target)
        {
            var sourceContent = source as TypeDefinitionFullContentInformation;
            var targetContent = target as TypeDefinitionFullContentInformation;
            if (sourceContent != null && targetContent != null)
            {
                return CompareTypeDefinitions(sourceContent, targetContent);
            }
            return null;
        }

        /// <summary>
        /// The read lock is held for the whole build so the model cannot change between the
        /// separate wrapper builds. Passing a definition that is not a GTypeDefinition makes the
        /// cast throw.
        /// </summary>
        public IDefinitionContentInformation CreateFullContentInformationFromDefinition(Definition definition, NationalInstruments.Composition.ICompositionHost host)
        {
            var builder = new WrapperHierarchyBuilder(host, ModelTypeName);
            using (definition.AcquireModelReadLock())
            {
                return BuildContentInformation((GTypeDefinition)definition, builder);
            }
        }

        /// <summary>
        /// Groups come out in this order: icon, member functions, definition properties, control
        /// panel. The icon groups are materialized first, while the other three sequences are only
        /// enumerated when the caller walks the concatenation.
        /// </summary>
        public static IEnumerable<ResultGroup> GroupCompareResult(TypeDefinitionCompareResult compareResult)
        {
            var sourceTypeDefinition = (GTypeDefinition) compareResult.Source;
            var targetTypeDefinition = (GTypeDefinition) compareResult.Target;

            var resultGroups = IconCompareEngine.GroupIconCompareResult(compareResult.IconCompareResult, sourceTypeDefinition.Icon, targetTypeDefinition.Icon).ToList(); ;
            var memberMethodResultGroups = TypeDefinitionContentsCompareEngine.GroupMemberFunctionCompareResult(compareResult.ContentsCompareResults,sourceTypeDefinition, targetTypeDefinition);
            var definitionPropertyResultGroups = DefinitionPropertyCompareEngine.GroupDefinitionCompareResult(compareResult.DefinitionPropertiesCompareResult, compareResult.Source, compareResult.Target);
            var controlPanelResultGroups = ControlDefinitionPanelCompareEngine.GroupCompareResults(compareResult.ControlDefinitionPanelCompareResults, sourceTypeDefinition.DefaultControl, targetTypeDefinition.DefaultControl);

            return resultGroups.Concat(memberMethodResultGroups).Concat(definitionPropertyResultGroups).Concat(controlPanelResultGroups);
        }

        /// <summary>
        /// The icon, data item and contents wrappers share the given builder. The control panel
        /// wrappers come from a separate builder that ControlDefinitionPanelCompareEngine creates
        /// from the definition's host.
        /// </summary>
        private TypeDefinitionFullContentInformation BuildContentInformation(GTypeDefinition definition, WrapperHierarchyBuilder builder)
        {
            var icon = IconCompareEngine.BuildWrappers(definition, builder);
            // Only DataItem components are wrapped here. The contents build leaves out DataItem,
            // so each data item is wrapped once.
            var dataItems = builder.Build(definition.Components, element => element is DataItem);
            var contents = TypeDefinitionContentsCompareEngine.BuildWrappers(definition, builder);
            var definitionProperties = DefinitionPropertyCompareEngine.BuildDefinitionWrapper(definition);
            var controlDefPanel = ControlDefinitionPanelCompareEngine.BuildWrappers(definition);

            var contentInfo = new TypeDefinitionFullContentInformation(icon, contents, definitionProperties, dataItems, controlDefPanel, definition);

            // This must run after the panel wrappers exist, because it looks up controls in
            // ControlDefinitionPanelItems.
            AttachDataItemsToControls(contentInfo);

            return contentInfo;
        }

        /// <summary>
        /// The contents and panel engines run together, and their CompareResults are read only
        /// after RunCompareEngines returns.
        /// </summary>
        private TypeDefinitionCompareResult CompareTypeDefinitions(TypeDefinitionFullContentInformation source, TypeDefinitionFullContentInformation target)
        {
            var iconCompareResult = IconCompareEngine.CompareIcon(source.IconItems, target.IconItems);
            var definitionPropertyCompareResults = DefinitionPropertyCompareEngine.CompareDefinition(source.DefinitionPropertiesItem, target.DefinitionPropertiesItem);

            var typeDefinitionCompareEngine = new TypeDefinitionContentsCompareEngine(source, target);
            var panelPropertiesCompareEngine = new ControlDefinitionPanelCompareEngine(source.ControlDefinitionPanelItems, target.ControlDefinitionPanelItems);

            CompareEngineBase.RunCompareEngines(new CompareEngineBase[]{typeDefinitionCompareEngine, panelPropertiesCompareEngine});

            return new TypeDefinitionCompareResult(iconCompareResult, typeDefinitionCompareEngine.CompareResults, definitionPropertyCompareResults, panelPropertiesCompareEngine.CompareResults, source.Definition, target.Definition);
        }

        /// <summary>
        /// For each data item, find its controls and link its individual DataItemWrapper(s) with the corresponding UIModelWrapper(s)
        /// </summary>
        /// <param name="typeDefinitionContents">
        /// Definition wrappers for the type definition
        /// NOTE: The DataItemWrappers in this dictionary contain views models populated with DataItemBindings whose controls do not have DataItem set
        ///       These bidirectional links are set inside this method after looping through all data items.
        /// </param>
        private static void AttachDataItemsToControls(TypeDefinitionFullContentInformation typeDefinitionContents)
        {
            // Each entry maps a data item to its wrapper. A data item bound to two panel controls
            // gets both control wrappers in LinkedUIModels, and both controls point back to that
            // data item's wrapper.
            foreach (var dataItemContentWrapperPair in typeDefinitionContents.DataItems)
            {
                var dataItem = (DataItem) dataItemContentWrapperPair.Value.Content;
                
                // this creates another set of Data Item Binding -> because the Data item wrappers should already have a set of these, this is a way to see which data items are bound to the control
                var dataItemBindings = GetDataItemBindings(dataItem);

                foreach (var binding in dataItemBindings)
                {
                    // This cast throws if a binding's control is not a UIModel.
                    var control = (UIModel) binding.Bindable.Control;
                    ContentWrapper controlWrapper;
                    typeDefinitionContents.ControlDefinitionPanelItems.TryGetValue(control, out controlWrapper);
                    // A binding whose control has no wrapper in the panel dictionary is skipped,
                    // so such a control keeps no link.
                    if(controlWrapper == null)
                    {
                        continue;
                    }
                    
                    ((UIModelWrapper)controlWrapper).DataItem = (DataItemWrapper)dataItemContentWrapperPair.Value;
                    ((DataItemWrapper)dataItemContentWrapperPair.Value).LinkedUIModels.Add((UIModelWrapper)controlWrapper);
                }
            }
        }

       

        /// <summary>
        /// Returns an empty sequence when the data item has no owner or the owner has no binding
        /// manager. Otherwise each binding is rewrapped lazily as a DataItemBinding that carries
        /// the data item, the bindable and the property symbol.
        /// </summary>
        private static IEnumerable<DataItemBinding> GetDataItemBindings(DataItem dataItem)
        {
            if (dataItem.DataItemOwner != null && dataItem.DataItemOwner.BindingManager != null)
            {
                return
                    (dataItem.DataItemOwner.BindingManager.GetBindings(dataItem)).Select(
                        binding => new DataItemBinding(dataItem, binding.Bindable, binding.PropertySymbol));
            }
            return Enumerable.Empty<DataItemBinding>();
        }

    }
}
