/*
 * Splits a .NET property node into a chain of property nodes, one per consecutive run of items,
 * when its items mix static and instance members or read static members of different declaring
 * types. DecomposeAsync groups the items into chunks and checks whether a split is needed. If so,
 * it copies the node once per chunk and passes the error wire from each copy to the next. Each
 * copy's instance input comes either straight from the original or through a To More Generic Class
 * primitive shared per declaring type, and the chunk's item terminals move onto that copy. The
 * last copy supplies the instance and error outputs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.PanelCommon.Common;

namespace NationalInstruments.NativeTarget.VI.Dfir
{
    /// <summary>
    /// Exported through MEF so the decomposition can be found as an IPropertyNodeDecomposition.
    /// </summary>
    [Export(typeof(IPropertyNodeDecomposition))]
    class SplitStaticAndNonStaticDotNetPropertyNodeDecomposition : IPropertyNodeDecomposition
    {
        /// <summary>
        /// One run of consecutive property items, given as an inclusive index range, with the
        /// instance type that the split node for that run will use.
        /// </summary>
        private class PropertyNodeChunk
        {
            public int StartIndex {get; set;}
            public int EndIndex { get; set; }
            public ValriTor InstanceDataType { get; set; }
        }
        public PropertyNodeDecompositionStrategy Strategy => PropertyNodeDecompositionStrategy.Legacy;

        public bool CanDecomposeInstanceDataType(ValriTor instanceDataType)
        {
            // Applies only to .NET refnums that are not control references.
            bool canDecomposeInstanceDataType = DotNetValriTorHelper.IsDotNetRefnum(instanceDataType) && !instanceDataType.IsControlReference();
            return canDecomposeInstanceDataType;
        }

        public int GetLengthOfPropertyItemPathThatCanBeDecomposed(ValriTor instanceDataType, PropertyPath path)
        {
            // Reports a length of 1 for every type and path.
            return 1;
        }

        public DecomposeStrategy DecomposeWhen(PropertyNode propertyNode, ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.Decompose;
        }

        public Task<DecompositionTransformResult> DecomposeAsync(PropertyNode propertyNode, Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo)
        {
            // Maps each static declaring type to its To More Generic Class output, so chunks that
            // share a type reuse one primitive.
            var valriTorToCreatedTerminalMap = new Dictionary<ValriTor, Terminal>();
            var propertyNodeChunks = CreatePropertyNodeChunks(propertyNode);
            bool shouldDecomposeNode = ShouldDecomposePropertyNode(propertyNode, propertyNodeChunks);
            if (shouldDecomposeNode)
            {
                PropertyNode lastCreatedPropertyNode = null;
                foreach (PropertyNodeChunk chunk in propertyNodeChunks)
                {
                    // Each copy's error input is fed by the previous copy's error output. The
                    // first copy, with no previous node, receives the original error input.
                    lastCreatedPropertyNode = CreatePropertyNodeForChunk(chunk, propertyNode, diagram, lastCreatedPropertyNode?.ErrorOutTerminal, terminalAssociator);
                    SetupInstanceInTerminal(lastCreatedPropertyNode, valriTorToCreatedTerminalMap, propertyNode, terminalAssociator);
                    SetupPropertyItems(lastCreatedPropertyNode, chunk, propertyNode, terminalAssociator);
                }
                // Only the last copy feeds the original node's outputs, so the error output has
                // passed through every chunk in order.
                SetupOutTerminals(lastCreatedPropertyNode, propertyNode, terminalAssociator);
            }
            // When no split is needed, nothing is added to the diagram and NoDecomposition is
            // reported.
            return shouldDecomposeNode
                ? Task.FromResult(DecompositionTransformResult.Success)
                : Task.FromResult(DecompositionTransformResult.NoDecomposition);
        }

        /// <summary>
        /// Breaks up the specified PropertyNode into chunks of continuous static, or continuous non static,
        /// properties.  Nonstatic properties charactersitics are based on the PropertyNode's property instance
        /// type.
        /// </summary>
        private List<PropertyNodeChunk> CreatePropertyNodeChunks(PropertyNode propertyNode)
        {
            var propertyNodeChunks = new List<PropertyNodeChunk>();
            bool isFirstProperty = true;
            // Previous-item state. isFirstProperty forces a new chunk on item 0, so these starting
            // values are never compared.
            bool lastPropertyStaticStatus = false;
            ValriTor lastPropertyTypeDeclaringType = ValriTor.Unset;
            PropertyNodeChunk currentPropertyNodeChunk = null;
            for (int i = 0; i < propertyNode.PropertyItems.Count; i++)
            {
                var property = propertyNode.PropertyItems[i].Property;
                // The declaring type of the last path element is used both to test whether the
                // member is static and to key static chunks.
                ValriTor currentPropertyDeclaringType = property.Path.Last().DeclaringType;
                var currentPropertyStaticStatus = IsStatic(property, currentPropertyDeclaringType);
                // Items [instance, static on T1, static on T1, static on T2, instance] give chunks
                // 0..0, 1..2, 3..3 and 4..4. Instance chunks use the node's own instance type, and
                // static chunks use their declaring type.
                if (ShouldCreateNewPropertyNodeChunk(isFirstProperty, lastPropertyStaticStatus, currentPropertyStaticStatus, lastPropertyTypeDeclaringType, currentPropertyDeclaringType))
                {
                    currentPropertyNodeChunk = new PropertyNodeChunk();
                    currentPropertyNodeChunk.StartIndex = i;
                    currentPropertyNodeChunk.InstanceDataType = currentPropertyStaticStatus ? currentPropertyDeclaringType : propertyNode.InstanceDataType;
                    propertyNodeChunks.Add(currentPropertyNodeChunk);
                }
                // EndIndex moves forward with each item, so the chunk ends inclusively at the last
                // item it holds.
                currentPropertyNodeChunk.EndIndex = i;
                lastPropertyStaticStatus = currentPropertyStaticStatus;
                lastPropertyTypeDeclaringType = currentPropertyDeclaringType;
                isFirstProperty = false;
            }
            return propertyNodeChunks;
        }

        /// <summary>
        /// Based on the instance type of the supplied PropertyNode, checks whether the specified property is
        /// for a static class member (not an instance member).
        /// </summary>
        /// <param name="propertyItem">Property item to check</param>
        /// <param name="instanceType">Instance type of the PropertyNode from which the specified property
        /// came.  Static members have their Get/Set methods with IsStatic true, so this is what is used
        /// to check if the specified property is for a static member or not.</param>
        private static bool IsStatic(PropertyItem propertyItem, ValriTor instanceType)
        {
            // The member is looked up by its user-defined name on the managed type converted
            // earlier from the declaring type the caller passes in.
            var instanceTypeAsManagedType = DotNetTypeParseHelperDeprecated.GetTypeIfPreviouslyConverted(instanceType);
            string id = propertyItem.GetMember(instanceType).GetUserDefinedName();
            var propertyInfo = instanceTypeAsManagedType.GetProperty(id);
            //Support for DotNet Fields
            if(propertyInfo == null)
            {
                var fieldInfo = instanceTypeAsManagedType.GetField(id);
                return fieldInfo.IsStatic;
            }

            bool hasReadAccessor = propertyInfo.CanRead && propertyInfo.GetMethod.IsStatic;
            bool hasWriteAccessor = propertyInfo.CanWrite && propertyInfo.SetMethod.IsStatic;
            // A property counts as static if either of its existing accessors is static.
            return hasReadAccessor || hasWriteAccessor;
        }

        private static bool ShouldCreateNewPropertyNodeChunk(
            bool isFirstProperty,
            bool isPreviousPropertyStatic,
            bool isCurrentPropertyStatic,
            ValriTor previousPropertyDeclaringType,
            ValriTor currentPropertyDeclaringType)
        {
            // A new chunk starts on the first item, on a switch between static and instance, or
            // when consecutive static items differ in declaring type. Consecutive instance items
            // always share a chunk, whatever their declaring type.
            bool shouldCreateNewPropertyNodeChunk = (isFirstProperty)
                || (isPreviousPropertyStatic != isCurrentPropertyStatic)
                || ((isCurrentPropertyStatic) && (previousPropertyDeclaringType != currentPropertyDeclaringType));
            return shouldCreateNewPropertyNodeChunk;
        }

        /// <summary>
        /// Checks whether the specified PropertyNode should be decomposed.  The PropertyNode is decomposed when it has
        /// multiple property chunks (i.e. there is a mixture of nonstatic and static properties) or if it has a single
        /// property chunk, but the chunk's instance type is different than the PropertyNode's instance type.
        /// </summary>
        private bool ShouldDecomposePropertyNode(PropertyNode propertyNode, List<PropertyNodeChunk> propertyNodeChunks)
        {
            // With all instance items there is one chunk with the node's own type, so no split.
            // With all static items on one type that differs from the node's type there is one
            // chunk, and a split is still needed. With zero items there are no chunks and no
            // split.
            bool hasMultipleTotalPropertyNodeChunks = propertyNodeChunks.Count > 1;
            bool hasOneTotalPropertyNodeChunkButDifferentInstanceType = (propertyNodeChunks.Count == 1)
                && (propertyNodeChunks[0].InstanceDataType != propertyNode.InstanceDataType);
            bool shouldDecomposePropertyNode = (hasMultipleTotalPropertyNodeChunks)
                || (hasOneTotalPropertyNodeChunkButDifferentInstanceType);
            return shouldDecomposePropertyNode;
        }

        private static PropertyNode CreatePropertyNodeForChunk(PropertyNodeChunk chunk, PropertyNode sourcePropertyNode, Diagram diagram, Terminal previousErrorTerminal, DecompositionTerminalAssociator terminalAssociator)
        {
            // Copies only the node's attributes, so SetupPropertyItems can add the chunk's items
            // afterwards.
            var propertyNode = sourcePropertyNode.CopyOnlyNodeAttributes(diagram);
            propertyNode.InstanceDataType = chunk.InstanceDataType;
            if (previousErrorTerminal != null)
            {
                WiringHelpers.WireTogether(previousErrorTerminal, propertyNode.ErrorInTerminal);
            }
            else
            {
                terminalAssociator.AssociateTerminalByIndex((int) sourcePropertyNode.ErrorInTerminal.Index, propertyNode.ErrorInTerminal);
            }
            return propertyNode;
        }

        private static void SetupInstanceInTerminal(PropertyNode propertyNode, Dictionary<ValriTor, Terminal> valriTorToTerminalMap, PropertyNode sourcePropertyNode, DecompositionTerminalAssociator terminalAssociator)
        {
            // A copy that uses the original instance type takes the original instance input
            // directly.
            if (propertyNode.InstanceDataType == sourcePropertyNode.InstanceDataType)
            {
                terminalAssociator.AssociateTerminalByIndex((int) sourcePropertyNode.InstanceInTerminal.Index, propertyNode.InstanceInTerminal);
            }
            else
            {
                Terminal referenceToInstanceDataTypeTerminal;
                if (!valriTorToTerminalMap.TryGetValue(propertyNode.InstanceDataType, out referenceToInstanceDataTypeTerminal))
                {
                    // For the first chunk with this declaring type, a default-valued constant of
                    // that type drives the primitive's type input and the original instance input
                    // feeds its reference input. The output is cached so later chunks reuse it.
                    var referenceToInstanceDataTypeConstant = Constant.CreateConstantWithDefaultValue(propertyNode.ParentDiagram, propertyNode.InstanceDataType);
                    var toMoreGenericClassPrimitive = ToMoreGenericClassPrimitive.Create(propertyNode.ParentDiagram);
                    WiringHelpers.WireTogether(toMoreGenericClassPrimitive.TypeTerminal, referenceToInstanceDataTypeConstant.OutputTerminal);
                    terminalAssociator.AssociateTerminalByIndex((int) sourcePropertyNode.InstanceInTerminal.Index, toMoreGenericClassPrimitive.ReferenceInTerminal);
                    valriTorToTerminalMap[propertyNode.InstanceDataType] = toMoreGenericClassPrimitive.ReferenceOutTerminal;
                    referenceToInstanceDataTypeTerminal = toMoreGenericClassPrimitive.ReferenceOutTerminal;
                }
                WiringHelpers.WireTogether(referenceToInstanceDataTypeTerminal, propertyNode.InstanceInTerminal);
            }
        }

        private static void SetupPropertyItems(PropertyNode propertyNode, PropertyNodeChunk chunk, PropertyNode sourcePropertyNode, DecompositionTerminalAssociator terminalAssociator)
        {
            // The range is inclusive, and each copied item's terminal takes over the original
            // item's terminal by index.
            for (int i = chunk.StartIndex; i <= chunk.EndIndex; i++)
            {
                PropertyItemTerminalWrapper originalPropertyItem = sourcePropertyNode.PropertyItems[i];
                PropertyItemTerminalWrapper copiedPropertyItem = propertyNode.CopyPropertyItem(originalPropertyItem);    
                terminalAssociator.AssociateTerminalByIndex((int) originalPropertyItem.Terminal.Index, copiedPropertyItem.Terminal);
            }
        }

        private static void SetupOutTerminals(PropertyNode propertyNode, PropertyNode sourcePropertyNode, DecompositionTerminalAssociator terminalAssociator)
        {
            Terminal referenceToInstanceDataTypeTerminal = null;
            // When the last copy has the original type, its instance output maps straight through.
            if (propertyNode.InstanceDataType == sourcePropertyNode.InstanceDataType)
            {
                referenceToInstanceDataTypeTerminal = propertyNode.InstanceOutTerminal;
            }
            else
            {
                // Otherwise the last copy's reference goes through To More Specific Class, with
                // the original instance input as the target class. This returns the instance
                // output in the original node's type.
                var toMoreSpecificClassPrimitive = ToMoreSpecificClassPrimitive.Create(sourcePropertyNode.ParentDiagram);
                WiringHelpers.WireTogether(toMoreSpecificClassPrimitive.ReferenceTerminal, propertyNode.InstanceOutTerminal);
                terminalAssociator.AssociateTerminalByIndex((int) sourcePropertyNode.InstanceInTerminal.Index, toMoreSpecificClassPrimitive.TargetClassTerminal);
                referenceToInstanceDataTypeTerminal = toMoreSpecificClassPrimitive.SpecificClassReferenceTerminal;
            }
            terminalAssociator.AssociateTerminalByIndex((int) sourcePropertyNode.InstanceOutTerminal.Index, referenceToInstanceDataTypeTerminal);
            terminalAssociator.AssociateTerminalByIndex((int) sourcePropertyNode.ErrorOutTerminal.Index, propertyNode.ErrorOutTerminal);
        }
    }
}
