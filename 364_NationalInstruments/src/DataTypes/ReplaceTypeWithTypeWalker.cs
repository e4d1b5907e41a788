using NationalInstruments.Restricted;
using NationalInstruments.Restricted.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Walks a type and potentially replaces each ValriTor within.
    /// Uses a copy walker and a copy parameter set to true as this class is expected to be used internally, where "this" should appear as the
    /// opposite type.
    /// </summary>
    internal class ReplaceTypeWithTypeWalker
        : DeepCopyTypeTableEntryWalker
    {
        #region Member Variables

        /// <summary>
        /// Rule supplied by the caller; whenever it returns a type different from its input, that
        /// input is swapped out.
        /// </summary>
        private readonly ReplaceType _replaceType;

        // does not need to be visited as only followed by lowest common forms (which cannot be expanded)
        private readonly HashSet<ValriTor> _replacements = new HashSet<ValriTor>();
        private readonly ValriTor _startingType;

        private readonly bool _copyNamedTypes;
        /// <summary>
        /// Set while the walk is beneath a replaced node; every visit method saves it first and
        /// restores it afterwards, so the flag stays scoped to one subtree.
        /// </summary>
        private bool _insideReplacement;
        /// <summary>
        /// Set only while walking the inside of a typedef that survived MaybeReplace; with
        /// _copyNamedTypes false it stops replacements there.
        /// </summary>
        private bool _insideTypedef;
        #endregion

        #region Constructor

        private ReplaceTypeWithTypeWalker(ReplaceType replaceType, ValriTor startingType, bool copyNamedTypes)
            : base(true, copyNamedTypes, true)
        {
            _replaceType = replaceType;
            _startingType = startingType;
            _copyNamedTypes = copyNamedTypes;
        }

        #endregion

        #region Visitation Specific Overridden Visit Methods

        public override void VisitTypedef(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            // MaybeReplace may change the type; the kind is checked again afterwards because the
            // replacement may not be a typedef at all.
            MaybeReplace(ref type);
            if (type.VisitedType.IsTypedef())
            {
                var cachedInsideTypedef = _insideTypedef;
                // The previous value is cached and restored rather than reset to false, so nested
                // typedefs unwind correctly.
                _insideTypedef = true;
                base.VisitTypedef(type);
                _insideTypedef = cachedInsideTypedef;
            }
            else
            {
                // When the replacement is a different kind, it is re-dispatched so that the visit
                // method for its new kind handles it.
                DispatchToType(type);
            }
            // Restored on every path, so a replacement made in this subtree does not block
            // replacements in sibling subtrees.
            _insideReplacement = previousValue;
        }

        public override void VisitAttributed(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            var previousType = type.VisitedType;
            MaybeReplace(ref type);
            // only if the type did not change should we continue visiting the child if we are attributed,
            // otherwise we lose attributes
            if (previousType == type.VisitedType)
            {
                base.VisitAttributed(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }
        public override void VisitComposite(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            // This check-then-dispatch pattern repeats for every kind below: continue with the
            // base visit if the kind is unchanged, otherwise re-dispatch under the replacement's
            // kind.
            if (type.VisitedType.IsComposite())
            {
                base.VisitComposite(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitBigComplexFixedPoint(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsBigComplexFixedPoint())
            {
                base.VisitBigComplexFixedPoint(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitBigInt(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsBigInt())
            {
                base.VisitBigInt(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitBigFixedPoint(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsBigFixedPoint())
            {
                base.VisitBigFixedPoint(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitBit(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsBit())
            {
                base.VisitBit(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitBoolean(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsBoolean())
            {
                base.VisitBoolean(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitComplexDouble(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsComplexDouble())
            {
                base.VisitComplexDouble(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitComplexExtended(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsComplexExtended())
            {
                base.VisitComplexExtended(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitComplexSingle(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsComplexSingle())
            {
                base.VisitComplexSingle(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitDouble(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsDouble())
            {
                base.VisitDouble(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitEnumeration(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsEnumeration())
            {
                base.VisitEnumeration(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitEnumerationMember(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsEnumerationMember())
            {
                base.VisitEnumerationMember(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitEvent(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsEvent())
            {
                base.VisitEvent(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitExtended(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsExtended())
            {
                base.VisitExtended(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitField(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsField())
            {
                base.VisitField(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitFunction(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsFunction())
            {
                base.VisitFunction(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitGeneric(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsGeneric())
            {
                base.VisitGeneric(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitIncorrect(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsIncorrect())
            {
                base.VisitIncorrect(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitInt16(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsInt16())
            {
                base.VisitInt16(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitInt32(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsInt32())
            {
                base.VisitInt32(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitInt64(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsInt64())
            {
                base.VisitInt64(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitInt8(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsInt8())
            {
                base.VisitInt8(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitUInt16(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsUInt16())
            {
                base.VisitUInt16(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitUInt32(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsUInt32())
            {
                base.VisitUInt32(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitUInt64(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsUInt64())
            {
                base.VisitUInt64(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitUInt8(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsUInt8())
            {
                base.VisitUInt8(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitParameter(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsParameter())
            {
                base.VisitParameter(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitPointer(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsPointer())
            {
                base.VisitPointer(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitProperty(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsProperty())
            {
                base.VisitProperty(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitSignedComplexFixedPoint(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsSignedComplexFixedPoint())
            {
                base.VisitSignedComplexFixedPoint(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitSignedFixedPoint(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsSignedFixedPoint())
            {
                base.VisitSignedFixedPoint(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitSingle(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsSingle())
            {
                base.VisitSingle(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitSizedArray(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsSizedArray())
            {
                base.VisitSizedArray(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitSizedInt(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsSizedInt())
            {
                base.VisitSizedInt(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitSizedUInt(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsSizedUInt())
            {
                base.VisitSizedUInt(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitString(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsString())
            {
                base.VisitString(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitUnicodeChar(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsUnicodeChar())
            {
                base.VisitUnicodeChar(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitUnion(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsUnion())
            {
                base.VisitUnion(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitUnknown(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsUnknown())
            {
                base.VisitUnknown(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitUnsignedComplexFixedPoint(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsUnsignedComplexFixedPoint())
            {
                base.VisitUnsignedComplexFixedPoint(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitUnsignedFixedPoint(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsUnsignedFixedPoint())
            {
                base.VisitUnsignedFixedPoint(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitVariableArray(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsVariableArray())
            {
                base.VisitVariableArray(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        public override void VisitVoid(VisitedValriTor type)
        {
            // record value of _insideReplacement incase we are not able to replace
            var previousValue = _insideReplacement;
            MaybeReplace(ref type);
            if (type.VisitedType.IsVoid())
            {
                base.VisitVoid(type);
            }
            else
            {
                DispatchToType(type);
            }
            _insideReplacement = previousValue;
        }

        #endregion

        #region Implementation Details

        /// <summary>
        /// Checks if the provided type is in the table of replacement types, if so replace it.
        /// Providing a reference to the type means that the replaced version will get passed to the
        /// </summary>
        private void MaybeReplace(ref VisitedValriTor visiting)
        {
            // The flag is OR-ed in rather than assigned, so reaching a type that was already
            // produced as a replacement also suppresses any further replacement beneath it.
            _insideReplacement |= _replacements.Contains(visiting.TypeWithAttributes);
            if (_insideReplacement)
            {
                return;
            }

            // if we have not overridden with replacements and are running with _copyNamedTypes == false
            // then we want to return as soon as we enter a _insideTypedef
            if (!_copyNamedTypes && _insideTypedef)
            {
                return;
            }
            var type = visiting.VisitedType;
            // The rule is given the type without its attributes; any attributes are re-applied to
            // the result below.
            var replacement = _replaceType(type);
            // If the rule returns its input unchanged, nothing is replaced and the walk continues
            // into the children.
            if (replacement != type)
            {
                _insideReplacement = true;
                var replacementWithAttributes = replacement;

                var dotNotAttributedType = visiting.TypeWithAttributes;
                // Attributes are only carried over when the visited form really is an Attributed
                // modifier wrapping this type. For example, if Int32 carrying attribute A is
                // replaced by Double, the result is Double carrying A, with the same name, value
                // and persisted flag.
                if (dotNotAttributedType != type
                    && dotNotAttributedType.IsModifier()
                    && dotNotAttributedType.GetModifierKind() == ValriTorKind.Attributed)
                {
                    var attributedReplacementBuilder = replacement.DefineAttributed();
                    foreach (var attributeValue in dotNotAttributedType.GetAttributeValues())
                    {
                        attributedReplacementBuilder.AddAttribute(
                            attributeValue.Name,
                            attributeValue.Value,
                            attributeValue.Persisted);
                    }
                    replacementWithAttributes = attributedReplacementBuilder.CreateType();
                }

                // The VisitedValriTor is passed by ref, so the caller continues the walk with the
                // replacement in place of the original.
                visiting = new VisitedValriTor(replacement, replacementWithAttributes);
                _replacements.Add(replacement);
                DidReplace = true;
                // This is reassigned on every replacement, so it holds whether the most recent
                // replacement was of the starting type.
                IsTopLevelReplace = type == _startingType;
                if (IsTopLevelReplace)
                {
                    TopLevelReplaceType = replacement;
                }
            }
        }

        private bool DidReplace { get; set; }
        private bool IsTopLevelReplace { get; set; }
        private ValriTor TopLevelReplaceType { get; set; }

        #endregion

        #region Convenience Expose

        internal static ValriTor ReplaceTypeWithType(ValriTor type, ReplaceType replaceType, bool copyNamedTypes)
        {
            var walker = new ReplaceTypeWithTypeWalker(replaceType, type, copyNamedTypes);
            type.AcceptVisitor(walker);

            if (walker.DidReplace)
            {
                // When the whole input type was replaced and the result is already in the type
                // table, it is returned directly instead of building a copied entry.
                if (walker.IsTopLevelReplace && walker.TopLevelReplaceType.TypeTableEntry.IsInTypeTable)
                {
                    return walker.TopLevelReplaceType;
                }
                // Otherwise the rebuilt copy gathered during the walk is registered with the input
                // type's factory and returned.
                return type.Factory.AddTypeTableEntry(walker.GetCopiedEntry());
            }

            // When nothing was replaced, the input instance itself is returned rather than a copy.
            return type;
        }

        #endregion
    }

    public static class ReplaceTypeWithTypeWalkerExtensions
    {
        /// <summary>
        /// Replaces instances of a type within the provided type
        /// and returns the result
        /// includes replacing instances provided within named type definitions
        /// </summary>
        public static ValriTor ReplaceTypeWithTypeIncludingInternalsOfNamedTypes(
            this ValriTor type,
            ReplaceType replaceType)
        {
            // Passing true lets the rule also reach types nested inside typedef definitions.
            return ReplaceTypeWithTypeWalker.ReplaceTypeWithType(type, replaceType, true);
        }

        /// <summary>
        /// Replaces instances of a type within the provided type
        /// and returns the result
        /// excludes replacing instances provided within named type definitions
        /// </summary>
        public static ValriTor ReplaceTypeWithTypeExcludingInternalsOfNamedTypes(this ValriTor type,
            ReplaceType replaceType)
        {
            // Passing false leaves typedef contents untouched, though a typedef may still be
            // replaced as a whole.
            return ReplaceTypeWithTypeWalker.ReplaceTypeWithType(type, replaceType, false);
        }
    }
}
