using System;
using System.Linq;
using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
/// <summary>
/// Pairs the type being walked with the type whose attributes apply to it; the two are the same
/// unless an attributed wrapper was stripped.
/// </summary>
public struct VisitedValriTor : IEquatable<VisitedValriTor>
{
    private readonly ValriTor _visitedType;
    private readonly ValriTor _attributedType;

    public VisitedValriTor(ValriTor visitedType) : this(visitedType, visitedType)
    {
    }

    public VisitedValriTor(ValriTor visitedType, ValriTor typeWithAttributes)
    {
        _visitedType = visitedType;
        _attributedType = typeWithAttributes;
    }

    public ValriTor VisitedType { get { return _visitedType; } }
    public ValriTor TypeWithAttributes { get { return _attributedType; } }

    public bool Equals(VisitedValriTor other)
    {
        return _visitedType.Equals(other._visitedType) && _attributedType.Equals(other._attributedType);
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj)) return false;
        return obj is VisitedValriTor && Equals((VisitedValriTor) obj);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // The hash multiplies by 397 before the XOR so that swapping the two types usually
            // changes the hash; unchecked lets the product wrap instead of throwing.
            return (_visitedType.GetHashCode()*397) ^ _attributedType.GetHashCode();
        }
    }

    public static bool operator ==(VisitedValriTor left, VisitedValriTor right)
    {
        return left.Equals(right);
    }

    public static bool operator !=(VisitedValriTor left, VisitedValriTor right)
    {
        return !left.Equals(right);
    }
}

/// <summary>
/// Deep-copies a type while passing typedefs and derived classes through the replace callback, then
/// rebuilds only if something changed.
/// </summary>
internal class ReplaceTypeDefinitionTypeWalker : DeepCopyTypeTableEntryWalker
{
    private readonly ReplaceType _replaceType;
    private readonly ValriTor _startingType;

    private ReplaceTypeDefinitionTypeWalker(ReplaceType replaceType, ValriTor startingType)
        : base(copyGenericTypeDefinition: false, copyNamedTypes: true, copyTypesAlreadyInTable: true)
    {
        _replaceType = replaceType;
        _startingType = startingType;
    }

    private bool DidReplace { get; set; }
    private bool IsTopLevelReplace { get; set; }
    private ValriTor TopLevelReplaceType { get; set; }

    public override void VisitTypedef(VisitedValriTor type)
    {
        // The replacement is looked up with the attributed form, so attributes can take part in
        // matching.
        VisitedValriTor replacementType = Replace(type.TypeWithAttributes);

        // Typedefs are unique, and are NOT instantiations of a GTD. Two exceptions to this rule are :
        //  * A modifier can have Typedef as it's ModifierKind. 
        //  * A derived class is a modifier with ModifierKind as Class so it won't reach this block.
        if (replacementType.VisitedType.IsModifier() &&
            replacementType.VisitedType.GetModifierKind() == ValriTorKind.Typedef)
        {
            base.VisitTypedef(replacementType);
            return;
        }

        DispatchToType(replacementType);
    }

    public override void VisitAttributed(VisitedValriTor type)
    {
        // Typedefs and derived classes keep their own attribute values being walked, but the final
        // attributes come from the replacement type.
        if (type.VisitedType.IsTypedef() || IsDerivedClass(type.VisitedType))
        {
            PreWalk(type);

            VisitAttributedTypeProperty(new VisitedValriTor(type.VisitedType.GetAttributedType(), type.TypeWithAttributes));

            ValriTor replacementType = _replaceType(type.TypeWithAttributes);

            var attributeValues = from attributeValue in replacementType.GetAttributeValues()
                                  select replacementType.Factory.MakeAttributeValueListItem(attributeValue);

            // The copied entry's attributes are overwritten, so the original's attribute values do
            // not survive a replacement.
            ValriTor.SetAttributeValues(GetCurrentEntry(), attributeValues.ToArray());

            PostWalk(type);
        }
        else
        {
            base.VisitAttributed(type);
        }
    }

    public override void VisitComposite(VisitedValriTor type)
    {
        if (IsDerivedClass(type.VisitedType))
        {
            VisitedValriTor replacementType = Replace(type.TypeWithAttributes);

            // A derived class is a modifier but its kind is Class rather than Typedef.
            // In this case, if the replacement type is a class and not a modifier, we should
            // dispatch to the visitor for its class type. In all other cases, we should dispatch
            // its base on its kind.
            if (replacementType.VisitedType.IsClass() && !replacementType.VisitedType.IsModifier())
            {
                base.VisitComposite(replacementType);
            }
            else
            {
                DispatchToType(replacementType);
            }
        }
        else
        {
            base.VisitComposite(type);
        }
    }

    protected override void PostWalk(VisitedValriTor type)
    {
        // Use attribute less version of type if possible to as type table memory optimization.
        ValriTor currentType;
        // An attributed entry left with no attribute values collapses to its inner type, so the
        // table does not gain an empty wrapper.
        if (CurrentState.Entry is AttributedTypeTableEntry && CurrentState.Entry.AttributeValues.Count == 0)
        {
            currentType = new ValriTor(CurrentState.Entry.AttributedType.TypeTableEntry);
        }
        else
        {
            currentType = new ValriTor(CurrentState.Entry);
        }
        // The state is popped before the finished type is added, so it lands in the parent's
        // nested list.
        CurrentState = StateStack.Pop();
        CurrentState.NestedTypes.Add(currentType);
    }

    /// <summary>
    /// Replaces the original type passed in to this walker with a new one.
    /// This algorithm makes sure that no directly nested attributed types are created
    /// as the replacement type name matcher can replace a type in a group attribute.
    /// This will also track when the replacement type is the top-level type.
    /// </summary>
    private VisitedValriTor Replace(ValriTor originalType)
    {
        ValriTor replacementType = _replaceType(originalType);
        // When both sides are attributed, the inner type is walked and the replacement still
        // supplies the attributes, which avoids an attributed type nested directly in another.
        var visitedType = new VisitedValriTor(AreOriginalAndReplacementTypesAttributed(originalType, replacementType) ? replacementType.GetAttributedType() : replacementType,
            replacementType);

        if (replacementType != originalType)
        {
            DidReplace = true;
            // This is reassigned on every replacement, so the flag reflects the last replacement
            // made during the walk.
            IsTopLevelReplace = originalType == _startingType;
            if (IsTopLevelReplace)
            {
                TopLevelReplaceType = replacementType;
            }
        }

        return visitedType;
    }

    private bool AreOriginalAndReplacementTypesAttributed(ValriTor originalType, ValriTor replacementType)
    {
        return originalType.IsModifier() && originalType.GetModifierKind() == ValriTorKind.Attributed &&
               replacementType.IsModifier() && replacementType.GetModifierKind() == ValriTorKind.Attributed;
    }

    private bool IsDerivedClass(ValriTor type)
    {
        // A class counts as derived only when its base type is not Void.
        return type.IsClass() && !type.GetBaseType().IsVoid();
    }

    internal static ValriTor ReplaceTypeDefinitionType(ValriTor type, ReplaceType replaceType)
    {
        var fixUpWalker = new ReplaceTypeDefinitionTypeWalker(replaceType, type);
        type.AcceptVisitor(fixUpWalker);
        if (fixUpWalker.DidReplace)
        {
            // A top-level replacement already in the type table is returned as it is instead of
            // adding a copied entry.
            if (fixUpWalker.IsTopLevelReplace && fixUpWalker.TopLevelReplaceType.TypeTableEntry.IsInTypeTable)
            {
                return fixUpWalker.TopLevelReplaceType;
            }
            return type.Factory.AddTypeTableEntry(fixUpWalker.GetCopiedEntry());
        }
        // With no replacement the input comes back unchanged and nothing new is added to the
        // table.
        return type;
    }
}

public static class ReplaceTypeDefinitionTypeWalkerExtensions
{
    public static ValriTor ReplaceTypeDefinitionType(this ValriTor type, ReplaceType replaceType)
    {
        return ReplaceTypeDefinitionTypeWalker.ReplaceTypeDefinitionType(type, replaceType);
    }
}
}
