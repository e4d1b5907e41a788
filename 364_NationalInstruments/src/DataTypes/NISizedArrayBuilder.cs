/*
 * Builds a sized array type in which each dimension has an upper and a lower bound. Upper bounds
 * come from the dimension sizes. Lower bounds are either set explicitly or derived: for a
 * fixed-size array each one equals its upper bound, otherwise each is zero. CreateArrayEntry makes
 * the entry for one rank, and CreateTypeInternal checks that the bound counts match the rank and
 * builds its entry from the last rank's bounds.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.DataTypes;
namespace NationalInstruments.DataTypes
{
public sealed class NISizedArrayBuilder : NIArrayBuilder
{
    private long[] _upperBounds;
    private long[] _lowerBounds;

    private bool  _isFixedSize;

    internal NISizedArrayBuilder(ValriTorFactory factory)
    {
        Factory = factory;
    }
    internal NISizedArrayBuilder(ValriTorBuilder elementTypeBuilder, IEnumerable<long> dimensionSizes, bool isFixedSize)
        : base(elementTypeBuilder, dimensionSizes.Count())
    {
        _lowerBounds = null;
        UpperBounds = dimensionSizes.ToArray();
        IsFixedSize = isFixedSize;
    }

    internal NISizedArrayBuilder(ValriTor sourceArray)
        : base(sourceArray)
    {
        UpperBounds = sourceArray.GetRankSizes().ToArray();
        IsFixedSize = sourceArray.IsFixedSizeArray();
    }

    public IEnumerable<long> UpperBounds
    {
        get { return _upperBounds; }
        // The value is copied into an array, so later changes to the passed sequence do not reach
        // the builder.
        set { _upperBounds = value.ToArray(); }
    }

    public IEnumerable<long> LowerBounds
    {
        get
        {
            for (int rank = 0; rank < ArrayRank; rank++)
            {
                yield return GetLowerBound(rank);
            }
        }
        set
        {
            if (value != null)
            {
                _lowerBounds = value.ToArray();
            }
            else
            {
                _lowerBounds = null;
            }
        }
    }

    public bool IsFixedSize
    {
        // Once explicit lower bounds are set, this reads false even if true was assigned.
        get { return _isFixedSize && _lowerBounds == null; }
        set { _isFixedSize = value; }
    }

    private long GetLowerBound(int rank)
    {
        if (_lowerBounds != null)
        {
            return _lowerBounds[rank];
        }
        // For example, with upper bounds {5, 3}, fixed size and no explicit lower bounds, rank 1
        // gives 3; when the array is not fixed size it gives 0.
        return _isFixedSize ? _upperBounds[rank] : 0;
    }

    internal override TypeTableEntry CreateArrayEntry(int rank)
    {
        TypeTableEntry arrayEntry = Factory.NewSizedArray();
        arrayEntry.UpperBound = _upperBounds[rank];
        arrayEntry.LowerBound = GetLowerBound(rank);
        return arrayEntry;
    }

    protected internal override ValriTor CreateTypeInternal()
    {
        // When explicit lower bounds exist, their count must also equal the rank; for example,
        // rank 2 with upper bounds {4} throws.
        if (ArrayRank != _upperBounds.Length || (_lowerBounds != null && ArrayRank != _lowerBounds.Length))
        {
            throw new System.InvalidOperationException("Sized array must have consistent sizes for upper bounds, lower bounds, and array rank.");
        }

        TypeTableEntry entry = Factory.NewSizedArray();
        // The top entry takes the bounds of the last rank.
        entry.LowerBound = GetLowerBound(ArrayRank - 1);
        entry.UpperBound = UpperBounds.Last();
        return CreateTypeInternal(entry);
    }

    public override void AcceptVisitor(INITypeBuilderVisitor visitor)
    {
        visitor.VisitSizedArrayBuilder(this);
    }
}
}
