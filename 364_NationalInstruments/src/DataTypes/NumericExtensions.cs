/*
 * Computes the range limits and step of integer, fixed-point and enumeration types. The ValriTor
 * overloads first verify that the type has a range. Enumerations are answered from their member
 * count; other types pass their signedness and left and right bit counts to the numeric overloads.
 * RangeMax subtracts one Delta from Number.Create(1, topBit).
 */
using System.Linq;
using NationalInstruments.DataValues;
namespace NationalInstruments.DataTypes
{
public static class NumericExtensions
{
    public static Number RangeMax(this ValriTor type)
    {
        Verifier.Verify(type, type.HasRange(), ExceptionGenerator.ArgumentMessage, "type", "Type doesn't support range and/or delta.");

        if (type.IsEnumeration())
        {
            // For an enumeration of 3 members the range is 0 to 2, with a step of one.
            return (Number)(type.GetMembers().Count() - 1);
        }
        return RangeMax(type.IsSigned(), (int)type.GetLeft(), (int)type.GetRight());
    }

    public static Number RangeMax(bool isSigned, int leftBits, int rightBits)
    {
        Verifier.Verify(leftBits, leftBits + rightBits > 0, ExceptionGenerator.ArgumentOutOfRangeMessage, "leftBits, rightBits", "Word length must be positive.");
        // A signed type gives one left bit to the sign: signed with 8 left bits gives topBit 7,
        // unsigned gives 8.
        var topBit = isSigned ? leftBits - 1 : leftBits;
        return Number.Create(1, topBit) - Delta(isSigned, leftBits, rightBits);
    }

    public static Number RangeMin(this ValriTor type)
    {
        Verifier.Verify(type, type.HasRange(), ExceptionGenerator.ArgumentMessage, "type", "Type doesn't support range and/or delta.");

        if (type.IsEnumeration())
        {
            return Number.Zero;
        }
        return RangeMin(type.IsSigned(), (int)type.GetLeft(), (int)type.GetRight());
    }

    public static Number RangeMin(bool isSigned, int leftBits, int rightBits)
    {
        Verifier.Verify(leftBits, leftBits + rightBits > 0, ExceptionGenerator.ArgumentOutOfRangeMessage, "leftBits, rightBits", "Word length must be positive.");
        // For example, signed with 8 left bits returns Number.Create(-1, 7).
        return isSigned ? Number.Create(-1, leftBits - 1) : Number.Zero;
    }

    public static Number Delta(this ValriTor type)
    {
        Verifier.Verify(type, type.HasRange(), ExceptionGenerator.ArgumentMessage, "type", "Type doesn't support range and/or delta.");
        if (type.IsEnumeration())
        {
            return Number.One;
        }
        return Delta(type.IsSigned(), (int)type.GetLeft(), (int)type.GetRight());
    }

    public static Number Delta(bool isSigned, int leftBits, int rightBits)
    {
        Verifier.Verify(leftBits, leftBits + rightBits > 0, ExceptionGenerator.ArgumentOutOfRangeMessage, "leftBits, rightBits", "Word length must be positive.");
        // Only rightBits sets the step; isSigned and leftBits are used just to check that the
        // total word length is positive.
        return Number.Create(1, -rightBits);
    }

    public static bool HasRange(this ValriTor type)
    {
        return type.IsIntegerOrFixedPoint() || type.IsEnumeration();
    }
}
}
