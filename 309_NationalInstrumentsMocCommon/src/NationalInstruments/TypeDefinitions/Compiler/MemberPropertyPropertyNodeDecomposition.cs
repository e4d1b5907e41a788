using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.TypeDefinitions.Compiler;

/// <summary>
/// Exported as a single shared MEF part, so one instance serves every property node; it keeps no
/// per-call state.
/// </summary>
[Export(typeof(IPropertyNodeDecomposition))]
[PartCreationPolicy(CreationPolicy.Shared)]
public sealed class MemberPropertyPropertyNodeDecomposition : IPropertyNodeDecomposition
{
    private const string TransformCategory = "NationalInstruments.TypeDefinitions.Compiler.MemberPropertyPropertyNodeDecomposition";

    /// <summary>
    /// Gets the decomposition strategy for member property property node decomposition.
    /// </summary>
    public PropertyNodeDecompositionStrategy Strategy => PropertyNodeDecompositionStrategy.Always;

    /// <summary>
    /// Returns <c>true</c> iff <paramref name="instanceDataType"/> is a class or g-object.
    /// </summary>
    /// <param name="instanceDataType">The instance data type of the property node.</param>
    public bool CanDecomposeInstanceDataType(ValriTor instanceDataType)
    {
        return TargetCommonTypes.IsUserDefinedClassOrGObject(instanceDataType);
    }

    /// <summary>
    /// Returns 1 if the first property item is defined by an .NET property, 0 otherwise.
    /// </summary>
    /// <param name="instanceDataType">The instance data type of the property node.</param>
    /// <param name="path">The property path.</param>
    public int GetLengthOfPropertyItemPathThatCanBeDecomposed(ValriTor instanceDataType, PropertyPath path)
    {
        // Only the first path element is checked, so a path whose first member is a .NET property
        // yields length 1 and any other yields 0. An empty path throws here.
        return path.First().Member.IsProperty()
            ? 1
            : 0;
    }

    /// <summary>
    /// Returns when the property node is to be decomposed.
    /// </summary>
    /// <param name="propertyNode">The property node to be decomposed.</param>
    /// <param name="targetInfo">The target information.</param>
    public DecomposeStrategy DecomposeWhen(PropertyNode propertyNode, ISemanticAnalysisTargetInfo targetInfo)
    {
        // Decomposition waits until after stage one of an advanced compile, so accessor signatures
        // can be resolved by name.
        return DecomposeStrategy.AdvancedCompileOnlyAfterStageOne;
    }

    /// <summary>
    /// Replaces the property node with a method call using the property node's property item,
    /// if the property path in that property item ends with a member property. Otherwise,
    /// does nothing.
    /// </summary>
    /// <param name="propertyNode">The property node to decompose.</param>
    /// <param name="diagram">The block diagram to use.</param>
    /// <param name="terminalAssociator">An associator for terminals.</param>
    /// <param name="targetInfo">The target information.</param>
    /// <returns>A <see cref="Task{DecompositionTransformResult}"/> with a result of
    /// <see cref="DecompositionTransformResult.Decomposed"/> if <paramref name="propertyNode"/> was
    /// decomposed, or <see cref="DecompositionTransformResult.DidNotDecompose"/> otherwise.</returns>
    public Task<DecompositionTransformResult> DecomposeAsync(
        PropertyNode propertyNode,
        Diagram diagram,
        DecompositionTerminalAssociator terminalAssociator,
        ISemanticAnalysisTargetInfo targetInfo)
    {
        Verifier.VerifyArgumentIsNotNull(propertyNode, nameof(propertyNode));
        Verifier.VerifyArgumentIsNotNull(diagram, nameof(diagram));
        Verifier.VerifyArgumentIsNotNull(terminalAssociator, nameof(terminalAssociator));

        // mark this store as changed, since we set the error category on the API DFIR
        diagram.DfirRoot.MarkErrorCategoryChanged(TransformCategory);

        // Only the first property item is decomposed, and only when the last element of its path
        // is known to be a member property. Any other shape is left in place.
        PropertyPathElement lastMemberItem = propertyNode.PropertyItems.First().Property.Path.Last();
        if (lastMemberItem.IsMemberKindKnown && lastMemberItem.MemberKind == ValriTorKind.MemberProperty)
        {
            return DecomposeAsAccessorMethodCallAsync(propertyNode, diagram, terminalAssociator);
        }
        else
        {
            return Task.FromResult(DecompositionTransformResult.DidNotDecompose);
        }
    }

    /// <summary>
    /// Rewrites one member property read or write into a call to the declaring type's accessor
    /// method, then rewires the node's terminals onto that call.
    /// </summary>
    private static async Task<DecompositionTransformResult> DecomposeAsAccessorMethodCallAsync(
        PropertyNode propertyNode,
        Diagram diagram,
        DecompositionTerminalAssociator terminalAssociator)
    {
        PropertyItemTerminalWrapper propertyItem = propertyNode.PropertyItems.First();
        PropertyPathElement memberItem = propertyItem.Property.Path.Last();
        ValriTor member = memberItem.Member;
        ValriTor memberDeclaringType = memberItem.DeclaringType;

        // Only Get and Assign map to an accessor; any other action leaves the name null, so the
        // node is not decomposed.
        var accessorName = propertyItem.Action is NIFieldAccessPolicies.Assign or NIFieldAccessPolicies.Get
            ? member.GetPropertyAccessorName(propertyItem.Action)
            : null;

        if (!string.IsNullOrEmpty(accessorName))
        {
            QualifiedName declaringTypeName = memberDeclaringType.GetTypeDefinitionQualifiedName();
            QualifiedName accessorQualifiedName = declaringTypeName.Add(accessorName);

            // ConfigureAwait(true) resumes on the captured context, since the diagram is edited
            // after the await.
            var create = await CreateAccessorMethodCallAsync(diagram, accessorQualifiedName, propertyItem).ConfigureAwait(true);

            // Records a signature dependency on the declaring type under this member's name, so
            // callers are recompiled when the accessor's signature changes.
            var dependencyInfo = memberDeclaringType.CreateDfirDependenciesFromType(
                diagram,
                propertyNode.DfirRoot.BuildSpec,
                (type, dependeeName, typeIsEphemeral) => new PropertyNodeInstanceTypeSignatureDependency(
                    dependeeName, type, memberItem.MemberName));
            diagram.DfirRoot.AddDependencies(create, dependencyInfo);

            // Terminals are sorted by side index so that position 0 is the class instance,
            // position 1 is the property value and the last position is the error terminal,
            // whatever order the call created them in.
            IReadOnlyList<Terminal> inputTerminals = OrderTerminalsBySideIndex(create.InputTerminals);
            IReadOnlyList<Terminal> outputTerminals = OrderTerminalsBySideIndex(create.OutputTerminals);
            // Verify that we created a method with the correct class input
            VerifyMethodCallMatchesClassType(memberDeclaringType, inputTerminals[0]);

            // Wire the input terminals
            terminalAssociator.AssociateTerminalByIndex(propertyNode.InstanceInTerminal.Index, inputTerminals[0]);

            // With no thrall map attribute, the accessor output does not keep the caller's
            // run-time class. A preserve node restores the node's instance type before the output
            // is wired on.
            if (create.MethodSignature.GetThrallMapAttribute() is null)
            {
                PreserveRunTimeClassPrimitive preserveNode = InsertPreserveRuntimeTypeAfterOutput(outputTerminals[0], propertyNode.InstanceDataType);
                terminalAssociator.AssociateTerminalByIndex(propertyNode.InstanceOutTerminal.Index, preserveNode.ObjectOutTerminal);
            }
            else
            {
                terminalAssociator.AssociateTerminalByIndex(propertyNode.InstanceOutTerminal.Index, outputTerminals[0]);
            }

            // Wire the property value terminal
            var propertyValueFanoutTerminal = propertyItem.Action == NIFieldAccessPolicies.Get
                ? outputTerminals[1]
                : inputTerminals[1];

            terminalAssociator.AssociateTerminalByIndex(propertyItem.Terminal.Index, propertyValueFanoutTerminal);

            // Wire the error terminals
            terminalAssociator.AssociateTerminalByIndex(propertyNode.ErrorOutTerminal.Index, outputTerminals.Last());
            terminalAssociator.AssociateTerminalByIndex(propertyNode.ErrorInTerminal.Index, inputTerminals.Last());
        }
        else
        {
            return DecompositionTransformResult.DidNotDecompose;
        }

        return DecompositionTransformResult.Decomposed;
    }

    /// <summary>
    /// Resolves the accessor by qualified name. If no signature is found, a placeholder call is
    /// built so the diagram still has a node to wire.
    /// </summary>
    private static async Task<MethodCall> CreateAccessorMethodCallAsync(Diagram diagram, QualifiedName accessorName, PropertyItemTerminalWrapper propertyItem)
    {
        // FirstOrDefault keeps only the first resolved match.
        var typeDef = (await diagram.ResolveDependencyAsync(accessorName)).FirstOrDefault();

        if (typeDef.Signature.IsUnset())
        {
            // if we could not resolve the accessor then emit a placholder method call
            var placeHolderName = typeDef.Name.IsEmpty
                ? new CompilableEnvoyName(accessorName, CompilableDefinitionName.NoComponent)
                : typeDef.Name;
            return CreatePlaceholderMethodCall(diagram, placeHolderName.AsCompilableDefinitionName, propertyItem);
        }

        MethodCall create = MethodCall.Create(
            diagram,
            typeDef.Signature,
            typeDef.Name.AsCompilableDefinitionName);
        return create;
    }

    /// <summary>
    /// Builds a call whose type is fabricated from the instance type, the terminal's value type and
    /// the access action, so terminal count and order match a real accessor.
    /// </summary>
    private static MethodCall CreatePlaceholderMethodCall(Diagram diagram, CompilableDefinitionName name, PropertyItemTerminalWrapper propertyItem)
    {
        var classType = propertyItem.Owner.InstanceDataType;

        var tempValue = propertyItem.Terminal.DataType;

        var fabricatedType = name.CreatePlaceholderMethodTypeForPropertyAccess(classType, tempValue, propertyItem.Action);
        var call = MethodCall.Create(diagram, fabricatedType, name);
        return call;
    }

    private static void VerifyMethodCallMatchesClassType(ValriTor classType, Terminal classTerminal)
    {
        if (!classType.EqualsWithoutModifiers(classTerminal.DataType))
        {
            var methodCall = (MethodCall)classTerminal.ParentNode;
            throw new ObsoleteCompileSignatureException(
                classTerminal.DfirRoot.CompileSpecification,
                new CompileSpecification(methodCall.TargetName, methodCall.MethodName.BuildSpec));
        }
    }

    /// <summary>
    /// Terminals whose identifier parses as a side index sort by that index; the rest fall back to
    /// their plain terminal index.
    /// </summary>
    private static IReadOnlyList<Terminal> OrderTerminalsBySideIndex(
        EnumerableView<Terminal> terminalsToOrder)
    {
        static int SideIndexProjection(Terminal t) => SideIndex.TryParseSideIndex(t.Identifier, out var sideIndex)
            ? sideIndex.Index
            : t.Index;
        return terminalsToOrder.OrderBy(SideIndexProjection).ToList();
    }

    /// <summary>
    /// Add a variant config preserve type style node and return the PRVT.
    /// </summary>
    /// <param name="outputTerminal">Output terminal to wire to the input terminal.</param>
    /// <param name="targetType">Type to use for config action.</param>
    /// <returns>Returns newly created PreserveRunTimeClassPrimitive.</returns>
    private static PreserveRunTimeClassPrimitive InsertPreserveRuntimeTypeAfterOutput(Terminal outputTerminal, ValriTor targetType)
    {
        // The constant supplies only the target type, through a default value, and the preserve
        // node takes its run-time type from it. Both wires reuse the source model ids of the
        // original output.
        var diagram = outputTerminal.ParentDiagram;
        var sourceIds = outputTerminal.SourceModelIds;
        var constVi = Constant.Create(diagram,
            targetType.CreateDefaultValue(),
            targetType);
        var preserve = PreserveRunTimeClassPrimitive.Create(diagram);

        outputTerminal.WireTogether(preserve.ObjectInTerminal, sourceIds);
        constVi.OutputTerminal.WireTogether(preserve.TypeTerminal, sourceIds);

        return preserve;
    }
}
