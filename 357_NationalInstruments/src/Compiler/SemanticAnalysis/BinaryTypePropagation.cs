using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.DataTypes;

using NationalInstruments.Core;
using NationalInstruments.Dfir;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    //BinaryTypePropagation is set of type propagation funcitons for binary operations
    public static class BinaryTypePropagation
    {
        /// <summary>
        /// Correct a given input terminal whose data type known to be unconnected and/or bad replacing with another type.
        /// </summary>
        /// <param name="callingVisitor">Internal type propagation visitor used to set a given terminal's DefaultWorkingTypeToUse.</param>
        /// <param name="inputXTerminal">The terminal to correct if unconnected or resolves to a bad type.</param>
        /// <param name="inputYTerminal">The other terminal to use when correcting the given terminal.</param>
        /// <param name="replaceUnconnectedWithOtherTerminalType">Whether to replace "bad" terminal data type
        /// with that of the other terminal's.</param>
        internal static void CorrectUnconnectedBinaryTerminals(
            InternalTypePropagationVisitor callingVisitor,
            Terminal inputXTerminal,
            Terminal inputYTerminal,
            bool replaceUnconnectedWithOtherTerminalType)
        {
            CorrectUnconnectedBinaryTerminals(callingVisitor, inputXTerminal, _NullType, inputYTerminal, _NullType, replaceUnconnectedWithOtherTerminalType, replaceUnconnectedWithOtherTerminalType);
        }

        /// <summary>
        /// Correct a given input terminal whose data type known to be unconnected and/or bad replacing with the type of
        /// the other terminal.
        /// </summary>
        /// <param name="callingVisitor">Internal type propagation visitor used to set a given terminal's DefaultWorkingTypeToUse.</param>
        /// <param name="inputXTerminal">The terminal to correct if unconnected or resolves to a bad type.</param>
        /// <param name="inputYTerminal">The other terminal to use when correcting the given terminal.</param>
        /// <param name="replaceBadXWithY">Whether to replace "bad" inputXTerminal type with the type of inputYTerminal.</param>
        /// <param name="replaceBadYWithX">Whether to replace "bad" inputYTerminal type with the type of inputXTerminal.</param>
        internal static void CorrectUnconnectedBinaryTerminals(
            InternalTypePropagationVisitor callingVisitor,
            Terminal inputXTerminal,
            Terminal inputYTerminal,
            bool replaceBadXWithY,
            bool replaceBadYWithX)
        {
            CorrectUnconnectedBinaryTerminals(callingVisitor, inputXTerminal, _NullType, inputYTerminal, _NullType, replaceBadXWithY, replaceBadYWithX);
        }

        /// <summary>
        /// Correct a given input terminal whose data type known to be unconnected and/or bad replacing with another type.
        /// </summary>
        /// <param name="callingVisitor">Internal type propagation visitor used to set a given terminal's DefaultWorkingTypeToUse.</param>
        /// <param name="inputXTerminal">The terminal to correct if unconnected or resolves to a bad type.</param>
        /// <param name="defaultXType">If unconnected or of a bad type then this is the replacement type.</param>
        /// <param name="inputYTerminal">The other terminal to use when correcting the given terminal.</param>
        /// <param name="defaultYType">If unconnected or of a bad type and other terminal can't be used to correct
        /// then this is the replacement type.</param>
        /// <param name="replaceUnconnectedWithOtherTerminalType">Whether to replace "bad" terminal data type
        /// with that of the other terminal's.</param>
        internal static void CorrectUnconnectedBinaryTerminals(
            InternalTypePropagationVisitor callingVisitor,
            Terminal inputXTerminal,
            ValriTor defaultXType,
            Terminal inputYTerminal,
            ValriTor defaultYType,
            bool replaceUnconnectedWithOtherTerminalType)
        {
            CorrectUnconnectedBinaryTerminals(
                callingVisitor,
                inputXTerminal,
                defaultXType,
                inputYTerminal,
                defaultYType,
                replaceUnconnectedWithOtherTerminalType,
                replaceUnconnectedWithOtherTerminalType);
        }

        /// <summary>
        /// Correct a given input terminal whose data type known to be unconnected and/or bad replacing with another type.
        /// </summary>
        /// <param name="callingVisitor">Internal type propagation visitor used to set a given terminal's DefaultWorkingTypeToUse.</param>
        /// <param name="inputXTerminal">The terminal to correct if unconnected or resolves to a bad type.</param>
        /// <param name="defaultXType">If unconnected or of a bad type then this is the replacement type.</param>
        /// <param name="inputYTerminal">The other terminal to use when correcting the given terminal.</param>
        /// <param name="defaultYType">If unconnected or of a bad type and other terminal can't be used to correct
        /// then this is the replacement type.</param>
        /// <param name="replaceBadXWithY">Whether to replace "bad" inputXTerminal type with the type of inputYTerminal.</param>
        /// <param name="replaceBadYWithX">Whether to replace "bad" inputYTerminal type with the type of inputXTerminal.</param>
        internal static void CorrectUnconnectedBinaryTerminals(
            InternalTypePropagationVisitor callingVisitor,
            Terminal inputXTerminal,
            ValriTor defaultXType,
            Terminal inputYTerminal,
            ValriTor defaultYType,
            bool replaceBadXWithY,
            bool replaceBadYWithX)
        {
            // A null terminal counts as fine, so only present, unsourced terminals get corrected.
            bool inputXIsFine = ((inputXTerminal == null) || SemanticAnalysisTools.IsWiredWithSourcedWire(inputXTerminal));
            bool inputYIsFine = ((inputYTerminal == null) || SemanticAnalysisTools.IsWiredWithSourcedWire(inputYTerminal));

            if (!inputXIsFine && !inputYIsFine)
            {
                // Set defaults on both uncorrected inputs.
                PrimitiveTypePropagation.SetTerminalDefaultType(
                    inputXTerminal,
                    defaultXType,
                    callingVisitor.Target);
                PrimitiveTypePropagation.SetTerminalDefaultType(
                    inputYTerminal,
                    defaultYType,
                    callingVisitor.Target);
            }
            else if (!inputXIsFine)
            {
                // Correct X because it's not connected or is "bad" (which means its source has issues).
                if (replaceBadXWithY)
                {
                    // Correct based on Y.
                    inputXTerminal.DataType = inputYTerminal == null ? defaultYType : inputYTerminal.DataType;
                }
                else
                {
                    PrimitiveTypePropagation.SetTerminalDefaultType(
                        inputXTerminal,
                        defaultXType,
                        callingVisitor.Target);
                }
            }
            else if (!inputYIsFine)
            {
                // Correct Y because it's not connected or is "bad".
                if (replaceBadYWithX)
                {
                    // Correct based on X
                    inputYTerminal.DataType = inputXTerminal == null ? defaultXType : inputXTerminal.DataType;
                }
                else
                {
                    PrimitiveTypePropagation.SetTerminalDefaultType(
                        inputYTerminal,
                        defaultYType,
                        callingVisitor.Target);
                }
            }
        }

        //Verifier verifies that the binary types X and Y are valid, coerces X and Y toward top()
        //if neccessary.
        public static BinaryTypeValidityFlags BinaryNumericScalarTypeVerifier(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY)
        {
            BinaryTypeValidityFlags validityFlags = BinaryTypeValidityFlags.Valid;

            ValriTor typeXOld = typeX;
            ValriTor typeYOld = typeY;

            // Conversion can change the type even when it succeeds; the comparison against the
            // saved originals below reports that change as a coercion.
            if (!SemanticAnalysisTools.ConvertToNumeric(target, ref typeX)) validityFlags |= BinaryTypeValidityFlags.InvalidX;
            if (!SemanticAnalysisTools.ConvertToNumeric(target, ref typeY)) validityFlags |= BinaryTypeValidityFlags.InvalidY;

            if (!typeXOld.Equals(typeX)) validityFlags |= BinaryTypeValidityFlags.CoercedX;
            if (!typeYOld.Equals(typeY)) validityFlags |= BinaryTypeValidityFlags.CoercedY;

            return validityFlags;
        }

        // This helper method wraps the given verifier with additional checking to ensure that there is no fixed-point type in
        // any cluster, at any level of nesting - even if there is only a single element cluster.
        public static BinaryTypeVerifier AttachNoFixedPointInClusterVerifier(BinaryTypeVerifier verifier)
        {
            return (ISemanticAnalysisTargetInfo target,
                ref ValriTor typeX,
                ref ValriTor typeY,
                Terminal inputTerminalX,
                Terminal inputTerminalY) =>
            {
                BinaryTypeValidityFlags flags = verifier(target, ref typeX, ref typeY, inputTerminalX, inputTerminalY);

                // A fixed-point anywhere inside a cluster, at any depth, invalidates that side.
                // The error is only put on connected terminals.
                if (typeX.IsOrContains(t => t.IsCluster() && t.IsOrContains(t2 => t2.IsAnyFixedPoint())))
                {
                    flags |= BinaryTypeValidityFlags.InvalidX;

                    if (null != inputTerminalX && inputTerminalX.IsConnected)
                    {
                        DfirMessageHelper.SetDfirMessage(inputTerminalX, new DfirMessage(
                            MessageSeverity.Error,
                            BuiltInMessageCategory.WireBreaking,
                            FixedPointCommonErrorMessage.FixedPointInClusterNotAllowed));
                    }
                }

                if (typeY.IsOrContains(t => t.IsCluster() && t.IsOrContains(t2 => t2.IsAnyFixedPoint())))
                {
                    flags |= BinaryTypeValidityFlags.InvalidY;

                    if (null != inputTerminalY && inputTerminalY.IsConnected)
                    {
                        DfirMessageHelper.SetDfirMessage(inputTerminalY, new DfirMessage(
                            MessageSeverity.Error,
                            BuiltInMessageCategory.WireBreaking,
                            FixedPointCommonErrorMessage.FixedPointInClusterNotAllowed));
                    }
                }

                return flags;
            };
        }

        public static BinaryTypeValidityFlags BinaryNumericArrayTypeVerifier(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY)
        {
            BinaryTypeValidityFlags validityFlags = BinaryTypeValidityFlags.Valid;

            ValriTor typeXOld = typeX;
            ValriTor typeYOld = typeY;

            if (!typeX.IsArray() && !SemanticAnalysisTools.ConvertToNumeric(target, ref typeX))
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidX;
            }
            if (!typeY.IsArray() && !SemanticAnalysisTools.ConvertToNumeric(target, ref typeY))
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidY;
            }

            if (!typeXOld.Equals(typeX)) validityFlags |= BinaryTypeValidityFlags.CoercedX;
            if (!typeYOld.Equals(typeY)) validityFlags |= BinaryTypeValidityFlags.CoercedY;

            return validityFlags;
        }

        public static BinaryTypeValidityFlags BinaryNumericArrayClusterTypeVerifier(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY)
        {
            BinaryTypeValidityFlags validityFlags = BinaryTypeValidityFlags.Valid;

            ValriTor typeXOld = typeX;
            ValriTor typeYOld = typeY;

            if (!typeX.IsCluster() && !typeX.IsArray() && !SemanticAnalysisTools.ConvertToNumeric(target, ref typeX))
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidX;
            }
            if (!typeY.IsCluster() && !typeY.IsArray() && !SemanticAnalysisTools.ConvertToNumeric(target, ref typeY))
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidY;
            }

            if (!typeXOld.Equals(typeX)) validityFlags |= BinaryTypeValidityFlags.CoercedX;
            if (!typeYOld.Equals(typeY)) validityFlags |= BinaryTypeValidityFlags.CoercedY;

            return validityFlags;
        }

        public static BinaryTypeValidityFlags BinaryNumericArrayClusterNotComplexFixedPointTypeVerifier(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY)
        {
            BinaryTypeValidityFlags validityFlags = BinaryTypeValidityFlags.Valid;

            ValriTor typeXOld = typeX;
            ValriTor typeYOld = typeY;

            if (!typeX.IsCluster() && !typeX.IsArray() && !SemanticAnalysisTools.ConvertToNumeric(target, ref typeX))
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidX;
            }
            // Complex fixed-point fails even when numeric conversion succeeded, since both checks
            // OR into the same flag.
            if (typeX.IsAnyComplexFixedPoint())
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidX;
            }
            if (!typeY.IsCluster() && !typeY.IsArray() && !SemanticAnalysisTools.ConvertToNumeric(target, ref typeY))
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidY;
            }
            if (typeY.IsAnyComplexFixedPoint())
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidY;
            }

            if (!typeXOld.Equals(typeX)) validityFlags |= BinaryTypeValidityFlags.CoercedX;
            if (!typeYOld.Equals(typeY)) validityFlags |= BinaryTypeValidityFlags.CoercedY;

            return validityFlags;
        }

        public static BinaryTypeValidityFlags BinaryRealNumericArrayClusterTypeVerifier(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY)
        {
            BinaryTypeValidityFlags validityFlags = BinaryTypeValidityFlags.Valid;

            if (!typeX.IsCluster() && !typeX.IsArray() && !SemanticAnalysisTools.ConvertToRealNumeric(target, ref typeX))
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidX;
            }
            if (!typeY.IsCluster() && !typeY.IsArray() && !SemanticAnalysisTools.ConvertToRealNumeric(target, ref typeY))
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidY;
            }

            return validityFlags;
        }

        // This helper method wraps the given verifier with additional checking to ensure that there is no fixed-point type with
        // fractional bits on the X port of a binary primitive.
        public static BinaryTypeVerifier NoFractionalFixedPointAndNoComplexTypeOnXTerminalAttachment(BinaryTypeVerifier verifier)
        {
            return (ISemanticAnalysisTargetInfo target,
                ref ValriTor typeX,
                ref ValriTor typeY,
                Terminal inputTerminalX,
                Terminal inputTerminalY) =>
            {
                BinaryTypeValidityFlags flags = verifier(target, ref typeX, ref typeY, inputTerminalX, inputTerminalY);

                // Any real fixed-point with one or more fractional bits, at any depth, is rejected
                // on X. The error message is attached without a null check on the X terminal.
                if (typeX.IsOrContains(t => t.IsAnyRealFixedPoint() && t.GetNumberOfFractionalBits() > 0))
                {
                    flags |= BinaryTypeValidityFlags.InvalidX;

                    // Without this static verification, the enabling of "supported" status results in the primitive being
                    // invalid due to no parameterized instance being available.
                    DfirMessage fractionalMessage = new DfirMessage(
                        MessageSeverity.Error,
                        BuiltInMessageCategory.WireBreaking,
                        FixedPointCommonErrorMessage.FixedPointFractionalNotAllowed);
                    fractionalMessage.AddAttribute("Wired Type: ", typeX);
                    DfirMessageHelper.SetDfirMessage(inputTerminalX, fractionalMessage);
                }

                if (typeX.IsOrContains(t => t.IsComplex()))
                {
                    flags |= BinaryTypeValidityFlags.InvalidX;
                }

                return flags;
            };
        }

        // This helper method wraps the given verifier with additional checking to ensure that there is no fixed-point type on
        // the Y port of a binary primitive.
        public static BinaryTypeVerifier NoFixedPointOnYTerminalAttachment(BinaryTypeVerifier verifier)
        {
            return (ISemanticAnalysisTargetInfo target,
                ref ValriTor typeX, ref ValriTor typeY,
                Terminal inputTerminalX,
                Terminal inputTerminalY) =>
            {
                // The element type is read before the inner verifier runs, so the check uses Y as
                // wired, not as coerced.
                ValriTor typeYOrElement = typeY.IsArray() ? typeY.GetElementTypeUsingEphemeral() : typeY;
                BinaryTypeValidityFlags flags = verifier(target, ref typeX, ref typeY, inputTerminalX, inputTerminalY);

                if (typeYOrElement.IsAnyFixedPoint())
                {
                    flags |= BinaryTypeValidityFlags.InvalidY;
                }

                return flags;
            };
        }

        public static BinaryTypeValidityFlags BinaryRealNumericArrayTypeVerifier(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY)
        {
            BinaryTypeValidityFlags validityFlags = BinaryTypeValidityFlags.Valid;

            if (!typeX.IsArray() && !SemanticAnalysisTools.ConvertToRealNumeric(target, ref typeX))
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidX;
            }
            if (!typeY.IsArray() && !SemanticAnalysisTools.ConvertToRealNumeric(target, ref typeY))
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidY;
            }

            return validityFlags;
        }

        public static BinaryTypeValidityFlags BinaryStrictlyIntegerArrayTypeVerifier(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY)
        {
            BinaryTypeValidityFlags validityFlags = BinaryTypeValidityFlags.Valid;

            // An enumeration is replaced by its underlying integer type and counts as valid.
            if (typeX.IsEnumeration())
            {
                typeX = typeX.GetDataType();
            }
            else if (!typeX.IsArray() && !typeX.IsInteger())
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidX;
            }

            if (typeY.IsEnumeration())
            {
                typeY = typeY.GetDataType();
            }
            else if (!typeY.IsArray() && !typeY.IsInteger())
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidY;
            }

            return validityFlags;
        }

        public static BinaryTypeValidityFlags BinaryStrictlyIntegerArrayClusterTypeVerifier(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY)
        {
            BinaryTypeValidityFlags validityFlags = BinaryTypeValidityFlags.Valid;

            if (typeX.IsEnumeration())
            {
                typeX = typeX.GetDataType();
            }
            else if (!typeX.IsCluster() && !typeX.IsArray() && !typeX.IsInteger())
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidX;
            }

            if (typeY.IsEnumeration())
            {
                typeY = typeY.GetDataType();
            }
            else if (!typeY.IsCluster() && !typeY.IsArray() && !typeY.IsInteger())
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidY;
            }

            return validityFlags;
        }

        public static BinaryTypeValidityFlags BinaryComparableArrayTypeVerifier(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY)
        {
            BinaryTypeValidityFlags validityFlags = BinaryTypeValidityFlags.Valid;

            if (!UnaryTypePropagation.UnaryComparableArrayTypeVerifier(target, ref typeX, null).IsValid())
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidX;
            }

            if (!UnaryTypePropagation.UnaryComparableArrayTypeVerifier(target, ref typeY, null).IsValid())
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidY;
            }

            return validityFlags;
        }

        public static BinaryTypeValidityFlags BinaryComparableArrayClusterTypeVerifier(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY)
        {
            BinaryTypeValidityFlags validityFlags = BinaryTypeValidityFlags.Valid;

            if (!UnaryTypePropagation.UnaryComparableArrayClusterTypeVerifier(target, ref typeX, null).IsValid())
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidX;

                TerminalUserMessages.AddTypeNotComparableErrorOnTerminal(inputTerminalX, typeX);
            }

            if (!UnaryTypePropagation.UnaryComparableArrayClusterTypeVerifier(target, ref typeY, null).IsValid())
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidY;

                TerminalUserMessages.AddTypeNotComparableErrorOnTerminal(inputTerminalY, typeY);
            }

            return validityFlags;
        }

        public static BinaryTypeValidityFlags BinaryAllSameStructureTypeVerifier(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY)
        {
            var sameStructureAcceptor = GetSameStructureAcceptorFor(BinaryNonVoidTypeVerifier);

            return sameStructureAcceptor(target, ref typeX, ref typeY, inputTerminalX, inputTerminalY);
        }

        public static BinaryTypeValidityFlags BinaryAllSameStructureAndComparableTypeVerifier(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY)
        {
            // Both verifiers always run, so the comparability errors are attached to the terminals
            // even when the structure check already failed.
            return BinaryTypeValidityFlags.Valid |
                   BinaryAllSameStructureTypeVerifier(target, ref typeX, ref typeY, inputTerminalX, inputTerminalY) |
                   BinaryComparableArrayClusterTypeVerifier(target, ref typeX, ref typeY, inputTerminalX, inputTerminalY);
        }

        // This helper method wraps the given verifier with additional checking to ensure that neither X nor Y is a fixed point.
        // Fixed-point values are rejected even at deeper levels of array/cluster nesting.
        public static BinaryTypeVerifier CannotUseFixedPointTypeVerifier(BinaryTypeVerifier binaryVerifier)
        {
            return (ISemanticAnalysisTargetInfo target,
                ref ValriTor typeX,
                ref ValriTor typeY,
                Terminal inputTerminalX,
                Terminal inputTerminalY) =>
            {
                ValriTor typeXOld = typeX;
                ValriTor typeYOld = typeY;
                BinaryTypeValidityFlags validityFlags = binaryVerifier(target, ref typeX, ref typeY, inputTerminalX, inputTerminalY);

                // The fixed-point check uses the types from before the inner verifier ran. It is
                // skipped for sides already invalid or unset so flags are not doubled.
                if (!validityFlags.HasInvalidX() && !typeXOld.IsUnset())
                {
                    if (typeXOld.IsOrContains(t => t.IsAnyFixedPoint()))
                    {
                        validityFlags |= BinaryTypeValidityFlags.InvalidX;
                    }
                }

                if (!validityFlags.HasInvalidY() && !typeYOld.IsUnset())
                {
                    if (typeYOld.IsOrContains(t => t.IsAnyFixedPoint()))
                    {
                        validityFlags |= BinaryTypeValidityFlags.InvalidY;
                    }
                }

                return validityFlags;
            };
        }

        // X and Y must be structurally equivalent, but they don't need to be the same with respect to named references,
        // attributes, or sizes.
        public static BinaryTypeVerifier GetSameStructureAcceptorFor(BinaryTypeVerifier binaryVerifier)
        {
            return (ISemanticAnalysisTargetInfo target,
                ref ValriTor typeX,
                ref ValriTor typeY,
                Terminal inputTerminalX,
                Terminal inputTerminalY) =>
            {
                BinaryTypeValidityFlags flags = binaryVerifier(target, ref typeX, ref typeY, inputTerminalX, inputTerminalY);

                // Widening is tried only when the first-level structures differ; its result is
                // discarded and only its success matters.
                if (flags.IsValid() && !typeX.IsFirstLevelStructurallyEquivalent(typeY))
                {
                    // Try the widening logic. It'll be structurally equivalent if possible.
                    bool widenSucceeded;
                    ValriTor succeededWidenedLikeCluster =
                        SemanticAnalysisTools.Widen(typeX, typeY, out widenSucceeded);

                    if (!widenSucceeded)
                    {
                        flags |= BinaryTypeValidityFlags.Incompatible;
                    }
                }

                return flags;
            };
        }

        /// <summary>
        /// Null types require special coercion information because they do not have inherent signage/size/etc.
        /// </summary>
        public static BinaryTypeValidityFlags BinaryNonVoidTypeVerifier(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY)
        {
            BinaryTypeValidityFlags validityFlags = BinaryTypeValidityFlags.Valid;

            if (!UnaryTypePropagation.UnaryNonVoidScalarTypeVerifier(target, ref typeX, null).IsValid())
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidX;
            }
            if (!UnaryTypePropagation.UnaryNonVoidScalarTypeVerifier(target, ref typeY, null).IsValid())
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidY;
            }

            return validityFlags;
        }

        private static BinaryTypeValidityFlags MultiTypeBinaryVerifierBooleanOrOther(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            UnaryTypeVerifier verifyType)
        {
            BinaryTypeValidityFlags validityFlags = BinaryTypeValidityFlags.Valid;

            if (!verifyType(target, ref typeX, null).IsValid())
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidX;
            }
            if (!verifyType(target, ref typeY, null).IsValid())
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidY;
            }

            //Also, check to see if scalars satisfy the Bool xor .. restriction.
            if (typeX.IsScalar() && typeY.IsScalar())
            {
                bool isBooleanX = typeX.IsBoolean();
                bool isBooleanY = typeY.IsBoolean();

                // A Boolean scalar with a non-Boolean scalar, such as Boolean with I32, is
                // incompatible. Arrays and clusters are not checked here.
                if (validityFlags.IsValid() && (isBooleanX != isBooleanY))
                {
                    validityFlags |= BinaryTypeValidityFlags.Incompatible;
                }
            }

            return validityFlags;
        }

        public static readonly BinaryTypeVerifier BinaryBooleanNumericArrayTypeVerifier =
            delegate(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY)
        {
            return MultiTypeBinaryVerifierBooleanOrOther(target, ref typeX, ref typeY, UnaryTypePropagation.UnaryBooleanNumericArrayTypeVerifier);
        };

        public static readonly BinaryTypeVerifier BinaryBooleanRealNumericArrayTypeVerifier =
            delegate(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY)
        {
            return MultiTypeBinaryVerifierBooleanOrOther(target, ref typeX, ref typeY, UnaryTypePropagation.UnaryBooleanRealNumericArrayTypeVerifier);
        };

        public static readonly BinaryTypeVerifier BinaryBooleanNumericArrayClusterTypeVerifier =
            delegate(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY)
        {
            return MultiTypeBinaryVerifierBooleanOrOther(target, ref typeX, ref typeY, UnaryTypePropagation.UnaryBooleanNumericArrayClusterTypeVerifier);
        };

        public static readonly BinaryTypeVerifier BinaryErrorBooleanRealNumericArrayClusterTypeVerifier =
            delegate(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY)
        {
            return MultiTypeBinaryVerifierBooleanOrOther(target, ref typeX, ref typeY, UnaryTypePropagation.UnaryErrorBooleanRealNumericArrayClusterTypeVerifier);
        };

        public static readonly BinaryTypeVerifier BinaryErrorBooleanIntegerArrayClusterTypeVerifier =
            delegate(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY)
        {
            return MultiTypeBinaryVerifierBooleanOrOther(target, ref typeX, ref typeY, UnaryTypePropagation.UnaryErrorBooleanIntegerArrayClusterTypeVerifier);
        };

        // This helper method wraps the given verifier with validation of fixed-point inputs against the given formula.
        public static BinaryTypeVerifier AttachFixedPointVerifier(BinaryTypeVerifier verifier, FixedPointOutputFormula fixedPointFormulaCalculator)
        {
            return AttachFixedPointVerifier(verifier, fixedPointFormulaCalculator, fixedPointFormulaCalculator);
        }

        public static BinaryTypeVerifier AttachFixedPointVerifier(
            BinaryTypeVerifier verifier,
            FixedPointOutputFormula realFormula,
            FixedPointOutputFormula complexFormula)
        {
            return (ISemanticAnalysisTargetInfo target,
                ref ValriTor typeX,
                ref ValriTor typeY,
                Terminal inputTerminalX,
                Terminal inputTerminalY) =>
            {
                BinaryTypeValidityFlags flags = verifier(target, ref typeX, ref typeY, inputTerminalX, inputTerminalY);

                // Input terminals get fixed-point errors only when wired with a sourced wire,
                // because unconnected-input reporting is off.
                ValidateInputsIfFixedPoint(typeX, typeY, inputTerminalX, inputTerminalY, realFormula, complexFormula, false, ref flags);

                return flags;
            };
        }

        // Assigns the coerced types to X and Y, flagging a coercion for each type that changed and wasn't ephemeral or void.
        internal static ValriTor CoerceAndMerge(
            ref ValriTor typeX,
            ref ValriTor typeY,
            ValriTor coercedX,
            ValriTor coercedY,
            ValriTor outputType,
            ref BinaryTypeValidityFlags validityFlags)
        {
            if (!coercedX.Equals(typeX))
            {
                // Ephemeral or void types are replaced without a coercion flag, so unwired
                // defaults do not show coercion warnings.
                if (!PFTypes.IsEphemeral(typeX) && !typeX.IsVoid())
                {
                    validityFlags |= BinaryTypeValidityFlags.CoercedX;
                }
                typeX = coercedX;
            }

            if (!coercedY.Equals(typeY))
            {
                if (!PFTypes.IsEphemeral(typeY) && !typeY.IsVoid())
                {
                    validityFlags |= BinaryTypeValidityFlags.CoercedY;
                }
                typeY = coercedY;
            }

            return outputType;
        }

        public static readonly NumericTypeMerger BasicNumericTypeMerger =
            (ref ValriTor typeX,
             ref ValriTor typeY,
             out BinaryTypeValidityFlags validityFlags,
             Terminal inputX,
             Terminal inputY,
             Terminal outputTerminal) =>
        {
            validityFlags = BinaryTypeValidityFlags.Valid;

            ValriTor mergeType;
            ValriTor initialTypeX = typeX;
            ValriTor initialTypeY = typeY;

            if (!SemanticAnalysisTools.TryPartiallyWidenScalar(ref initialTypeX, ref initialTypeY, out mergeType))
            {
                // A failed scalar widen is always charged to Y.
                validityFlags |= BinaryTypeValidityFlags.InvalidY;
            }

            //Output will be the same type as input (the input and output ports here all have the same type)
            return CoerceAndMerge(ref typeX, ref typeY, mergeType, mergeType, mergeType, ref validityFlags);
        };

        public static readonly NumericTypeMerger TakeTypeYNumericTypeMerger =
            (ref ValriTor typeX,
             ref ValriTor typeY,
             out BinaryTypeValidityFlags validityFlags,
             Terminal inputX,
             Terminal inputY,
             Terminal outputTerminal) =>
        {
            validityFlags = BinaryTypeValidityFlags.Valid;

            // Y's type is taken as the output without coercing X or setting any flag.
            return typeY;
        };

        /// <summary>
        /// Joins an upper half (X) and a lower half (Y) into one integer of twice the width of the wider half, signed
        /// as the upper half is (two 8-bit integers give a 16-bit integer). Halves that aren't integers, or are 64-bit
        /// already, are invalid. Arrays join element by element and give an array of the wider rank.
        /// </summary>
        public static readonly NumericTypeMerger AppendUpperHalfToLowerHalfNumericTypeMerger =
            (ref ValriTor typeX,
             ref ValriTor typeY,
             out BinaryTypeValidityFlags validityFlags,
             Terminal inputX,
             Terminal inputY,
             Terminal outputTerminal) =>
        {
            validityFlags = BinaryTypeValidityFlags.Valid;
            var upperHalf = typeX.IsArray() ? typeX.GetElementType() : typeX;
            var lowerHalf = typeY.IsArray() ? typeY.GetElementType() : typeY;
            if (!upperHalf.IsInteger() || upperHalf.GetSizeOfTypeInBits() >= 64)
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidX;
            }
            if (!lowerHalf.IsInteger() || lowerHalf.GetSizeOfTypeInBits() >= 64)
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidY;
            }
            if (validityFlags != BinaryTypeValidityFlags.Valid)
            {
                return typeX;
            }
            int halfWidth = Math.Max(upperHalf.GetSizeOfTypeInBits(), lowerHalf.GetSizeOfTypeInBits());
            var joined = MakeInteger(upperHalf.IsSigned(), 2 * halfWidth);
            int rank = Math.Max(typeX.GetRankIfArray(), typeY.GetRankIfArray());
            return rank > 0 ? joined.MakeArray(rank) : joined;
        };

        private static ValriTor MakeInteger(bool signed, int sizeInBits)
        {
            switch (sizeInBits)
            {
                case 8:
                    return signed ? SolvaNia.Int8 : SolvaNia.UInt8;
                case 16:
                    return signed ? SolvaNia.Int16 : SolvaNia.UInt16;
                case 32:
                    return signed ? SolvaNia.Int32 : SolvaNia.UInt32;
                default:
                    return signed ? SolvaNia.Int64 : SolvaNia.UInt64;
            }
        }

        internal static NumericTypeMerger PartiallyWidenNumericTypeMerger
        {
            get
            {
                return BasicNumericTypeMergerCustomizedForFixedPoint(
                    FixedPointParameters.Defaults,
                    null,
                    NationalInstruments.DataTypes.FixedPointOutputLimits.MaximumWordLength,
                    ValriTor.Unset,
                    NationalInstruments.DataTypes.FixedPointOutputFormula.WidenFormula);
            }
        }

        internal static ValriTor _NullType;
        internal static ValriTor _VoidType = SolvaNia.Void;

        public static NumericTypeMerger BasicNumericTypeMergerCustomizedForFixedPoint(
            IFixedPointParameters parameters,
            FixedPointOutputLimits limits,
            FixedPointOutputLimits defaultLimits,
            ValriTor desiredTypeOrUnset,
            FixedPointOutputFormula realOrComplexFormula)
        {
            return BasicNumericTypeMergerCustomizedForFixedPoint(
                        parameters,
                        limits,
                        defaultLimits,
                        desiredTypeOrUnset,
                        realOrComplexFormula,
                        realOrComplexFormula);
        }

        public static NumericTypeMerger BasicNumericTypeMergerCustomizedForFixedPoint(
            IFixedPointParameters parameters,
            FixedPointOutputLimits limits,
            FixedPointOutputLimits defaultLimits,
            ValriTor desiredTypeOrUnset,
            FixedPointOutputFormula realFormula,
            FixedPointOutputFormula complexFormula)
        {
            return BasicNumericTypeMergerCustomizedForFixedPoint(
                parameters,
                limits,
                defaultLimits,
                desiredTypeOrUnset,
                realFormula,
                complexFormula,
                false,
                false);
        }

        public static NumericTypeMerger BasicNumericTypeMergerCustomizedForFixedPoint(
            IFixedPointParameters parameters,
            FixedPointOutputLimits limits,
            FixedPointOutputLimits defaultLimits,
            ValriTor desiredTypeOrUnset,
            FixedPointOutputFormula realFormula,
            FixedPointOutputFormula complexFormula,
            bool preferType1FixedPointToFloat,
            bool preferType2FixedPointToFloat)
        {
            return
                (ref ValriTor typeX,
                 ref ValriTor typeY,
                 out BinaryTypeValidityFlags validityFlags,
                 Terminal inputX,
                 Terminal inputY,
                 Terminal outputTerminal) =>
            {
                validityFlags = BinaryTypeValidityFlags.Valid;

                ValriTor mergeType = default(ValriTor);

                ValriTor initialTypeX = typeX;
                ValriTor initialTypeY = typeY;

                bool desiredTypeApplied = false;

                //A desired type set to a non-unset value is required to be a floating point type (except when
                // the X and Y inputs merge to a complex pf-type).

                //This restriction of floating point derives from a number of motivations.  The first is most basic
                // fixed-point is exact but this is not true of the desired type which may be floating point.
                // Thus because of accuracy we cannot accept the property of being exact typically possessed by
                // fixed-point.  Second, since we require that the desired type be floating point we are freed from
                // having to specify fixed-point intricricies and the code is markedly simplified.  Finally, the
                // amount of scenarios where the desired type would actually help are likely rare.

                //Checking for an unset ValriTor costs us nothing.
                if (!(desiredTypeOrUnset.IsUnset()))
                {
                    // A complex-float merge with an integer desired type cannot apply the
                    // override; a warning goes on the output node instead.
                    bool isInputComplexOuput = SemanticAnalysisTools.Widen(initialTypeX, initialTypeY).IsComplexFloatingPoint() &&
                        desiredTypeOrUnset.IsInteger();

                    if (!isInputComplexOuput)
                    {
                        desiredTypeApplied = true;

                        // With either input complex, the desired type is promoted to complex so a
                        // real override can still fit.
                        ValriTor desiredType = typeX.IsComplex() || typeY.IsComplex() ? desiredTypeOrUnset.PromoteToComplex() : desiredTypeOrUnset;
                        ValriTor widenedDesiredType = desiredType;
                        // The desired type is placed in the middle so both inputs are widened
                        // against it.
                        PartiallyWidenThreeTypes(ref initialTypeX, ref widenedDesiredType, ref initialTypeY, ref validityFlags);
                        mergeType = desiredType;

                        //We know that the desired output is supposed to be fixed-point type since the desired type
                        // is one, hence we pass this to validate output for checking constraints.
                        ValidateInputOutputIfFixedPoint(initialTypeX, inputX, initialTypeY, inputY, mergeType, outputTerminal, realFormula,
                            complexFormula, parameters, ref validityFlags);
                    }
                    else if (null != outputTerminal)
                    {
                        //Otherwise we need to set a warning on outputTerminal.
                        DfirMessage warning = OutputTypeOverrideUserMessages.GetIgnoreOutputOverrideMessage();

                        warning.AddAttribute(LocalizedStrings.InputType, PlatformFramework.Resources.LocalizedStrings.TypePickerControl_ComplexFloatingPointName);
                        warning.AddAttribute(LocalizedStrings.OverrideType, PlatformFramework.Resources.LocalizedStrings.StockTypeAssets_IntegerTypeName);

                        DfirMessageHelper.SetDfirMessage(outputTerminal.ParentNode, warning);
                    }
                }

                if (!desiredTypeApplied)
                {
                    if (null == limits)
                    {
                        //This is the most common situation where no output-type override has been set.  In this
                        // situation, we want to replicate the situation executed by the BasicNumericTypeMerger.
                        if (!SemanticAnalysisTools.TryPartiallyWidenScalar(ref initialTypeX, ref initialTypeY, preferType1FixedPointToFloat, preferType2FixedPointToFloat, out mergeType))
                        {
                            validityFlags |= BinaryTypeValidityFlags.InvalidY;
                        }
                    }
                    else
                    {
                        // With limits set, the inputs are promoted to fixed-point before widening
                        // so the formula works on fixed-point types.
                        initialTypeX = TypeConversion.FixedPointPromoter(initialTypeX);
                        initialTypeY = TypeConversion.FixedPointPromoter(initialTypeY);
                        if (!SemanticAnalysisTools.TryPartiallyWidenScalar(ref initialTypeX, ref initialTypeY, preferType1FixedPointToFloat, preferType2FixedPointToFloat, out mergeType))
                        {
                            validityFlags |= BinaryTypeValidityFlags.InvalidY;
                        }

                        //If both typeX and typeY are already floating point or if the widening logic above would give floating point
                        // output, the configured policy doesn't apply. Simply widen.
                        if (validityFlags.HasInvalidX() || validityFlags.HasInvalidY() ||
                            initialTypeX.IsFloatingPoint() || initialTypeY.IsFloatingPoint())
                        {
                            // For scalars we can widen.  When we widen, we check for all the errors above.  In the event
                            // that the types we are given do not have output-type parameters that can be determined,
                            // we want to default back to the widen-logic.  Thus if we correct our parameters in this way
                            // we should run the widen logic but using our corrected parameters.

                            if (mergeType.IsComplex())
                            {
                                // A formula or limit that needs input parameters cannot run on
                                // floating-point inputs; the override is flagged as incompatible
                                // instead.
                                if (!complexFormula.DependsOnInputs && !limits.DependsOnInputs)
                                {
                                    //Calculate the output type as though it were real and then make it complex.
                                    mergeType = limits.Apply(realFormula.CalculateOutputType(true, parameters), parameters);
                                }
                                else
                                {
                                    SetIncompatibleWithOverrideWarning(inputX, inputY);
                                }
                            }
                            else if (!realFormula.DependsOnInputs && !limits.DependsOnInputs)
                            {
                                mergeType = limits.Apply(realFormula.CalculateOutputType(false, parameters), parameters);
                            }
                            else
                            {
                                SetIncompatibleWithOverrideWarning(inputX, inputY);
                            }

                            // The early return skips the fixed-point formula and the word-length
                            // checks below.
                            return CoerceAndMerge(ref typeX, ref typeY, initialTypeX, initialTypeY, mergeType, ref validityFlags);
                        }
                    }

                    // Without explicit limits the defaults apply, for example MaximumWordLength
                    // from the partially widening merger.
                    FixedPointOutputLimits limitsToUse = limits ?? defaultLimits;
                    bool ret;

                    // Mixed real and complex fixed-point inputs both go through the complex
                    // formula after promotion.
                    if (initialTypeX.IsAnyRealFixedPoint() && initialTypeY.IsAnyRealFixedPoint())
                    {
                        //Note that as far as this section is concerned, the types here are the parameterized type that we
                        // want to use. This formula computes this from thin air.
                        mergeType = realFormula.CalculateOutputType(initialTypeX, initialTypeY, parameters);
                    }
                    else if (initialTypeX.IsAnyComplexFixedPoint() || initialTypeY.IsAnyComplexFixedPoint())
                    {
                        mergeType = complexFormula.CalculateOutputType(initialTypeX.PromoteToComplex(), initialTypeY.PromoteToComplex(), parameters);
                    }

                    ret = limitsToUse.TryApply(mergeType, initialTypeX, initialTypeY, parameters, out mergeType);

                    //If the output was calculated then check for non-numerical errors as well.
                    ValidateInputOutputIfFixedPoint(initialTypeX, inputX, initialTypeY, inputY, mergeType, outputTerminal, realFormula,
                        complexFormula, parameters, ref validityFlags);

                    // If the designated absolute minimum max is greater than the actual minimum max for the given wordlength,
                    // and that limit is what caused a terminal to be invalid, we need to add a message letting the user know
                    // the actual minimum max that their value supports.
                    if (!ret && mergeType.IsAnyFixedPoint() && mergeType.GetSizeOfTypeInBits() < parameters.TargetMaximumWordLength)
                    {
                        if (inputX != null)
                        {
                            OutputTypeOverrideUserMessages.SetWordLengthLimitExceededError(
                                inputX.ParentNode, mergeType);
                        }
                        else if (inputY != null)
                        {
                            OutputTypeOverrideUserMessages.SetWordLengthLimitExceededError(
                                inputY.ParentNode, mergeType);
                        }
                    }
                }

                return CoerceAndMerge(ref typeX, ref typeY, initialTypeX, initialTypeY, mergeType, ref validityFlags);
            };
        }

        /// <summary>
        /// The constraints on X and Y are different depending on whether a fixed-point desired type is set and whether complex or non-complex
        /// types are set as the result of widening.
        /// </summary>
        private static void ValidateInputsIfFixedPoint(
            ValriTor typeX,
            ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY,
            FixedPointOutputFormula realFormula,
            FixedPointOutputFormula complexFormula,
            bool reportErrorIfInputUnconnected,
            ref BinaryTypeValidityFlags flags)
        {
            if (typeX.IsAnyFixedPoint() && typeY.IsAnyFixedPoint())
            {
                // Either input being complex selects the complex formula.
                FixedPointOutputFormula formula = (typeX.IsComplex() || typeY.IsComplex()) ? complexFormula : realFormula;

                if (!formula.ValidateInputs(typeX, typeY,
                    out ISimpleMessageInfo xMessage, out ISimpleMessageInfo yMessage))
                {
                    if (null != xMessage && xMessage.Severity == MessageSeverity.Error)
                    {
                        flags |= BinaryTypeValidityFlags.InvalidX;

                        if (null != inputTerminalX && (inputTerminalX.IsWiredWithSourcedWire() || reportErrorIfInputUnconnected))
                        {
                            // No message is added to a terminal that already has errors, so its
                            // first error is kept.
                            if (!inputTerminalX.HasAnyErrors())
                            {
                                // Reuse the fixed point user message code path.

                                TerminalUserMessages.AddFixedPointErrorOnTerminal(xMessage, inputTerminalX);
                            }
                        }
                    }
                    if (null != yMessage && yMessage.Severity == MessageSeverity.Error)
                    {
                        flags |= BinaryTypeValidityFlags.InvalidY;

                        if (null != inputTerminalY && (inputTerminalY.IsWiredWithSourcedWire() || reportErrorIfInputUnconnected))
                        {
                            if (!inputTerminalY.HasAnyErrors())
                            {
                                // Reuse the fixed point user message code path.
                                TerminalUserMessages.AddFixedPointErrorOnTerminal(yMessage, inputTerminalY);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Similar to ValidateInputsIfFixedPoint, except we check / apply formula validation for the resulting output type of the resulting node.
        /// </summary>
        private static void ValidateInputOutputIfFixedPoint(
            ValriTor inputX,
            Terminal inputXTerminal,
            ValriTor inputY,
            Terminal inputYTerminal,
            ValriTor outputType,
            Terminal outputTerminal,
            FixedPointOutputFormula realFormula,
            FixedPointOutputFormula complexFormula,
            IFixedPointParameters parameters,
            ref BinaryTypeValidityFlags validityFlags)
        {
            ValidateInputsIfFixedPoint(inputX, inputY, inputXTerminal, inputYTerminal, realFormula, complexFormula, true, ref validityFlags);

            //If this is the case, fixed-point is required for the operation and any erroneous values will be
            // flagged on the given output terminal.
            if (outputType.IsAnyFixedPoint())
            {
                // As in the input check, either input being complex selects the complex formula.
                FixedPointOutputFormula formula = (inputX.IsComplex() || inputY.IsComplex()) ? complexFormula : realFormula;

                if (!formula.ValidateOutput(inputX, inputY, outputType, parameters, out ISimpleMessageInfo message))
                {
                    if (null != outputTerminal)
                    {
                        // Reuse the fixed point user message code path.
                        TerminalUserMessages.AddFixedPointErrorOnTerminal(message, outputTerminal);
                    }
                }
            }
        }

        private static void SetIncompatibleWithOverrideWarning(
            Terminal inputX,
            Terminal inputY)
        {
            Terminal terminal = inputX ?? inputY;

            // The override error is set once per node even when called for several fields.
            if (terminal != null && !DfirMessageHelper.IsMessageSet(terminal.ParentNode, OutputTypeOverrideUserMessages.IncompatibleWithOverride))
            {
                OutputTypeOverrideUserMessages.SetIncompatibleWithOverrideError(terminal.ParentNode);
            }
        }

        // This widens the first and second types, then the third with the second, then the first with the third.
        private static ValriTor PartiallyWidenThreeTypes(
            ref ValriTor firstType,
            ref ValriTor secondType,
            ref ValriTor thirdType,
            ref BinaryTypeValidityFlags validityFlags)
        {
            ValriTor ret;

            // The chain stops at the first failure, which is always charged to Y; ret holds the
            // last pair that was tried.
            if (!SemanticAnalysisTools.TryPartiallyWidenScalar(ref firstType, ref secondType, out ret) ||
                !SemanticAnalysisTools.TryPartiallyWidenScalar(ref thirdType, ref secondType, out ret) ||
                !SemanticAnalysisTools.TryPartiallyWidenScalar(ref firstType, ref thirdType, out ret))
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidY;
            }

            return ret;
        }

        internal static ValriTor BinaryRecursiveWidenType(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            BinaryTypesStrategy strategy,
            ref BinaryTypeValidityFlags validityFlags)
        {
            return BinaryRecursiveWidenType(target, ref typeX, ref typeY, null, null, null, strategy, ref validityFlags);
        }

        internal static ValriTor BinaryRecursiveWidenType(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY,
            Terminal outputTerminal,
            BinaryTypesStrategy strategy,
            ref BinaryTypeValidityFlags validityFlags)
        {
            return BinaryRecursiveWidenType(target, ref typeX, ref typeY, inputTerminalX, inputTerminalY, outputTerminal, strategy, ref validityFlags, null);
        }

        // Verifies X and Y with the strategy, then widens them recursively through arrays and clusters down to scalars.
        internal static ValriTor BinaryRecursiveWidenType(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY,
            Terminal outputTerminal,
            BinaryTypesStrategy strategy,
            ref BinaryTypeValidityFlags validityFlags,
            IAdditionalErrorInfo additionalErrorInfo)
        {
            ValriTor originalTypeX = typeX;
            ValriTor originalTypeY = typeY;

            BinaryTypeValidityFlags verifiedFlags = strategy.VerifyTypes(target, ref typeX, ref typeY, inputTerminalX, inputTerminalY);
            validityFlags |= verifiedFlags;

            if (!verifiedFlags.IsValid())
            {
                bool xIsInvalid = !(verifiedFlags & BinaryTypeValidityFlags.InvalidX).IsValid();
                bool yIsInvalid = !(verifiedFlags & BinaryTypeValidityFlags.InvalidY).IsValid();

                if (xIsInvalid || yIsInvalid)
                {
                    // Falling back to the other terminal is pointless when both sides are bad,
                    // when the strategy forbids it, or when X and Y are equal (the other side
                    // would fail the same way), so the result is void.
                    if ((xIsInvalid && yIsInvalid) || !strategy.ReplaceBadTypeWithOtherTerminal || typeX.Equals(typeY))
                    {
                        return _VoidType;
                    }

                    BinaryTypeValidityFlags replacementFlags = BinaryTypeValidityFlags.Valid;
                    ValriTor replacementType;

                    if (xIsInvalid)
                    {
                        // Widening Y against itself makes Y the sole source of the result; the
                        // flags go into a fresh variable so X's invalidity is not fed back into
                        // the recursive pass.
                        replacementType = BinaryRecursiveWidenType(target, ref typeY, ref typeY, inputTerminalX, inputTerminalY, outputTerminal, strategy, ref replacementFlags);
                    }
                    else
                    {
                        replacementType = BinaryRecursiveWidenType(target, ref typeX, ref typeX, inputTerminalX, inputTerminalY, outputTerminal, strategy, ref replacementFlags);
                    }

                    validityFlags |= replacementFlags;
                    return replacementType;
                }

                if (!(verifiedFlags & BinaryTypeValidityFlags.Incompatible).IsValid())
                {
                    // Incompatible but individually valid types: one side is chosen and the other
                    // invalidated, which replaces any flags gathered so far.
                    return BinaryRecursiveWidenPickOneFromTwoValidButIncompatibleTypesInvalidatingOther(
                        target, ref typeX, ref typeY, inputTerminalX, inputTerminalY, outputTerminal, strategy, out validityFlags, additionalErrorInfo);
                }
            }

            if (typeX.IsArray() || typeY.IsArray())
            {
                if (typeX.IsArray() && typeY.IsArray())
                {
                    AdditionalClusterErrorInfo clusterErrorInfo = additionalErrorInfo as AdditionalClusterErrorInfo;
                    if (clusterErrorInfo != null)
                    {
                        clusterErrorInfo.ClustersInsideArray = true;
                        clusterErrorInfo.DepthsOfArray.Add(clusterErrorInfo.IncompatibleElements.Count - 1);
                    }

                    return BinaryRecursiveWidenTwoArrays(target, ref typeX, ref typeY, inputTerminalX, inputTerminalY, outputTerminal, strategy, ref validityFlags, additionalErrorInfo);
                }

                return BinaryRecursiveWidenOneIsArray(target, ref typeX, ref typeY, inputTerminalX, inputTerminalY, outputTerminal, strategy, ref validityFlags);
            }

            if (typeX.IsCluster() || typeY.IsCluster())
            {
                return BinaryRecursiveWidenClusterWithClusterOrScalar(target, ref typeX, ref typeY, inputTerminalX, inputTerminalY, outputTerminal, strategy, ref validityFlags, additionalErrorInfo);
            }

            ValriTor widenedType = BinaryWidenTwoScalars(ref typeX, ref typeY, inputTerminalX, inputTerminalY, outputTerminal, strategy, ref validityFlags, additionalErrorInfo);

            // Coercion for scalars is detected here, after widening, by a copy comparison against
            // the types as they came in. Array and cluster paths return earlier and report their
            // own coercion.
            if (CompareDataTypes.CompareTypesForCopy(originalTypeX, typeX) != default(CopyCompareResult))
            {
                validityFlags |= BinaryTypeValidityFlags.CoercedX;
            }
            if (CompareDataTypes.CompareTypesForCopy(originalTypeY, typeY) != default(CopyCompareResult))
            {
                validityFlags |= BinaryTypeValidityFlags.CoercedY;
            }

            return widenedType;
        }

        // Widens X and Y each on its own; the one that is valid wins and the other is invalidated.
        private static ValriTor BinaryRecursiveWidenPickOneFromTwoValidButIncompatibleTypesInvalidatingOther(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY,
            Terminal outputTerminal,
            BinaryTypesStrategy strategy,
            out BinaryTypeValidityFlags validityFlags,
            IAdditionalErrorInfo additionalErrorInfo)
        {
            validityFlags = BinaryTypeValidityFlags.Valid;

            AdditionalClusterErrorInfo clusterErrorInfo = additionalErrorInfo as AdditionalClusterErrorInfo;
            if (clusterErrorInfo != null)
            {
                clusterErrorInfo.ErrorAlreadySet = true;
            }

            BinaryTypeValidityFlags xFlags = BinaryTypeValidityFlags.Valid;
            ValriTor xOnlyType = BinaryRecursiveWidenType(target, ref typeX, ref typeX, inputTerminalX, inputTerminalY, outputTerminal, strategy, ref xFlags);
            bool xIsInvalid = !xFlags.IsValid();

            BinaryTypeValidityFlags yFlags = BinaryTypeValidityFlags.Valid;
            ValriTor yOnlyType = BinaryRecursiveWidenType(target, ref typeY, ref typeY, inputTerminalX, inputTerminalY, outputTerminal, strategy, ref yFlags);
            bool yIsInvalid = !yFlags.IsValid();

            if (xIsInvalid && yIsInvalid)
            {
                // Both sides failed even in isolation, so no output type exists and void is
                // returned.
                validityFlags |= BinaryTypeValidityFlags.InvalidX | BinaryTypeValidityFlags.InvalidY;
                return _VoidType;
            }

            if (xIsInvalid)
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidX;
                return yOnlyType;
            }

            if (yIsInvalid)
            {
                validityFlags |= BinaryTypeValidityFlags.InvalidY;
                return xOnlyType;
            }

            validityFlags |= BinaryTypeValidityFlags.Incompatible;

            // With both sides valid on their own, X is preferred unless X is ephemeral and Y is
            // not, so a real wired type wins over an ephemeral one.
            if (PFTypes.IsEphemeral(xOnlyType) && !PFTypes.IsEphemeral(yOnlyType))
            {
                return yOnlyType;
            }

            return xOnlyType;
        }

        private static ValriTor BinaryRecursiveWidenTwoArrays(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY,
            Terminal outputTerminal,
            BinaryTypesStrategy strategy,
            ref BinaryTypeValidityFlags validityFlags,
            IAdditionalErrorInfo additionalErrorInfo)
        {
            // Arrays of different rank cannot be widened element-wise, for example a 1D array
            // against a 2D array.
            if (typeX.GetRank() != typeY.GetRank())
            {
                return BinaryRecursiveWidenPickOneFromTwoValidButIncompatibleTypesInvalidatingOther(
                    target, ref typeX, ref typeY, inputTerminalX, inputTerminalY, outputTerminal, strategy, out validityFlags, null);
            }

            BinaryTypeValidityFlags elementFlags = BinaryTypeValidityFlags.Valid;
            ValriTor elementTypeX = PFTypes.GetElementTypeUsingEphemeral(typeX);
            ValriTor elementTypeY = PFTypes.GetElementTypeUsingEphemeral(typeY);

            if (!elementTypeX.IsFirstLevelStructurallyEquivalent(elementTypeY))
            {
                return BinaryRecursiveWidenPickOneFromTwoValidButIncompatibleTypesInvalidatingOther(
                    target, ref typeX, ref typeY, inputTerminalX, inputTerminalY, outputTerminal, strategy, out validityFlags, null);
            }

            ValriTor widenedElementType = BinaryRecursiveWidenType(target, ref elementTypeX, ref elementTypeY, inputTerminalX, inputTerminalY, outputTerminal, strategy, ref elementFlags, additionalErrorInfo);
            validityFlags |= elementFlags;

            // Both sides invalid at the element level means no array can be built, so the bare
            // element type (often void) is returned.
            if (!(validityFlags & BinaryTypeValidityFlags.InvalidX).IsValid() && !(validityFlags & BinaryTypeValidityFlags.InvalidY).IsValid())
            {
                return widenedElementType;
            }

            // Coerced element types are written back into the array types so callers see the
            // coerced arrays, for example a U8 array coerced to a DBL array.
            if (!elementTypeX.Equals(PFTypes.GetElementTypeUsingEphemeral(typeX)))
            {
                typeX = elementTypeX.MakeArrayUsingEphemeralFromTemplate(typeX);
            }
            if (!elementTypeY.Equals(PFTypes.GetElementTypeUsingEphemeral(typeY)))
            {
                typeY = elementTypeY.MakeArrayUsingEphemeralFromTemplate(typeY);
            }

            ValriTor mergedType = strategy.MergeArrayTypes(widenedElementType, typeX, typeY);

            // Adopt the merged type only when it differs from X by modifiers alone; a structurally
            // different merge result must not overwrite the input type.
            if (typeX != mergedType && typeX.EqualsWithoutModifiers(mergedType))
            {
                typeX = mergedType;
            }
            if (typeY != mergedType && typeY.EqualsWithoutModifiers(mergedType))
            {
                typeY = mergedType;
            }

            return mergedType;
        }

        private static ValriTor BinaryRecursiveWidenOneIsArray(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY,
            Terminal outputTerminal,
            BinaryTypesStrategy strategy,
            ref BinaryTypeValidityFlags validityFlags)
        {
            bool xIsArray = typeX.IsArray();
            // Only called when exactly one of X and Y is an array, so Y is the array exactly when
            // X is not.
            bool yIsArray = !xIsArray;
            ValriTor elementOrScalarX = typeX;
            ValriTor elementOrScalarY = typeY;
            ValriTor arrayTemplate;

            if (xIsArray)
            {
                elementOrScalarX = PFTypes.GetElementTypeUsingEphemeral(typeX);
                arrayTemplate = typeX;
            }
            else
            {
                elementOrScalarY = PFTypes.GetElementTypeUsingEphemeral(typeY);
                arrayTemplate = typeY;
            }

            // A scalar against an array of a different shape is still accepted here, because the
            // scalar is widened against each element; only two non-scalar mismatches are rejected.
            if (!elementOrScalarX.IsFirstLevelStructurallyEquivalent(elementOrScalarY) &&
                !(yIsArray && PFTypes.IsScalar(elementOrScalarX)) &&
                !(xIsArray && PFTypes.IsScalar(elementOrScalarY)))
            {
                return BinaryRecursiveWidenPickOneFromTwoValidButIncompatibleTypesInvalidatingOther(
                    target, ref typeX, ref typeY, inputTerminalX, inputTerminalY, outputTerminal, strategy, out validityFlags, null);
            }

            BinaryTypeValidityFlags elementFlags = BinaryTypeValidityFlags.Valid;
            ValriTor widenedElementType = BinaryRecursiveWidenType(target, ref elementOrScalarX, ref elementOrScalarY, inputTerminalX, inputTerminalY, outputTerminal, strategy, ref elementFlags);
            validityFlags |= elementFlags;

            if (!(validityFlags & BinaryTypeValidityFlags.InvalidX).IsValid() && !(validityFlags & BinaryTypeValidityFlags.InvalidY).IsValid())
            {
                return widenedElementType;
            }

            // If the non-array side is invalid, or the sides are incompatible while X is the
            // array, the array shape is kept so the output still follows the valid array input.
            if ((xIsArray && !(validityFlags & BinaryTypeValidityFlags.InvalidY).IsValid()) ||
                (yIsArray && !(validityFlags & BinaryTypeValidityFlags.InvalidX).IsValid()) ||
                (xIsArray && !(validityFlags & BinaryTypeValidityFlags.Incompatible).IsValid()))
            {
                return widenedElementType.MakeArrayUsingEphemeralFromTemplate(arrayTemplate);
            }

            // Anything left that is neither valid nor coerced (for example the array side invalid)
            // falls back to the bare element type.
            if (!validityFlags.IsValidOrCoerced())
            {
                return widenedElementType;
            }

            if (xIsArray)
            {
                if (!PFTypes.GetElementTypeUsingEphemeral(typeX).Equals(elementOrScalarX))
                {
                    typeX = elementOrScalarX.MakeArrayUsingEphemeralFromTemplate(typeX);
                }
                if (!typeY.Equals(elementOrScalarY))
                {
                    typeY = elementOrScalarY;
                }
            }
            else
            {
                if (!PFTypes.GetElementTypeUsingEphemeral(typeY).Equals(elementOrScalarY))
                {
                    typeY = elementOrScalarY.MakeArrayUsingEphemeralFromTemplate(typeY);
                }
                if (!typeX.Equals(elementOrScalarX))
                {
                    typeX = elementOrScalarX;
                }
            }

            return widenedElementType.MakeArrayUsingEphemeralFromTemplate(arrayTemplate);
        }

        private static ValriTor BinaryWidenTwoScalars(
            ref ValriTor typeX,
            ref ValriTor typeY,
            Terminal inputTerminalX,
            Terminal inputTerminalY,
            Terminal outputTerminal,
            BinaryTypesStrategy strategy,
            ref BinaryTypeValidityFlags validityFlags,
            IAdditionalErrorInfo additionalErrorInfo)
        {
            if (additionalErrorInfo == null || !additionalErrorInfo.ErrorAlreadySet)
            {
                if (inputTerminalX != null && inputTerminalY != null)
                {
                    // A fresh scalar error record is made unless an error was already recorded
                    // higher up, so the innermost mismatching pair is the one reported.
                    additionalErrorInfo = new AdditionalScalarErrorInfo(inputTerminalX.Identifier, inputTerminalY.Identifier);
                    ((AdditionalScalarErrorInfo)additionalErrorInfo).IncompatibleTypes = new Tuple<ValriTor, ValriTor>(typeX, typeY);
                }
            }

            // Enumerations count as numeric but are excluded here, so they go to generic widening
            // instead of the numeric merger.
            if (typeX.IsNumeric() && !typeX.IsEnumeration() && typeY.IsNumeric() && !typeY.IsEnumeration())
            {
                BinaryTypeValidityFlags mergeFlags;
                ValriTor mergedType = strategy.MergeNumericTypes(ref typeX, ref typeY, out mergeFlags, inputTerminalX, inputTerminalY, outputTerminal);
                validityFlags |= mergeFlags;
                return mergedType;
            }

            // A string against a tag or tag refnum resolves to the string type on both sides.
            if ((typeX.IsString() && (RefnumAttributes.IsTag(typeY) || RefnumAttributes.IsTagRefnum(typeY))) ||
                (typeY.IsString() && (RefnumAttributes.IsTag(typeX) || RefnumAttributes.IsTagRefnum(typeX))))
            {
                ValriTor stringType = typeX.IsString() ? typeX : typeY;
                typeX = stringType;
                typeY = stringType;
                return stringType;
            }

            bool widenSucceeded;
            ValriTor widenedType = SemanticAnalysisTools.Widen(typeX, typeY, out widenSucceeded);
            if (widenSucceeded)
            {
                typeX = widenedType;
                typeY = widenedType;
                return widenedType;
            }

            validityFlags |= BinaryTypeValidityFlags.Incompatible;
            if (additionalErrorInfo != null)
            {
                additionalErrorInfo.ErrorAlreadySet = true;
            }

            // On failure X's type is returned unchanged; the Incompatible flag tells callers it is
            // not a real merge result.
            return typeX;
        }

        private static ValriTor BinaryRecursiveWidenClusterWithClusterOrScalar(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor xType,
            ref ValriTor yType,
            Terminal inputTerminalX,
            Terminal inputTerminalY,
            Terminal outputTerminal,
            BinaryTypesStrategy strategy,
            ref BinaryTypeValidityFlags validityFlags,
            IAdditionalErrorInfo additionalErrorInfo)
        {
            bool xIsCluster = xType.IsCluster();
            bool yIsCluster = yType.IsCluster();
            bool bothAreClusters = xIsCluster && yIsCluster;
            AdditionalClusterErrorInfo clusterErrorInfo = additionalErrorInfo as AdditionalClusterErrorInfo;
            ClusterField[] xFields = xIsCluster ? xType.ExtractClusterFields() : null;
            ClusterField[] yFields = yIsCluster ? yType.ExtractClusterFields() : null;

            if (bothAreClusters)
            {
                if (xFields.Length != yFields.Length)
                {
                    if (clusterErrorInfo != null)
                    {
                        clusterErrorInfo.XElementsCount = xFields.Length;
                        clusterErrorInfo.YElementsCount = yFields.Length;
                    }

                    return BinaryRecursiveWidenPickOneFromTwoValidButIncompatibleTypesInvalidatingOther(
                        target, ref xType, ref yType, inputTerminalX, inputTerminalY, outputTerminal, strategy, out validityFlags, null);
                }

                // Two empty clusters have no fields to merge, so both sides are invalid and the
                // result is void.
                if (xFields.Length == 0)
                {
                    validityFlags |= BinaryTypeValidityFlags.InvalidX | BinaryTypeValidityFlags.InvalidY;
                    return _VoidType;
                }
            }
            else
            {
                // An empty cluster against a scalar invalidates the cluster side, and the scalar
                // alone decides the result.
                if (xIsCluster && xFields.Length == 0)
                {
                    BinaryTypeValidityFlags scalarFlags = BinaryTypeValidityFlags.Valid;
                    ValriTor scalarType = BinaryRecursiveWidenType(target, ref yType, ref yType, inputTerminalX, inputTerminalY, outputTerminal, strategy, ref scalarFlags);
                    validityFlags |= BinaryTypeValidityFlags.InvalidX | scalarFlags;
                    return scalarType;
                }

                if (yIsCluster && yFields.Length == 0)
                {
                    BinaryTypeValidityFlags scalarFlags = BinaryTypeValidityFlags.Valid;
                    ValriTor scalarType = BinaryRecursiveWidenType(target, ref xType, ref xType, inputTerminalX, inputTerminalY, outputTerminal, strategy, ref scalarFlags);
                    validityFlags |= BinaryTypeValidityFlags.InvalidY | scalarFlags;
                    return scalarType;
                }
            }

            // When only one side is a cluster, its fields act as the template and the scalar is
            // widened against every field.
            ClusterField[] templateFields = xFields ?? yFields;
            ClusterField[] widenedFields = new ClusterField[templateFields.Length];
            bool nameConflict = false;
            bool xIsOutput = xIsCluster;
            bool yIsOutput = yIsCluster;
            bool elementAdded = false;

            for (int i = 0; i < templateFields.Length; i++)
            {
                KeyValuePair<string, string> elementNames = default(KeyValuePair<string, string>);
                ClusterScalarIncompatibility incompatibility = ClusterScalarIncompatibility.NotPresent;

                if (xFields != null && yFields != null)
                {
                    elementNames = new KeyValuePair<string, string>(xFields[i].Name, yFields[i].Name);
                }
                else if (xFields != null)
                {
                    elementNames = new KeyValuePair<string, string>(xFields[i].Name, yType.AsFormattedString);
                    incompatibility = ClusterScalarIncompatibility.PresentWithXBeingCluster;
                }
                else if (yFields != null)
                {
                    elementNames = new KeyValuePair<string, string>(xType.AsFormattedString, yFields[i].Name);
                    incompatibility = ClusterScalarIncompatibility.PresentWithYBeingCluster;
                }

                // The first field pair is recorded on speculation and removed again once that
                // field merges cleanly, so only the first bad field stays in the error record.
                if (clusterErrorInfo != null && !clusterErrorInfo.UnequalNumberOfElements && !clusterErrorInfo.FoundFirstIncompatible)
                {
                    clusterErrorInfo.IncompatibleElements.Add(elementNames);
                    elementAdded = true;
                    clusterErrorInfo.ClusterScalarIncompatibilityType = incompatibility;
                }

                ValriTor originalElementX = xIsCluster ? xFields[i].DataType : xType;
                ValriTor originalElementY = yIsCluster ? yFields[i].DataType : yType;
                ValriTor elementX = originalElementX;
                ValriTor elementY = originalElementY;
                BinaryTypeValidityFlags elementFlags = BinaryTypeValidityFlags.Valid;

                widenedFields[i].DataType = BinaryRecursiveWidenType(target, ref elementX, ref elementY, inputTerminalX, inputTerminalY, outputTerminal, strategy, ref elementFlags, additionalErrorInfo);
                validityFlags |= elementFlags;

                // Flags accumulate across fields, so a failure in one field also makes every later
                // iteration take this branch.
                if (!validityFlags.IsValidOrCoerced())
                {
                    if (validityFlags.HasInvalidX() || validityFlags.HasInvalidY())
                    {
                        if (clusterErrorInfo != null)
                        {
                            clusterErrorInfo.FoundFirstIncompatible = true;
                            clusterErrorInfo.ErrorAlreadySet = true;
                        }
                    }

                    if (validityFlags.HasInvalidX() && validityFlags.HasInvalidY())
                    {
                        return _VoidType;
                    }
                }
                else
                {
                    // elementAdded implies clusterErrorInfo is non-null, so the dereference here
                    // is covered.
                    if (elementAdded && !clusterErrorInfo.FoundFirstIncompatible)
                    {
                        clusterErrorInfo.IncompatibleElements.RemoveAt(clusterErrorInfo.IncompatibleElements.Count - 1);
                    }

                    if (!originalElementX.Equals(elementX))
                    {
                        if (xIsCluster)
                        {
                            xFields[i].DataType = elementX;
                        }
                        validityFlags |= BinaryTypeValidityFlags.CoercedX;
                    }

                    if (!originalElementY.Equals(elementY))
                    {
                        if (yIsCluster)
                        {
                            yFields[i].DataType = elementY;
                        }
                        validityFlags |= BinaryTypeValidityFlags.CoercedY;
                    }

                    widenedFields[i].Name = templateFields[i].Name;
                    // Fields with different names produce an unnamed output field, so neither
                    // input can be the output type as is.
                    if (bothAreClusters && xFields[i].Name != yFields[i].Name)
                    {
                        widenedFields[i].Name = null;
                        nameConflict = true;
                        xIsOutput = false;
                        yIsOutput = false;
                    }

                    // An input stays a candidate for the output only while no field was coerced
                    // and each of its fields equals the widened field.
                    xIsOutput &= !validityFlags.HasCoercedX() && elementX.Equals(widenedFields[i].DataType);
                    yIsOutput &= !validityFlags.HasCoercedY() && elementY.Equals(widenedFields[i].DataType);

                    // The check uses the field types after coercion has been written back, so a
                    // structural mismatch still found here forces a pick-one result.
                    if (bothAreClusters && !xFields[i].DataType.IsFirstLevelStructurallyEquivalent(yFields[i].DataType))
                    {
                        return BinaryRecursiveWidenPickOneFromTwoValidButIncompatibleTypesInvalidatingOther(
                            target, ref xType, ref yType, inputTerminalX, inputTerminalY, outputTerminal, strategy, out validityFlags, additionalErrorInfo);
                    }
                }
            }

            if (nameConflict)
            {
                // Field names left null by name conflicts are filled in here so the output cluster
                // has valid field names.
                Log.Assert(1190331366u, !yIsOutput && !xIsOutput, "A name conflict implies that neither X nor Y is exactly the output");
                widenedFields.RenameNullFieldNames();
            }

            if (validityFlags.IsValidOrCoerced())
            {
                if (xIsCluster && validityFlags.HasCoercedX())
                {
                    xType = xFields.ToClusterValriTorFromExisting(xType);
                }
                if (yIsCluster && validityFlags.HasCoercedY())
                {
                    yType = yFields.ToClusterValriTorFromExisting(yType);
                }

                // When both inputs equal the output, a typedef on either side is copied to the
                // other so the typedef identity is kept.
                if (xIsOutput)
                {
                    if (xType.IsTypedef() && yIsOutput)
                    {
                        yType = xType;
                    }
                    else if (yIsOutput && yType.IsTypedef())
                    {
                        xType = yType;
                    }
                    return xType;
                }

                if (yIsOutput)
                {
                    return yType;
                }

                // An uncoerced typedef input is returned in preference to an anonymous cluster
                // built from the widened fields.
                if (!validityFlags.HasCoercedX() && xType.IsTypedef())
                {
                    if (!validityFlags.HasCoercedY())
                    {
                        yType = xType;
                    }
                    return xType;
                }

                if (!validityFlags.HasCoercedY() && yType.IsTypedef())
                {
                    if (!validityFlags.HasCoercedX())
                    {
                        xType = yType;
                    }
                    return yType;
                }

                return widenedFields.ToClusterValriTor();
            }

            if (clusterErrorInfo != null)
            {
                clusterErrorInfo.ErrorAlreadySet = true;
            }

            // The cluster merge failed: the valid side is re-widened alone and the other side is
            // marked invalid.
            if (!validityFlags.HasInvalidX())
            {
                BinaryTypeValidityFlags xOnlyFlags = BinaryTypeValidityFlags.Valid;
                ValriTor xOnlyType = BinaryRecursiveWidenType(target, ref xType, ref xType, inputTerminalX, inputTerminalY, outputTerminal, strategy, ref xOnlyFlags);
                validityFlags |= BinaryTypeValidityFlags.InvalidY | xOnlyFlags;
                return xOnlyType;
            }

            if (!validityFlags.HasInvalidY())
            {
                BinaryTypeValidityFlags yOnlyFlags = BinaryTypeValidityFlags.Valid;
                ValriTor yOnlyType = BinaryRecursiveWidenType(target, ref yType, ref yType, inputTerminalX, inputTerminalY, outputTerminal, strategy, ref yOnlyFlags);
                validityFlags |= BinaryTypeValidityFlags.InvalidX | yOnlyFlags;
                return yOnlyType;
            }

            if (validityFlags.IsIncompatible())
            {
                return BinaryRecursiveWidenPickOneFromTwoValidButIncompatibleTypesInvalidatingOther(
                    target, ref xType, ref yType, inputTerminalX, inputTerminalY, outputTerminal, strategy, out validityFlags, additionalErrorInfo);
            }

            // Only reachable when the combined flags are invalid yet neither InvalidX nor InvalidY
            // nor Incompatible is set; every branch above returns for those cases.
            throw new SemanticAnalysisException("Unexpected state.");
        }

        // A convenience overload when the X and Y types don't use input terminals to get their types. This way, other
        // primitives don't have to pass null for the input terminals.
        public static ValriTor CorrectInputsCalculateOutput(
            ITypePropagationAccessor typePropAccessor,
            Terminal terminalX,
            ValriTor terminalXDefaultType,
            Terminal terminalY,
            ValriTor terminalYDefaultType,
            BinaryTypesStrategy strategy,
            Terminal outputTerminal)
        {
            return CorrectInputsCalculateOutput(((InternalTypePropagationVisitor.TypePropagationAccessor)typePropAccessor).TypePropVisitor,
                terminalX, terminalXDefaultType, terminalY, terminalYDefaultType, strategy, outputTerminal, null);
        }

        // Another convenience overload the same as the above one except no types specified.
        internal static ValriTor CorrectInputsCalculateOutput(
            InternalTypePropagationVisitor callingVisitor,
            Terminal terminalX,
            Terminal terminalY,
            BinaryTypesStrategy strategy,
            Terminal outputTerminal)
        {
            return CorrectInputsCalculateOutput(callingVisitor, terminalX, _NullType, terminalY, _NullType, strategy, outputTerminal, null);
        }

        // This function takes a pair of (potentially unknown or corrupted) terminal type and calculates their input and output pair
        // cleanly, reporting relevant errors when necessary.  This function was custom coded since many of the inputs pairs
        // and outputs are tightly coupled (i.e., the output depends on the inputs which can be changed and may suffer type
        // conflicts through interaction between primitives) and the theories we exploited in other primitive requirements
        // (such as fixed input -> flexible output or flexible input -> fixed output) no longer hold but we still need a method to
        // give errors.
        //
        // The callingVisitor is *required* to be the exactly one actually calling this function, or the error propagation will not
        // work (failures in this function that don't pertain to BinaryTypeValidityFlags are reported at the node, not at the
        // terminal).  The strategy argument controls the primitive-specific verifier and type merger function that is used.
        // Finally, an outputTerminal *can* be passed to this function, at which point the outputTerminal gets the correct type (or
        // remains untouched if no it cannot be corrected) will be set.
        //
        // We intentionally report the incoming types as messages.  This is because some are ephemeral type that
        // haven't been set.
        internal static ValriTor CorrectInputsCalculateOutput(
            InternalTypePropagationVisitor callingVisitor,
            Terminal terminalX,
            ValriTor terminalXDefaultType,
            Terminal terminalY,
            ValriTor terminalYDefaultType,
            BinaryTypesStrategy strategy,
            Terminal outputTerminal,
            IAdditionalErrorInfo additionalErrorInfo)
        {
            Verifier.VerifyArgumentIsNotNull(callingVisitor, "callingVisitor");

            //This call attempts to replace unset, void, and error, types with the opposite terminal's type.  If there is no type to use
            // (either unexecutable or both ports have this bad type, which is caught below), then the statement has no effect.
            CorrectUnconnectedBinaryTerminals(callingVisitor, terminalX, terminalXDefaultType, terminalY, terminalYDefaultType, strategy.ReplaceBadTypeWithOtherTerminal);
            BinaryTypeValidityFlags validityFlags = BinaryTypeValidityFlags.Valid;

            // X's terminal may be null, in which case its default type stands in; Y's terminal is
            // always required.
            ValriTor typeX = terminalX != null ? terminalX.DataType : terminalXDefaultType;
            ValriTor typeYBeforeEdits = terminalY.DataType;

            ValriTor typeXBeforeEdits = typeX;
            ValriTor typeY = terminalY.DataType;

            bool terminalYIsEphemeral = PFTypes.IsEphemeral(typeY);
            bool terminalXIsEphemeral = PFTypes.IsEphemeral(typeX);

            // The input types are acquired first so that cluster and scalar incompatibilities can be reported in full at the node.
            if (additionalErrorInfo == null)
            {
                // Two clusters get cluster-level error details; any other pair is described as two
                // scalar types.
                bool clusterBug = typeX.IsCluster() && typeY.IsCluster();
                // populate the message with the type terminal names, if connected. If the terminals aren't connected, just
                // the type names will be shown.
                if (terminalX != null)
                {
                    String inputXTerminalName = terminalX.Identifier;
                    String inputYTerminalName = terminalY.Identifier;
                    // When subpart ids are available, resolve the terminal names as they appear in the source document
                    // instead of the names of the internal DFIR terminals.
                    String inputXTerminalSubpartId = terminalX.SourceModelIds.FirstOrDefault().FirstOrDefault()?.SubpartId ?? string.Empty;
                    String inputYTerminalSubpartId = terminalY.SourceModelIds.FirstOrDefault().FirstOrDefault()?.SubpartId ?? string.Empty;

                    if (inputXTerminalSubpartId != null && inputYTerminalSubpartId != null)
                    {
                        inputXTerminalName = TerminalNamesResolveHelper.GuessTerminalNameFromChunkId(terminalX.ParentNode, inputXTerminalSubpartId);
                        inputYTerminalName = TerminalNamesResolveHelper.GuessTerminalNameFromChunkId(terminalY.ParentNode, inputYTerminalSubpartId);
                    }

                    if (clusterBug)
                    {
                        additionalErrorInfo = new AdditionalClusterErrorInfo();
                        ((AdditionalClusterErrorInfo)additionalErrorInfo).IncompatibleElements.Add(new KeyValuePair<String, String>(inputXTerminalName, inputYTerminalName));
                    }
                    else
                    {
                        additionalErrorInfo = new AdditionalScalarErrorInfo(inputXTerminalName, inputYTerminalName);
                        ((AdditionalScalarErrorInfo)additionalErrorInfo).IncompatibleTypes = new Tuple<ValriTor, ValriTor>(typeX, typeY);
                    }
                }
                else
                {
                    if (clusterBug)
                    {
                        additionalErrorInfo = new AdditionalClusterErrorInfo();
                    }
                    else
                    {
                        additionalErrorInfo = new AdditionalScalarErrorInfo();
                    }
                }

            }

            ValriTor outputType = ValriTor.Unset;
            // additionalErrorInfo has been created above if it was not passed in, so it is never null here
            AdditionalClusterErrorInfo clusterErrorInfo = additionalErrorInfo as AdditionalClusterErrorInfo;
            // Error info is passed down only for clusters not yet marked as reported, so an
            // earlier cluster report is not repeated.
            if (clusterErrorInfo != null && !clusterErrorInfo.ErrorAlreadySet)
            {
                outputType = BinaryRecursiveWidenType(callingVisitor.Target, ref typeX, ref typeY, terminalX, terminalY, outputTerminal, strategy, ref validityFlags, additionalErrorInfo);
            }
            else
            {
                outputType = BinaryRecursiveWidenType(callingVisitor.Target, ref typeX, ref typeY, terminalX, terminalY, outputTerminal, strategy, ref validityFlags);
            }

            bool typeXIsInvalid = validityFlags.HasInvalidX();
            bool typeYIsInvalid = validityFlags.HasInvalidY();
            bool typesAreIncompatible = validityFlags.IsIncompatible();

            // With both sides invalid, both terminals go back to their defaults and the output is
            // recomputed from those. A null output terminal is passed so no output messages are
            // produced on this pass.
            if (typeXIsInvalid && typeYIsInvalid)
            {
                // Both terminal types were bad (either would be propagated back validly even if it was the only one
                // replaced with a default value) so reset them to default values and re-compute.  Incompatible types
                // are handled in the else condition.

                if (terminalX != null)
                {
                    PrimitiveTypePropagation.SetTerminalDefaultType(terminalX, terminalXDefaultType, callingVisitor.Target);
                }
                PrimitiveTypePropagation.SetTerminalDefaultType(terminalY, terminalYDefaultType, callingVisitor.Target);

                BinaryTypeValidityFlags tempValidityFlags = BinaryTypeValidityFlags.Valid;
                typeX = terminalX != null ? terminalX.DataType : terminalXDefaultType;
                typeY = terminalY.DataType;

                outputType = BinaryRecursiveWidenType(callingVisitor.Target, ref typeX, ref typeY, terminalX, terminalY, null, strategy, ref tempValidityFlags, additionalErrorInfo);
            }
            else
            {
                // NOTE: additional consideration needs to be made here because this is the one calculated with the user intent
                // in tact.  I.e., if the user is trying on their own to tell us they intended terminalX's bad type to
                // change, we should propagate that type instead of forcing X to be bad and changing terminalY.

                if (strategy.ReplaceBadTypeWithOtherTerminal && !typeX.Equals(typeY))
                {
                    // Corrected types (which means some sort of edit) need to be forced.  Plus, terminalX may be the one
                    // that we need to force correct in the scenario where they don't initially match.

                    bool xGoodYBad = typeYIsInvalid || (!typeXIsInvalid && typesAreIncompatible);

                    typeX = typeXIsInvalid ? typeY : typeX;
                    // Cannot assign null back to a non-nullable element.
                    typeY = xGoodYBad ? (terminalX != null ? typeX : terminalXDefaultType) : typeY;

                    if (terminalX != null)
                    {
                        // indicate to the user that the connected terminal will be directly modified by this operation.
                        terminalX.DataType = typeX;
                    }
                    terminalY.DataType = typeY;

                    BinaryTypeValidityFlags tempValidtyFlags = BinaryTypeValidityFlags.Valid;

                    outputType = BinaryRecursiveWidenType(callingVisitor.Target, ref typeX, ref typeY, terminalX, terminalY, null, strategy, ref tempValidtyFlags);

                    // Any side that still fails after being forced to match the other goes back to
                    // its default.
                    if (tempValidtyFlags.HasInvalidX() && terminalX != null)
                    {
                        PrimitiveTypePropagation.SetTerminalDefaultType(terminalX, terminalXDefaultType, callingVisitor.Target);
                    }
                    if (tempValidtyFlags.HasInvalidY())
                    {
                        PrimitiveTypePropagation.SetTerminalDefaultType(terminalY, terminalYDefaultType, callingVisitor.Target);
                    }

                    validityFlags |= tempValidtyFlags;
                }
                else
                {
                    // Make the right default source for correction (X came up invalid).

                    if (typeXIsInvalid)
                    {
                        if (terminalX != null)
                        {
                            PrimitiveTypePropagation.SetTerminalDefaultType(terminalX, terminalXDefaultType, callingVisitor.Target);
                        }
                    }
                    else
                    {
                        // The incoming type was valid, so keep the widened type for X.
                        if (terminalX != null)
                        {
                            terminalX.DataType = typeX;
                        }

                        // Y gets its default if it is invalid or incompatible, otherwise the widened type.
                        if (typeYIsInvalid || typesAreIncompatible)
                        {
                            PrimitiveTypePropagation.SetTerminalDefaultType(terminalY, terminalYDefaultType, callingVisitor.Target);
                        }
                        else
                        {
                            terminalY.DataType = typeY;
                        }
                    }
                }

                // Defaults may now be on one side, so the pair is widened again from the
                // terminals' current types and the results are written back.
                if (!validityFlags.IsValid())
                {
                    // Defaults are in place in at least one terminal, so we need to account for their mergibility.

                    BinaryTypeValidityFlags tempValidtyFlags = BinaryTypeValidityFlags.Valid;

                    typeX = terminalX != null ? terminalX.DataType : terminalXDefaultType;
                    typeY = terminalY.DataType;

                    outputType = BinaryRecursiveWidenType(callingVisitor.Target, ref typeX, ref typeY, terminalX, terminalY, null, strategy, ref tempValidtyFlags);

                    if (terminalX != null)
                    {
                        terminalX.DataType = typeX;
                    }

                    if (terminalY != null)
                    {
                        terminalY.DataType = typeY;
                    }

                    validityFlags |= tempValidtyFlags;
                }
            }

            // If one of the terminal types became invalid as a result of a corrected type for the other terminal being
            // different during the last attempt call, fix that here (especially for the case in which the user edits on X
            // and we correct the types).
            if (typeXIsInvalid)
            {
                // With no X terminal, an invalid X is reported at Y's node, and only when X held a
                // fixed-point type and the node has no other errors.
                if (terminalX == null && terminalY != null)
                {
                    // If terminalX is null, this is only called by primitive application code in          
                    // case terminalY went from a fixed-point that couldn't widen due to the size of          
                    // its quantity of bits.
                    if (typeXBeforeEdits.HasFixedPointElementType() && !terminalY.ParentNode.HasAnyErrors())
                    {
                        DfirMessageHelper.SetDfirMessage(terminalY.ParentNode, CommonNodeUserMessages.CreateInternalFixedPointTypeExceededMaximumInputWordLengthMessage(typeXBeforeEdits));
                    }
                }
                else if (terminalX != null &&
                         terminalX.IsWiredWithSourcedWire() &&
                         !terminalX.HasAnyErrors() &&
                         !terminalX.ConnectedTerminal.DataType.IsVoid())
                {
                    DfirMessageHelper.SetDfirMessage(terminalX, TerminalUserMessages.CreateTypeConflictMessage(typeXBeforeEdits, terminalX.DataType));
                }
            }
            else if (validityFlags.HasCoercedX())
            {
                if (terminalX != null &&
                    terminalX.IsWiredWithSourcedWire())
                {
                    DfirMessageHelper.SetDfirMessage(terminalX, TerminalUserMessages.CreateTypeCoercionMessage(typeXBeforeEdits, outputType));
                }
            }

            // Ditto for Y, with a fix-up here to set the output-type since it's not done in the helper function.
            if (terminalY.IsWiredWithSourcedWire())
            {
                if (typeYIsInvalid || typesAreIncompatible)
                {
                    if (!terminalY.HasAnyErrors() && !terminalY.ConnectedTerminal.DataType.IsVoid())
                    {
                        DfirMessage yErrorMessage = TerminalUserMessages.CreateTypeConflictMessage(typeYBeforeEdits, terminalY.DataType);

                        // A specialized cluster or scalar message replaces the generic conflict
                        // message only when detail was recorded. The cluster details are then
                        // cleared so they do not appear on another terminal.
                        if (additionalErrorInfo is AdditionalClusterErrorInfo &&
                            additionalErrorInfo.ErrorAlreadySet)
                        {
                            AdditionalClusterErrorInfo clusterInfo = additionalErrorInfo as AdditionalClusterErrorInfo;

                            if (!String.IsNullOrEmpty(clusterInfo.GetErrorString()))
                            {
                                yErrorMessage = TerminalUserMessages.CreateSpecializedClusterTypeConflictMessageWithoutType();

                                yErrorMessage.AddAttribute(String.Empty, clusterInfo.GetErrorString(), true);

                                // prevent this from showing up on the other terminal
                                clusterInfo.IncompatibleElements.Clear();
                                clusterInfo.ErrorAlreadySet = false;
                            }
                        }
                        else if (additionalErrorInfo is AdditionalScalarErrorInfo &&
                            additionalErrorInfo.ErrorAlreadySet)
                        {
                            AdditionalScalarErrorInfo scalarInfo = additionalErrorInfo as AdditionalScalarErrorInfo;

                            if (!String.IsNullOrEmpty(scalarInfo.GetErrorString()))
                            {
                                yErrorMessage = TerminalUserMessages.CreateSpecializedScalarTypeConflictMessageWithoutType();

                                yErrorMessage.AddAttribute(String.Empty, scalarInfo.GetErrorString(), true);
                            }
                        }
                        DfirMessageHelper.SetDfirMessage(terminalY, yErrorMessage);
                    }
                }
                else if (validityFlags.HasCoercedY())
                {
                    DfirMessageHelper.SetDfirMessage(terminalY, TerminalUserMessages.CreateTypeCoercionMessage(typeYBeforeEdits, outputType));

                    // After a Y coercion, an unbounded fixed-point word length is reported at the
                    // node against the target maximum.
                    if (null != outputTerminal && !terminalY.DataType.IsUnset() && SemanticAnalysisTools.HasUnboundedWordLength(terminalY.DataType, outputTerminal.GetFixedPointParameters()))
                    {
                        DfirMessageHelper.SetDfirMessage(terminalY.ParentNode, CommonNodeUserMessages.CreateFixedPointTypeExceededMaximumWordLengthMessage(terminalY.DataType, outputTerminal.GetFixedPointParameters().TargetMaximumWordLength));
                    }
                }
            }

            // The output is ephemeral only when both inputs were ephemeral at entry; one real
            // input makes it concrete.
            if (terminalXIsEphemeral && terminalYIsEphemeral)
            {
                outputType = PFTypes.MakeEphemeral(outputType);
            }

            return outputType;
        }

        // If we are fixing TypeCoercion warnings as a result of an alrirenType push onto a primitive node
        // the primitive's output type may get changed, this will make the warnings 'incorrect'.
        internal static void FixTypeCoercionWarningInTerminalMessages(Terminal terminal, ValriTor replacementType)
        {
            DfirMessage originalMessage = terminal.GetDfirMessages().FirstOrDefault((DfirMessage message) => message.Descriptor == AllModelsOfComputationErrorMessages.TypeCoercionWarning);
            if (originalMessage != null)
            {
                // Assumes every coercion warning carries a "WiredType" attribute; First throws if
                // it does not.
                ValriTor wiredType = (ValriTor)originalMessage.Attributes.First(a => a.Name == "WiredType").Value;

                DfirMessageHelper.ClearDfirMessage(terminal, AllModelsOfComputationErrorMessages.TypeCoercionWarning);
                DfirMessageHelper.SetDfirMessage(terminal, TerminalUserMessages.CreateTypeCoercionMessage(wiredType, replacementType, "OutputTerminalType"));
            }
        }
    }
}
