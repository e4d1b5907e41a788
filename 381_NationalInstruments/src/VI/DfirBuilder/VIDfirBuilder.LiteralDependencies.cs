/*
 * Converts VI source-model nodes into DFIR nodes as part of the VIDfirBuilder visitor. Each Visit
 * method either creates a DFIR node on _currentDiagram or looks one up in _map, records the
 * pairing with MapNode, copies configuration flags, and then pairs source terminals with DFIR
 * terminals through MapTerminalAndType or StandardMapTerminalsAndTypes. Literals take the longest
 * path. Their nested literal models are walked for type-definition and IO-name dependencies, which
 * become the SignatureDependency list given to Constant.Create. IO-name resources also register a
 * ReserveDependency on GraphRoot and collect messages that are attached to the constant after it
 * is mapped. Tunnel and loop visitors reuse DFIR nodes already present in _map, so those nodes
 * must be mapped before these methods run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Collections;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.TypeDefinitions.Compiler;

namespace NationalInstruments.VI.DfirBuilder
{
   /// <summary>
   /// Moc to DFIR Converter for VIs
   /// </summary>
   public partial class VIDfirBuilder : IVirtualInstrumentVisitor, IMapPluginNodeTerminalAssociators
   {
      /// <inheritdoc />
      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      public void VisitUnbundleBundleWritePoser(NationalInstruments.VI.SourceModel.UnbundleBundleWritePoser unbundleBundleWritePoser)
      {
         // The cast requires the current diagram's parent structure to be an in-place element
         // structure, or it throws InvalidCastException. Creating the read poser also yields its
         // paired write poser, so this one call produces both DFIR nodes.
         var readPoser = ((NationalInstruments.Dfir.InPlaceElementStructure)_currentDiagram.ParentStructure).CreateUnbundleBundleReadPoser(unbundleBundleWritePoser.ReadPoser.Instance);
         var writePoser = readPoser.WritePoser;
         // Each property item is added to both posers with the same translated type and property,
         // in semantic order. Item i of the write poser and item i of the read poser therefore
         // refer to the same field.
         foreach (var propertyItemTerminal in unbundleBundleWritePoser.PropertyItemTerminalsInSemanticOrder)
         {
            var propertyItem = propertyItemTerminal.Property.OrInvalidProperty();
            writePoser.AddPropertyItem(NIFieldAccessPolicies.Write, TranslateDataType(propertyItemTerminal.DataType), propertyItem);
            readPoser.AddPropertyItem(NIFieldAccessPolicies.Read, TranslateDataType(propertyItemTerminal.DataType), propertyItem);
         }

         // Both source posers are mapped to their DFIR counterparts before any terminals are
         // mapped.
         MapNode(unbundleBundleWritePoser, writePoser);
         MapNode(unbundleBundleWritePoser.ReadPoser, readPoser);

         // Need to map the instance outer terminals
         MapTerminalAndType(unbundleBundleWritePoser.PairedWritePoserOuterTunnel.Terminals.First(), writePoser.InstanceOutTerminal);
         // The write poser's outer tunnel receives the instance out of the write poser, and the
         // read poser's outer tunnel feeds the instance into the read poser. First() throws if
         // either tunnel has no terminals.
         MapTerminalAndType(unbundleBundleWritePoser.ReadPoser.PairedReadPoserOuterTunnel.Terminals.First(), readPoser.InstanceInTerminal);

         // The DFIR write poser's first terminal is skipped, so terminals pair by position with an
         // offset of one. The topmost visual terminal pairs with Terminals[1], the next with
         // Terminals[2], and so on.
         foreach (var pair in unbundleBundleWritePoser.TerminalsInVerticalVisualOrder().Zip(writePoser.Terminals.Skip(1)))
         {
            var visualTerminal = pair.Key;
            var dfirNodeTerminal = pair.Value;
            MapTerminalAndType(visualTerminal, dfirNodeTerminal);
         }

         // The read poser is paired the same way: visual terminal k in vertical order goes to DFIR
         // terminal k+1.
         foreach (var pair in unbundleBundleWritePoser.ReadPoser.TerminalsInVerticalVisualOrder().Zip(readPoser.Terminals.Skip(1)))
         {
            var visualTerminal = pair.Key;
            var dfirNodeTerminal = pair.Value;
            MapTerminalAndType(visualTerminal, dfirNodeTerminal);
         }
      }

      /// <inheritdoc />
      [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "0", Justification = "Light weight node built with node its peer.")]
      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      public void VisitUnbundleBundleReadPoserOuterTunnel(UnbundleBundleReadPoserOuterTunnel unbundleBundleReadPoserOuterTunnel)
      {
      }

      /// <inheritdoc />
      [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "0")]
      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      public void VisitUnbundleBundleWritePoserOuterTunnel(UnbundleBundleWritePoserOuterTunnel unbundleBundleWritePoserOuterTunnel)
      {
      }

      /// <inheritdoc />
      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      public void VisitInPlaceTunnel(InPlaceTunnel inPlaceTunnel)
      {
         // The tunnel's DFIR node is looked up rather than created, so it must already be in _map.
         // Only outer terminal 0 and inner terminal (0, 0) are mapped, taken from the primary
         // outer terminal and the first primary inner terminal.
         var tunnel = (NationalInstruments.Dfir.Tunnel)_map.GetDfirNode(inPlaceTunnel);
         MapTerminalAndType(inPlaceTunnel.PrimaryOuterTerminal, tunnel.GetOuterTerminal(0));
         MapTerminalAndType(inPlaceTunnel.PrimaryInnerTerminals.First(), tunnel.GetInnerTerminal(0, 0));
      }

      /// <inheritdoc />
      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      public virtual void VisitInRangeAndCoerce(InRangeAndCoerce inRangeAndCoerce)
      {
         // The node is mapped first, then configured, then its terminals are mapped in the
         // standard order.
         var dfirNode = InRangeAndCoercePrimitive.Create(_currentDiagram);
         MapNode(inRangeAndCoerce, dfirNode);

         // CompareAggregates is true only for ComparisonMode.CompareAggregates; every other mode
         // yields false.
         dfirNode.CompareAggregates = inRangeAndCoerce.ComparisonMode == ComparisonMode.CompareAggregates;
         dfirNode.IncludeHigh = inRangeAndCoerce.IncludeHighLimit;
         dfirNode.IncludeLow = inRangeAndCoerce.IncludeLowLimit;

         StandardMapTerminalsAndTypes(inRangeAndCoerce, dfirNode);
      }

      /// <inheritdoc />
      public void VisitArrayToCluster(ArrayToCluster arrayToCluster)
      {
         var dfirNode = ArrayToClusterPrimitive.Create(_currentDiagram);
         MapNode(arrayToCluster, dfirNode);

         // The DFIR node's Size comes straight from the number of cluster elements set on the
         // source node.
         dfirNode.Size = arrayToCluster.NumberOfClusterElements;

         StandardMapTerminalsAndTypes(arrayToCluster, dfirNode);
      }

      /// <inheritdoc />
      public void VisitWriteToTextFile(WriteToTextFile writeToTextFile)
      {
         var dfirNode = WriteToTextFilePrimitive.Create(_currentDiagram);
         MapNode(writeToTextFile, dfirNode);

         // Only ConvertEndOfLine is copied; every other detail of this node is carried by its
         // terminals.
         dfirNode.ConvertEndOfLine = writeToTextFile.ConvertEndOfLine;

         StandardMapTerminalsAndTypes(writeToTextFile, dfirNode);
      }

      /// <inheritdoc />
      public void VisitReadFromTextFile(ReadFromTextFile readFromTextFile)
      {
         var dfirNode = ReadFromTextFilePrimitive.Create(_currentDiagram);
         MapNode(readFromTextFile, dfirNode);

         // Both read options are copied before the terminals are mapped.
         dfirNode.ReadLines = readFromTextFile.ReadLines;
         dfirNode.ConvertEndOfLine = readFromTextFile.ConvertEndOfLine;

         StandardMapTerminalsAndTypes(readFromTextFile, dfirNode);
      }

      /// <inheritdoc />
      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      public virtual void VisitInsertIntoArray(InsertIntoArray insertIntoArray)
      {
         // Rank and VerticalChunkCount fix how many index and element terminals the DFIR node
         // gets, and the two loops below rely on those counts. For example, with rank 2 and 3
         // chunks, index terminals 0 and 1 and element terminals 0 through 2 are mapped.
         var dfirNode = InsertIntoArrayNode.Create(_currentDiagram, insertIntoArray.Rank, insertIntoArray.VerticalChunkCount);
         dfirNode.NumberOfDimensions = insertIntoArray.Rank;
         MapNode(insertIntoArray, dfirNode);
         
         // The array input and output are mapped before the per-dimension and per-chunk terminals.
         MapTerminalAndType(insertIntoArray.GetInputArrayTerminal(), dfirNode.ArrayInTerminal);
         MapTerminalAndType(insertIntoArray.GetOutputArrayTerminal(), dfirNode.ArrayOutTerminal);
         for (var i = 0; i < insertIntoArray.Rank; ++i)
         {
            MapTerminalAndType(insertIntoArray.GetIndexTerminal(i), dfirNode.GetIndexTerminal(i));
         }

         for (var i = 0; i < insertIntoArray.VerticalChunkCount; ++i)
         {
            MapTerminalAndType(insertIntoArray.GetElementTerminal(i), dfirNode.GetElementTerminal(i));
         }
      }

      /// <inheritdoc />
      public void VisitInterleaveArray(InterleaveArray interleaveArray)
      {
         // One input array terminal is created per vertical chunk. Source input i is paired with
         // DFIR input i, and the single output is paired separately.
         var dfirNode = InterleaveArrayNode.Create(_currentDiagram, interleaveArray.VerticalChunkCount);
         MapNode(interleaveArray, dfirNode);

         MapTerminalAndType(interleaveArray.GetOutputArrayTerminal(), dfirNode.ArrayOutTerminal);
         for (var i = 0; i < interleaveArray.VerticalChunkCount; i++)
         {
            MapTerminalAndType(interleaveArray.GetInputArrayTerminal(i), dfirNode.GetInputTerminal(i));
         }
      }

      /// <inheritdoc />
      public virtual void VisitIsEqual(IsEqual isEqual)
      {
         // A node that implements IDfirBuilderNodeProvider is built entirely by VisitPluginNode,
         // and none of the primitive setup below runs. Among the comparison visitors here, only
         // the equal and not-equal ones take this route.
         if (isEqual is IDfirBuilderNodeProvider)
         {
            VisitPluginNode(isEqual);
            return;
         }
         
         var dfirNode = IsEqualPrimitive.Create(_currentDiagram);
         MapNode(isEqual, dfirNode);

         // CompareAggregates is true only in ComparisonMode.CompareAggregates.
         dfirNode.CompareAggregates = isEqual.ComparisonMode == ComparisonMode.CompareAggregates;

         StandardMapTerminalsAndTypes(isEqual, dfirNode);
      }

      /// <inheritdoc />
      public virtual void VisitIsGreater(IsGreater isGreater)
      {
         // Follows the same pattern as VisitIsEqual but without the plugin check.
         var dfirNode = IsGreaterPrimitive.Create(_currentDiagram);
         MapNode(isGreater, dfirNode);

         dfirNode.CompareAggregates = isGreater.ComparisonMode == ComparisonMode.CompareAggregates;

         StandardMapTerminalsAndTypes(isGreater, dfirNode);
      }

      /// <inheritdoc />
      public virtual void VisitIsGreaterOrEqual(IsGreaterOrEqual isGreaterOrEqual)
      {
         // Follows the same create, map, configure and map-terminals pattern as the other
         // comparison visitors.
         var dfirNode = IsGreaterOrEqualPrimitive.Create(_currentDiagram);
         MapNode(isGreaterOrEqual, dfirNode);

         dfirNode.CompareAggregates = isGreaterOrEqual.ComparisonMode == ComparisonMode.CompareAggregates;

         StandardMapTerminalsAndTypes(isGreaterOrEqual, dfirNode);
      }

      /// <inheritdoc />
      public virtual void VisitIsLess(IsLess isLess)
      {
         // Follows the same pattern as the other comparison visitors.
         var dfirNode = IsLessPrimitive.Create(_currentDiagram);
         MapNode(isLess, dfirNode);

         dfirNode.CompareAggregates = isLess.ComparisonMode == ComparisonMode.CompareAggregates;

         StandardMapTerminalsAndTypes(isLess, dfirNode);
      }

      /// <inheritdoc />
      public virtual void VisitIsLessOrEqual(IsLessOrEqual isLessOrEqual)
      {
         // Follows the same pattern as the other comparison visitors.
         var dfirNode = IsLessOrEqualPrimitive.Create(_currentDiagram);
         MapNode(isLessOrEqual, dfirNode);

         dfirNode.CompareAggregates = isLessOrEqual.ComparisonMode == ComparisonMode.CompareAggregates;

         StandardMapTerminalsAndTypes(isLessOrEqual, dfirNode);
      }

      /// <inheritdoc />
      public virtual void VisitIsNotEqual(IsNotEqual isNotEqual)
      {
         // Plugin-provided not-equal nodes are delegated to VisitPluginNode and return early.
         if (isNotEqual is IDfirBuilderNodeProvider)
         {
            VisitPluginNode(isNotEqual);
            return;
         }
         
         var dfirNode = IsNotEqualPrimitive.Create(_currentDiagram);
         MapNode(isNotEqual, dfirNode);

         dfirNode.CompareAggregates = isNotEqual.ComparisonMode == ComparisonMode.CompareAggregates;

         StandardMapTerminalsAndTypes(isNotEqual, dfirNode);
      }

      /// <inheritdoc />
      [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "0")]
      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      public void VisitLeftShiftRegister(LeftShiftRegister leftRegister)
      {
      }

      /// <summary>
      /// Walks the literal's model and every nested Literal component depth-first with an explicit
      /// stack. Each model that is an IQualifiedSource contributes its dependencies of type
      /// TDependency. Components that are not Literal are not descended into. The HashSet drops
      /// repeats when several components report the same dependency, and its enumeration order is
      /// not meaningful to callers.
      /// </summary>
      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
      private IEnumerable<TDependency> GetDependenciesFromLiteral<TDependency>(ILiteralModel literal) where TDependency : IQualifiedDependency
      {
         var dependenciesCollected = new HashSet<TDependency>();
         var stackOfModels = new Stack<Literal>();
         stackOfModels.Push(literal.LiteralModel);
         while (stackOfModels.Count != 0)
         {
            var model = stackOfModels.Pop();
            // Only models that are qualified sources carry dependencies; other models are still
            // walked for their children.
            if (model is IQualifiedSource qualifiedSource)
               dependenciesCollected.AddRange(qualifiedSource.Dependencies.OfType<TDependency>(qualifiedSource));

            foreach (var component in model.Components.OfType<Literal>())
            {
               stackOfModels.Push(component);
            }
         }

         return dependenciesCollected;
      }

      /// <inheritdoc />
      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Complexity is acceptable")]
      public virtual void VisitLiteral(ILiteralModel literal)
      {
         // Create the list of signature dependencies
         var signatureDependencies = CreateTypeDefinitionSignatureDependencies(literal);

         // Add SignatureDependencies in the list that are used for resources, static IO names for instance
         // Those SignatureDependencies are not related to the Launch Status of the Constant
         // They need to be added separately
         var ioNameConstantSignatureDependenciesAndErrors = CreateIONameConstantSignatureDependencies(literal);
         // IO-name signature dependencies are appended after the type-definition ones. Their
         // launch status is separate from the constant's own type definitions.
         signatureDependencies.AddRange(ioNameConstantSignatureDependenciesAndErrors.SignatureDependencies);

         // The DFIR constant takes the literal's data, its data type and the combined dependency
         // list.
         var dfirConstant = Constant.Create(_currentDiagram, literal.Data, literal.DataType, signatureDependencies);
         MapNode(literal.LiteralModel, dfirConstant);
         
         // Messages are attached after MapNode so they land on a constant that is already mapped.
         // IO-name errors are set first, then type-definition rejection messages.
         AddIoNameConstantSignatureErrorsIfNeeded(literal, ioNameConstantSignatureDependenciesAndErrors, dfirConstant);
         AddLiteralRejectingTypeUpdateErrorsIfNeeded(literal, dfirConstant);
         
         MapTerminalAndType(literal.OutputTerminal, dfirConstant.OutputTerminal);
      }

      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      private static void AddIoNameConstantSignatureErrorsIfNeeded(ILiteralModel literal, SignatureDependenciesAndErrors ioNameConstantSignatureDependenciesAndErrors, Constant dfirConstant)
      {
         // Each collected IO-name error becomes a message on the constant. One resource can
         // contribute both an incompatibility error and an ambiguity error.
         foreach (var error in ioNameConstantSignatureDependenciesAndErrors.Errors)
         {
            dfirConstant.SetDfirMessage(error);
         }
      }

      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Readability is better in one method.")]
      private static void AddLiteralRejectingTypeUpdateErrorsIfNeeded(ILiteralModel literal, Constant dfirConstant)
      {
         // Rejection flags are ORed across the literal and all its descendants, so a flag set on
         // any nested literal is enough to trigger its message.
         var reasonForRejection = TypeDefinitionRejectionReasons.None;
         foreach (var descendantLiteral in literal.LiteralModel.GetSelfAndDescendantsBreadthFirst().OfType<Literal>())
            reasonForRejection |= descendantLiteral.GetTypeDefinitionUpdateRejectionReasons();

         // This message is independent of the two below. For example, flags {multiple contexts,
         // invalid definition, cannot coerce} produce two messages: this one and the
         // invalid-definition one.
         if (reasonForRejection.FlagIsSet(TypeDefinitionRejectionReasons.CannotUpdateConstantBecauseTypeResolvedInMultipleContexts))
            dfirConstant.SetDfirMessage(TypeDefinitionUserMessages.TypeDefinitionUpdateRejectedByLiteralToPreserveValues);
         // An invalid type definition takes precedence, and the cannot-coerce message appears only
         // when the invalid flag is clear.
         if (reasonForRejection.FlagIsSet(TypeDefinitionRejectionReasons.InvalidTypeDefinition))
            dfirConstant.SetDfirMessage(TypeDefinitionUserMessages.CreateTypeDefinitionUpdateRejectedByLiteralBecauseNotResolvedInAllContexts());
         else if (reasonForRejection.FlagIsSet(TypeDefinitionRejectionReasons.CannotCoerceToGetTypeInAllContexts))
            dfirConstant.SetDfirMessage(TypeDefinitionUserMessages.CreateTypeDefinitionUpdateRejectedByLiteralBecauseNotResolvedToSameTypeInAllContexts());
      }

      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      private List<SignatureDependency> CreateTypeDefinitionSignatureDependencies(ILiteralModel literal)
      {
         // Control-definition dependencies are skipped. Every other dependency must have a
         // selected target envoy and a set signature to become a signature dependency named by
         // that envoy. The first one that fails discards everything collected so far and falls
         // back to the dependencies derived from the literal's data type.
         var signatureDependencies = new List<SignatureDependency>();
         foreach (var dependency in GetDependenciesFromLiteral<TypeDefinitionDependency>(literal))
         {
            if (dependency.IsControlDefinitionDependency)
               continue;
            var typeDefinitionSignature = GetSignatureFromDependency(dependency);
            // Both conditions must hold; a missing envoy or an unset signature sends the whole
            // result to the type-based fallback.
            if (dependency.SelectedTargetEnvoy != null && !typeDefinitionSignature.IsUnset())
            {
               signatureDependencies.Add(SignatureDependencyHelper.CreateSignatureDependencyForType(
                  typeDefinitionSignature,
                  dependency.SelectedTargetEnvoy.CreateExtendedQualifiedName(), GraphRoot));
            }
            else
            {
               // Clearing the list makes the result independent of which dependencies happened to
               // come before the failing one in the unordered set.
               signatureDependencies.Clear();
               // When the literal is not an Element, null is passed as the second argument.
               signatureDependencies.AddRange(GetDependenciesFromType(literal.DataType, literal as Element));
               break;
            }
         }
         return signatureDependencies;
      }

      private SignatureDependenciesAndErrors CreateIONameConstantSignatureDependencies(ILiteralModel literal)
      {
         // Both lists stay null until something is added, so with no qualifying name dependencies
         // null lists are passed to SignatureDependenciesAndErrors.
         List<SignatureDependency> signatureDependencies = null;
         List<DfirMessage> errors = null;

         // Find all the dependencies related to IONameConstant
         var nameDependencies = GetDependenciesFromLiteral<INameControlDependency>(literal).Cast<Dependency>();

         // For each name dependency, the signature and qualified name are computed, a signature
         // dependency and its reserve dependency are created, and then compatibility and ambiguity
         // are checked.
         foreach (var dependency in nameDependencies)
         {
            // Ignore the current dependency if it should not generate a SignatureDependency
            if (dependency is INameControlDependencyDisableSignatureDependencyCreation)
               continue;

            // The dependency's source must be an IONameConstant, or the cast throws
            // InvalidCastException.
            var source = (IONameConstant)dependency.Source;

            var signature = GetSignatureForIONameConstantDependency(dependency, source);
            var extendedQualifiedName = CreateExtendedQualifiedNameForIONameConstantDependency(dependency, source);

            var signatureDependency = SignatureDependencyHelper.CreateSignatureDependencyForType(signature, extendedQualifiedName, GraphRoot);
            AddReserveDependencyForIONameConstantResource(signatureDependency, source);

            AddToLazilyAllocatedList(ref signatureDependencies, signatureDependency);
            AddErrorIfIONameConstantIsNotCompatibleWithSignature(source, signatureDependency, ref errors);
            AddErrorIfIONameConstantIsAmbiguous(dependency, ref errors);
         }

         return new SignatureDependenciesAndErrors(signatureDependencies, errors);
      }

      private static void AddErrorIfIONameConstantIsAmbiguous(Dependency dependency, ref List<DfirMessage> errors)
      {
         // A dependency with zero or one qualified target is not ambiguous. Two or more targets
         // add one error carrying the target name as an attribute.
         if (dependency.QualifiedTargets.HasMoreThan(1))
         {
            var dfirMessage = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.DfirBuild, NationalInstruments.VI.Dfir.VIUserMessage.AmbiguousResourceSelected);
            dfirMessage.AddAttribute(NationalInstruments.VI.Dfir.VIDfirMessageAttributeKeys.AmbiguousResource, dependency.TargetName.ToString());
            AddToLazilyAllocatedList(ref errors, dfirMessage);
         }
      }

      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      private ValriTor GetSignatureForIONameConstantDependency(Dependency dependency, IONameConstant source)
      {
         // If the dependency yields no signature, the constant's own data type is used, and if
         // there is no source the result is Unset.
         var signature = GetSignatureFromDependency(dependency);
         if (signature.IsUnset())
         {
            signature = source?.DataType ?? ValriTor.Unset;
         }

         return signature;
      }

      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      private ExtendedQualifiedName CreateExtendedQualifiedNameForIONameConstantDependency(Dependency dependency, IONameConstant source)
      {
         ExtendedQualifiedName extendedQualifiedName;
         // A selected envoy supplies the full name directly. Without one, the name is assembled
         // from the constant's target scope and the dependency's target name.
         if (dependency.SelectedTargetEnvoy != null)
         {
            extendedQualifiedName = dependency.SelectedTargetEnvoy.CreateExtendedQualifiedName();
         }
         else
         {
            // SignatureDependency cannot be created if we don't have an envoy for the name dependency.
            // That will cause a VI Always Suspends issue, but wrong static resource name is the actual problem here.
            extendedQualifiedName = CreateExtendedQualifiedNameForMissingIONameConstantDependency(source, dependency);
         }
         return extendedQualifiedName;
      }

      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      private ExtendedQualifiedName CreateExtendedQualifiedNameForMissingIONameConstantDependency(IONameConstant source, Dependency dependency)
      {
         // Get the target scope for the IO Name Constant
         var scope = source.GetOwningTargetScope().Scope.MakeAbsoluteQualifiedName();

         // The absolute owning target scope is joined with the dependency's target name. The
         // component, content id and string parts are filled with their empty values.
         return ExtendedQualifiedName.CreateName(
            QualifiedName.Join(scope, dependency.TargetName),
            ExtendedQualifiedName.NoComponent,
            string.Empty, ContentId.EmptyId, string.Empty);
      }

      /// <summary>
      /// Add a ReserveDependency to the DfirRoot so typedefpathref can be properly copied on the constant
      /// </summary>
      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      private void AddReserveDependencyForIONameConstantResource(SignatureDependency signatureDependency, IONameConstant source)
      {
         // Create the type from the signature
         var methodType = CreateMethodTypeForIONameConstantDependency(signatureDependency);

         // Get the runtime name of signatureDependency
         var runtimeName = CreateRuntimeNameForIONameConstantDependency(signatureDependency, source);

         // Add the new ReserveDependency
         ReserveDependency.AddToDfirRoot(GraphRoot, new ReserveDependency(signatureDependency, methodType, runtimeName));
      }

      /// <summary>
      /// Builds a static function type whose name is the encoded signature-dependency name; no
      /// parameters or return values are defined on it.
      /// </summary>
      private ValriTor CreateMethodTypeForIONameConstantDependency(SignatureDependency signatureDependency)
      {
         // Encode the name so that we can find its type
         var methodName = signatureDependency.Name.GetFunctionNameEncoding();

         // Create the method's signature
         var methodBuilder = PFTypes.Factory.DefineFunction(methodName);
         // The function type is marked static before CreateType is called.
         methodBuilder.IsStatic = true;
         return methodBuilder.CreateType();
      }

      /// <summary>
      /// Unlike the missing-name path, which uses the owning target scope, this path resolves the
      /// editor name against the owning true target scope before converting it to the runtime
      /// string.
      /// </summary>
      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      private string CreateRuntimeNameForIONameConstantDependency(SignatureDependency signatureDependency, IONameConstant source)
      {
         // Get the scope where edited name is declared
         var trueTargetScope = source.GetOwningTrueTargetScope().Scope.MakeAbsoluteQualifiedName();

         // Convert name from edited to runtime
         var editorName = signatureDependency.Name.EditorNameToRuntimeName(trueTargetScope);

         // Convert dfir internal name to string format typically used in MBF
         return editorName.DfirRootNameToRuntimeString();
      }

      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      private void AddErrorIfIONameConstantIsNotCompatibleWithSignature(IONameConstant source, SignatureDependency dependency, ref List<DfirMessage> errors)
      {
         // The resource type is read back from the signature dependency that was created for this
         // constant.
         var resourceDataType = dependency.Signature;
         if (!IsConstantCompatibleWithResourceSignature(source, resourceDataType))
         {
            // Data type of the Constant is not compatible with the type of the resource/input.
            var dfirMessage = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.DfirBuild, NationalInstruments.VI.Dfir.VIUserMessage.IONameConstantDataTypeNotCompatibleWithSelectedResource);
            AddToLazilyAllocatedList(ref errors, dfirMessage);
         }
      }

      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      private bool IsConstantCompatibleWithResourceSignature(IONameConstant constant, ValriTor signature)
      {
         // The graph's target compiler must implement ISemanticAnalysisTargetInfo, or this cast
         // throws.
         var targetInfo = (ISemanticAnalysisTargetInfo)GraphRoot.TargetCompiler;
         var comparisonResult = targetInfo.CompareTypesForCopy(signature, constant.DataType);
         // Only identical types or a lossy widen to a supertype count as copy-compatible; every
         // other comparison result is incompatible.
         var copyCompatible = comparisonResult == CopyCompareResult.IdenticalTypesCopyable || comparisonResult == CopyCompareResult.SupertypeWillResultInLossyWiden;
         // A second attempt is made only when the first fails, the constant's type is a typedef,
         // and the result was TypedefsOfDifferentTypesNoCopy. In that case the typedef's
         // underlying type is compared against the signature with the same acceptance rule.
         if (copyCompatible == false && constant.DataType.IsTypedef() && comparisonResult == CopyCompareResult.TypedefsOfDifferentTypesNoCopy)
         {
            comparisonResult = targetInfo.CompareTypesForCopy(signature, constant.DataType.GetUnderlyingType());
            copyCompatible = comparisonResult == CopyCompareResult.IdenticalTypesCopyable || comparisonResult == CopyCompareResult.SupertypeWillResultInLossyWiden;
         }
         return copyCompatible;
      }

      /// <summary>
      /// Allocates the list on the first add and leaves it null when nothing is added, so callers
      /// can receive null rather than an empty list.
      /// </summary>
      private static void AddToLazilyAllocatedList<T>(ref List<T> list, T element)
      {
         if (list == null)
            list = new List<T>();
         list.Add(element);
      }

      /// <inheritdoc />
      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Checkpoint, should be instance method.")]
      public void VisitLoop(NationalInstruments.VI.SourceModel.Loop loop)
      {
         // Every call throws NotSupportedException, so no source-model Loop is converted through
         // this method.
         throw new NotSupportedException();
      }

      /// <inheritdoc />
      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      public void VisitLoopCondition(NationalInstruments.VI.SourceModel.LoopCondition loopCondition)
      {
         // The loop condition reuses the LoopCondition of the DFIR loop already mapped for the
         // owning loop. That mapped node must be a DFIR Loop, and the condition's first input
         // terminal is paired with its terminal 0.
         var loopNode = ((NationalInstruments.Dfir.Loop)_map.GetDfirNode(loopCondition.Loop)).LoopCondition;
         MapNode(loopCondition, loopNode);
         MapTerminalAndType(loopCondition.InputTerminals.First(), loopNode.Terminals[0]);
      }

      /// <inheritdoc />
      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      public void VisitLoopCount(LoopCount loopCount)
      {
         // The loop count reuses the LoopMax of the DFIR ForLoop mapped for the owner, pairing
         // outer terminal 0 and inner terminal (0, 0) as in VisitInPlaceTunnel.
         var loopNode = ((NationalInstruments.Dfir.ForLoop)_map.GetDfirNode(loopCount.Owner)).LoopMax;
         MapNode(loopCount, loopNode);
         MapTerminalAndType(loopCount.PrimaryOuterTerminal, loopNode.GetOuterTerminal(0));
         MapTerminalAndType(loopCount.PrimaryInnerTerminals.First(), loopNode.GetInnerTerminal(0, 0));
      }

      /// <inheritdoc />
      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Cat3 No issue.")]
      public void VisitLoopIteration(LoopIteration loopIteration)
      {
         // The iteration terminal reuses the LoopIndex of the mapped DFIR loop, and its first
         // output terminal is paired with the index node's terminal 0.
         var loopNode = ((NationalInstruments.Dfir.Loop)_map.GetDfirNode(loopIteration.Loop)).LoopIndex;
         MapNode(loopIteration, loopNode);
         MapTerminalAndType(loopIteration.OutputTerminals.First(), loopNode.Terminals[0]);
      }
   }
}
