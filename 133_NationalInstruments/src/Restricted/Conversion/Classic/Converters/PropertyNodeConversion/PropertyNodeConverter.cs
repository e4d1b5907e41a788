using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.Restricted.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using MergeErrors = NationalInstruments.VI.SourceModel.MergeErrors;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters.PropertyNodeConversion
{
    /// <summary>
    /// Converts PropNodes.
    /// </summary>
    internal class PropertyNodeConverter
    {
        private PropNode _propertyNode;
        private IFlatSequenceHelper _flatSequenceStructureHelper;
        private PropertyConversionState _propertyConversionState;
        private BasicObjectConversionContext _context;
        private StaticControlReference _controlReferenceNode;
        private PropertyNodeDefaultTerminalContainer _currentNodeTerminalContainer;
        private PropertyNodeDefaultTerminalContainer _previousNodeTerminalContainer;
        private MergeErrors _mergeErrorsNode;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyNodeConverter"/> class.
        /// </summary>
        /// <param name="nodeToConvert">Node to convert.</param>
        /// <param name="conversionContext">Context object for node conversion.</param>
        public PropertyNodeConverter(PropNode nodeToConvert, BasicObjectConversionContext conversionContext)
        {
            _propertyNode = nodeToConvert;
            _context = conversionContext;
        }

        public async Task<IEnumerable<PropertyNode>> ConvertPropertyNodeAsync()
        {
            //This control ref is used to reproduce the behaviors of selecting Refnum (Significant instance) on the Classic Property Node, AutomationOpen,
            //or VISelf, and wiring the refnum into a Set property node. In this determinstic context, we don't get a terminal connecting for a control refnum
            //to the first property node, unless we add that support.
            _controlReferenceNode = CreateControlReferenceNode();

            // The transaction is committed around the async mapper setup and reopened afterwards.
            // Sequence and node creation below therefore run inside a fresh transaction.
            _context.VirtualInstrument.CommitTransaction();
            _propertyConversionState = await InitializePropertyMappersAsync();
            _context.VirtualInstrument.BeginTransaction();

            var propertyGroups = _propertyConversionState.PropertyItemGrouper.ComputePropertyItemGroups(_propertyNode, _context.ErrorLog).ToList();
            // The helper choice depends on the group count and on the state, so the state must be
            // initialized first.
            _flatSequenceStructureHelper = PropertyNodeConverter.FlatSequenceStructureHelperFactory.CreateHelper(_context, propertyGroups.Count, _propertyConversionState);
            _flatSequenceStructureHelper.CreateFlatSequence(_propertyNode.Bounds);

            _mergeErrorsNode = null;
            // Merge Errors is only needed when errors are ignored and there are several groups. It
            // goes in the last frame so it runs after every group, then creation returns to the
            // first frame.
            if (_propertyConversionState.IgnoreErrorsInNode && propertyGroups.Count > 1)
            {
                _flatSequenceStructureHelper.SwitchToLastDiagram();
                _mergeErrorsNode = CreateMergeErrorsNode(propertyGroups.Count());
                _flatSequenceStructureHelper.SwitchToFirstDiagram();
            }

            var convertedPropertyNodes = await ConvertPropertyGroupsAsync(propertyGroups);

            // Static class APIs have no instance output to map, so the reference out terminal
            // stays unmapped.
            if (!_propertyConversionState.IsStatic)
            {
                _flatSequenceStructureHelper.CreateTerminalMapping(_propertyNode.ReferenceOutTerminal, _previousNodeTerminalContainer.InstanceOutTerminal);
            }

            // With merging, error out comes from Merge Errors; otherwise it comes from the last
            // group's node. With zero groups _previousNodeTerminalContainer stays null, so this
            // dereference assumes at least one group.
            _flatSequenceStructureHelper.CreateTerminalMapping(_propertyNode.ErrorOutTerminal, _mergeErrorsNode?.ErrorOutTerminal ?? _previousNodeTerminalContainer.ErrorOutTerminal);
            _flatSequenceStructureHelper.PopOutOfFlatSequence();
            return convertedPropertyNodes;
        }

        private async Task<List<PropertyNode>> ConvertPropertyGroupsAsync(List<PropertyItemGroup> propertyGroups)
        {
            var convertedPropertyNodes = new List<PropertyNode>();
            _currentNodeTerminalContainer = null;
            _previousNodeTerminalContainer = null;
            NationalInstruments.Conversion.Classic.Heap.Terminal previousReferenceInTerminal = null;
            for (int propertyGroupIndex = 0; propertyGroupIndex < propertyGroups.Count; ++propertyGroupIndex)
            {
                // Each group after the first goes into the next frame. With a single-frame helper,
                // advancing keeps the same diagram.
                if (propertyGroupIndex != 0)
                {
                    _flatSequenceStructureHelper.AdvanceDiagram();
                }

                PropertyItemGroup propertyGroup = propertyGroups.ElementAt(propertyGroupIndex);
                // Only real PropertyNodes are returned. Inlined VIs still take part in wiring
                // through their terminal container.
                _currentNodeTerminalContainer = await DeterminePropertyGroupConverter(propertyGroup, propertyGroupIndex).ConvertAsync(_context);
                if (_currentNodeTerminalContainer.Node is PropertyNode)
                {
                    convertedPropertyNodes.Add(_currentNodeTerminalContainer.Node as PropertyNode);
                }

                SetupErrorTerminals(propertyGroupIndex);
                previousReferenceInTerminal = SetupInstanceTerminals(previousReferenceInTerminal, propertyGroup);

                // Must run after both setup calls, since they read the previous container to wire
                // from it.
                _previousNodeTerminalContainer = _currentNodeTerminalContainer;
            }

            return convertedPropertyNodes;
        }

        private NationalInstruments.Conversion.Classic.Heap.Terminal SetupInstanceTerminals(NationalInstruments.Conversion.Classic.Heap.Terminal previousReferenceInTerminal, PropertyItemGroup propertyGroup)
        {
            if (!_propertyConversionState.IsStatic)
            {
                // If we haven't changed our reference node input, then we should railroad the wire from the previous node
                // We ultimately want to create a chain like this: PreviousNode -> CurrentNode -> NextNode -> etc
                if (_previousNodeTerminalContainer != null && ShouldRailroadReferenceFromPreviousPropertyNode(previousReferenceInTerminal, propertyGroup))
                {
                    _context.VirtualInstrument.WireTerminals(_previousNodeTerminalContainer.InstanceOutTerminal, _currentNodeTerminalContainer.InstanceInTerminal.ToEnumerable());
                }
                else
                {
                    // The original node does not have a standard Refnum Input(i.e. it's 
                    // wired from the Reference Control stated Refnum cutout node.
                    // Remove the reference input as it will be not be used.
                    //
                    // The original VI also maynot have a reference input at all. 
                    // (I see this behavior associated with the Request Deallocation.vi orignial VIs)
                    // Like Scripting Property Nodes, reference constants will be replaced with
                    // a global node of the other reference type, thus the reference in will be removed.
                    if (_previousNodeTerminalContainer == null && _controlReferenceNode != null)
                    {
                        _context.VirtualInstrument.WireTerminals(_controlReferenceNode.OutputTerminal, _currentNodeTerminalContainer.InstanceInTerminal.ToEnumerable());
                    }
                    else if (propertyGroup.ReferenceInTerminal != null)
                    {
                        _flatSequenceStructureHelper.CreateTerminalMapping(propertyGroup.ReferenceInTerminal, _currentNodeTerminalContainer.InstanceInTerminal);
                    }
                    previousReferenceInTerminal = propertyGroup.ReferenceInTerminal;
                }
            }
            return previousReferenceInTerminal;
        }

        private void SetupErrorTerminals(int errorInTerminalIndex)
        {
            // When errors are ignored, every group gets the original error in. Each group's error
            // out feeds its own Merge Errors input, indexed by group.
            if (_propertyConversionState.IgnoreErrorsInNode && _mergeErrorsNode != null)
            {
                _flatSequenceStructureHelper.CreateTerminalMapping(_propertyNode.ErrorInTerminal, _currentNodeTerminalContainer.ErrorInTerminal);
                _context.VirtualInstrument.WireTerminals(_currentNodeTerminalContainer.ErrorOutTerminal, _mergeErrorsNode.ErrorInTerminals.ElementAt(errorInTerminalIndex).ToEnumerable());
            }
            else
            {
                // Otherwise errors chain serially: the first group takes the original error in,
                // and each later group takes the previous group's error out.
                if (_previousNodeTerminalContainer == null)
                {
                    _flatSequenceStructureHelper.CreateTerminalMapping(_propertyNode.ErrorInTerminal, _currentNodeTerminalContainer.ErrorInTerminal);
                }
                else
                {
                    _context.VirtualInstrument.WireTerminals(_previousNodeTerminalContainer.ErrorOutTerminal, _currentNodeTerminalContainer.ErrorInTerminal.ToEnumerable());
                }
            }
        }

        private PropertyGroupConverter DeterminePropertyGroupConverter(PropertyItemGroup propertyGroup, int propertyGroupIndex)
        {
            if (propertyGroup.MapsToInliningVI)
            {
                // The error-in namespace is left out only for the first group when the classic
                // error in is unwired. Later groups always receive an error wire.
                var integrateErrorInNamespace = !(propertyGroupIndex == 0 && _propertyNode.ErrorInTerminal.OwnerSignal == null);
                return new InliningPropertyGroupConverter(_flatSequenceStructureHelper, _propertyConversionState, propertyGroup, _propertyNode, integrateErrorInNamespace);
            }
            return new PropertyGroupConverter(_flatSequenceStructureHelper, _propertyConversionState, propertyGroup, _propertyNode);
        }

        private MergeErrors CreateMergeErrorsNode(int errorInTerminalCount)
        {
            MergeErrors mergeErrorsNode = _context.VirtualInstrument.CreateNode<MergeErrors>();
            _context.VirtualInstrument.AddNode(mergeErrorsNode);
            // One input chunk per group, so the index used in SetupErrorTerminals stays in range.
            mergeErrorsNode.SetVerticalChunkCount(errorInTerminalCount);
            return mergeErrorsNode;
        }

        private StaticControlReference CreateControlReferenceNode()
        {
            StaticControlReference node = null;
            var dataDisplay = _propertyNode.LinkedFPObj as DataDisplay;
            if (dataDisplay != null)
            {
                bool canConvertControlRef = ClassicConversionHelpers.CanConvertControlReferenceNode(_context, dataDisplay);
                DataDisplayConversionState conversionResults = dataDisplay.GetDataDisplayConversionState(_context);
                // On failure the first message from control creation is logged, or a generic
                // control reference error if none exists. Returning null makes the first group map
                // its own reference input instead.
                if (!canConvertControlRef)
                {

                    ConversionMessage unsupported = conversionResults?.ControlCreationResult?.ConversionMessages.FirstOrDefault();
                    _context.ErrorLog.LogMessage(unsupported ?? ConversionMessageFactory.ErrorConvertingObject(ClassicNodeResources.ControlReferenceConstant));
                    return null;
                }

                node = ClassicConversionHelpers.CreateControlReferenceNode(_context, conversionResults?.ControlCreationResult?.VisualModel);
                _context.VirtualInstrument.AddNode(node);
            }

            return node;
        }


        /// <summary>
        /// We want to railroad a reference input directly from one property node to the next whenever possible, but only in cases
        /// where the original node reference was connected to the output of the previous node. Rather than
        /// check every past property node's output for connectivity with this node, we just check the previous node ref in
        /// and make a simplifying assumption: if BOTH nodes have the same ref in and this node has a ref in, we'll railroad
        /// </summary>
        private static bool ShouldRailroadReferenceFromPreviousPropertyNode(NationalInstruments.Conversion.Classic.Heap.Terminal previousReferenceInTerminal, PropertyItemGroup propertyGroup)
        {
            return ReferenceEquals(propertyGroup.ReferenceInTerminal, previousReferenceInTerminal);
        }


        /// <summary>
        /// Initializes the property mappers.
        /// </summary>
        private async Task<PropertyConversionState> InitializePropertyMappersAsync()
        {
            BaseType oldInstanceType = _propertyNode.ObjectManagerID;
            TypeConversionResult typeConversionResult = await ClassicConversionHelpers.ConvertTypeAsync(_context.ClassicConverter.ConversionEntry, oldInstanceType);

            var qualifiedNameType = oldInstanceType as IQualifiedNameType;
            var activeXRefnumType = oldInstanceType as AutomationRefnumType;
            var userDefinedClassInstanceRefnumType = oldInstanceType as UserDefinedClassInstanceRefnumType;

            // ActiveX wins over the other branches only when the host settings enable ActiveX
            // conversion. Otherwise an automation refnum falls through to the later checks.
            if (activeXRefnumType != null && _propertyNode.VI.Host.GetSharedExportedValue<ConvertSettings>().ShouldConvertActiveX())
            {
                return InitializeForAutomationRefnumType(typeConversionResult);
            }
            else if (qualifiedNameType != null)
            {
                return InitializeForQualifiedNameType(typeConversionResult);
            }
            else if (userDefinedClassInstanceRefnumType != null)
            {
                return InitializeForUserDefinedClassInstanceRefnumType(typeConversionResult);
            }
            // Unknown instance types get no mapper and a simple grouper.
            return new PropertyConversionState(ValriTor.Unset, false, null, new SimplePropertyItemGrouper(), _propertyNode.GetFlag(BasicObjectFlag.XctlHasBkupInfo));
        }

        private PropertyConversionState InitializeForQualifiedNameType(TypeConversionResult typeConversionResult)
        {
            ValriTor getType = ValriTor.Unset;
            bool isStaticClassAPI = false;
            PropertyItemMapper propertyMapper = null;
            PropertyItemGrouper propertyGrouper = null;
            BaseType originalSourceType = _propertyNode.ObjectManagerID;

            bool isFullyConverted = typeConversionResult.Success && typeConversionResult.ConvertedType.IsClass();
            List<RefnumTypeSource> mappings = _context.Host.GetSharedExportedValue<MappingManager>().FindTypeSources(originalSourceType).OfType<RefnumTypeSource>().ToList();
            if (mappings.Any())
            {
                // Without a class-typed conversion the instance type becomes Void, but the mapper
                // is still built.
                getType = isFullyConverted ? typeConversionResult.ConvertedType : SolvaNia.Void;

                var labVIEWObjectRefnumType = originalSourceType as LabVIEWObjectRefnumType;
                var isNonStrictType = labVIEWObjectRefnumType != null && labVIEWObjectRefnumType.SubType == null;
                propertyMapper = new RefnumTypeSourcePropertyMapper(_context, mappings, isNonStrictType);

                // The first mapping decides whether the API is static. Disagreeing mappings are
                // only logged, not rejected.
                var typeQualifiedNameTarget = mappings[0].Target as TypeQualifiedNameTarget;
                isStaticClassAPI = typeQualifiedNameTarget?.StaticClass ?? false;
                if (mappings.Any(mapping => ((mapping.Target as TypeQualifiedNameTarget)?.StaticClass ?? false) != isStaticClassAPI))
                {
                    ConversionEventSource.Log.InconsistentValueForIsStaticBetweenTypeMappings(_propertyNode.VI.Path, originalSourceType);
                }
            }
            else
            {
                ConversionEventSource.Log.NoMappingsWereFoundForType(_propertyNode.VI.Path, originalSourceType);
            }
            // The grouper is created even with an empty mapping list. In that case the mapper
            // stays null.
            propertyGrouper = new RefnumPropertyNodeGrouper(mappings, _context.ConversionLog);

            return new PropertyConversionState(getType, isStaticClassAPI, propertyMapper, propertyGrouper, _propertyNode.GetFlag(BasicObjectFlag.XctlHasBkupInfo));
        }

        private PropertyConversionState InitializeForAutomationRefnumType(TypeConversionResult typeConversionResult)
        {
            PropertyItemMapper propertyMapper = null;
            ValriTor getType = typeConversionResult.ConvertedType;
            if (typeConversionResult.Success)
            {
                propertyMapper = new ActiveXRefnumPropertyMapper(getType);
            }
            return new PropertyConversionState(getType, false, propertyMapper, new SimplePropertyItemGrouper(), _propertyNode.GetFlag(BasicObjectFlag.XctlHasBkupInfo));
        }

        private PropertyConversionState InitializeForUserDefinedClassInstanceRefnumType(TypeConversionResult typeConversionResult)
        {
            PropertyItemMapper propertyMapper = null;

            if (typeConversionResult.Success)
            {
                // we build the data wholesale; this allows us to figure out which properties map to which inits before mapping
                var mappedData = new List<ClassPropertyMappingData>();
                var typedefResolver = new ClassicTypedefResolver(_context.ClassicConverter.ConversionEntry);

                foreach (PropItem propItem in _propertyNode.Controllers.OfType<PropItem>())
                {
                    // find all the inits for this property
                    
                    PropNodeItemToUDClassAPILinkRef link = propItem.FindAllLinkRefs<PropNodeItemToUDClassAPILinkRef>().FirstOrDefault();
                    if (link != null)
                    {
                        ClassConverter owningClassConverter = null;

                        var owningTypeName = typedefResolver.GetTypedefNameStrategy(link.QualifiedName) as ConversionEntryTypeName;
                        if (owningTypeName != null)
                        {
                            // This cast assumes any entry resolved through a typedef name has a
                            // ClassConverter.
                            owningClassConverter = (ClassConverter)owningTypeName.ConversionEntry.Converter;
                        }

                        // it's ok if we can't find a unique path for the class; it just means we won't be able to find
                        // conversion records for it. this may just mean it's an external dependency
                        // there may also be some inits for which we are unable to find a unique path; this implies inits
                        // that are not loaded into memory; all inits that are loaded into memory have their path set
                        // through their backpointer in the BpVIClassAPI
                        // we'll ignore these properties; they won't be supported in the web app
                        LVPath resolvedPath;
                        // Properties whose link path cannot be resolved get no mapping data.
                        // ClassTypePropertyMapper then marks them NotSupported.
                        if (_propertyNode.VI.TryResolveToPseudopathOrAbsolutePath(link.Path, out resolvedPath))
                        {
                            // we want the most relevant mapping,
                            // so use the target RAD version of the instance type
                            QualifiedName actualClassName = link.QualifiedName;

                            // Mappings are filtered by the classic file's major version.
                            IEnumerable<ClassMemberNameSource> mappings = _context.Host.GetSharedExportedValue<MappingManager>()
                                .GetClassMemberSourceMappings(resolvedPath, actualClassName, (int)_propertyNode.VI.Version.Major);

                            // get the name of the property preconversion
                            string propertyName = ((PropItemInfo)propItem.PropList[0]).PropertyItemName;

                            // there may be no mappings for the property; e.g. an init of the instance type has a property that someone
                            // else doesn't
                            mappedData.Add(new ClassPropertyMappingData(propertyName, owningClassConverter, mappings.Where(memberMapping => memberMapping.Name == propertyName)));
                        }
                    }
                }
                propertyMapper = new ClassTypePropertyMapper(mappedData);
            }
            else
            {
                LogTypeConversionError(typeConversionResult);
            }

            // The type is passed on even when conversion failed. The mapper is then null and only
            // interface errors are logged.
            return new PropertyConversionState(typeConversionResult.ConvertedType, false, propertyMapper, new SimplePropertyItemGrouper(), _propertyNode.GetFlag(BasicObjectFlag.XctlHasBkupInfo));
        }

        private void LogTypeConversionError(TypeConversionResult typeConversionResult)
        {
            if (typeConversionResult.Errors.Any(x => x is UnsupportedInterfaceTypeError))
            {
                _context.ErrorLog.LogMessage(ConversionMessageFactory.InterfacePropertyInstanceTypeNotSupported());
            }
        }

        private static class FlatSequenceStructureHelperFactory
        {
            /// <summary>
            /// One group needs no sequence. Several frames are used only when the API is static and
            /// errors are ignored. All other cases share one frame.
            /// </summary>
            internal static IFlatSequenceHelper CreateHelper(BasicObjectConversionContext context, int propertyGroupsCount, PropertyConversionState propertyConversionState)
            {
                if (propertyGroupsCount == 1)
                {
                    return new NoFlatSequenceHelper(context);
                }
                else if (propertyConversionState.IsStatic && propertyConversionState.IgnoreErrorsInNode)
                {
                    return new MultipleFrameSequenceHelper(context, propertyGroupsCount);
                }
                else
                {
                    return new SingleFrameFlatSequenceHelper(context);
                }
            }
        }
    }

    /// <summary>
    /// Settings derived from the classic instance type and shared by every group converter.
    /// IgnoreErrorsInNode comes from the XctlHasBkupInfo flag.
    /// </summary>
    internal class PropertyConversionState
    {
        public ValriTor InstanceType { get; }
        public bool IsStatic { get; }
        public PropertyItemMapper PropertyItemMapper { get; }
        public PropertyItemGrouper PropertyItemGrouper { get; }
        public bool IgnoreErrorsInNode { get; }

        public PropertyConversionState(ValriTor instanceType, bool isStatic, PropertyItemMapper propertyItemMapper, PropertyItemGrouper propertyItemGrouper, bool ignoreErrorsInNode)
        {
            InstanceType = instanceType;
            IsStatic = isStatic;
            PropertyItemMapper = propertyItemMapper;
            PropertyItemGrouper = propertyItemGrouper;
            IgnoreErrorsInNode = ignoreErrorsInNode;
        }
    }
}
