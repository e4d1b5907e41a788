using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    internal sealed partial class PrimitiveTypePropagation : NodeVisitor
    {
        private static readonly UnaryTypesStrategy _splitNumberPrimitiveUnaryTypesStrategy =
            new UnaryTypesStrategy(
                UnaryTypePropagation.GetArrayOrClusterAcceptorFor(
                    SplitNumberPrimitiveVerifierStrictlyIntegerGreaterThan8Bits));

        protected override void VisitInterpolate1DArrayPrimitive(Interpolate1DArrayPrimitive interpolate1DArrayPrimitive)
        {
            ForceTerminalToArray(interpolate1DArrayPrimitive.ArrayInTerminal);

            var xArrayType = interpolate1DArrayPrimitive.ArrayInTerminal.DataType;
            ValriTor xType, yType;

            // Promote the index terminal to the correct float, and demote the array to 1D.
            var index = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor,
                interpolate1DArrayPrimitive.IndexInTerminal, UnaryTypesStrategy.RealNumericScalarStrategy);
            // The element type is read before any demotion, and it picks the branch: point
            // clusters skip the numeric strategy correction.
            ValriTor arrayElementType = xArrayType.GetElementTypeUsingEphemeral();
            if (arrayElementType.IsPointCluster())
            {
                xType = TypeConversion.ArrayDemoterTo1D(interpolate1DArrayPrimitive.ArrayInTerminal.DataType);
                // The field at position 1 of the point cluster supplies the y type, so the value
                // output follows that field's type, not the x field's.
                ValriTor clusterElementType = xType.GetElementType().GetFields().ToList()[1].GetDataType();
                yType = clusterElementType;
            }
            else
            {
                xType = TypeConversion.ArrayDemoterTo1D(UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor,
                    interpolate1DArrayPrimitive.ArrayInTerminal,
                    UnaryTypesStrategy.NumericScalarNotFixedPointOrComplexWithinArrayStrategy));
                yType = xType.GetElementTypeUsingEphemeral();
            }
            // The output is the y type promoted to floating point, so integer data still yields
            // fractional interpolated values.
            ValriTor zType = TypeConversion.RecursiveConvert(yType, TypeConversion.FloatPromoter);

            interpolate1DArrayPrimitive.ArrayInTerminal.DataType = xType;
            // An integer y type cannot set the index type, because interpolation between integers
            // needs a fraction. The index therefore takes the float-promoted y type, which is also
            // used when the index is unwired.
            if (yType.IsInteger() || !interpolate1DArrayPrimitive.IndexInTerminal.IsConnected)
            {
                // We can't use the index terminal to determine its type.
                // The default specification for the type is DBL, so we use DBL.
                interpolate1DArrayPrimitive.IndexInTerminal.DataType = zType;
            }
            else
            {
                // Either the user manually wired the index terminal, or the index propagation determined
                // a type for the index terminal (via native DFIR), so use it.
                interpolate1DArrayPrimitive.IndexInTerminal.DataType = index;
            }

            interpolate1DArrayPrimitive.ValueOutTerminal.DataType = zType;
        }

        protected override void VisitSearch1DArrayPrimitive(Search1DArrayPrimitive search1DArrayPrimitive)
        {
            ForceTerminalToArray(search1DArrayPrimitive.ArrayInTerminal);

            // If only the value is wired, the array type is built from it. An array value
            // contributes its element type, so the array input is always 1D of that element.
            if (!search1DArrayPrimitive.ArrayInTerminal.IsWiredWithSourcedWire() &&
                search1DArrayPrimitive.ValueInTerminal.IsWiredWithSourcedWire())
            {
                var valueInType = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor,
                    search1DArrayPrimitive.ValueInTerminal, UnaryTypesStrategy.NonVoidScalarStrategy);
                if (valueInType.IsArray())
                {
                    valueInType = valueInType.GetElementTypeUsingEphemeral();
                }
                search1DArrayPrimitive.ArrayInTerminal.DataType = valueInType.MakeArray();
                search1DArrayPrimitive.ValueInTerminal.DataType = valueInType;
            }
            else
            {
                // Otherwise the array is demoted to 1D first, and the value input then follows the
                // corrected array's element type.
                search1DArrayPrimitive.ArrayInTerminal.DataType = TypeConversion.ArrayDemoterTo1D(
                    search1DArrayPrimitive.ArrayInTerminal.DataType);
                var inArrayType = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor,
                    search1DArrayPrimitive.ArrayInTerminal, UnaryTypesStrategy.NonVoidScalarStrategy);
                search1DArrayPrimitive.ValueInTerminal.DataType = inArrayType.GetElementTypeUsingEphemeral();
            }
            search1DArrayPrimitive.IndexInTerminal.DataType = SolvaNia.Int32;
            search1DArrayPrimitive.IndexOutTerminal.DataType = SolvaNia.Int32;
        }

        protected override void VisitSort1DArrayPrimitive(Sort1DArrayPrimitive sort1DArrayPrimitive)
        {
            var inputArrayTerminal = sort1DArrayPrimitive.InputTerminal;
            ForceTerminalToArray(inputArrayTerminal);
            var dataType = inputArrayTerminal.DataType;

            // An array holding Void has no comparable element, so the terminal goes straight to
            // its default type instead of being demoted.
            if (dataType.IsOrContainsVoid())
            {
                SetTerminalDefaultType(inputArrayTerminal, _callingVisitor.Target);
                dataType = inputArrayTerminal.DataType;
            }
            else
            {
                // We demote the 2D array and the terminals specialized as 2D arrays
                dataType = TypeConversion.ArrayDemoterTo1D(dataType);
            }

            // OwnerNode is not supplied here, because calling visitors do not guarantee visitation order
            // based on calling-graph analysis.
            if (!ArraySortVerifier(_callingVisitor.Target, dataType, null).IsValid())
            {
                SetTerminalDefaultType(inputArrayTerminal, _callingVisitor.Target);
                dataType = inputArrayTerminal.DataType;
            }

            // Both terminals end with the same 1D type, either the demoted input or the default
            // after a failed check.
            inputArrayTerminal.DataType = dataType;
            sort1DArrayPrimitive.OutputTerminal.DataType = dataType;
        }

        protected override void VisitRotate1DArrayPrimitive(Rotate1DArrayPrimitive rotate1DArrayPrimitive)
        {
            // We use a 1d array for the array1D so the 1D to node can use it.
            ForceTerminalTo1DArray(rotate1DArrayPrimitive.ArrayInTerminal);

            // The corrected type is read back from the terminal rather than from the return value,
            // so the output copies whatever the correction stored.
            UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor,
                rotate1DArrayPrimitive.ArrayInTerminal, UnaryTypesStrategy.NonVoidScalarStrategy);

            rotate1DArrayPrimitive.ArrayOutTerminal.DataType = rotate1DArrayPrimitive.ArrayInTerminal.DataType;
            rotate1DArrayPrimitive.NTerminal.DataType = SolvaNia.Int32;
        }

        protected override void VisitArrayMaxAndMinPrimitive(ArrayMaxAndMinPrimitive arrayMaxAndMinPrimitive)
        {
            ForceTerminalToArray(arrayMaxAndMinPrimitive.ArrayInTerminal);

            // Comparable and not boolean for min/max should always be ok because the numeric and enums/rings are all comparable and not boolean.
            var inArrayType = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor,
                arrayMaxAndMinPrimitive.ArrayInTerminal, UnaryTypesStrategy.ComparableTypeNotBooleanWithinArrayStrategy);

            arrayMaxAndMinPrimitive.MaxValueTerminal.DataType = inArrayType.GetElementTypeUsingEphemeral();
            arrayMaxAndMinPrimitive.MinValueTerminal.DataType = inArrayType.GetElementTypeUsingEphemeral();

            // Only multidimensional inputs get 1D Int32 arrays for the index outputs and size
            // inference. A 1D input gets scalar Int32 indices.
            if (inArrayType.IsArray() && inArrayType.GetRank() > 1)
            {
                var indexInt32Array1d = SolvaNia.Int32Array1D;
                arrayMaxAndMinPrimitive.MaxIndexTerminal.DataType = indexInt32Array1d;
                arrayMaxAndMinPrimitive.MinIndexTerminal.DataType = indexInt32Array1d;
                ArraySizeInferenceHelper.InferSizeAndFinalizeType(arrayMaxAndMinPrimitive,
                    _callingVisitor.MaximumInferredFixedSizeArraySize);
            }
            else
            {
                arrayMaxAndMinPrimitive.MaxIndexTerminal.DataType = SolvaNia.Int32;
                arrayMaxAndMinPrimitive.MinIndexTerminal.DataType = SolvaNia.Int32;
            }
        }

        protected override void VisitTranspose2DArrayPrimitive(
            Transpose2DArrayPrimitive transpose2DArrayPrimitive)
        {
            var inputTerminal = transpose2DArrayPrimitive.InputTerminal;
            ForceTerminalToArray(inputTerminal);

            if (inputTerminal.DataType.GetRank() != 2)
            {
                // The element type is kept while the rank changes. For example, a 1D Double array
                // becomes a 2D Double array.
                inputTerminal.DataType = inputTerminal.DataType.GetElementTypeUsingEphemeral().MakeArray(2);
            }

            UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, inputTerminal,
                UnaryTypesStrategy.NonVoidScalarStrategy);

            // The output copies the corrected input type, and size inference then runs on the node
            // with its terminal constraints.
            transpose2DArrayPrimitive.OutputTerminal.DataType = inputTerminal.DataType;

            ArraySizeInferenceHelper.InferSizeAndFinalizeType(transpose2DArrayPrimitive,
                _callingVisitor.MaximumInferredFixedSizeArraySize,
                _callingVisitor.CallingSemanticAnalyzer.TerminalConstraintProvider);
        }

        protected override void VisitThreshold1DArrayPrimitive(Threshold1DArrayPrimitive threshold1DArrayPrimitive)
        {
            ForceTerminalToArray(threshold1DArrayPrimitive.ArrayInTerminal);

            ValriTor xType, yType, zType;

            // Point-cluster arrays fix the threshold value and the index output to Double. Other
            // arrays take these types from the promoted element type.
            if (threshold1DArrayPrimitive.ArrayInTerminal.DataType.GetElementTypeUsingEphemeral().IsPointCluster())
            {
                xType = TypeConversion.ArrayDemoterTo1D(threshold1DArrayPrimitive.ArrayInTerminal.DataType);
                yType = SolvaNia.Double;
                zType = SolvaNia.Double;
            }
            else
            {
                var xArrayType = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor,
                    threshold1DArrayPrimitive.ArrayInTerminal,
                    UnaryTypesStrategy.NumericScalarNotFixedPointWithinArrayStrategy);

                xType = TypeConversion.ArrayDemoterTo1D(xArrayType);
                // Float promotion runs after 1D demotion, so the index output and the value input
                // become the floating element type of the array.
                xType = TypeConversion.RecursiveConvert(xType, TypeConversion.FloatPromoter);
                zType = xType.GetElementTypeUsingEphemeral();

                // This correction runs for its side effect on the value terminal. Its type is then
                // replaced with the element type of the array.
                UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor,
                    threshold1DArrayPrimitive.ValueInTerminal, UnaryTypesStrategy.RealNumericScalarStrategy);
                yType = zType;
            }

            threshold1DArrayPrimitive.ArrayInTerminal.DataType = xType;
            threshold1DArrayPrimitive.ValueInTerminal.DataType = yType;
            threshold1DArrayPrimitive.IndexInTerminal.DataType = SolvaNia.Int32;
            threshold1DArrayPrimitive.IndexOutTerminal.DataType = zType;
        }

        // Sets the data type of the terminal as a 1D array. This checks that it is an array first.
        private void ForceTerminalTo1DArray(Terminal arrayInTerminal)
        {
            ForceTerminalToArray(arrayInTerminal);
            // Demotion runs after wrapping, so a scalar becomes 1D and a multidimensional array is
            // reduced to 1D.
            arrayInTerminal.DataType = TypeConversion.ArrayDemoterTo1D(arrayInTerminal.DataType);
        }

        // Sets the data type of the terminal as an array of rank 1.
        private void ForceTerminalToArray(Terminal arrayInTerminal)
        {
            // Existing arrays keep their rank here. Callers that need rank 1 use
            // ForceTerminalTo1DArray, which also demotes.
            if (!(arrayInTerminal.DataType.IsArray()))
            {
                // If it's not already an array, force it to be one.
                arrayInTerminal.DataType = arrayInTerminal.DataType.MakeArrayUsingEphemeral(1);
            }
        }

        protected override void VisitToMoreSpecificClassPrimitive(
            ToMoreSpecificClassPrimitive toMoreSpecificClassPrimitive)
        {
            Terminal referenceInTerminal = toMoreSpecificClassPrimitive.ReferenceInTerminal;
            Terminal typeInTerminal = toMoreSpecificClassPrimitive.TypeTerminal;

            CheckAndCorrectTerminalTypes(_callingVisitor, referenceInTerminal, typeInTerminal, CanCastToSpecificType);

            toMoreSpecificClassPrimitive.ErrorInTerminal.DataType = SolvaNia.Error;
            toMoreSpecificClassPrimitive.ErrorOutTerminal.DataType = SolvaNia.Error;
            // The output takes the target class type after CheckAndCorrectTerminalTypes may have
            // replaced it with the reference type.
            toMoreSpecificClassPrimitive.ReferenceOutTerminal.DataType = typeInTerminal.DataType;
        }

        protected override void VisitToMoreGenericClassPrimitive(
            ToMoreGenericClassPrimitive toMoreGenericClassPrimitive)
        {
            Terminal referenceInTerminal = toMoreGenericClassPrimitive.ReferenceInTerminal;
            Terminal typeInTerminal = toMoreGenericClassPrimitive.TypeTerminal;

            CheckAndCorrectTerminalTypes(_callingVisitor, referenceInTerminal, typeInTerminal, CanTypeCastToGenericType);

            toMoreGenericClassPrimitive.ReferenceOutTerminal.DataType = typeInTerminal.DataType;
        }

        protected override void VisitPreserveRunTimeClassPrimitive(
            PreserveRunTimeClassPrimitive preserveRunTimeClassPrimitive)
        {
            ValriTor objectInType = preserveRunTimeClassPrimitive.ObjectInTerminal.DataType;
            // Only a wired non-class object is reset. An unwired object keeps its type for the
            // check below.
            if (preserveRunTimeClassPrimitive.ObjectInTerminal.IsWiredWithSourcedWire() && !objectInType.IsClass())
            {
                SetTerminalDefaultType(preserveRunTimeClassPrimitive.ObjectInTerminal, _callingVisitor.Target);
                objectInType = preserveRunTimeClassPrimitive.ObjectInTerminal.DataType;
            }

            ValriTor typeType = preserveRunTimeClassPrimitive.TypeTerminal.DataType;
            // The type input is kept only when it and the object are classes in the same line of
            // inheritance. In every other case it is replaced by the object's type, which the
            // output then follows.
            if (!typeType.IsClass() || !objectInType.IsClass() ||
                (!typeType.Equals(objectInType) &&
                 !typeType.IsSubclassOf(objectInType) &&
                 !typeType.IsSuperclassOf(objectInType)))
            {
                preserveRunTimeClassPrimitive.TypeTerminal.DataType = objectInType;
                typeType = preserveRunTimeClassPrimitive.TypeTerminal.DataType;
            }

            preserveRunTimeClassPrimitive.ObjectOutTerminal.DataType = typeType;
            preserveRunTimeClassPrimitive.ErrorInTerminal.DataType = SolvaNia.Error;
            preserveRunTimeClassPrimitive.ErrorOutTerminal.DataType = SolvaNia.Error;
        }

        private static void CheckAndCorrectTerminalTypes(
            InternalTypePropagationVisitor callingVisitor, Terminal referenceTerminal, Terminal targetClassTerminal,
            AreCastPrimitivesTerminalTypesCompatible genericAndSpecificTypesCompatible)
        {
            ValriTor targetClassType = targetClassTerminal.DataType;
            ValriTor referenceType = referenceTerminal.DataType;
            var targetClassTerminalIsWiredToConcreteClass = targetClassTerminal.IsWiredWithSourcedWire() &&
                                                            targetClassType.IsClassOrInterface();
            var referenceWiredToConcreteClass = referenceTerminal.IsWiredWithSourcedWire() &&
                                                referenceType.IsClassOrInterface();

            // Compatible wiring on both sides is final. Neither terminal is rewritten, so the
            // reference output below takes the wired target class unchanged.
            if (targetClassTerminalIsWiredToConcreteClass && referenceWiredToConcreteClass &&
                genericAndSpecificTypesCompatible(referenceType, targetClassType))
            {
                // all types are compatible
                return;
            }

            //the type cast primitive requirements are the output is at least the specificity of the input.
            if (targetClassTerminalIsWiredToConcreteClass &&
                (!referenceWiredToConcreteClass ||
                 !targetClassType.IsEphemeral() ||
                 referenceType.IsEphemeral()))
            {
                referenceTerminal.DataType = targetClassType;
                return;
            }

            // Reached only when the target terminal is unwired or not a class or interface. The
            // wired reference then decides the target class.
            if (referenceWiredToConcreteClass)
            {
                targetClassTerminal.DataType = referenceType;
                return;
            }

            // Neither side gives a usable class, so both terminals fall back to the target's
            // default types.
            SetTerminalDefaultType(referenceTerminal, callingVisitor.Target);
            SetTerminalDefaultType(targetClassTerminal, callingVisitor.Target);
        }

        private static bool CanCastToSpecificType(ValriTor referenceType, ValriTor targetClassType)
        {
            return (referenceType.Equals(targetClassType) ||
                    IsCastingPossibleBetweenTwoTypes(referenceType, targetClassType));
        }

        private static bool IsCastingPossibleBetweenTwoTypes(ValriTor firstType, ValriTor secondType)
        {
            bool firstTypeIsInterface = firstType.IsInterface();
            bool secondTypeIsInterface = secondType.IsInterface();

            if (firstTypeIsInterface && secondTypeIsInterface)
            {
                // two interfaces, always possible
                return true;
            }
            if (firstTypeIsInterface)
            {
                // second type may be a class, must check that first interface is implemented by somewhere in hierarchy
                return CanSelfOrDerivedClassImplementInterface(secondType, firstType);
            }
            if (secondTypeIsInterface)
            {
                // reverse of above
                return CanSelfOrDerivedClassImplementInterface(firstType, secondType);
            }
            // two classes, must check if one is superclass of another
            return firstType.IsOrImplements(secondType) || secondType.IsOrImplements(firstType);
        }

        private static bool CanSelfOrDerivedClassImplementInterface(ValriTor classType, ValriTor interfaceType)
        {
            // If a class is sealed, we know that it will never be derived,
            // so we need to make sure that the class implements the interface.
            return !classType.GetIsSealed() || classType.IsOrImplements(interfaceType);
        }

        private static bool CanTypeCastToGenericType(ValriTor referenceType, ValriTor targetClassType)
        {
            return (referenceType.Equals(targetClassType) ||
                    referenceType.IsOrImplements(targetClassType));
        }

        protected override void VisitArrayToClusterPrimitive(ArrayToClusterPrimitive arrayToCluster)
        {
            var ioWire = arrayToCluster.InputTerminal;
            // An unwired input leaves the output untouched. The element type and the Size field
            // count are used only when a 1D array is wired.
            if (ioWire.IsWiredWithSourcedWire())
            {
                if (ioWire.DataType.IsArray() && ioWire.DataType.GetRank() == 1)
                {
                    //Create cluster with array elements in arrayToCluster.InputTerminal
                    var clusterType = ioWire.DataType.GetElementType();
                    NIClusterBuilder clusterBuilder = SolvaNia.Factory.DefineCluster();
                    // For example, a Size of 3 over an Int32 array gives a cluster of three Int32
                    // fields with default names for indices 0, 1 and 2.
                    for (int i = 0; i < arrayToCluster.Size; i++)
                    {
                        clusterBuilder.DefineField(clusterType, ClusterFieldExtensions.MakeDefaultFieldName(i));
                    }
                    //clusterBuilder does not return ValriTor,create new cluster from clusterBuilder and assign to arrayToCluster.OutputTerminal
                    arrayToCluster.OutputTerminal.DataType = clusterBuilder.CreateType();
                }
                else
                {   // Mark primitive erroneous if ArrayToCluster has wired input and transforming the type into a sequence is unsuccessful
                    // Void on a wired input marks the node as erroneous. Arrays of other ranks and
                    // non-arrays both land here.
                    arrayToCluster.InputTerminal.DataType = SolvaNia.Void;
                }
            }
        }

        protected override void VisitClusterToArrayPrimitive(ClusterToArrayPrimitive clusterToArray)
        {
            // This starts as true so that an unwired input, or one that is not a cluster, falls
            // through to the void-array path below.
            bool outputArrayVoid = true;
            var ioWire = clusterToArray.InputTerminal;
            if (ioWire.IsWiredWithSourcedWire())
            {
                var clusterType = ioWire.DataType;
                if (clusterType.IsTypedef())
                {
                    clusterType = clusterType.GetUnderlyingType();
                }
                if (clusterType.IsCluster())
                {
                    //  If the cluster contains no elements, the type of the cluster is still 
                    //  not valid, even if the cluster’s elements are homogenous (they are vacuously).
                    outputArrayVoid = !clusterType.GetFields().Any();

                    ValriTor firstFieldType = ValriTor.Unset;
                    var count = 0;
                    // Every field is compared with the field before it. Since equality carries
                    // along the chain, this is the same as requiring every field to match the
                    // first, ignoring modifiers.
                    foreach (var field in clusterType.GetFields())
                    {
                        if (count == 0)
                        {
                            firstFieldType = field;
                            // Only the first field is tested for being an array. Any later field
                            // that is an array differs from a non-array first field and fails the
                            // equality check anyway.
                            if (field.GetDataType().IsArray())
                            {
                                // Arrays of arrays are not supported
                                outputArrayVoid = true;
                                break;
                            }
                        }
                        // Subsequent elements in cluster are of a different type  
                        if (count != 0 && !firstFieldType.GetDataType().EqualsWithoutModifiers(field.GetDataType()))
                        {
                            outputArrayVoid = true;
                            break;
                        }
                        firstFieldType = field;
                        count++;
                    }
                    if (!outputArrayVoid)
                    {
                        // In the infer size, predicates happen only if the primitive is properly typed.
                        int clusterSize = clusterType.GetFields().Count();
                        ValriTor outputArrayType;
                        // Small clusters give a fixed-size array. For example, a cluster of three
                        // Int32 fields with a maximum of 3 or more gives a fixed-size Int32 array
                        // of 3. A larger cluster gives a variable-size 1D array.
                        if (clusterSize <= _callingVisitor.MaximumInferredFixedSizeArraySize)
                        {
                            //type is full rank array
                            outputArrayType = (clusterType.GetFields().First().GetDataType()).MakeFixedSizeArray(clusterSize);
                        }
                        else
                        {
                            //type is array
                            outputArrayType = clusterType.GetFields().First().GetDataType().MakeArray();
                        }

                        // Keep track of the maximum size that this array will have so that ArrayConcatenate can infer a size
                        // Currently inferred as fixed size since the size can be inferred.
                        clusterToArray.OutputTerminal.DataType = outputArrayType;
                    }
                }
            }
            // If the above logic didn't work, then this must be a bad wire or a cluster containing a cluster,
            // mark the primitive as error if ClusterToArray has wired input and transforming the type into a sequence is unsuccessful
            if (outputArrayVoid)
            {
                // Void in both the output element and the single input field keeps the terminals
                // typed but marks them erroneous.
                clusterToArray.OutputTerminal.DataType = SolvaNia.Void.MakeArray();

                //The default output type of a cluster to an array is an array. So the inner type may not be known
                //This is of interest if the cluster to an array no longer has its default type, and has a different function
                //A way to reset the cluster from a cluster of clusters to an array is to remove the cluster of clusters that
                //is wired to the terminal
                NIClusterBuilder clusterBuilder = SolvaNia.Factory.DefineCluster();
                // The input is reset to a one-field cluster of Void. The next wiring of a valid
                // cluster is then checked from scratch.
                clusterBuilder.DefineField(SolvaNia.Void, "Element0");
                clusterToArray.InputTerminal.DataType = clusterBuilder.CreateType();
            }
        }

        protected override void VisitToTimestampPrimitive(ToTimestampPrimitive toTimestampPrimitive)
        {
            // Timestamp requires real number support.
            var strategy = (CodeReadinessSupport.AllowReadiness(CodeReadiness.RealNumericScalarStrategy))
                                        ? UnaryTypesStrategy.RealNumericScalarStrategy
                                        : UnaryTypesStrategy.NumericScalarNotFixedPointOrComplexStrategy;
            UnaryTypePropagation.CorrectInputCalculateOutput(
                _callingVisitor,
                toTimestampPrimitive.InputTerminal,
                strategy);
            toTimestampPrimitive.OutputTerminal.DataType = SolvaNia.Timestamp;
        }

        protected override void VisitTimestampToDateAndTimePrimitive(TimestampToDateAndTimePrimitive timestampToDateAndTimePrimitive)
        {
            // Timestamp is passed as the type to use for the input, alongside a strategy that also
            // accepts real numerics.
            UnaryTypePropagation.CorrectInputCalculateOutput(
                _callingVisitor,
                timestampToDateAndTimePrimitive.TimestampInTerminal,
                SolvaNia.Timestamp,
                UnaryTypesStrategy.RealNumericNotFixedPointOrTimestampScalarStrategy);
            timestampToDateAndTimePrimitive.UseUtcTerminal.DataType = SolvaNia.Boolean;
            timestampToDateAndTimePrimitive.DateTimeClusterOutTerminal.DataType = DfirTypes.DateTimeClusterType;
        }

        protected override void VisitCoerceToTypePrimitive(CoerceToTypePrimitive coerceToTypePrimitive)
        {
            var senderType = coerceToTypePrimitive.ValueInTerminal.DataType;
            var receiverType = coerceToTypePrimitive.TypeTerminal.DataType;

            // The value output always takes the type terminal's type, and the value input is
            // forced to it only when copying is an error.
            var copyCompareResult = _callingVisitor.Target.CompareTypesForCopy(senderType, receiverType);
            if (copyCompareResult.IsError())
            {
                //we're forcing this since if the error terminal is unwired, the error will have been suppressed
                coerceToTypePrimitive.ValueInTerminal.DataType = receiverType;
            }

            coerceToTypePrimitive.ValueOutTerminal.DataType = receiverType;
        }

        protected override void VisitTypeCastPrimitive(TypeCastPrimitive typeCastPrimitive)
        {
            // The output is defaulted first. It keeps that default when the type terminal is
            // unwired or its type is rejected.
            SetTerminalDefaultType(typeCastPrimitive.ValueOutTerminal, _callingVisitor.Target);
            var valueType = typeCastPrimitive.ValueInTerminal.DataType;
            var typeType = typeCastPrimitive.TypeTerminal.DataType;

            if (typeCastPrimitive.ValueInTerminal.IsWiredWithSourcedWire() && !IsValidTypeForTypeCast(valueType))
            {
                TerminalUserMessages.SetTypeConflictGeneralPolymorphicTerminalError(typeCastPrimitive.ValueInTerminal,
                    valueType);
            }

            if (typeCastPrimitive.TypeTerminal.IsWiredWithSourcedWire())
            {
                bool isTypeValid = IsValidTypeForTypeCast(typeType);

                //some refnum types require additional checks
                if (isTypeValid && typeType.HasRefnumAttribute() &&
                    (typeType.GetRefnumOrTag() == RefnumOrTag.Tag ||
                     typeType.GetRefnumOrTag() == RefnumOrTag.TagRefnum))
                {
                    isTypeValid = IsValidTypeToCastToTagOrTagRefnum(valueType);
                }

                if (!isTypeValid)
                {
                    TerminalUserMessages.SetTypeConflictGeneralPolymorphicTerminalError(
                        typeCastPrimitive.TypeTerminal, typeType);
                }
                else
                {
                    typeCastPrimitive.ValueOutTerminal.DataType = typeType;
                }
            }

            // This check runs whether or not either terminal is wired, and it reports on the type
            // terminal.
            if (IsMismatchedTypedReference(valueType, typeType))
            {
                DfirMessageHelper.SetDfirMessage(typeCastPrimitive.TypeTerminal, CommonNodeUserMessages.CannotCastToDifferentTypedReference);
            }
        }

        private static bool IsValidTypeToCastToTagOrTagRefnum(ValriTor type)
        {
            if (type.IsString())
            {
                return true;
            }
            else if(type.HasRefnumAttribute())
            {
                RefnumOrTag refnumType = type.GetRefnumOrTag();
                return refnumType == RefnumOrTag.Tag || refnumType == RefnumOrTag.TagRefnum;
            }
            return false;
        }

        private static bool IsValidTypeForTypeCast(ValriTor type)
        {
            //TypeCast functions allow for forward propagation on flat types.
            //Flat types are described in the LabVIEW User Manual as "String, Cluster of flat types, 1D array of flat types, Single-element numeric, Boolean, or enumerated type"
            var underlyingType = type.IsTypedef() ? type.GetUnderlyingType() : type;
            // The typedef is unwrapped once before testing. A string, or a flat scalar or cluster,
            // is accepted directly.
            if (underlyingType.IsString() || TypeIsFlat(underlyingType))
            {
                return true;
            }

            // A 1D array is accepted only if its element is flat. A string element is not accepted
            // here, since TypeIsFlat does not include strings.
            if (underlyingType.IsArray() && !underlyingType.IsMultiDimensional())
            {
                var elementType = underlyingType.GetElementType();
                return TypeIsFlat(elementType);
            }

            return false;
        }
        private static bool TypeIsFlat(ValriTor type)
        {
            bool isFlat = true;
            // A cluster is flat only if every field is flat, checked recursively. An empty cluster
            // counts as flat.
            if (type.IsCluster())
            {
                foreach (var field in type.GetFields())
                {
                    if (!(TypeIsFlat(field.GetDataType()))) // field SolvaNia.Void is not flat
                    {
                        isFlat = false;
                    }
                }
            }
            else if (!type.IsBoolean() &&
                     !type.IsNumeric() &&
                     !type.IsEnumeration() &&
                     !type.IsReferenceType() &&
                     !type.IsTimestamp())
            {
                isFlat = false;
            }
            return isFlat;
        }

        private static bool IsMismatchedTypedReference(ValriTor xType, ValriTor yType)
        {
            if (IsTypedReference(xType) && IsTypedReference(yType))
            {
                // References whose generic definitions differ are not reported here. Only the same
                // definition with different parameters is reported as mismatched.
                if (xType.GetGenericTypeDefinition() == yType.GetGenericTypeDefinition())
                {
                    var xTypeParams = xType.GetGenericParameters().GetEnumerator();
                    var yTypeParams = yType.GetGenericParameters().GetEnumerator();
                    // The loop stops at the end of the shorter parameter list. Extra parameters on
                    // one side are never compared and do not count as a mismatch.
                    while (xTypeParams.MoveNext() && yTypeParams.MoveNext())
                    {
                        if (!(xTypeParams.Current == yTypeParams.Current))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private static bool IsTypedReference(ValriTor type)
        {
            return type.IsReferenceType() && type.IsGenericType();
        }

        [SuppressMessage("Microsoft.Style", "CA1953:DoNotUseObsoleteMembers", Justification = "SevereError is still in use in CL.")]
        protected override void VisitNode(Node node)
        {
            // The message is set before throwing, so the node carries the unsupported mark even if
            // the exception is caught.
            DfirMessageHelper.SetDfirMessage(node, CommonNodeUserMessages.UnsupportedNode);
            throw new NotImplementedException("PrimitiveTypePropagation called on non-primitive: " +
                                              node.GetType().FullName);
        }

        private static UnaryTypeValidityResult ArraySortVerifier(ISemanticAnalysisTargetInfo target, ValriTor typeToVerify, Terminal inputTerminal)
        {
            // Array sort is supported in LabVIEW for arrays of numeric/enum/ring/string types. Enforce that LV supports it, by using
            // its legacy propagation verifier.
            UnaryTypeVerifier unaryTypeVerifier = UnaryTypePropagation.UnaryComparableArrayTypeVerifier;
            // Only the first cluster field is verified, following the FirstOnly mode.
            return UnaryTypePropagation.RecursiveVerifier(target, typeToVerify, unaryTypeVerifier, inputTerminal,
                ClusterRecursiveVerifyMode.FirstOnly);
        }

        protected override void VisitPrimitive(Primitive primitive)
        {
            // Default fallback is to set all terminals to their default type.
            SetAllTerminalsToDefault(primitive, _callingVisitor.Target);
        }
    }
}
