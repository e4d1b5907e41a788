using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Numerics;
using System.Reflection;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataValues
{
  public static class Numbers
  {
    public static Number Coerce(this Number value, int leftBits, int rightBits, bool isSigned, RoundMode roundMode, NumericOverflow overflowMode)
    {
      // Negative leftBits is allowed as long as the total word length is not negative, for
      // fixed-point types whose binary point lies outside the word.
      int totalBits = leftBits + rightBits;
      Verifier.Verify(leftBits, totalBits >= 0, ExceptionGenerator.ArgumentOutOfRangeMessage, "leftBits", "Invalid combination of leftBits and rightBits arguments.");

      // Zero and a zero-width word both give zero before rounding runs. HandleOverflow would
      // reject a zero total bit count.
      if (value.IsZero || totalBits == 0)
        return Number.Zero;

      bool overflowOccurred;
      // Rounding comes before the overflow check because rounding can carry into a new high bit
      // and push the value past max.
      return value.Round(rightBits, roundMode)
        .HandleOverflow(isSigned, leftBits, rightBits, overflowMode, out overflowOccurred);
    }

    public static Number Coerce(this Number value, ValriTor type)
    {
      Verifier.Verify(type, type.IsNumeric() && !type.IsComplex() && !type.IsEnumeration(), ExceptionGenerator.ArgumentOutOfRangeMessage, "type", "type must be real numeric");

      // Integer and fixed-point targets default to round-half-even with saturation. Floating-point
      // targets follow the cases below.
      if (type.IsIntegerOrFixedPoint())
        return value.Coerce(type, RoundMode.HalfEven, NumericOverflow.Saturate);

      switch (type.GetKind())
      {
        case ValriTorKind.Single:
          return (float)value;
        case ValriTorKind.Double:
          return (double)value;
        case ValriTorKind.Extended:
          return value.CoerceToExtended();

        default:
          throw new NotSupportedException("unexpected type for coercion target");
      }
    }

    public static Number Coerce(this Number value, ValriTor type, RoundMode roundMode, NumericOverflow overflowMode)
    {
      Verifier.Verify(type, type.IsIntegerOrFixedPoint() && !type.IsComplex(), ExceptionGenerator.ArgumentOutOfRangeMessage, "type", "type must be real integer or fixed-point numeric");

      return value.Coerce((int)type.GetLeft(), (int)type.GetRight(), type.IsSigned(), roundMode, overflowMode);
    }

    /// <summary>
    /// This runs the same round-then-range-check as Coerce, but keeps only the overflow flag.
    /// Saturate is passed only so that no wrapping work is done.
    /// </summary>
    public static bool IsOverflowForType(this Number value, ValriTor type, RoundMode roundMode)
    {
      Verifier.Verify(type, type.IsIntegerOrFixedPoint() && !type.IsComplex(), ExceptionGenerator.ArgumentOutOfRangeMessage, "type", "type must be real integer or fixed-point numeric");

      bool isOverflow;
      value.Round(type.GetRight(), roundMode)
        .HandleOverflow(type.IsSigned(), (int)type.GetLeft(), (int)type.GetRight(), NumericOverflow.Saturate, out isOverflow);

      return isOverflow;
    }

    public static Number Round(this Number value, int rightBits, RoundMode roundMode)
    {
      if (value.IsNaN || value.IsInfinite || value.IsZero)
        return value;

      // This is the number of low bits to drop from the significand so that its least significant
      // bit lands at 2^-rightBits. It is computed in long so that extreme exponents cannot
      // overflow int. Example: exponent -5 with rightBits 2 drops 3 bits.
      long coercionLeftExponent = -((long)rightBits + value.Exponent);
      // The value already has no bits below 2^-rightBits, so there is nothing to round.
      if (coercionLeftExponent <= 0)
        return value;

      // check for floating point overflow
      long newExponent = ((long)value.Exponent) + coercionLeftExponent;
      if (newExponent > int.MaxValue)
        return Number.PositiveInfinity;

      // RightShift applies roundMode to the bits it drops, and the exponent grows by the same
      // amount, so the magnitude is kept apart from rounding.
      return Number.Create(value.Significand.RightShift((uint)coercionLeftExponent, roundMode), (int)newExponent);
    }

    public static Number HandleOverflow(this Number value, bool isSigned, int leftBits, int rightBits, NumericOverflow overflowMode, out bool isOverflow)
    {
      Verifier.Verify(leftBits, leftBits + rightBits > 0, ExceptionGenerator.ArgumentOutOfRangeMessage, "leftBits, rightBits", "Invalid word length requested.");

      isOverflow = false;
      int exponent = -rightBits;
      int totalBits = leftBits + rightBits;

      if (value.IsZero)
        return Number.Zero;

      // NaN is treated as positive infinity and wrapping is turned off, because wrapping needs a
      // finite significand. Either way the result saturates to max and isOverflow is set.
      if (value.IsNaN || value.IsPositiveInfinity)
      {
        value = Number.PositiveInfinity;
        overflowMode = NumericOverflow.Saturate;
      }

      if (value.IsNegativeInfinity)
      {
        value = Number.NegativeInfinity;
        overflowMode = NumericOverflow.Saturate;
      }

      // Compute the representable bounds.
      var maximum = BigInteger.Pow(2, totalBits - (isSigned ? 1 : 0)) - BigInteger.One;
      var minimum = isSigned ? -BigInteger.Pow(2, totalBits - 1) : BigInteger.Zero;
      var max = Number.Create(maximum, exponent);
      var min = Number.Create(minimum, exponent);

      if (value <= max && value >= min)
        return value;

      isOverflow = true;
      switch (overflowMode)
      {
        case NumericOverflow.Saturate:
          return Number.Min(Number.Max(min, value), max);

        case NumericOverflow.Wrap:
          // This is the distance in bits between the value's least significant bit and the
          // target's least significant bit. It is not negative here, because Round has already
          // dropped every bit below 2^-rightBits.
          var positionOfLeastSignificantBit = value.Exponent - exponent;

          // IF we need to shift left that number of bits than we have in the number
          // then the output will always be zero.
          if (positionOfLeastSignificantBit > totalBits)
            return Number.Zero;

          var valueBigInteger = value.Significand << positionOfLeastSignificantBit;
          var overflowRange = maximum - minimum + BigInteger.One;

          // The order of additions/subtractions here is deliberate, since it guarantees that the
          // numerator is non-negative. A negative numerator is undefined in this operation (the sign
          // of the denominator affects the result) and so could produce incorrect results.
          var remainder = (valueBigInteger - minimum) % overflowRange;

          // In .NET, negative modulo operations return negative values; correct this.
          if (remainder < 0)
            remainder += overflowRange;

          return Number.Create(remainder + minimum, exponent, false);
      }

      return value;
    }

    public static Number HandleOverflow(this Number value, ValriTor type, NumericOverflow overflowMode)
    {
      Verifier.Verify(type, type.IsIntegerOrFixedPoint(), ExceptionGenerator.ArgumentOutOfRangeMessage, "type", "type must be integer or fixed-point.");

      bool isOverflow;
      return value.HandleOverflow(type.IsSigned(), (int)type.GetLeft(), (int)type.GetRight(), overflowMode, out isOverflow);
    }

    public static bool TryInferFixedPointParameters(this Number value, out bool signed, out int leftBits, out int rightBits)
    {
      signed = true;
      leftBits = 0;
      rightBits = 0;

      if (value.IsInfinite || value.IsNaN)
        return false;

      if (value.IsZero)
      {
        // Zero is reported as signed with one left bit and no right bits, a one-bit word that can
        // hold it.
        leftBits = 1;
        return true;
      }

      // Only negative values ask for a sign bit, so positive values infer an unsigned type.
      signed = value.IsNegative;

      var magnitudeBits = value.Significand.FindIntegerWordLength();
      rightBits = -value.Exponent;

      // This is the number of bits we need to the left of the decimal to hold the input number and remain lossless
      leftBits = (int)magnitudeBits - rightBits;
      return true;
    }

    public static bool IsValidForType(this Number value, ValriTor type)
    {
      // Coerce uses round-half-even and saturation, so any change from rounding, range limits or
      // float precision makes this false.
      return value == value.Coerce(type);
    }

    public static bool IsSpecialCase(this Number value)
    {
      return value.IsNaN || value.IsInfinite || value.IsNegativeZero;
    }

    public static BigInteger RightAlignSignificand(this Number value, int rightBitCount)
    {
      // The exponent returned from fixed point word lengths is the effective right bit count.
      // In other words, if the left bit count is zero, the exponent is the negative right bit count.
      int shiftAmount = value.Exponent + rightBitCount;

      // If the amount to align by is greater than the exponent, we want to do a right shift.
      if (shiftAmount < 0)
        return value.Significand >> -shiftAmount;

      return value.Significand << shiftAmount;
    }

    /// <summary>
    /// Returns a <see cref="ulong"/> representation of a <see cref="Number"/>. This method is valid for fixed-point numbers.
    /// This method casts directly to a <see cref="ulong"/> and will remain in the twos complement representation. Use care in when
    /// In using it with signed numbers.
    /// </summary>
    /// <param name="number"><see cref="Number"/> to convert to a <see cref="ulong"/>. Must be less than or equal to 64 total bits.</param>
    /// <param name="fixedPointIsSigned">Whether the fixed-point number is signed. This is used if the number is negative and cast to <see cref="ulong"/>.</param>
    /// <param name="fixedPointRightBitCount">The number of right bits the passed in fixed point <see cref="Number"/> has when the result is returned.</param>
    /// <returns>A <see cref="ulong"/> representation of the input <see cref="Number"/>.</returns>
    public static ulong GetFixedPointNativeRepresentation(this Number number, bool fixedPointIsSigned, int fixedPointRightBitCount)
    {
      // right align the backing significand.
      BigInteger alignedSignificand = number.RightAlignSignificand(fixedPointRightBitCount);

      // Cast to a ulong, if we have a signed number that's negative, the explicit cast will automatically put it in twos complement
      if (fixedPointIsSigned && alignedSignificand < 0)
        return (ulong)((long)alignedSignificand);

      return (ulong)alignedSignificand;
    }

    internal static Number CoerceToFloatingPoint(this Number value, uint significandWidth, uint exponentWidth)
    {
      if (value.IsZero)
        return value;

      // get the exponent to use as a singular locator of the number
      long valueExponent = value.Exponent + value.Significand.FindMagnitudeWordLength() - 1;

      // This counts how far below the smallest normal exponent the value lies; the smallest normal
      // exponent is 2 minus half the exponent range. A positive count means a subnormal result
      // that loses that many bits of precision.
      long minimumExponent = 2 - (1 << (int)(exponentWidth - 1)) - valueExponent;
      // When every significand bit would be lost, the value underflows to a zero of the same sign.
      if (minimumExponent > significandWidth)
        return value.IsNegative
          ? Number.NegativeZero
          : Number.Zero;

      if (minimumExponent < 0)
        minimumExponent = 0;

      uint significandBitCount = (uint)(significandWidth - minimumExponent);
      return value.RoundToSignificantBits(significandBitCount);
    }

    internal static Number CoerceToExtended(this Number value)
    {
      // NaN, the infinities and negative zero are returned unchanged, since there is nothing to
      // round in them.
      if (value.IsSpecialCase())
        return value;

      // These are the significand and exponent widths of the binary128 format, used as the
      // extended-precision target.
      const uint significandWidth = 113;
      const uint exponentWidth = 15;
      return value.CoerceToFloatingPoint(significandWidth, exponentWidth);
    }
  }
}

namespace NationalInstruments.DataValues
{
  public static class DataCopyHelper
  {
    public static T DeepCopy<T>(this T objectToDeepCopy)
    {
      // There is no need to copy null objects.
      if ((object)objectToDeepCopy == null)
        return default(T);

      // Value types are copied on assignment, so they are returned as they are.
      if (!objectToDeepCopy.GetType().IsValueType)
      {
        // Deep copy the array and its elements if the array's element type is
        // not FundamentalType (for example, the array is an array of strings or other objects from 
        // ICloneable types.
        var objectToDeepCopyAsIList = objectToDeepCopy as IList;
        if (objectToDeepCopyAsIList != null)
          return CopyIList<T>(objectToDeepCopyAsIList);

        if (objectToDeepCopy.GetType().IsGenericType)
        {
          // We check for any value types that have been genericized which are known to use .Net's ICloneable
          Type testType = objectToDeepCopy.GetType();
          // Only the first generic argument is taken. The type is cloned only if it is exactly one
          // of the known waveform types built from that argument.
          Type testGenType = testType.GetGenericArguments()[0];
          Type knownClonableGenericType;

          if (testType == typeof(ComplexWaveform<ComplexDouble>))
            knownClonableGenericType = typeof(ComplexWaveform<ComplexDouble>).GetGenericTypeDefinition();
          else if (testType == typeof(ComplexWaveform<ComplexSingle>))
            knownClonableGenericType = typeof(ComplexWaveform<ComplexSingle>).GetGenericTypeDefinition();
          else
            knownClonableGenericType = typeof(AnalogWaveform<double>).GetGenericTypeDefinition();

          var knownClonableTypeGenerated = knownClonableGenericType.MakeGenericType(testGenType);
          if (testType == knownClonableTypeGenerated)
          {
            // Known waveform types are copied through their own ICloneable. Other generic types
            // fall through to IDeepCopyData or are shared by reference.
            return (T) ((ICloneable)objectToDeepCopy).Clone();
          }
        }

        // `DigitalWaveform` doesn't specify a generic argument, so the above check won't pass.
        if (objectToDeepCopy.GetType().Equals(typeof(DigitalWaveform)))
        {
          return (T)((ICloneable)objectToDeepCopy).Clone();
        }

        IDeepCopyData customDataCopier = objectToDeepCopy as IDeepCopyData;
        if (customDataCopier != null)
          return CopyIDeepCopyData<T>(customDataCopier);
      }

      // A reference type that is not a list, not a known waveform and not IDeepCopyData is
      // returned as the same instance, not as a copy.
      return objectToDeepCopy;
    }

    private static T CopyIList<T>(IList arrayTypedObjectToDeepCopy)
    {
      IList deepCopy = ListHelper.Clone(arrayTypedObjectToDeepCopy);

      // If the element type of the array is a value type then we don't want to do a deep copy of 
      // the elements. We just need to have the clone of the array method do the copy of the elements.
      Type elementType = arrayTypedObjectToDeepCopy.GetType().GetElementType();
      // Lists that are not arrays report a null element type, so their elements are always
      // deep-copied.
      bool deepCopiedArray = elementType == null || !elementType.IsValueType;

      if (deepCopiedArray && (ListHelper.GetLongLength(deepCopy) > 0))
      {
        ArrayElementIndex firstIndex = ArrayElementIndex.GetFirstIndex(arrayTypedObjectToDeepCopy);
        ArrayElementIndex lastIndex = ArrayElementIndex.GetLastIndex(arrayTypedObjectToDeepCopy);

        foreach (ArrayElementIndex index in ArrayElementIndex.EnumerateIndexBlock(firstIndex, lastIndex))
        {
          // Each element is deep-copied on its own, so nested arrays and waveforms inside the
          // container are copied too.
          object deepElementCopy = DeepCopy<object>(index.GetArrayValue(arrayTypedObjectToDeepCopy));
          index.SetArrayValue(deepCopy, deepElementCopy);
        }
      }
      return (T)(object)deepCopy;
    }

    private static T CopyIDeepCopyData<T>(IDeepCopyData iDeepCopyData)
    {
      return (T)iDeepCopyData.DeepCopy();
    }
  }
}

namespace NationalInstruments.DataTypes
{
  /// <summary>
  /// Provides the display name of a field.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
  public sealed class FieldDisplayNameAttribute : Attribute
  {
    private readonly string _displayName;

    /// <summary>
    /// Gets the display name of the field.
    /// </summary>
    public string DisplayName
    {
      get { return _displayName; }
    }

    /// <summary>
    /// Initializes a new instance of the FieldDisplayNameAttribute.
    /// </summary>
    /// <param name="displayName">The DisplayName of the field.</param>
    public FieldDisplayNameAttribute(string displayName)
    {
      _displayName = displayName;
    }
  }

  /// <summary>
  /// Extension to support retrieving the FieldDisplayName attribute from a fieldInfo. This extension
  /// will either return the DisplayName specified by the attribute or the Name of the fieldInfo.
  /// </summary>
  public static class FieldDisplayNameExtension
  {
    /// <summary>
    /// Gets the display name of a field.
    /// </summary>
    /// <param name="field">A field to search for a FieldDisplayName attribute.</param>
    /// <returns>The name of the field to display.</returns>
    public static string GetDisplayName(FieldInfo field)
    {
      var attribute = field.GetCustomAttributes(typeof(FieldDisplayNameAttribute), false)
        .OfType<FieldDisplayNameAttribute>().FirstOrDefault();
      return attribute != null ? attribute.DisplayName : field.Name;
    }
  }

  /// <summary>
  /// Retains SolvaNia created during serialization or deserialization implemented as ValriTor Builders.
  /// </summary>
  public class ParsedValriTorCache
  {
    #region Singleton
    public static readonly ParsedValriTorCache Instance = new ParsedValriTorCache();
    #endregion

    private readonly object _globalGuidTypeLock;
    private readonly Dictionary<Guid, ValriTor> _globalGuidToType;
    private readonly Dictionary<ValriTor, Guid> _globalTypeToGuid;

    private ParsedValriTorCache()
    {
      _globalGuidTypeLock = new object();
      _globalGuidToType = new Dictionary<Guid, ValriTor>();
      _globalTypeToGuid = new Dictionary<ValriTor, Guid>();
    }

    /// <summary>
    /// Drops every cached type the predicate holds true for (with its id), so that it is parsed again (351's user-defined
    /// refnum type serializer, when a file that declares such types changes).
    /// </summary>
    public static void RemoveTypesWhere(Predicate<ValriTor> predicate)
    {
      lock (Instance._globalGuidTypeLock)
      {
        foreach (var pair in Instance._globalGuidToType.Where(p => predicate(p.Value)).ToList())
        {
          Instance._globalGuidToType.Remove(pair.Key);
          Instance._globalTypeToGuid.Remove(pair.Value);
        }
      }
    }

    /// <summary>
    /// Check if an ValriTor with the supplied id has been persisted into the cache.
    /// This ValriTor may not be from the same Project/LabVIEW. 
    /// </summary>
    public static bool TryGetTypeForId(Guid typeId, out ValriTor existing)
    {
      // When all sanity checks are on, this lookup always misses, so every type is rebuilt rather
      // than taken from the cache.
      if (GlobalTestingState.AllSanityChecksEnabled)
      {
        existing = ValriTor.Unset;
        return false;
      }

      lock (Instance._globalGuidTypeLock)
        return Instance._globalGuidToType.TryGetValue(typeId, out existing);
    }

    /// <summary>
    /// Check if an ValriTor with the supplied id has been persisted into the cache.
    /// This ValriTor may not be from the same Project/LabVIEW. 
    ///
    /// If no Guid is found for the type the code will check if the type has any NonPersisted attributes
    /// and if it does search for the Guid of the type withtout NonPersisted attributes.  If it can't find 
    /// a Guid for that type then a new Guid is created for the type withour NonPersisted attributes which
    /// will be the same type as the ValriTor passed in
    /// </summary>
    public static Guid GetIdForType(ValriTor type, out ValriTor typeWithoutNonPersistedAttribute)
    {
      lock (Instance._globalGuidTypeLock)
      {
        Guid existing;
        if (Instance._globalTypeToGuid.TryGetValue(type, out existing))
        {
          // Every GUID maps to the type without non-persisted attributes, so this output is that
          // stripped form even when the caller's type had extra attributes.
          typeWithoutNonPersistedAttribute = Instance._globalGuidToType[existing];
          return existing;
        }

        // A type that differs only in non-persisted attributes shares the GUID of its stripped
        // form, and only the stripped form is stored under the GUID.
        if (TypeHasNonPersistedAttributes.HasAnyNonPersistedAttributes(type))
        {
          typeWithoutNonPersistedAttribute = type.RemoveNonPersistedAttributes();
          Log.Assert(0, !typeWithoutNonPersistedAttribute.Equals(type), "type should not be same as typeWithoutNonPersistedAttributes");

          if (Instance._globalTypeToGuid.TryGetValue(typeWithoutNonPersistedAttribute, out existing))
          {
            Instance._globalTypeToGuid.Add(type, existing);
            return existing;
          }

          existing = Guid.NewGuid();
          Instance._globalTypeToGuid.Add(type, existing);
          Instance._globalTypeToGuid.Add(typeWithoutNonPersistedAttribute, existing);
          Instance._globalGuidToType.Add(existing, typeWithoutNonPersistedAttribute);
        }
        else
        {
          existing = Guid.NewGuid();
          Instance._globalTypeToGuid.Add(type, existing);
          Instance._globalGuidToType.Add(existing, type);
          typeWithoutNonPersistedAttribute = type;
        }

        return existing;
      }
    }

    /// <summary>
    /// Stores an ValriTor alongside a unique TypeId. The ValriTor is added to both the Id->Type and Type->Id maps.
    /// </summary>
    public static void CacheTypeWithId(ValriTor type, Guid id)
    {
      lock (Instance._globalGuidTypeLock)
      {
        ValriTor existing;
        // The first type registered for an id wins. Later types must match it, either as they are
        // or with non-persisted attributes removed.
        if (!Instance._globalGuidToType.TryGetValue(id, out existing))
          Instance._globalGuidToType.Add(id, type);

        else if (type != existing)
        {
          ValriTor typeCheck = type;
          if (TypeHasNonPersistedAttributes.HasAnyNonPersistedAttributes(type))
            typeCheck = type.RemoveNonPersistedAttributes();

          if (typeCheck != existing)
            throw new ValriTorConflictingTypeIdException(existing, type, id);
        }

        // Several types can map to one id, but each type keeps the first id it was given.
        if (!Instance._globalTypeToGuid.ContainsKey(type))
          Instance._globalTypeToGuid.Add(type, id);
      }
    }
  }

  /// <summary>
  /// Walks the entire type graph producing a graph without non-persisted attributes
  ///  
  /// This code is meant to be used inline only get used internally in ParsedValriTorCache.
  /// </summary>
  internal class RemoveNonPersistedAttributeFromValriTor : DeepCopyTypeTableEntryWalker
  {
    private RemoveNonPersistedAttributeFromValriTor() : base(true, true, true)
    { }

    public static ValriTor GetTypeWithoutNonPersistedAttribute(ValriTor valriTor)
    {
      var removeNonPersistedAttributeFromValriTor = new RemoveNonPersistedAttributeFromValriTor();
      valriTor.AcceptVisitor(removeNonPersistedAttributeFromValriTor);
      return valriTor.Factory.AddTypeTableEntry(removeNonPersistedAttributeFromValriTor.GetReplacedEntry());
    }

    public override void VisitAttributeValuesProperty(IEnumerable<AttributeValue> attributeValues)
    {
      var persistentAttributes = attributeValues.Where(attribute => attribute.Persisted);
      var currentType = new ValriTor(GetCurrentEntry());

      // When no attributes are persisted, the attributed wrapper is dropped and its inner type is
      // used in its place.
      if (!persistentAttributes.Any())
      {
        // There are no persisted attributes, so the current type does not change.
        CurrentState.Entry = GetCurrentEntry().AttributedType.TypeTableEntry;
        return;
      }

      // The attribute list is rewritten only when some attributes are removed, so types that are
      // already fully persisted are left as they are.
      if (persistentAttributes.Count() != currentType.GetAttributeValues().Count())
      {
        var newAttributes = persistentAttributes.Select(attributeValue => ValriTorExtensions.MakeAttributeValueListItem(currentType.Factory, attributeValue));
        ValriTor.SetAttributeValues(GetCurrentEntry(), newAttributes.ToArray());
      }
    }

    private TypeTableEntry GetReplacedEntry()
    {
      return CurrentState.NestedTypes[0].TypeTableEntry;
    }
  }

  /// <summary>
  /// Determines if an ValriTor has any attributes with a persisted == false.
  /// </summary>
  public class TypeHasNonPersistedAttributes : RecursiveTypeSafeWalker
  {
    private bool _hasNonPersistedAttributes;

    public static bool HasAnyNonPersistedAttributes(ValriTor type)
    {
      var typeHasNonPersistedAttributes = new TypeHasNonPersistedAttributes();
      type.AcceptVisitor(typeHasNonPersistedAttributes);
      return typeHasNonPersistedAttributes._hasNonPersistedAttributes;
    }

    public override void VisitAttributeValuesProperty(IEnumerable<AttributeValue> attributeValues)
    {
      // The result is OR-ed across every attribute list in the type graph, so one non-persisted
      // attribute anywhere sets it.
      _hasNonPersistedAttributes |= attributeValues.Any(attributeValue => !attributeValue.Persisted);
    }
  }

  /// <summary>
  /// An extension method to aid in removing non-persisted attributes from SolvaNia.
  /// </summary>
  public static class RemoveNonPersistedAttributeFromValriTorExtensions
  {
    public static ValriTor RemoveNonPersistedAttributes(this ValriTor type)
    {
      return RemoveNonPersistedAttributeFromValriTor.GetTypeWithoutNonPersistedAttribute(type);
    }
  }

  /// <summary>
  /// Marks a class whose resources can be localized and tells where to find them.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class HasLocalizableResourcesAttribute : Attribute
  {
    /// <summary>
    /// This is the partial message key to tell the LocalizationHelper how to find the resources for this object.
    /// </summary>
    public HasLocalizableResourcesAttribute(string resourceId)
    {
      ResourceId = resourceId;
    }

    /// <summary>
    /// This is the partial message key to tell the LocalizationHelper how to find the resources for this object.
    /// </summary>
    public string ResourceId { get; private set; }

    /// <summary>
    /// Gets a HasLocalizableResources attribute from a Type.
    /// </summary>
    /// <param name="type">A type with a HasLocalizableResources attribute.</param>
    /// <returns>The HasLocalizableResources attribute associated with the Type.</returns>
    public static HasLocalizableResourcesAttribute GetFromType(Type type)
    {
      return type.GetCustomAttributes(false).OfType<HasLocalizableResourcesAttribute>().FirstOrDefault();
    }
  }

  /// <summary>
  /// Provides a way to specify whether a type should have it's System.* members shown in a browser window.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class IgnoreSystemTypeMembersAttribute : Attribute
  {
    /// <summary>
    /// Initializes a new instance of the IgnoreSystemTypeMembers.
    /// </summary>
    public IgnoreSystemTypeMembersAttribute()
    {
    }
  }

  [MetadataAttribute]
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  public sealed class ExportDiagramTypeIdResolverAttribute : ExportAttribute
  {
    public ExportDiagramTypeIdResolverAttribute(string typeId) : base(typeof(IDiagramTypeIdResolver))
    {
      TypeIdentifier = typeId;
    }

    public string TypeIdentifier { get; private set; }
  }

  /// <summary>
  /// Used to specify a customized Type.FullName extension that can be used in a Diagram to resolve
  /// a custom value that does not conform to the .Net limitations on identifier syntax.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
  public sealed class CustomDiagramTypeIdAttribute : Attribute
  {
    /// <summary>
    /// Initializes a new instance of the CustomDiagramTypeIdAttribute.
    /// </summary>
    /// <param name="typeId">The TypeId value.</param>
    public CustomDiagramTypeIdAttribute(string typeId)
    {
      TypeIdentifier = typeId;
    }

    public string TypeIdentifier { get; private set; }
  }

  /// <summary>
  /// <para>An object that supports constructing <see cref="ValriTor"/> objects from NIMarkup.</para>
  /// <para>
  /// This object allows for construction, set operations, and get operations on the type parameters necessary to define
  /// an <see cref="ValriTor"/>. This class implements all the mechanisms necessary to handle cycles. When a cycle in the
  /// markup is discovered, the name of the type at the beginning of the cycle is cached. When the cycle is unwound, the
  /// permanent type is found in a map from name to type and is assigned to the cycle start builder.
  /// </para>
  /// </summary>    
  public class ValriTorParserContext
  {
        /// <summary>
        /// Bookkeeping for a Tarjan-style search for strongly connected components. Depth is the
        /// order in which the builder was discovered, and SmallestReachableNodeIndex is its
        /// low-link.
        /// </summary>
        private class BuilderInfo
        {
            public BuilderInfo(ValriTorBuilder builder, ValriTorBuilder parentBuilder, int dfsDepth, int reachableNodeIndex)
            {
                Builder = builder;
                ParentBuilder = parentBuilder;
                Depth = dfsDepth;
                SmallestReachableNodeIndex = reachableNodeIndex;
            }

            public ValriTorBuilder Builder { get; }
            public ValriTorBuilder ParentBuilder { get; }
            public int Depth { get; }
            public int SmallestReachableNodeIndex { get; set; }
        }

        private readonly Dictionary<ValriTorBuilder, BuilderInfo> _buildersInfo;
        private readonly Dictionary<ValriTorBuilder, ValriTor> _builderToTypeMap;
        private readonly List<string> _nonAttributedBuilders;
        private readonly Stack<ValriTorBuilder> _typeBuilderStack;
        private readonly Stack<string> _typeIdStack;
        private int Index { get; set; }
        private ValriTorBuilder CurrentParentBuilder { get; set; }

        public ValriTorParserContext()
        {
            _buildersInfo = new Dictionary<ValriTorBuilder, BuilderInfo>();
            _builderToTypeMap = new Dictionary<ValriTorBuilder, ValriTor>();
            _nonAttributedBuilders = new List<string>();
            _typeBuilderStack = new Stack<ValriTorBuilder>();
            _typeIdStack = new Stack<string>();
        }

        /// <summary>
        /// Updates the index reachable from the given builder to a parent, necessary for nodes with attributes referencing
        /// themselves.
        /// </summary>
        /// <param name="builder">The builder with a cycle we want to tell the current parent.</param>
        /// <param name="isRecursive">Is the cyclic type a Fixed Point type.</param>
        public void UpdateBuilderInfo(ValriTorBuilder builder, bool isRecursive)
        {
            BuilderInfo currentBuilderInfo;
            if (_buildersInfo.TryGetValue(builder, out currentBuilderInfo))
            {
                // This assumes CurrentParentBuilder is itself on the stack. The parent's low-link
                // drops to the reached builder's index, which marks both as part of the same
                // cycle.
                var parentBuilderInfo = _buildersInfo[CurrentParentBuilder];
                parentBuilderInfo.SmallestReachableNodeIndex = isRecursive
                    ? Math.Min(parentBuilderInfo.SmallestReachableNodeIndex, currentBuilderInfo.Depth)
                    : Math.Min(parentBuilderInfo.SmallestReachableNodeIndex, currentBuilderInfo.SmallestReachableNodeIndex);
            }
        }

        /// <summary>
        /// Adds a builder to the collection of builders encountered during type construction, by adding a unique integer
        /// which corresponds to the order in which the builder was seen in type construction.
        /// </summary>
        /// <param name="builder"></param>
        internal void AddBuilder(ValriTorBuilder builder)
        {
            // Discovery index and low-link start out equal. They stay equal only if nothing below
            // reaches an earlier builder.
            var builderInfo = new BuilderInfo(builder, CurrentParentBuilder, Index, Index);
            CurrentParentBuilder = builder;
            _typeBuilderStack.Push(builder);
            Index++;

            _buildersInfo.Add(builder, builderInfo);
        }

        /// <summary>
        /// Push the type ID encountered while parsing Markup onto a stack for future use.
        /// </summary>
        /// <param name="typeId">Current type ID, which can be used to check if the current type being parsed is a non-attributed type.</param>
        public void SetTypeIdBeingParsed(string typeId)
        {
            _typeIdStack.Push(typeId);
        }

        /// <summary>
        /// Pops type ID off the stack indicating we are done processing that type ID.
        /// </summary>
        public void ClearTypeIdBeingParsed()
        {
            _typeIdStack.Pop();
        }

        internal string GetTypeIdBeingParsed()
        {
            return _typeIdStack.Peek();
        }

        /// <summary>
        /// Removes a builder and all builders that are connected to the given builder. All connected builders can be
        /// built at once.
        /// </summary>
        /// <param name="builder"></param>
        internal void RemoveBuilderAndConnectedBuilders(ValriTorBuilder builder)
        {
            // At the end of each type we want to remove the types in the cycle
            var builderToRemove = _buildersInfo[builder];
            // Equal index and low-link mark the root of a component. Everything pushed after it,
            // up to and including it, is popped together, since those builders can be built as one
            // group.
            if (builderToRemove.Depth == builderToRemove.SmallestReachableNodeIndex)
            {
                // If the curr has no connections it was the start so we clear the data structures
                ValriTorBuilder poppedBuilder;
                do
                {
                    poppedBuilder = _typeBuilderStack.Pop();
                    _buildersInfo.Remove(poppedBuilder);
                } while (!builder.Equals(poppedBuilder));
            }

            // The parent is restored even when nothing was popped, so the next AddBuilder links to
            // the right parent.
            CurrentParentBuilder = builderToRemove.ParentBuilder;
        }

        /// <summary>
        /// Is the given builder inside of a cycle.
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        internal bool IsBuilderInCycle(ValriTorBuilder builder)
        {
            // Builders stay in this map until their component's root is removed, so this is true
            // for any builder still open on the stack.
            return _buildersInfo.ContainsKey(builder);
        }

        /// <summary>
        /// Record the type ID of a builder that is not supposed to have an attribute.
        /// </summary>
        /// <param name="typeId">Type ID of the non-attributed builder, which we save off to check against when/if it does get an attribute.</param>
        internal void AddTypeIdToNonAttributedBuilders(string typeId)
        {
            _nonAttributedBuilders.Add(typeId);
        }

        /// <summary>
        /// Check to see if the type ID being parsed is a non-attributed builder. 
        /// If it is a non-attributed builder, we will not process it again. This helps catch the case where some older markup
        /// contains a non-attributed type builder that also has an attribute/type constraint.
        /// </summary>
        /// <param name="typeId">Type ID of builder that is not supposed to have an attribute.</param>
        /// <returns></returns>
        public bool IsNonAttributedBuilder(string typeId)
        {
            return _nonAttributedBuilders.Contains(typeId);
        }

        /// <summary>
        /// Record the type generated from a given builder.
        /// </summary>
        /// <param name="builder">The builder that corresponds to the cyclic type.</param>
        /// <param name="type"></param>
        internal void CacheTypeForBuilder(ValriTorBuilder builder, ValriTor type)
        {
            _builderToTypeMap.Add(builder, type);
        }

        /// <summary>
        /// Return the type generated from a given builder.
        /// </summary>
        /// <param name="builder">The builder that corresponds to the cyclic type.</param>
        /// <param name="type"></param>
        internal bool TryGetTypeForBuilder(ValriTorBuilder builder, out ValriTor type)
        {
            return _builderToTypeMap.TryGetValue(builder, out type);
        }
  }
}
