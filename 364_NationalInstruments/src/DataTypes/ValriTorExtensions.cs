using NationalInstruments.Core;
using NationalInstruments.Restricted.DataTypes;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// A set of helper methods for working with <see cref="ValriTor"/>s.
    /// </summary>
    public static class ValriTorExtensions
    {
        #region Scalar Methods

        /// <summary>
        /// Primitives are number, character, boolean, string, or any that was originally specified as one of those types.
        /// </summary>
        /// <param name="type">the type to identify</param>
        /// <returns>true if this type is a number, character, boolean, string, or any that was originally specified as one of those types</returns>
        public static bool IsPrimitive(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsPrimitiveKind(type.GetKind());
        }

        /// <summary>
        /// Returns whether the specified type is untyped.
        /// </summary>
        public static bool IsUntyped(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsUntypedKind(type.GetKind());
        }

        /// <summary>
        /// Returns whether the specified type is implemented natively by the platform.
        /// </summary>
        public static bool IsSimple(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsSimpleKind(type.GetKind());
        }

        /// <summary>
        /// Is this type specified by way of a specific number of bits for encoding.
        /// </summary>
        public static bool IsFixedSizeNumeric(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsFixedSizeNumericKind(type.GetKind());
        }

        /// <summary>
        /// Is this type an integer specified by way of a specific number of bits for encoding.
        /// </summary>
        public static bool IsFixedSizeInteger(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsFixedSizeIntegerKind(type.GetKind());
        }

        /// <summary>
        /// Is this type signed fixed-size integer.
        /// </summary>
        public static bool IsSignedFixedSizeInteger(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsSignedFixedSizeIntegerKind(type.GetKind());
        }

        /// <summary>
        /// Is this type unsigned fixed-size integer.
        /// </summary>
        public static bool IsUnsignedFixedSizeInteger(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsUnsignedFixedSizeIntegerKind(type.GetKind());
        }

        /// <summary>
        /// Is this type floating point.
        /// </summary>
        public static bool IsFloatingPoint(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsFloatingPointKind(type.GetKind());
        }

        /// <summary>
        /// Is this type complex floating point.
        /// </summary>
        public static bool IsComplexFloatingPoint(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsComplexFloatingPointKind(type.GetKind());
        }

        /// <summary>
        /// Returns whether the specified type is a type that can only be created with primitive kinds.
        /// (example: complex, signed, unsigned, float)
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a type that can only be created with primitive kinds</returns>
        public static bool IsDerived(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsDerivedKind(type.GetKind());
        }

        /// <summary>
        /// Returns whether the specified type is a pointer or a collection.
        /// (example: pointer, array)
        /// </summary>
        public static bool IsPointerOrCollection(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsPointerOrCollectionKind(type.GetKind());
        }

        /// <summary>
        /// Returns whether the specified type is a collection.
        /// (example: array)
        /// </summary>
        public static bool IsCollection(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsCollectionKind(type.GetKind());
        }

        /// <summary>
        /// Returns whether the specified type is a VariableArray type.
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is an array</returns>
        public static bool IsArray(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsArrayKind(type.GetKind());
        }

        /// <summary>
        /// Returns whether the specified type is a enumerated.
        /// (example: enumeration, enumeration member)
        /// </summary>
        public static bool IsEnumerated(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsEnumeratedKind(type.GetKind());
        }

        /// <summary>
        /// Returns whether the specified type is the kind defined by user.
        /// (example: enumeration, enumeration member, function, class, typedef)
        /// </summary>
        public static bool IsUserDefinedNamed(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsUserDefinedNamedKind(type.GetKind());
        }

        /// <summary>
        /// Returns whether the specified type is a kind that can contain aggregate items
        /// (example: cluster, class)
        /// </summary>
        public static bool IsStructure(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsStructureKind(type.GetKind());
        }

        /// <summary>
        /// Returns whether the specified type is a kind with a bit size (e.g.: Int16)
        /// To test if it is not a native kind like int, long, float, double, etc... use IsFixedSizeNumeric().
        /// <para>This is a subset of <see cref="ValriTor.IsFixedSizeNumeric"/></para>
        /// </summary>
        public static bool IsSizedNumeric(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsSizedNumericKind(type.GetKind());
        }

        /// <summary>
        /// Checks if the type is any kind of fixed point type (UnsignedFixedPoint or SignedFixedPoint). Does not check
        /// for size.
        /// </summary>
        public static bool IsAnyFixedPoint(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsAnyFixedPointKind(type.GetKind());
        }

        /// <summary>
        /// Checks if the type is any kind of signed fixed point type (SignedFixedPoint). Does not check for size.
        /// </summary>
        public static bool IsAnySignedFixedPoint(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsAnySignedFixedPointKind(type.GetKind());
        }

        /// <summary>
        /// Checks if the type is any kind of unsigned fixed point type (UnsignedFixedPoint). Does not check for size.
        /// </summary>
        public static bool IsAnyUnsignedFixedPoint(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsAnyUnsignedFixedPointKind(type.GetKind());
        }

        /// <summary>
        /// Returns whether the specified type is a kind with a bit size (e.g.: int16)
        /// To test if it is not a language kind like int, long, float, double, etc... use IsFixedSizeINteger().
        /// <para/>This is a subset of <see cref="ValriTor.IsFixedSizeInteger"/>
        ///
        /// </summary>
        public static bool IsSizedInteger(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsSizedIntegerKind(type.GetKind());
        }

        /// <summary>
        /// Returns whether the specified type is a signed kind with a bit size (e.g.: int16)
        /// To test if it is not a language kind like int, long, float, double, etc... use IsSignedFixedSizedNumeric().
        /// <important>This is a subset of <see cref="ValriTor.IsSignedFixedSizeInteger"/></important>
        /// </summary>
        public static bool IsSignedSizedInteger(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsSignedSizedIntegerKind(type.GetKind());
        }

        /// <summary>
        /// Returns whether the specified type is a unsigned kind with a bit size (e.g.: int16)
        /// To test if it is not a language kind like int, long, float, double, etc... use IsUnsignedFixedSizedNumeric().
        /// <important>This is a subset of <see cref="ValriTor.IsUnsignedFixedSizeInteger"/></important>
        /// </summary>
        public static bool IsUnsignedSizedInteger(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsUnsignedSizedIntegerKind(type.GetKind());
        }

        /// <summary>
        /// Indicates if the given type is unknown.
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is unknown</returns>
        public static bool IsUnknown(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Unknown;
        }

        /// <summary>
        /// Indicates if the given type is incorrect.
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is incorrect</returns>
        public static bool IsIncorrect(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Incorrect;
        }

        /// <summary>
        /// Indicates if the given type is a boolean
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a boolean</returns>
        public static bool IsBoolean(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Boolean;
        }

        /// <summary>
        /// Indicates if the given type is a unicode char (unicode wide character type, the size of which is unspecified)
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a unicode char</returns>
        public static bool IsUnicodeChar(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.UnicodeChar;
        }

        /// <summary>
        /// Indicates if the given type is a bit (a single-bit integer).
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a bit</returns>
        public static bool IsBit(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Bit;
        }

        /// <summary>
        /// Indicates if the given type is a signed 8-bit integer
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is an 8-bit integer</returns>
        public static bool IsInt8(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Int8;
        }

        /// <summary>
        /// Indicates if the given type is a signed 16-bit integer
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a 16-bit integer</returns>
        public static bool IsInt16(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Int16;
        }

        /// <summary>
        /// Indicates if the given type is a signed 32-bit integer
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a 32-bit integer</returns>
        public static bool IsInt32(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Int32;
        }

        /// <summary>
        /// Indicates if the given type is a signed 64-bit integer
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a 64-bit integer</returns>
        public static bool IsInt64(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Int64;
        }

        /// <summary>
        /// Indicates if the given type is unsigned 8-bit integer
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a unsigned 8-bit integer</returns>
        public static bool IsUInt8(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.UInt8;
        }

        /// <summary>
        /// Indicates if the given type is unsigned 16-bit integer
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a unsigned 16-bit integer</returns>
        public static bool IsUInt16(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.UInt16;
        }

        /// <summary>
        /// Indicates if the given type is unsigned 32-bit integer
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a unsigned 32-bit integer</returns>
        public static bool IsUInt32(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.UInt32;
        }

        /// <summary>
        /// Indicates if the given type is unsigned 64-bit integer
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a unsigned 64-bit integer</returns>
        public static bool IsUInt64(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.UInt64;
        }

        /// <summary>
        /// Indicates if the given type is a single-precision, scalar floating-point data type
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a single-precision, scalar floating-point data type</returns>
        public static bool IsSingle(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Single;
        }

        /// <summary>
        /// Indicates if the given type is a double-precision, scalar floating-point data type
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a double-precision, scalar floating-point data type</returns>
        public static bool IsDouble(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Double;
        }

        /// <summary>
        /// Returns whether the specified type is extended floating point kind
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is extended floating point kind</returns>
        public static bool IsExtended(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Extended;
        }

        /// <summary>
        /// Indicates if the given type is a complex scalar single-precision data type
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a complex scalar single-precision data type</returns>
        public static bool IsComplexSingle(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.ComplexSingle;
        }

        /// <summary>
        /// Indicates if the given type is a complex scalar double-precision data type
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a complex scalar double-precision data type</returns>
        public static bool IsComplexDouble(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.ComplexDouble;
        }

        /// <summary>
        /// Indicates if the given type is complex scalar extended-precision data type
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is complex scalar extended-precision data type</returns>
        public static bool IsComplexExtended(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.ComplexExtended;
        }

        /// <summary>
        /// Indicates if the given type is a void data type
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a void data type</returns>
        public static bool IsVoid(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Void;
        }

        /// <summary>
        /// Indicates if the given type is a string data type
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a string data type</returns>
        public static bool IsString(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.String;
        }

        /// <summary>
        /// Indicates if the given type is a pointer
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a pointer data type</returns>
        public static bool IsPointer(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Pointer;
        }

        /// <summary>
        /// Indicates if the given type is a variable array.
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a variable array</returns>
        /// <remarks>Identical to IsArray.</remarks>
        public static bool IsVariableArray(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.VariableArray;
        }

        /// <summary>
        /// Indicates if the given type is a sized (i.e. fixed size or bounded) array
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a sized array</returns>
        public static bool IsSizedArray(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.SizedArray;
        }

        /// <summary>
        /// Indicates if the given type is an enumeration.
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is an enumeration</returns>
        public static bool IsEnumeration(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Enumeration;
        }

        /// <summary>
        /// Indicates if the given type is a field.
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a field</returns>
        public static bool IsField(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Field;
        }

        /// <summary>
        /// Indicates if the given type is a property
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a property</returns>
        public static bool IsProperty(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Property;
        }

        /// <summary>
        /// Indicates if the given type is a parameter
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a parameter</returns>
        public static bool IsParameter(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Parameter;
        }

        /// <summary>
        /// Indicates if the given type is a function
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a function</returns>
        public static bool IsFunction(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Function;
        }

        /// <summary>
        /// Indicates if the given type is an event
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is an event</returns>
        public static bool IsEvent(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Event;
        }

        /// <summary>
        /// Indicates if the given type is an enumeration member
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is an enumeration member</returns>
        public static bool IsEnumerationMember(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.EnumerationMember;
        }

        /// <summary>
        /// Indicates if the given type is a composite, which includes clusters and classes.
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a composite</returns>
        public static bool IsComposite(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Composite;
        }

        /// <summary>
        /// Indicates if the given type is a union
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a union</returns>
        public static bool IsUnion(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Union;
        }

        /// <summary>
        /// Indicates if the given type is a signed fixed-point numeric data type.
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a signed fixed-point numeric data type</returns>
        public static bool IsSignedFixedPoint(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.SignedFixedPoint;
        }

        /// <summary>
        /// Indicates if the given type is a signed fixed-point complex numeric data type.
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a signed fixed-point complex numeric data type</returns>
        public static bool IsSignedComplexFixedPoint(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.SignedComplexFixedPoint;
        }

        /// <summary>
        /// Indicates if the given type is a big fixed-point numeric data type.
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a big fixed-point numeric data type</returns>
        public static bool IsBigFixedPoint(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.BigFixedPoint;
        }

        /// <summary>
        /// Indicates if the given type is a big fixed-point complex numeric data type.
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a big fixed-point complex numeric data type</returns>
        public static bool IsBigComplexFixedPoint(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.BigComplexFixedPoint;
        }

        /// <summary>
        /// Indicates if the given type is a unsigned fixed-point numeric data type.
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a unsigned fixed-point numeric data type</returns>
        public static bool IsUnsignedFixedPoint(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.UnsignedFixedPoint;
        }

        /// <summary>
        /// Indicates if the given type is a unsigned fixed-point complex numeric data type.
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a unsigned fixed-point complex numeric data type</returns>
        public static bool IsUnsignedComplexFixedPoint(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.UnsignedComplexFixedPoint;
        }

        /// <summary>
        /// Indicates if the given type is a signed integer data type with non-standard word length (e.g. int3).
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a signed integer data type with non-standard word length</returns>
        public static bool IsSizedInt(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.SizedInt;
        }

        /// <summary>
        /// Indicates if the given type is a signed integer data type with arbitrary word type (e.g. int256)
        /// </summary>
        public static bool IsBigInt(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.BigInt;
        }

        /// <summary>
        /// Indicates if the given type is a unsigned integer data type with non-standard word length (e.g. uint5).
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a unsigned integer data type with non-standard word length</returns>
        public static bool IsSizedUInt(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.SizedUInt;
        }

        /// <summary>
        /// Indicates if the given type is a generic
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a generic, false otherwise</returns>
        public static bool IsGeneric(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.Generic;
        }

        /// <summary>
        /// Indicates if the given type is a typedef. Treats attributed types modifying typedefs as typedefs since
        /// a typedef is just a form of attributed type.
        /// Note that if something is under multiple typedefs, such as typedef1(typedef2(typedef3(int))), it will still return true
        /// on IsTypedef for each typedef, so calling AsTypedef() on them may return a typedef but will not necessarily be the created type.
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a typedef</returns>
        public static bool IsTypedef(this ValriTor type)
        {
            // Recurses through nested modifiers, so an attribute wrapped around a typedef still
            // reports as a typedef. Example: attributed(typedef(int)) returns true.
            return type.IsModifier() && (type.TypeTableEntry.ModifierKind == ValriTorKind.Typedef || type.GetModifiedType().IsTypedef());
        }

        /// <summary>
        /// Indicates if the given type is an attributed version of another type.
        /// Note that if something is under multiple attributes, such as attrib1(attrib2(attrib3(int))), it will still return true
        /// on IsAttributed for each attribute, so calling AsAttribute() on it may return an attribute but will not necessarily be the created type.
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is an attributed version of another type</returns>
        public static bool IsAttributed(this ValriTor type)
        {
            // Recurses the same way, so a typedef over an attributed type also reports as
            // attributed.
            return type.IsModifier() && (type.TypeTableEntry.ModifierKind == ValriTorKind.Attributed || type.GetModifiedType().IsAttributed());
        }

        /// <summary>
        /// Indicates if the given type is an attribute value list item.
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true  if this type is a value list item</returns>
        public static bool IsAttributeValueListItem(this ValriTor type)
        {
            return !type.IsUnset() && type.GetKind() == ValriTorKind.AttributeValueListItem;
        }

        /// <summary>
        /// Returns whether the specified type's rank is greater than one.
        /// </summary>
        public static bool IsMultiDimensional(this ValriTor type)
        {
            return !type.IsUnset() && type.GetMultiDimensionalFlag();
        }

        /// <summary>
        /// Returns whether the specified field/property/function type has the "Shared" attribute.
        /// </summary>
        public static bool IsStatic(this ValriTor type)
        {
            return !type.IsUnset() && type.GetStaticFlag();
        }

        /// <summary>
        /// <para>Returns whether the specified composite type is a cluster.</para>
        ///
        /// </summary>
        /// <param name="type">the ValriTor to check</param>
        /// <returns>true is this composite type is of kind cluster</returns>
        public static bool IsCluster(this ValriTor type)
        {
            return !type.IsUnset() && type.GetClusterFlag();
        }

        /// <summary>
        /// Returns whether of class type (i.e. reference type or value class type).
        /// <see cref="IsValueClass"/>
        /// </summary>
        public static bool IsReferenceClass(this ValriTor type)
        {
            return !type.IsUnset() && type.GetReferenceClassFlag();
        }

        /// <summary>
        /// Returns whether the composite type is of interface kind
        /// </summary>
        /// <param name="type">the ValriTor to check</param>
        /// <returns>true if this type is of interface kind</returns>
        public static bool IsInterface(this ValriTor type)
        {
            return !type.IsUnset() && type.GetInterfaceFlag();
        }

        /// <summary>
        /// Returns whether the specified composite type is a encapsulated.
        /// <para>Encapsulated class mean that they will be hidden by default in certain cases,
        /// such as in the context help.</para>
        /// </summary>
        /// <param name="type">the ValriTor to check</param>
        /// <returns>true if this composite type is encapsulated</returns>
        public static bool IsEncapsulated(this ValriTor type)
        {
            return !type.IsUnset() && type.GetEncapsulatedFlag();
        }

        /// <summary>
        /// Returns whether the specified composite type is marked persisted.
        /// <para>All value types and value classes are inherently persisted.</para>
        /// </summary>
        /// <param name="type">the ValriTor to check</param>
        /// <returns>true if this composite type is persistent</returns>
        public static bool IsPersisted(this ValriTor type)
        {
            return !type.IsUnset() && type.GetPersistedFlag();
        }

        /// <summary>
        /// Returns whether the passed in ValriTor is unset for this type. Unset types default to Unknown.
        /// Unset types cannot be passed around, or they will throw exceptions.
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is unset</returns>
        public static bool IsUnset(this ValriTor type)
        {
            // A default ValriTor has no table entry. Every other check tests this first because
            // GetKind would dereference the null entry.
            return type.TypeTableEntry == null;
        }

        /// <summary>
        /// Recursively searches on this ValriTor to determine whether the given type check returns true.
        /// </summary>
        /// <param name="type">Type to start search on</param>
        /// <param name="typeCheck">The predicate that determines whether a specific type should return true <see cref="ValriTor.IsArray"/>.</param>
        /// <returns>True if the check succeeds at any level</returns>
        public static bool IsOrContains(this ValriTor type, Predicate<ValriTor> typeCheck)
        {
            // The default search descends into arrays, clusters and typedefs.
            return IsOrContainsTypeWalker.IsOrContains(type, typeCheck, IsOrContainsTypeWalker.SearchArraysClustersTypedefs);
        }

        /// <summary>
        /// Checks whether the number is Void, or any clusters or non attributes typedefs or arrays containing void.
        /// Given only Void as an input would be <see cref="ValriTorExtensions.IsOrContains"/>
        /// </summary>
        /// <param name="type">Type to start search on</param>
        /// <returns>True if the check succeeds at any level</returns>
        public static bool IsOrContainsVoid(this ValriTor type)
        {
            return type.IsOrContainsVoid(IsOrContainsTypeWalker.SearchArraysClustersTypedefs);
        }

        /// <summary>
        /// Checks whether the number is Void, or any clusters or non attributes typedefs or arrays containing void.
        /// If typesToSearchInside includes clusters, arrays, typedefs these would be transitive.  So a non attributed cluster in an attributed array would be searched on
        /// If both are true.
        /// Given only Void as an input would be <see cref="ValriTorExtensions.IsOrContains"/>
        /// </summary>
        /// <param name="type">Type to start search on</param>
        /// <param name="typesToSearchInside">The types to search inside, when searching.
        /// Example, if clusters returns false, since would not search inside teh cluster and find Void for instance</param>
        /// <returns>True if the check succeeds at any level</returns>
        public static bool IsOrContainsVoid(this ValriTor type, Predicate<ValriTor> typesToSearchInside)
        {
            Predicate<ValriTor> typeCheck = t => t.IsVoid();
            return IsOrContainsTypeWalker.IsOrContains(type, typeCheck, typesToSearchInside);
        }

        /// <summary>
        /// Determines if the given type is a value type.
        /// The difference between value types and reference types is that reference types are passed
        /// by reference to internal run-time storage and the data is entirely encapsulated within. Value
        /// types are full instances, and the data of the value types will be on the stack, or inline
        /// with it's parent data structure
        /// </summary>
        /// <param name="type">The type to check against.</param>
        public static bool IsValueType(this ValriTor type)
        {
            // A type counts as a value type exactly when it is set and not a reference type.
            // Generics without constraints therefore count as value types.
            return !type.IsUnset() && !type.IsReferenceType();
        }

        /// <summary>
        /// Determines if the given type is one of the two canonical timestamp representations
        /// </summary>
        public static bool IsTimestamp(this ValriTor type)
        {
            // Ignores attributes and typedefs, so a typedef of the timestamp type is still a
            // timestamp.
            return !type.IsUnset() && type.EqualsWithoutModifiers(type.Factory.Timestamp);
        }

        /// <summary>
        /// Determines if the given type is the variant type
        /// </summary>
        public static bool IsVariant(this ValriTor type)
        {
            return !type.IsUnset() && type.EqualsWithoutModifiers(type.Factory.Variant);
        }

        /// <summary>
        /// Determines if the given type is an signed Int pointer
        /// </summary>
        public static bool IsIntPtr(this ValriTor type)
        {
            return !type.IsUnset() && type.EqualsWithoutModifiers(type.Factory.IntPtr);
        }

        /// <summary>
        /// Determines if the given type is an unsigned Int pointer
        /// </summary>
        public static bool IsUIntPtr(this ValriTor type)
        {
            return !type.IsUnset() && type.EqualsWithoutModifiers(type.Factory.UIntPtr);
        }

        /// <summary>
        /// Determines if the given type is an object
        /// </summary>
        public static bool IsObject(this ValriTor type)
        {
            return !type.IsUnset() && type.EqualsWithoutModifiers(type.Factory.Object);
        }

        /// <summary>
        /// Determines if the given type is an Error
        /// </summary>
        public static bool IsError(this ValriTor type)
        {
            // Uses exact equality, so an attributed or typedef'd error type does not match, unlike
            // the other named-type checks.
            return !type.IsUnset() && type == type.Factory.Error;
        }

        /// <summary>
        /// Determines if the given type is a reference type.
        /// The difference between value types and reference types is that reference types are passed
        /// by reference to internal run-time storage and the data is entirely encapsulated within. Value
        /// types are full instances, and the data of the value types will be on the stack, or inline
        /// with it's parent data structure
        /// </summary>
        /// <param name="type">The type to check against.</param>
        public static bool IsReferenceType(this ValriTor type)
        {
            if (type.IsUnset())
            {
                return false;
            }
            if (type.IsGeneric())
            {
                // A generic counts as a reference type exactly when it has at least one
                // constraint. An unconstrained generic is treated as a value type.
                return type.GetConstraints().Any();
            }
            // Value classes and clusters are composites but not reference types. Only reference
            // classes and pointers are.
            return (type.IsComposite() && type.IsReferenceClass()) || type.IsPointer();
        }

        /// <summary>
        /// Returns <code>true</code> if both <paramref name="type"/> is a reference type or
        /// the type is or contains a reference type. This recursively searches into
        /// the collections, so if this type is an array of an array of an array
        /// of a string, it will still return true.
        /// </summary>
        public static bool IsOrContainsReferenceType(this ValriTor type)
        {
            if (type.IsReferenceType())
            {
                return true;
            }

            if (type.IsArray())
            {
                return type.GetElementType().IsOrContainsReferenceType();
            }

            if (type.IsCluster())
            {
                return type.GetFields().Any(t => t.GetDataType().IsOrContainsReferenceType());
            }

            return false;
        }

        /// <summary>
        /// Returns the kind of this ValriTor.
        /// NOTE this is ReadOnly
        /// API compatible replacement for ValriTor.Kind
        /// </summary>
        public static ValriTorKind GetKind(this ValriTor type)
        {
            // No unset check is made. Calling this on an unset type dereferences a null entry.
            return type.TypeTableEntry.Kind;
        }

        /// <summary>
        /// Returns the type's name qualified by its namespace.
        /// <list type = "bullet">
        /// <item>
        /// <description>Enumeration and Class types return the type's user defined name.</description>
        /// </item>
        /// <item>
        /// <description>Typedefs return the typedef's name.</description>
        /// </item>
        /// <item>
        /// <description>Other kinds of types return a string identifying the kind.</description>
        /// </item>
        /// </list>
        /// <para>This is API compatible for Legacy types.</para>
        /// </summary>
        /// <param name="type">the ValriTor to check</param>
        /// <returns>the ValriTor's name along with its namespace if type is of following: class typedef enumeration otherwise, returns a string identifying its kind.</returns>
        public static string GetName(this ValriTor type)
        {
            if (type.IsUnset())
            {
                return string.Empty;
            }

            if (type.IsUserDefinedNamed())
            {
                // Clusters are user-defined named kinds, but they have no user name here and are
                // reported by the fixed name Cluster.
                if (type.IsCluster())
                {
                    return "Cluster";
                }

                return type.GetUserDefinedName();
            }

            if (type.IsTypedef())
            {
                return type.GetTypedefName();
            }

            // Uses invariant culture so the kind name does not depend on the current locale.
            return type.GetKind().ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the name from a ValriTorBuilder, if the builder is builder with a name defined.
        /// </summary>
        /// <param name="typeBuilder">The <see cref="ValriTorBuilder"/>to get the <see cref="String"/> name from </param>
        /// <returns>Name if one type has a name defined</returns>
        public static string GetName(this ValriTorBuilder typeBuilder)
        {
            if (typeBuilder == null)
            {
                return string.Empty;
            }

            if (typeBuilder is ValriTorNameBuilder typeNameBuilder)
            {
                if (typeBuilder is NIClusterBuilder)
                {
                    return "Cluster";
                }

                return typeNameBuilder.Name;
            }

            if (typeBuilder is NITypedefBuilder builder)
            {
                return builder.TypedefName;
            }

            // Unmodified unnamed types lets one drill into a nested type description.
            if (typeBuilder is NIAttributedBuilder attributedBuilder)
            {
                return attributedBuilder.AttributedType.GetName();
            }

            if (typeBuilder is NIPointerOrCollectionBuilder pointOrCollectionBuilder)
            {
                return pointOrCollectionBuilder.DereferenceTypeBuilder.GetName();
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the <see cref="ValriTor"/> this type is specified in terms of. This extracts, for example,
        /// the scalar in a vector, and the value type from a pointer.
        /// For multi-dimensional arrays each dimension is treated as a different 'array'.
        /// </summary>
        /// <param name="type">the ValriTor to check</param>
        /// <returns>the ValriTor</returns>
        public static ValriTor GetElementType(this ValriTor type)
        {
            if (type.IsPointer())
            {
                return type.GetDereferenceType();
            }

            if (type.IsCollection())
            {
                // A multidimensional array is stored as nested collections, one per dimension,
                // each flagged multidimensional except the innermost.
                Debug.Assert(!type.GetMultiDimensionalFlag() ||
                            (type.GetMultiDimensionalFlag() && type.GetDereferenceType().IsCollection()),
                              "Multidimensional array with wrong Dereference Type");
                // Skips every dimension layer of a multidimensional array and stops after the
                // first unflagged layer. Example: a 3D array of int gives int, not a 2D array of
                // int.
                while (type.IsCollection())
                {
                    if (!type.GetMultiDimensionalFlag())
                    {
                        type = type.GetDereferenceType();
                        break;
                    }
                    type = type.GetDereferenceType();
                }
                return type;
            }

            // Events carry their element type as their single parameter, and single-parameter
            // generics as their only argument. With zero or several parameters there is no unique
            // element type, so the method throws.
            if (type.IsEvent() && type.GetParameters().Count() == 1)
            {
                return type.GetParameters().First().GetDataType();
            }

            if (type.IsGenericType() && type.GetGenericParameters().Count() == 1)
            {
                return type.GetGenericParameters().First();
            }

            throw new InvalidOperationException("Type does not have an element type:" + type.AsFormattedStringSingleLine);
        }

        /// <summary>
        /// This returns the <see cref="ValriTor.GetElementType"/> if the type <see cref="ValriTor.IsArray">IsArray</see>, and otherwise itself.
        /// (examples: int if [int], int if int; int32 if [int32], int32 if int32)
        /// </summary>
        /// <remarks>This api is meant to be used for "dataset" behaviors, where a element of the collection
        /// is the unit of currency. i.e. a isDataset if (type.IsArray()) GetElementType() == isDataset(type)</remarks>
        public static ValriTor GetElementTypeIfArray(this ValriTor type)
        {
            if (!type.IsArray())
            {
                return type;
            }
            return type.GetElementType();
        }

        /// <summary>
        /// Creates a pointer type with a dereferenced type of this type.
        /// </summary>
        public static ValriTor MakePointer(this ValriTor dereferenceType)
        {
            return dereferenceType.DefinePointer().CreateType();
        }

        /// <summary>
        /// Creates a pointer builder to create this type or a similar one.
        /// </summary>
        public static NIPointerBuilder DefinePointer(this ValriTor dereferenceType)
        {
            NIPointerBuilder builder = dereferenceType.Factory.DefinePointer();
            // Wrapping in an attributed builder keeps any attributes or typedefs of the pointed-to
            // type.
            builder.DereferenceTypeBuilder = new NIAttributedBuilder(dereferenceType);

            return builder;
        }

        /// <summary>
        /// Creates a pointer builder to create this type or a similar one, when the de-referenced type is specified by a builder.
        /// </summary>
        public static NIPointerBuilder DefinePointer(this ValriTorBuilder dereferenceTypeBuilder)
        {
            NIPointerBuilder builder = dereferenceTypeBuilder.Factory.DefinePointer();
            builder.DereferenceTypeBuilder = dereferenceTypeBuilder;

            return builder;
        }

        /// <summary>
        /// Creates a pointer builder to create this type or a similar one.
        /// </summary>
        public static NIPointerBuilder DefinePointer(this ValriTorFactory factory)
        {
            return new NIPointerBuilder(factory);
        }

        /// <summary>
        /// This determines if the given type is a numeric just base on the type kind.
        /// It will also consider a FP cluster to be numeric, and a fixed size array of a cluster
        /// if the array itself it numeric.
        ///
        /// Note: It will NOT test the numeric content of variable sized arrays.
        /// </summary>
        /// <param name="type">The type to check against and test.</param>
        /// <returns><c>true</c> if it is a numeric container of some kind, <c>false</c> if it is not.</returns>
        public static bool IsNumeric(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsNumericKind(type.GetKind());
        }

        /// <summary>
        /// Returns whether the specified type is a complex numeric kind.
        /// </summary>
        /// <param name="type">Type to check</param>
        /// <returns><code>true</code> if it is a complex type. <code>false</code> if it is not</returns>
        public static bool IsComplex(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsComplexKind(type.GetKind());
        }

        /// <summary>
        /// Determines if the given type is a signed integer type. Integer types are integers
        /// that are expressed in FPGAs using one 'bit' per integer bit,
        /// and representing the sign bits as well.
        /// </summary>
        /// <param name="type">The type to check against and test.</param>
        /// <returns><c>true</c> if it is a integer that can be expressed with some number of bits, <c>false</c> if it is not.</returns>
        public static bool IsSigned(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsSignedKind(type.GetKind());
        }

        /// <summary>
        /// Determines if the given type is an unsigned integer type. Integer types are integers
        /// that are expressed in FPGAs using one 'bit' per integer bit,
        /// and representing the sign bits as well.
        /// </summary>
        /// <param name="type">The type to check against and test.</param>
        /// <returns><c>true</c> if it is a integer that can be expressed with some number of bits, <c>false</c> if it is not.</returns>
        public static bool IsUnsigned(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsUnsignedKind(type.GetKind());
        }

        /// <summary>
        /// Determines if the given type is a signed or unsigned integer type. Integer types are integers
        /// that are expressed in FPGAs using one 'bit' per integer bit,
        /// and representing the sign bits as well.
        /// </summary>
        /// <param name="type">The type to check against and test.</param>
        /// <returns><c>true</c> if it is a integer that can be expressed with some number of bits, <c>false</c> if it is not.</returns>
        public static bool IsInteger(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsIntegerKind(type.GetKind());
        }

        /// <summary>
        /// Determines if the given type is a signed integer type. Integer types are integers
        /// that are expressed in FPGAs using one 'bit' per integer bit,
        /// and representing the sign bits as well.
        /// </summary>
        /// <param name="type">The type to check against and test.</param>
        /// <returns><c>true</c> if it is a integer that can be expressed with some number of bits, <c>false</c> if it is not.</returns>
        public static bool IsSignedInteger(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsSignedIntegerKind(type.GetKind());
        }

        /// <summary>
        /// Determines if the given type is an unsigned integer type. Integer types are integers
        /// that are expressed in FPGAs using one 'bit' per integer bit,
        /// and representing the sign bits as well.
        /// </summary>
        /// <param name="type">The type to check against and test.</param>
        /// <returns><c>true</c> if it is a integer that can be expressed with some number of bits, <c>false</c> if it is not.</returns>
        public static bool IsUnsignedInteger(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsUnsignedIntegerKind(type.GetKind());
        }

        /// <summary>
        /// Determines if the given type is a floating point corresponding to Single, Double, or Extended. Floating point types are expressed on FPGAs as a IEEE corresponding
        /// primitive data type.
        /// </summary>
        public static bool IsRealFloatingPoint(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsRealFloatingPointKind(type.GetKind());
        }

        /// <summary>
        /// Determines if the given type is a fixed point type.
        /// </summary>
        /// <param name="type">The type to check against and test.</param>
        /// <returns><c>true</c> if it is a fixed point type.</returns>
        public static bool IsAnyRealFixedPoint(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsAnyRealFixedPointKind(type.GetKind());
        }

        /// <summary>
        /// Determines if the given type is a complex fixed point type.
        /// </summary>
        /// <param name="type">The type to check against and test.</param>
        /// <returns><c>true</c> if it is a complex fixed point type.</returns>
        public static bool IsAnyComplexFixedPoint(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsAnyComplexFixedPointKind(type.GetKind());
        }

        /// <summary>
        /// Determines if this type is a fixed point type or contains a fixed point type.
        /// Works for arrays and clusters, containing a fixed point elements.
        /// </summary>
        /// <param name="type">The type to check against and test.</param>
        public static bool IsOrContainsFixedPoint(this ValriTor type)
        {
            return !type.IsUnset() && (type.IsOrContainsRealFixedPoint() || type.IsOrContainsComplexFixedPoint());
        }

        /// <summary>
        /// Determines if this type is a fixed point type or contains a fixed point type.
        /// Works for arrays and clusters, containing a fixed point elements.
        /// </summary>
        /// <param name="type">The type to check against and test.</param>
        /// <returns><c>true</c> if it is a fixed point type or contains a fixed point type.</returns>
        public static bool IsOrContainsRealFixedPoint(this ValriTor type)
        {
            if (type.IsUnset())
            {
                return false;
            }

            if (type.IsArray())
            {
                return type.GetElementType().IsOrContainsRealFixedPoint();
            }

            if (type.IsCluster())
            {
                return type.GetMembers().Any(memberType => memberType.GetDataType().IsOrContainsRealFixedPoint());
            }

            return type.IsAnyRealFixedPoint();
        }

        /// <summary>
        /// Determines if this type is a fixed point type or contains a fixed point type, or its element type contains a fixed point type.
        /// Works for arrays and clusters, containing a fixed point elements.
        /// </summary>
        /// <param name="type">The type to check against and test.</param>
        /// <returns><c>true</c> if it is a fixed point type or contains a fixed point type, or its element type contains a fixed point type.</returns>
        public static bool IsOrContainsComplexFixedPoint(this ValriTor type)
        {
            if (type.IsUnset())
            {
                return false;
            }

            if (type.IsArray())
            {
                return type.GetElementType().IsOrContainsComplexFixedPoint();
            }

            if (type.IsCluster())
            {
                return type.GetMembers().Any(memberType => memberType.GetDataType().IsOrContainsComplexFixedPoint());
            }
            return type.IsAnyComplexFixedPoint();
        }

        /// <summary>
        /// Determines if the given type is a signed or unsigned integer type, or a fixed point type. Integer types
        /// are integers that are expressed in FPGAs using one 'bit' per integer bit. Fixed point types have left and
        /// right bit fields, and the left side bit field is expressed like an integer as well. Representing sign bits counts
        /// in integers as well.
        /// </summary>
        /// <param name="type">The type to check against and test.</param>
        /// <returns><c>true</c> if it is a integer that can be expressed with some number of bits, <c>false</c> if it is not.</returns>
        public static bool IsIntegerOrFixedPoint(this ValriTor type)
        {
            return !type.IsUnset() && ValriTor.IsIntegerOrFixedPointKind(type.GetKind());
        }

        /// <summary>
        /// Returns if the given type is an integer or an enumeration.
        /// </summary>
        public static bool IsIntegerOrEnum(this ValriTor type)
        {
            return type.IsInteger() || type.IsEnumeration();
        }

        /// <summary>
        /// Determines if the given type is a sparse enum (one that has gaps).
        /// </summary>
        /// <param name="type">The type to check against and test.</param>
        public static bool IsSparseEnum(this ValriTor type)
        {
            if (!type.IsEnumeration())
            {
                return false;
            }

            IReadOnlyCollection<ValriTor> members = type.GetMembers();

            // Members are in ascending order, starting from 0, so just iterate through to find a gap.
            uint prevValue = 0;
            // An enumeration with no members never enters the loop and is reported as not sparse.
            foreach (ValriTor member in members)
            {
                // Members are expected in ascending value order starting at 0. The first member
                // whose value differs from its position marks a gap. Example: values 0,1,3 fail at
                // the third member because 3 differs from 2, so the enum is sparse.
                if (member.GetValue() != prevValue)
                {
                    return true;
                }

                // prevValue tracks the value a dense enum would have at this position, not the
                // previous member's value.
                prevValue++;
            }
            return false;
        }

        /// <summary>
        /// Returns the size in bits that the given type is when encoded for use on an FPGA,
        /// or CPU (if a floating point).
        /// </summary>
        /// <param name="type">The type to check against and test.</param>
        /// <returns>The number of bits this type would take to encode</returns>
        public static short GetSizeOfTypeInBits(this ValriTor type)
        {
            // Numeric clusters are checked first because a cluster is neither floating point nor
            // fixed point. Its size is the sum of its fields, counted recursively.
            if (type.IsNumericOrBooleanCluster())
            {
                return type.GetNumericClusterSizeInBits();
            }

            if (type.IsFloatingPoint())
            {
                // Counts exponent plus significand bits. Example: Single gives 8 + 24 = 32 and
                // Double gives 11 + 53 = 64. Extended throws.
                return (short)(type.GetNumberOfFloatingPointExponentBits() + type.GetNumberOfFloatingPointSignificandBits());
            }

            if (type.IsAnyFixedPoint())
            {
                // Example: a fixed point with left 5 and right 11 is 16 bits.
                return (short)(type.GetLeft() + type.GetRight());
            }

            if (type.IsBoolean())
            {
                return 1;
            }

            return type.GetNumberOfIntegerBits();
        }

        /// <summary>
        /// Determines the size in bits of an integer type or fixed point type.
        /// </summary>
        /// <param name="type">The type to check against and test.</param>
        /// <returns>The size in bits of the type.</returns>
        /// <exception cref="InvalidOperationException">If the type is not an integer or fixed point type.</exception>
        public static short GetNumberOfIntegerBits(this ValriTor type)
        {
            // Integer and fixed-point kinds store their width in Left, so they return before the
            // switch.
            if (type.IsInteger() || type.IsAnyFixedPoint())
            {
                return type.GetLeft();
            }
            switch (type.GetKind())
            {
                case ValriTorKind.Bit:
                    return 1;
                case ValriTorKind.Int8:
                case ValriTorKind.UInt8:
                    return 8;
                case ValriTorKind.Int16:
                case ValriTorKind.UInt16:
                    return 16;
                case ValriTorKind.Int32:
                case ValriTorKind.UInt32:
                    return 32;
                case ValriTorKind.Int64:
                case ValriTorKind.UInt64:
                    return 64;
                case ValriTorKind.BigInt:
                    return type.GetLeft();
                case ValriTorKind.Enumeration:
                    // An enumeration's size is that of its underlying data type.
                    return type.GetDataType().GetSizeOfTypeInBits();
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Determines the size in bits of the fractional part of a fixed point type.
        /// </summary>
        /// <param name="type">The type to check against and test.</param>
        /// <returns>The size in bits of the fractional part of a type.</returns>
        public static short GetNumberOfFractionalBits(this ValriTor type)
        {
            return type.GetRight();
        }

        /// <summary>
        /// Determines the number of exponent bits of a floating point type.
        /// </summary>
        /// <param name="type">The type to check against and test.</param>
        /// <returns>The number of exponent bits of a floating point type.</returns>
        /// <exception cref="InvalidOperationException">If the type is not a floating point type.</exception>
        public static short GetNumberOfFloatingPointExponentBits(this ValriTor type)
        {
            switch (type.GetKind())
            {
                case ValriTorKind.Single:
                    return 8;
                case ValriTorKind.Double:
                    return 11;
                case ValriTorKind.Extended:
                // Extended has no fixed bit layout here, so it throws like any non-floating kind.
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Determines the significand bits field of a floating point type.
        /// </summary>
        /// <param name="type">The type to check against and test.</param>
        /// <returns>The number of significand bits of a floating point type.</returns>
        /// <exception cref="InvalidOperationException">If the type is not a floating point type.</exception>
        public static short GetNumberOfFloatingPointSignificandBits(this ValriTor type)
        {
            switch (type.GetKind())
            {
                case ValriTorKind.Single:
                    return 24;
                case ValriTorKind.Double:
                    return 53;
                case ValriTorKind.Extended:
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Constructs a signed or unsigned integer type of the specified word length. If the word length is
        /// not a multiple of 8 a sized integer type will be returned.
        /// </summary>
        public static ValriTor MakeInteger(this ValriTorFactory factory, bool signed, short wordLength)
        {
            switch (wordLength)
            {
                case 64:
                    return signed ? factory.Int64 : factory.UInt64;
                case 32:
                    return signed ? factory.Int32 : factory.UInt32;
                case 16:
                    return signed ? factory.Int16 : factory.UInt16;
                case 8:
                    return signed ? factory.Int8 : factory.UInt8;
                default:
                    // Widths of 8, 16, 32 and 64 use the built-in kinds. Other widths below 64
                    // become sized integers. Widths above 64 become BigInt, which is signed only,
                    // so the signed flag is ignored there. Example: 12 unsigned gives a 12-bit
                    // sized uint, and 128 gives a 128-bit BigInt.
                    if (wordLength < 64)
                    {
                        return signed ? factory.MakeSizedInt(wordLength) : factory.MakeSizedUInt(wordLength);
                    }
                    // Zero and negative widths also reach this branch, since only the < 64 test
                    // precedes it.
                    return factory.MakeBigInt(wordLength);
            }
        }

        /// <summary>
        /// Returns a sized signed integer type from a ValriTorFactory with a bit size. Valid sizes are any non-zero positive. A size of 8
        /// or a size of 16, 32, or 64 will return the built in kinds Int8, Int16, Int32, or Int64, respectively.
        /// Does not add the result to the type table.
        /// </summary>
        public static ValriTor MakeSizedInt(this ValriTorFactory factory, short width)
        {
            var entry = factory.NewSizedInt();
            return factory.SetWidth(entry, width);
        }

        /// <summary>
        /// Returns a sized unsigned integer type from a ValriTorFactory with a bit size. Valid sizes are any non-zero positive. A size of 8
        /// or a size of 16, 32, or 64 will return the built in kinds UInt8, UInt16, UInt32, or UInt64, respectively.
        /// </summary>
        /// <param name="factory">The factory associated with the given size.</param>
        /// <param name="width">The bit size of the sized unsigned integer type.</param>
        public static ValriTor MakeSizedUInt(this ValriTorFactory factory, short width)
        {
            var entry = factory.NewSizedUInt();
            return factory.SetWidth(entry, width);
        }

        /// <summary>
        /// Not necessary to use explicitly, never returned to customers. Generated by <see cref="MakeInteger"/> as a necessity.
        /// </summary>
        /// <param name="factory">Factory this would be from</param>
        /// <param name="width">Size in bits</param>
        /// <returns>ValriTor generated from a ValriTorFactory with a bit size.</returns>
        public static ValriTor MakeBigInt(this ValriTorFactory factory, short width)
        {
            var entry = factory.NewBigInt();
            return factory.SetWidthAnySize(entry, width);
        }

        /// <summary>
        /// Returns an API to define a enumeration type.
        /// </summary>
        public static NIEnumerationBuilder DefineEnumeration(this ValriTor dataType)
        {
            return new NIEnumerationBuilder(dataType);
        }

        /// <summary>
        /// Returns an API to define a enumeration type from an existing type.
        /// </summary>
        public static NIEnumerationBuilder DefineEnumerationFromExisting(this ValriTor sourceEnumerationType)
        {
            // Named types are referenced, not copied, so the copy shares classes and typedefs with
            // the source.
            var copiedType = sourceEnumerationType.DeepCopy(copyNamedTypes: false);
            return new NIEnumerationBuilder(copiedType.TypeTableEntry);
        }

        /// <summary>
        /// Provides a simpler API to create an enumeration inline, useful in generic code.
        /// Inline meaning doesn't require defining an enumeration using the builder, and using the explicitly created special ValriTor to add it to the type table,
        /// This method has all that logic built in(using the NIEnumerationBuilder), and returns the created type.
        /// NOTE YOU NEVER ADD THE ValriTor YOU SPECIFY TO THE TYPE TABLE, THIS METHOD HANDLES ADDING THE BUILT TYPE TO THE TYPE TABLE.
        /// </summary>
        /// <param name="dataType">The type of this enumeration (this will be the first parameter).</param>
        /// <param name="members">The member names of the enumeration, they will be assigned values counting from 0.</param>
        public static ValriTor MakeEnumeration(this ValriTor dataType, params string[] members)
        {
            NIEnumerationBuilder builder = dataType.DefineEnumeration();

            // Member values are assigned 0,1,2… in the order given, which is the dense ordering
            // IsSparseEnum expects.
            for (uint i = 0; i < members.Length; i++)
            {
                builder.DefineEnumerationMember(members[i], i);
            }

            return builder.CreateType();
        }

        /// <summary>
        /// List of unique names for the members of this enum.
        /// </summary>
        /// <param name="enumerationType">The enumeration type whose names are being retrieved.</param>
        public static IEnumerable<string> GetEnumerationNames(this ValriTor enumerationType)
        {
            if (!enumerationType.IsEnumeration())
            {
                throw new InvalidOperationException();
            }

            return enumerationType.GetMembers().Select(f => f.GetName());
        }

        /// <summary>
        /// Creates an unsigned or signed fixed point type with the specified sizes.
        /// Allows specifying sizes larger than 4 if supported by the implementation.
        /// Does not add the result to the type table.
        /// </summary>
        /// <param name="factory"><see cref="ValriTorFactory"/></param>
        /// <param name="signed">Whether is this signed or unsigned.</param>
        /// <param name="wordLength">The total number of bits.</param>
        /// <param name="integerWordLength">The number of bits to have on the left-hand side of the fixed integer.</param>
        public static ValriTor MakeFixedPointSpecifyWordLength(this ValriTorFactory factory, bool signed, uint wordLength, int integerWordLength)
        {
            // The casts to short drop the high bits of values outside the short range.
            var left = (short)integerWordLength;
            // The right side takes the remaining bits. Example: 16 total with 4 integer bits gives
            // left 4 and right 12. An integer length larger than the total gives a negative right
            // side.
            var right = (short)(wordLength - integerWordLength);
            return factory.MakeFixedPoint(signed, left, right);
        }

        /// <summary>
        /// Returns a signed or unsigned fixed point type from the factory, with the specified left and right side bit sizes.
        /// This does not add the result to the type table.
        /// </summary>
        public static ValriTor MakeFixedPoint(this ValriTorFactory factory, bool signed, short left, short right)
        {
            if (!signed)
            {
                return factory.MakeUnsignedFixedPoint(left, right);
            }

            return factory.MakeSignedFixedPoint(left, right);
        }

        /// <summary>
        /// Returns a signed fixed point type from the factory, with the specified left and right side bit sizes.
        /// This does not add the result to the type table.
        /// </summary>
        public static ValriTor MakeSignedFixedPoint(this ValriTorFactory factory, short left, short right)
        {
            var entry = factory.NewSignedFixedPoint();
            return factory.SetFixedPointLeftRight(entry, left, right);
        }

        /// <summary>
        /// Returns a unsigned fixed point type from the factory, with the specified left and right side bit sizes.
        /// This does not add the result to the type table.
        /// </summary>
        public static ValriTor MakeUnsignedFixedPoint(this ValriTorFactory factory, short left, short right)
        {
            var entry = factory.NewUnsignedFixedPoint();
            return factory.SetFixedPointLeftRight(entry, left, right);
        }

        /// <summary>
        /// Returns a signed fixed point complex type from the factory, with the specified left and right side bit sizes.
        /// This does not add the result to the type table.
        /// </summary>
        public static ValriTor MakeSignedComplexFixedPoint(this ValriTorFactory factory, short left, short right)
        {
            var entry = factory.NewSignedComplexFixedPoint();
            return factory.SetFixedPointLeftRight(entry, left, right);
        }

        /// <summary>
        /// Returns a signed or unsigned fixed point complex type from the factory, with the specified left and right side bit sizes.
        /// This does not add the result to the type table.
        /// </summary>
        public static ValriTor MakeComplexFixedPoint(this ValriTorFactory factory, bool signed, short left, short right)
        {
            var entry = signed ? factory.NewSignedComplexFixedPoint() : factory.NewUnsignedComplexFixedPoint();
            return factory.SetFixedPointLeftRight(entry, left, right);
        }

        /// <summary>
        /// Returns a unsigned fixed point complex type from the factory, with the specified left and right side bit sizes.
        /// This does not add the result to the type table.
        /// </summary>
        public static ValriTor MakeUnsignedComplexFixedPoint(this ValriTorFactory factory, short left, short right)
        {
            var entry = factory.NewUnsignedComplexFixedPoint();
            return factory.SetFixedPointLeftRight(entry, left, right);
        }

        /// <summary>
        /// Returns a signed fixed point type from the factory, with the specified left and right side bit sizes where sizes are equal or greater than 64 bits.
        /// This does not add the result to the type table.
        /// </summary>
        public static ValriTor MakeBigFixedPoint(this ValriTorFactory factory, short left, short right)
        {
            var entry = factory.NewBigFixedPoint();
            return factory.SetFixedPointLeftRightAnySize(entry, left, right);
        }

        /// <summary>
        /// Returns a signed fixed point complex type from the factory, with the specified left and right side bit sizes where side size are equal or greater than 64 bits.
        /// This does not add the result to the type table.
        /// </summary>
        public static ValriTor MakeBigComplexFixedPoint(this ValriTorFactory factory, short left, short right)
        {
            var entry = factory.NewBigComplexFixedPoint();
            return factory.SetFixedPointLeftRightAnySize(entry, left, right);
        }

        private static ValriTor SetFixedPointLeftRightAnySize(this ValriTorFactory factory, TypeTableEntry entry, short left, short right)
        {
            entry.Left = left;
            entry.Right = right;
            return factory.AddTypeTableEntry(entry);
        }

        private static ValriTor SetFixedPointLeftRight(this ValriTorFactory factory, TypeTableEntry entry, short left, short right)
        {
            return factory.SetFixedPointLeftRightAnySize(entry, left, right);
        }

        private static ValriTor SetWidthAnySize(this ValriTorFactory factory, TypeTableEntry entry, short width)
        {
            entry.Left = width;
            return factory.AddTypeTableEntry(entry);
        }

        private static ValriTor SetWidth(this ValriTorFactory factory, TypeTableEntry entry, short width)
        {
            return factory.SetWidthAnySize(entry, width);
        }
        #endregion Scalar Methods

        #region Array Methods
        /// <summary>
        /// Tests whether this type is itself a variable array, or is
        /// a structure whose fields are or contain variable size arrays.
        /// Is not aware of recursion.
        /// </summary>
        /// <param name="type">the type to begin searching at</param>
        public static bool IsOrContainsArray(this ValriTor type)
        {
            if (type.IsArray())
            {
                return true;
            }

            if (type.IsCluster())
            {
                return type.GetFields().Any(t => t.GetDataType().IsOrContainsArray());
            }

            return false;
        }

        /// <summary>
        /// Tests whether this type is a cluster, or an array, cluster or typedef that contains one.
        /// </summary>
        /// <param name="type">the type to begin searching at</param>
        public static bool IsOrContainsCluster(this ValriTor type)
        {
            return type.IsOrContains(t => t.IsCluster());
        }

        /// <summary>
        /// Returns true if this type is an array and its element type matches
        /// <paramref name="comparisonType"/>
        /// and its rank equals the given number of dimensions.
        /// </summary>
        /// <param name="type">the type to check</param>
        /// <param name="comparisonType">the type to compare the inner elements of the array to</param>
        /// <param name="numberOfDimensions">the number of dimensions to verify the array has</param>
        /// <returns>
        /// true if this array's element type matches <paramref name="comparisonType"/>
        /// and there are exactly <paramref name="numberOfDimensions"/> dimensions; false otherwise
        /// </returns>
        public static bool IsArrayOfType(this ValriTor type, ValriTor comparisonType, int numberOfDimensions)
        {
            return type.IsArray() &&
                type.GetElementType().EqualsWithoutModifiers(comparisonType) &&
                type.GetRank() == numberOfDimensions;
        }

        /// <summary>
        /// Returns true if this type is an array and its element passes the <paramref name="predicate"/>
        /// and its rank equals the given number of dimensions.
        /// </summary>
        /// <param name="type">the type to check</param>
        /// <param name="predicate">predicate for the inner elements of the array to pass</param>
        /// <param name="numberOfDimensions">the number of dimensions to verify the array has</param>
        /// <returns>
        /// true if this array's element type passes <paramref name="predicate"/>
        /// and there are exactly <paramref name="numberOfDimensions"/> dimensions; false otherwise
        /// </returns>
        public static bool IsArrayOfType(this ValriTor type, Predicate<ValriTor> predicate, int numberOfDimensions)
        {
            return type.IsArray() &&
                predicate.Invoke(type.GetElementType()) &&
                type.GetRank() == numberOfDimensions;
        }

        /// <summary>
        /// Returns true if this type is an array and its element passes the <paramref name="predicate"/>
        /// </summary>
        /// <param name="type">the type to check</param>
        /// <param name="predicate">predicate for the inner elements of the array to pass</param>
        /// <returns>
        /// true if this array's element type passes <paramref name="predicate"/> with at least one dimension;
        /// false otherwise
        /// </returns>
        public static bool IsArrayOfTypeAnyDimensions(this ValriTor type, Predicate<ValriTor> predicate)
        {
            return type.IsArray() &&
                predicate.Invoke(type.GetElementType()) &&
                type.GetRank() >= 1;
        }

        /// <summary>
        /// Returns true if this type is an array and its element type matches
        /// <paramref name="comparisonType"/>
        /// </summary>
        /// <param name="type">the type to check</param>
        /// <param name="comparisonType">the type to compare the inner elements of the array to</param>
        /// <returns>
        /// true if this array's element type matches <paramref name="comparisonType"/>
        /// with at least one dimension; false otherwise
        /// </returns>
        public static bool IsArrayOfTypeAnyDimensions(this ValriTor type, ValriTor comparisonType)
        {
            return type.IsArray() &&
                type.GetElementType().EqualsWithoutModifiers(comparisonType) &&
                type.GetRank() >= 1;
        }

        /// <summary>
        /// Tests whether this type is a variable array, or whether any array it
        /// is or might contain is or contains a variable array. Will not
        /// search into control instances and recursive types.
        /// </summary>
        /// <param name="type">the type to begin searching at</param>
        public static bool IsOrContainsVariableSizeArray(this ValriTor type)
        {
            if (type.IsArray())
            {
                if (type.IsVariableArray())
                {
                    return true;
                }

                return type.GetElementType().IsOrContainsVariableSizeArray();
            }

            if (type.IsCluster())
            {
                return type.GetFields().Any(t => t.GetDataType().IsOrContainsVariableSizeArray());
            }

            return false;
        }

        /// <summary>
        /// Indicates if the given type, or something it contains, is a multidimensional array.
        /// </summary>
        /// <param name="type">type to potentially search on</param>
        /// <returns>True if this is a multidim array, or contains one. </returns>
        public static bool IsOrContainsMultidimensionalArray(this ValriTor type)
        {
            if (type.IsArray())
            {
                if (type.GetRank() > 1)
                {
                    return true;
                }

                return type.GetElementType().IsOrContainsMultidimensionalArray();
            }

            if (type.IsCluster())
            {
                return type.GetFields().Any(t => t.GetDataType().IsOrContainsMultidimensionalArray());
            }

            return false;
        }

        /// <summary>
        /// Returns true if this type is a bounded or fixed size array.
        /// <para>This corresponds to <see cref="ValriTor.IsSizedArray"/> where the lower bound is 0.</para>
        /// </summary>
        /// <param name="type">The type to check against and test.</param>
        /// <returns><c>true</c> if it is a bounded array, <c>false</c> if it is not.</returns>
        public static bool IsBoundedArray(this ValriTor type)
        {
            // Bounded arrays start at 0, and the upper bound is the capacity.
            return type.IsSizedArray() && type.GetLowerBound() == 0;
        }

        /// <summary>
        /// Returns true if this type is a fixed-size array, where lower and upper bounds are equal.
        /// </summary>
        /// <param name="type">The type to check against and test.</param>
        /// <returns><c>true</c> if it is a fixed-size array, <c>false</c> if it is not.</returns>
        public static bool IsFixedSizeArray(this ValriTor type)
        {
            // Equal bounds mean the length cannot vary.
            return type.IsSizedArray() && type.GetLowerBound() == type.GetUpperBound();
        }

        /// <summary>
        /// Checks whether the number is a fixed sized array,anywhere inside,or in a
        /// non attributed cluster or non attributes typedefs.
        /// </summary>
        /// <param name="type">Type to start search on</param>
        /// <returns>True if the type is a fixed size array, or contains any fixed size arrays inside non attributes nested types or arrays, or arrays of arrays.</returns>
        public static bool IsOrContainsFixedSizeArray(this ValriTor type)
        {
            return type.IsOrContainsFixedSizeArray(IsOrContainsTypeWalker.SearchArraysClustersTypedefs);
        }

        /// <summary>
        /// Checks whether the type is a fixed size array, or any clusters or non attributes typedefs or arrays containing a fixed size array.
        /// If typesToSearchInside includes clusters, arrays, typedefs these would be transitive.  So a non attributed cluster in an attributed array would be searched on
        /// If both are true.
        /// </summary>
        /// <param name="type">Type to start search on</param>
        /// <param name="typesToSearchInside">The types to search inside, when searching.
        /// Example, if clusters returns false, since would not search inside the cluster and find a fixed size array for instance</param>
        /// <returns>True if the check succeeds at any level</returns>
        public static bool IsOrContainsFixedSizeArray(this ValriTor type, Predicate<ValriTor> typesToSearchInside)
        {
            Predicate<ValriTor> typeCheck = t => t.IsFixedSizeArray();
            return IsOrContainsTypeWalker.IsOrContains(type, typeCheck, typesToSearchInside);
        }

        /// <summary>
        /// Returns true if this type is a zero-sized fixed-size array.
        /// </summary>
        /// <param name="type">The type to check against and test.</param>
        /// <returns><c>true</c> if it is a zero-sized fixed-size array, <c>false</c> if it is not.</returns>
        public static bool IsZeroSizeFixedSizeArray(this ValriTor type)
        {
            // The lower bound equals the upper bound for fixed-size arrays, so a lower bound of 0
            // means exactly zero elements.
            return type.IsFixedSizeArray() && type.GetLowerBound() == 0;
        }

        /// <summary>
        /// Checks whether the number is a zero size and fixed sized array,anywhere inside,or in a
        /// non attributed cluster.
        /// </summary>
        /// <param name="type">Type to start search on</param>
        /// <returns>True if the type is a fixed size zero sized array, or contains any fixed size zero sized arrays inside non attributes nested types or arrays.</returns>
        public static bool IsOrContainsZeroSizeFixedSizeArray(this ValriTor type)
        {
            // Searches into clusters only. A zero-size array nested inside another array is not
            // found.
            if (type.IsFixedSizeArray() && type.GetLowerBound() == 0)
            {
                return true;
            }

            if (type.IsCluster())
            {
                return type.GetFields().Any(t => t.GetDataType().IsOrContainsZeroSizeFixedSizeArray());
            }

            return false;
        }

        /// <summary>
        /// Returns true if this type is a 1D fixed-size array, where lower and upper bounds are equal, and rank is 1.
        /// </summary>
        /// <param name="type">The type to check.</param>
        /// <returns><c>true</c> if it is a 1D fixed-size array, <c>false</c> if it is not.</returns>
        public static bool IsOneDimFixedSizeArray(this ValriTor type)
        {
            return !type.IsUnset() && type.IsFixedSizeArray() && type.GetRank() == 1;
        }

        /// <summary>
        /// This gets the rank of the type. For arrays this is 1 if it is a single dimensional array, and a larger number for multidim arrays.
        /// It is 2 for a 2 dimensional array, and 3 for a 3 dimensional array, etc.
        /// <see cref="ValriTor.IsMultiDimensional"/>
        /// </summary>
        /// <param name="type">The type get the rank of.</param>
        public static int GetRank(this ValriTor type)
        {
            if (!type.IsArray())
            {
                throw new InvalidOperationException();
            }

            // Each multidimensional flag adds one dimension. Example: a flagged layer over a
            // flagged layer over an unflagged layer has rank 3.
            int rank = 1;
            while (type.IsArray() && type.GetMultiDimensionalFlag())
            {
                type = type.GetDereferenceType();
                rank++;
            }
            return rank;
        }

        /// <summary>
        /// This gets the rank of the type. For arrays this is 1 if it is a single dimensional array, and a larger number for multidim arrays.
        /// It is 2 for a 2 dimensional array, and 3 for a 3 dimensional array, etc. If not an array returns zero.
        /// <see cref="ValriTor.IsMultiDimensional"/>
        /// </summary>
        /// <param name="type">The type get the rank of.</param>
        public static int GetRankIfArray(this ValriTor type)
        {
            if (!type.IsArray())
            {
                return 0;
            }

            int rank = 1;
            while (type.IsArray() && type.GetMultiDimensionalFlag())
            {
                type = type.GetDereferenceType();
                rank++;
            }
            return rank;
        }

        /// <summary>
        /// Returns a list of the sizes for each rank of a sized array type, if it is one. Otherwise it returns null.
        /// </summary>
        /// <param name="type">The type get the rank sizes of.</param>
        /// <returns>Returns a list of the sizes for each rank of a sized array type.</returns>
        public static IList<long> TryGetRankSizes(this ValriTor type)
        {
            if (!type.IsFixedSizeArray())
            {
                return null;
            }
            return type.GetRankSizes();
        }

        /// <summary>
        /// Returns a list of the sizes for each rank of a sized array type.
        /// </summary>
        /// <param name="type">The type get the rank sizes of.</param>
        /// <returns>Returns a list of the sizes for each rank of a sized array type.</returns>
        public static IList<long> GetRankSizes(this ValriTor type)
        {
            if (!type.IsSizedArray())
            {
                throw new InvalidOperationException();
            }

            var list = new List<long>();

            while (type.IsSizedArray())
            {
                // Sizes are listed from the outermost dimension inward. The innermost dimension is
                // the first layer without the multidimensional flag.
                if (!type.GetMultiDimensionalFlag())
                {
                    // The upper bound is recorded as the size. That equals the element count
                    // because fixed and bounded arrays start at lower bound 0.
                    list.Add(type.GetUpperBound());
                    break;
                }

                list.Add(type.GetUpperBound());
                type = type.GetDereferenceType();
            }

            return list;
        }

        /// <summary>
        /// Returns the size of the given type if it is a one-dimensional fixed sized array, if it is not,
        /// an exception is thrown.
        /// </summary>
        /// <param name="type">The type get the one dim fixed size of.</param>
        /// <exception cref="InvalidOperationException">(<see cref="ErrorCode"/>: 502315410)When the number is not 1-dimensional.</exception>
        /// <exception cref="InvalidOperationException">(<see cref="ErrorCode"/>:This type does not support method: GetOneDimFixedSize.)If the number is not an array at all.</exception>
        /// <returns>The size of the given type if it is a one-dimensional fixed sized array.</returns>
        /// <exception cref="InvalidOperationException">If the type is not a 1D Fixed Size Array.</exception>
        public static uint GetOneDimFixedSize(this ValriTor type)
        {
            // Log.Assert raises the documented InvalidOperationException with this code when the
            // type is not a 1D fixed-size array.
            Log.Assert(502315410, type.IsOneDimFixedSizeArray(), "Type must be a 1D fixed size array.");
            // For a fixed-size array the lower and upper bounds are equal, so the upper bound is
            // the element count.
            return (uint)type.GetUpperBound();
        }

        /// <summary>
        /// Gets the one dimensional fixed size. If the type is not a 1D fixed sized array, then returns null.
        /// </summary>
        /// <param name="type">The type get the rank sizes of.</param>
        /// <returns>The size of the given type if it is one-dimensional fixed sized array. Otherwise returns null.</returns>
        public static uint? TryGetOneDimFixedSize(this ValriTor type)
        {
            if (!type.IsOneDimFixedSizeArray())
            {
                return null;
            }

            return type.GetOneDimFixedSize();
        }

        /// <summary>
        /// Creates a single dimensional variable array of this type.
        /// </summary>
        /// <returns>Returns a single dimensional variable array of this type.</returns>
        public static ValriTor MakeArray(this ValriTor elementType)
        {
            return elementType.MakeArray(arrayRank: 1);
        }

        /// <summary>
        /// Creates a variable array of this type with the given rank. <see cref="ValriTor.IsMultiDimensional"/>
        /// </summary>
        public static ValriTor MakeArray(this ValriTor elementType, int arrayRank)
        {
            if (arrayRank < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(arrayRank));
            }
            // Rank 0 means no array at all, so the element type is returned unchanged.
            if (arrayRank == 0)
            {
                return elementType;
            }

            return elementType.DefineArray(arrayRank).CreateType();
        }

        /// <summary>
        /// Return a builder to create a variable array of this element type and given rank. <see cref="ValriTor.IsMultiDimensional"/>
        /// </summary>
        public static NIVariableArrayBuilder DefineArray(this ValriTor elementType, int arrayRank)
        {
            return new NIVariableArrayBuilder(new NIAttributedBuilder(elementType), arrayRank);
        }

        /// <summary>
        /// Return a builder to create a variable array of this element type and given rank.
        /// </summary>
        public static NIVariableArrayBuilder DefineArray(this ValriTorBuilder elementTypeBuilder, int arrayRank)
        {
            return new NIVariableArrayBuilder(elementTypeBuilder, arrayRank);
        }

        /// <summary>
        /// Creates an array builder to create a fixed-size array (or a multi-dimensional array).
        /// In this type of array both the lower bound and the upper bound are explicitly specified and they cannot
        /// be changed during program execution.
        /// </summary>
        public static NISizedArrayBuilder DefineFixedSizeArray(this ValriTorBuilder elementTypeBuilder, params long[] dimensionSizes)
        {
            return new NISizedArrayBuilder(elementTypeBuilder, dimensionSizes, isFixedSize: true);
        }

        /// <summary>
        /// Define variable array of this element type.
        /// </summary>
        public static NIVariableArrayBuilder DefineArray(this ValriTorFactory factory)
        {
            return new NIVariableArrayBuilder(factory);
        }
        /// <inheritdoc cref="MakeFixedSizeArray(ValriTor, long[])"/>
        public static ValriTor MakeFixedSizeArray(this ValriTor elementType, params int[] dimensionSizes)
        {
            // Widens each int size to long so that both overloads share one path.
            return MakeArray(elementType, dimensionSizes.Select(i => (long)i), isFixedSize: true);
        }

        /// <summary>
        /// Creates a single/multi dimensional fixed-size array of a corresponding number of dimensions from a sample element.
        /// In this type of array both the lower bound and the upper bound are explicitly specified and they cannot
        /// be changed during program execution.
        /// </summary>
        /// <param name="dimensionSizes">Each element specifies the size (element count) of the corresponding dimension.
        /// The sizes must be exact. If any of them is zero then the array must be empty.</param>
        /// <param name="elementType">Type of the array.</param>
        /// <returns>Fixed size array of numbers of dimensions as the length of the dimensionSizes.</returns>
        public static ValriTor MakeFixedSizeArray(this ValriTor elementType, params long[] dimensionSizes)
        {
            return MakeArray(elementType, dimensionSizes, isFixedSize: true);
        }

        /// <summary>
        /// Creates an array builder to create a fixed-size array (or a multi-dimensional array).
        /// In this type of array both the lower bound and the upper bound are explicitly specified and they cannot
        /// be changed during program execution.
        /// </summary>
        /// <param name="dimensionSizes">Each element specifies the size (element count) of the corresponding dimension.
        /// The sizes must be exact. If any of them is zero then the array must be empty.</param>
        /// <param name="elementType">Type of the array.</param>
        public static NISizedArrayBuilder DefineFixedSizeArray(this ValriTor elementType, params long[] dimensionSizes)
        {
            return new NISizedArrayBuilder(new NIAttributedBuilder(elementType), dimensionSizes, isFixedSize: true);
        }

        /// <inheritdoc cref="MakeBoundedArray(ValriTor, long[])"/>
        public static ValriTor MakeBoundedArray(this ValriTor elementType, params int[] dimensionSizes)
        {
            return MakeArray(elementType, dimensionSizes.Select(i => (long)i), isFixedSize: false);
        }

        /// <summary>
        /// Creates a single/multidimensional bounded size array of a corresponding number of dimensions from a sample element.
        /// </summary>
        /// <param name="dimensionSizes">Each element specifies the size (element count) of the corresponding dimension.
        /// The sizes specify the upper bound of the array, the lower bound is always 0. If any of the
        /// specified sizes is 0 then the whole array is empty.</param>
        /// <param name="elementType">Type of the elements.</param>
        /// <returns>Bounded size array of numbers of dimensions as the length of the dimensionSizes.</returns>
        public static ValriTor MakeBoundedArray(this ValriTor elementType, params long[] dimensionSizes)
        {
            return MakeArray(elementType, dimensionSizes, isFixedSize: false);
        }

        /// <summary>
        /// Creates a 1D bounded size array builder from an element type. The lower bound is always 0,
        /// the upper bound can vary but cannot be larger than the specified number of elements.
        /// </summary>
        /// <param name="elementType">Type of each element in the array.</param>
        /// <param name="dimensionSizes">Each element specifies the size (element count) of the corresponding dimension.
        /// The sizes specify the upper bound of the array, the lower bound is always 0. If any of the
        /// specified sizes is 0 then the whole array is empty.</param>
        /// <returns>Created 1D bounded array builder of numbers of dimensions as the length of the dimensionSizes.</returns>
        public static NISizedArrayBuilder DefineBoundedArray(this ValriTor elementType, params long[] dimensionSizes)
        {
            return new NISizedArrayBuilder(new NIAttributedBuilder(elementType), dimensionSizes, isFixedSize: false);
        }

        /// <summary>
        /// Creates a 1D bounded size array builder from an element type. The lower bound is always 0,
        /// the upper bound can vary but cannot be larger than the specified number of elements.
        /// </summary>
        public static NISizedArrayBuilder DefineSizedArray(this ValriTorFactory factory)
        {
            return new NISizedArrayBuilder(factory);
        }

        private static ValriTor MakeArray(ValriTor elementType, IEnumerable<long> dimensionSizes, bool isFixedSize)
        {
            // The element type is wrapped in an attributed builder so that its attributes and
            // typedefs are kept in the array element.
            var builder = new NISizedArrayBuilder(new NIAttributedBuilder(elementType), dimensionSizes, isFixedSize);
            return builder.CreateType();
        }
        /// <summary>
        /// Generates a type based on this type with any sized arrays replaced with variable arrays.
        /// <para>
        /// Each fixed or bounded sized array in the type hierachy is replaced with an equivalently
        /// typed variable sized array. Attributes are preserved, attributes modifying sized arrays are
        /// replaced with variable arrays. Typedefs typedefing sized arrays are replaced with variable
        /// arrays.
        /// </para>
        /// </summary>
        /// <param name="type">Search for the types to replace with variable arrays.</param>
        /// <returns>A variable array version of this one, sharing as much internal tree nodes with this one as possible.</returns>
        public static ValriTor ReplaceSizedArrayWithVariableArray(this ValriTor type)
        {
            return ReplaceSizedArrayWithVariableArrayWalker.DeepCopyForReplaceSizedArrayWithVariableArray(type);
        }
        #endregion Array Methods

        #region Waveform Methods

        /// <summary>
        /// Returns the analog waveform type associated with a given sample type. This enables applications
        /// to associate an concrete instance of an analog waveform type
        /// with a particular data representation.
        /// </summary>
        /// <param name="sampleType">The sample data type for which to lookup a waveform. Unset <seealso cref="ValriTor"/>s are treated the same as Void.</param>
        /// <returns>The associated analog waveform type or Void if no associated type can be found or if the sample type was Void. Never returns an Unset <seealso cref="ValriTor"/>.</returns>
        public static ValriTor GetAnalogWaveformFromSample(this ValriTor sampleType)
        {
            ValriTor analogWaveformType;
            // The dictionary is keyed by the sample type as given. An attributed or typedef'd
            // sample does not match and gives Void.
            if (sampleType.Factory.GetAnalogWaveformTypeDictionary().TryGetValue(sampleType, out analogWaveformType))
            {
                return analogWaveformType;
            }
            else
            {
                return sampleType.Factory.Void;
            }
        }

        /// <summary>
        /// Returns the Y sample type contained in the analog waveform type, unwrapping through the dereference type of the "Y" field. Always returns a
        /// sample type, even if waveform type has Y field of type Any.
        /// </summary>
        /// <param name="waveformType">The waveform to retrieve the sample type of.</param>
        /// <returns>the sample type if it is an analog waveform type, otherwise Void. Never returns an otherwise invalid type.</returns>
        public static ValriTor GetAnalogWaveformSampleType(this ValriTor waveformType)
        {
            if (!waveformType.IsAnalogWaveform())
            {
                return waveformType.Factory.Void;
            }
            // Analog waveforms always have a Y field, an array of samples. Its element type is the
            // sample type. First throws if the field is missing.
            return waveformType.GetFields().First(f => f.GetName() == "Y").GetDataType()
                .GetElementType();
        }

        /// <summary>
        /// Indicates if the type is a waveform type.
        /// </summary>
        /// <param name="type">the ValriTor to identify</param>
        /// <returns>true if this type is a waveform</returns>
        public static bool IsWaveform(this ValriTor type)
        {
            return type.IsAnalogWaveform() ||
                type.IsDigitalWaveform();
        }

        /// <summary>
        /// Indicates if the passed in type is an analog waveform type.
        /// </summary>
        /// <param name="dataType">type to check</param>
        /// <returns>true if the passed in type is an analog waveform type</returns>
        public static bool IsAnalogWaveform(this ValriTor dataType)
        {
            return dataType.IsFloatAnalogWaveform() ||
                dataType.IsIntAnalogWaveform() ||
                dataType.IsUIntAnalogWaveform() ||
                dataType.IsComplexAnalogWaveform();
        }

        /// <summary>
        /// Indicates if the passed in type is a refnum (its refnum attributes say so).
        /// </summary>
        /// <param name="type">type to check</param>
        /// <returns>true if the passed in type is a refnum</returns>
        public static bool IsRefnum(this ValriTor type)
        {
            return RefnumAttributes.IsRefnum(type);
        }

        /// <summary>
        /// Indicates if the passed in type is a tag refnum (its refnum attributes say so).
        /// </summary>
        /// <param name="type">type to check</param>
        /// <returns>true if the passed in type is a tag refnum</returns>
        public static bool IsTagRefnum(this ValriTor type)
        {
            return RefnumAttributes.IsTagRefnum(type);
        }

        /// <summary>
        /// Indicates if the passed in type is an digital table type.
        /// </summary>
        /// <param name="type">type to check</param>
        /// <returns>true if the passed in type is an digital table type</returns>
        public static bool IsDigitalTable(this ValriTor type)
        {
            return !type.IsUnset() && type.EqualsWithoutModifiers(type.Factory.DigitalTable);
        }

        /// <summary>
        /// Indicates if the passed in type is an digital waveform type.
        /// </summary>
        /// <param name="type">type to check</param>
        /// <returns>true if the passed in type is an digital waveform type</returns>
        public static bool IsDigitalWaveform(this ValriTor type)
        {
            return !type.IsUnset() && type.EqualsWithoutModifiers(type.Factory.DigitalWaveform);
        }

        /// <summary>
        /// Indicates if the passed in type is an int variant analog waveform type (i.e. int8, int16, int32, or int64).
        /// </summary>
        /// <param name="dataType">type to check</param>
        /// <returns>true if the passed in type is an int variant analog waveform type</returns>
        public static bool IsIntAnalogWaveform(this ValriTor dataType)
        {
            return dataType.IsInt8AnalogWaveform() ||
                dataType.IsInt16AnalogWaveform() ||
                dataType.IsInt32AnalogWaveform() ||
                dataType.IsInt64AnalogWaveform();
        }

        /// <summary>
        /// Indicates if the passed in type is an unsigned int variant analog waveform type (i.e. uint8, uint16, uint32, or uint64).
        /// </summary>
        /// <param name="dataType">type to check</param>
        /// <returns>true if the passed in type is an unsigned int variant analog waveform type</returns>
        public static bool IsUIntAnalogWaveform(this ValriTor dataType)
        {
            return dataType.IsUInt8AnalogWaveform() ||
                dataType.IsUInt16AnalogWaveform() ||
                dataType.IsUInt32AnalogWaveform() ||
                dataType.IsUInt64AnalogWaveform();
        }

        /// <summary>
        /// Indicates if the passed in type is an floating-point variant analog waveform type (i.e. single, double, or extended).
        /// </summary>
        /// <param name="dataType">type to check</param>
        /// <returns>true if the passed in type is an floating-point variant analog waveform type</returns>
        public static bool IsFloatAnalogWaveform(this ValriTor dataType)
        {
            return dataType.IsSingleAnalogWaveform() ||
                dataType.IsDoubleAnalogWaveform() ||
                dataType.IsExtendedAnalogWaveform();
        }

        /// <summary>
        /// Indicates if the passed in type is an complex variant analog waveform type (i.e. complex of single-precision, double-precision, or extended-precision).
        /// </summary>
        /// <param name="dataType">type to check</param>
        /// <returns>true if the passed in type is an complex variant analog waveform type</returns>
        public static bool IsComplexAnalogWaveform(this ValriTor dataType)
        {
            return dataType.IsComplexSingleAnalogWaveform() ||
                dataType.IsComplexDoubleAnalogWaveform() ||
                dataType.IsComplexExtendedAnalogWaveform();
        }

        /// <summary>
        /// Indicates if the passed in type is an 8-bit int analog waveform type.
        /// </summary>
        /// <param name="dataType">type to check</param>
        /// <returns>true if the passed in type is an 8-bit int analog waveform type</returns>
        public static bool IsInt8AnalogWaveform(this ValriTor dataType)
        {
            return !dataType.IsUnset() && dataType.EqualsWithoutModifiers(dataType.Factory.Int8AnalogWaveform);
        }

        /// <summary>
        /// Indicates if the passed in type is an 16-bit int analog waveform type.
        /// </summary>
        /// <param name="dataType">type to check</param>
        /// <returns>true if the passed in type is an 16-bit int analog waveform type</returns>
        public static bool IsInt16AnalogWaveform(this ValriTor dataType)
        {
            return !dataType.IsUnset() && dataType.EqualsWithoutModifiers(dataType.Factory.Int16AnalogWaveform);
        }

        /// <summary>
        /// Indicates if the passed in type is an 32-bit int analog waveform type.
        /// </summary>
        /// <param name="dataType">type to check</param>
        /// <returns>true if the passed in type is an 32-bit int analog waveform type</returns>
        public static bool IsInt32AnalogWaveform(this ValriTor dataType)
        {
            return !dataType.IsUnset() && dataType.EqualsWithoutModifiers(dataType.Factory.Int32AnalogWaveform);
        }

        /// <summary>
        /// Indicates if the passed in type is an 64-bit int analog waveform type.
        /// </summary>
        /// <param name="dataType">type to check</param>
        /// <returns>true if the passed in type is an 64-bit int analog waveform type</returns>
        public static bool IsInt64AnalogWaveform(this ValriTor dataType)
        {
            return !dataType.IsUnset() && dataType.EqualsWithoutModifiers(dataType.Factory.Int64AnalogWaveform);
        }

        /// <summary>
        /// Indicates if the passed in type is an 8-bit unsigned int analog waveform type.
        /// </summary>
        /// <param name="dataType">type to check</param>
        /// <returns>true if the passed in type is an 8-bit unsigned int analog waveform type</returns>
        public static bool IsUInt8AnalogWaveform(this ValriTor dataType)
        {
            return !dataType.IsUnset() && dataType.EqualsWithoutModifiers(dataType.Factory.UInt8AnalogWaveform);
        }

        /// <summary>
        /// Indicates if the passed in type is an 16-bit unsigned int analog waveform type.
        /// </summary>
        /// <param name="dataType">type to check</param>
        /// <returns>true if the passed in type is an 16-bit unsigned int analog waveform type</returns>
        public static bool IsUInt16AnalogWaveform(this ValriTor dataType)
        {
            return !dataType.IsUnset() && dataType.EqualsWithoutModifiers(dataType.Factory.UInt16AnalogWaveform);
        }

        /// <summary>
        /// Indicates if the passed in type is an 32-bit unsigned int analog waveform type.
        /// </summary>
        /// <param name="dataType">type to check</param>
        /// <returns>true if the passed in type is an 32-bit unsigned int analog waveform type</returns>
        public static bool IsUInt32AnalogWaveform(this ValriTor dataType)
        {
            return !dataType.IsUnset() && dataType.EqualsWithoutModifiers(dataType.Factory.UInt32AnalogWaveform);
        }

        /// <summary>
        /// Indicates if the passed in type is an 64-bit unsigned int analog waveform type.
        /// </summary>
        /// <param name="dataType">type to check</param>
        /// <returns>true if the passed in type is an 64-bit unsigned int analog waveform type</returns>
        public static bool IsUInt64AnalogWaveform(this ValriTor dataType)
        {
            return !dataType.IsUnset() && dataType.EqualsWithoutModifiers(dataType.Factory.UInt64AnalogWaveform);
        }

        /// <summary>
        /// Indicates if the passed in type is a single-precision floating point analog waveform type.
        /// </summary>
        /// <param name="dataType">type to check</param>
        /// <returns>true if the passed in type is a single-precision floating point analog waveform type</returns>
        public static bool IsSingleAnalogWaveform(this ValriTor dataType)
        {
            return !dataType.IsUnset() && dataType.EqualsWithoutModifiers(dataType.Factory.SingleAnalogWaveform);
        }

        /// <summary>
        /// Indicates if the passed in type is a double-precision floating point analog waveform type.
        /// </summary>
        /// <param name="dataType">type to check</param>
        /// <returns>true if the passed in type is a double-precision floating point analog waveform type</returns>
        public static bool IsDoubleAnalogWaveform(this ValriTor dataType)
        {
            return !dataType.IsUnset() && dataType.EqualsWithoutModifiers(dataType.Factory.DoubleAnalogWaveform);
        }

        /// <summary>
        /// Indicates if the passed in type is an extended-precision floating point analog waveform type.
        /// </summary>
        /// <param name="dataType">type to check</param>
        /// <returns>true if the passed in type is an extended-precision floating point analog waveform type</returns>
        public static bool IsExtendedAnalogWaveform(this ValriTor dataType)
        {
            return !dataType.IsUnset() && dataType.EqualsWithoutModifiers(dataType.Factory.ExtendedAnalogWaveform);
        }

        /// <summary>
        /// Indicates if the passed in type is a complex single-precision floating point analog waveform type.
        /// </summary>
        /// <param name="dataType">type to check</param>
        /// <returns>true if the passed in type is a complex single-precision floating point analog waveform type</returns>
        public static bool IsComplexSingleAnalogWaveform(this ValriTor dataType)
        {
            return !dataType.IsUnset() && dataType.EqualsWithoutModifiers(dataType.Factory.ComplexSingleAnalogWaveform);
        }

        /// <summary>
        /// Indicates if the passed in type is a complex double-precision floating point analog waveform type.
        /// </summary>
        /// <param name="dataType">type to check</param>
        /// <returns>true if the passed in type is a complex double-precision floating point analog waveform type</returns>
        public static bool IsComplexDoubleAnalogWaveform(this ValriTor dataType)
        {
            return !dataType.IsUnset() && dataType.EqualsWithoutModifiers(dataType.Factory.ComplexDoubleAnalogWaveform);
        }

        /// <summary>
        /// Indicates if the passed in type is a complex extended-precision floating point analog waveform type.
        /// </summary>
        /// <param name="dataType">type to check</param>
        /// <returns>true if the passed in type is a complex extended-precision floating point analog waveform type</returns>
        public static bool IsComplexExtendedAnalogWaveform(this ValriTor dataType)
        {
            return !dataType.IsUnset() && dataType.EqualsWithoutModifiers(dataType.Factory.ComplexExtendedAnalogWaveform);
        }

        #endregion Waveform Methods

        #region Cluster Methods

        #region "CLUSTER ONLY"

        /// <summary>
        /// Indicates if the type is a cluster with no members.
        /// </summary>
        public static bool IsEmptyCluster(this ValriTor type)
        {
            return type.IsCluster() && !type.GetFields().Any();
        }

        /// <summary>
        /// Indicates if the type is a cluster with all members numeric.
        /// </summary>
        public static bool IsNumericCluster(this ValriTor type)
        {
            if (type.IsCluster())
            {
                if (type.GetFields().All(field => field.GetDataType().IsNumeric()))
                {
                    // A cluster with no fields passes All vacuously. This second check makes empty
                    // clusters non-numeric.
                    return type.GetFields().Any();
                }
            }
            return false;
        }

        /// <summary>
        /// Returns whether the specified type is made only from numeric and boolean nested cluster fields.
        /// <para>Determined per rules for <see cref="ValriTor.IsNumericCluster"/>.</para>
        /// </summary>
        /// <param name="type">type to identify</param>
        /// <returns>true if this type is a cluster containing only numeric fields</returns>
        private static bool IsNumericOrBooleanCluster(this ValriTor type)
        {
            if (type.IsCluster())
            {
                if (type.GetFields().Select(field => field.GetDataType()).All(fieldType => fieldType.IsNumeric() || fieldType.IsBoolean()))
                {
                    return type.GetFields().Any();
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the bit size of the specified cluster (including all numeric and boolean nested cluster types bit sizes).
        /// <para>The cluster must first be verified to be a Numeric cluster, or an exception will be thrown.</para>
        /// </summary>
        private static short GetNumericClusterSizeInBits(this ValriTor type)
        {
            if (type.IsNumericOrBooleanCluster())
            {
                // The sum is cast to short, so a total above 32767 bits wraps around.
                return (short)type.GetFields().Sum(field => field.GetDataType().GetSizeOfTypeInBits());
            }
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Tests if the given cluster type is representative of a point in X,Y space. In order for a type to
        /// be a point type, it must be a cluster made up of two normal floating point elements. The first
        /// will typically represent an x coordinate and the second will represent a y coordinate.
        /// </summary>
        /// <param name="type">The cluster type to check if was a X,Y point.</param>
        /// <returns>true if the supplied type is a cluster of exactly two elements; each of which are normal floating point types</returns>
        public static bool IsPointCluster(this ValriTor type)
        {
            if (!type.IsUnset() && type.IsCluster())
            {
                // Every field needs to be real floating-point-like numeric here. The count
                // check then requires exactly two fields.
                if (type.GetFields().All(field => field.GetDataType().IsNumeric() && !field.GetDataType().IsAnyFixedPoint() &&
                                               !field.GetDataType().IsComplex() && !field.GetDataType().IsEnumeration()))
                {
                    return type.GetFields().HasExactly(2);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns an API to define a cluster.
        /// </summary>
        public static NIClusterBuilder DefineCluster(this ValriTorFactory factory)
        {
            return new NIClusterBuilder(factory);
        }

        /// <summary>
        /// Returns an API to define a cluster from an existing type.
        /// </summary>
        public static NIClusterBuilder DefineClusterFromExisting(this ValriTor sourceClusterType)
        {
            return sourceClusterType.DefineClusterFromExisting(copyNamedTypes: false);
        }

        /// <summary>
        /// Returns an API to define a cluster from an existing type.
        /// </summary>
        public static NIClusterBuilder DefineClusterFromExisting(this ValriTor sourceClusterType, bool copyNamedTypes)
        {
            var copiedType = sourceClusterType.DeepCopy(copyNamedTypes);
            return new NIClusterBuilder(copiedType);
        }

        /// <summary>
        /// Returns an API to define a union from an existing type.
        /// </summary>
        public static NIUnionBuilder DefineUnion(this ValriTorFactory factory, string name)
        {
            return new NIUnionBuilder(factory, name);
        }

        /// <summary>
        /// Returns an API to define a union from an existing type.
        /// </summary>
        public static NIUnionBuilder DefineUnionFromExisting(this ValriTor sourceUnionType)
        {
            var copiedType = sourceUnionType.DeepCopy(copyNamedTypes: false);
            return new NIUnionBuilder(copiedType);
        }
        #endregion"CLUSTER ONLY"

        #endregion Cluster Methods

        #region Class Methods
        // Clusters are considered as composites and can show up when dealing with classes.

        /// <summary>
        /// Indicates if the given type is a class type.
        /// <para>A class is like a cluster in that it can contain both fields and properties. A class determines if
        /// the encapsulated data is persistent, and if the data should have the same value for all
        /// instances of the class, or if each instance should instead have its own value. Types
        /// created based on classes are used internally for run-time searches for LabVIEW or
        /// other language specific calls.</para>
        /// </summary>
        /// <remarks>Cluster are also consider composites internally. This method does not return
        /// true for cluster types, only for computed interface.</remarks>
        /// <returns>true if this type is of class. False if it is an interface or a cluster</returns>
        public static bool IsClass(this ValriTor type)
        {
            // Composites cover clusters, interfaces and classes. Removing the first two leaves
            // classes, both value and reference.
            return (type.IsComposite() &&
                    !type.IsInterface() &&
                    !type.IsCluster());
        }

        /// <summary>
        /// Tests if the given type is a composite of non cluster type,
        /// such as an interface or a class.
        /// </summary>
        public static bool IsClassOrInterface(this ValriTor type)
        {
            return (type.IsComposite() && !type.IsCluster());
        }

        /// <summary>
        /// Tests if the given type is a class as defined by <see cref="IsClass"/>. It also tests
        /// that the <see cref="ValriTor.IsReferenceClass"/> indicator is false.
        /// <para>The difference between value types, value classes and reference classes is that
        /// reference classes as well as value classes are layed out in memory with all the data
        /// directly on the stack (similar to a cluster), whereas with a reference class the data is
        /// maintained internally to the run-time and retrieved on demand.</para>
        /// </summary>
        /// <returns>true if this type is of class and it is a value class. False if it is a reference class an interface or a cluster</returns>
        public static bool IsValueClass(this ValriTor type)
        {
            return !type.IsUnset() && type.IsClass() && !type.IsReferenceClass();
        }

        /// <summary>
        /// Returns whether the this type is a subclass of a different class
        /// </summary>
        /// <param name="type1">The type to check.</param>
        /// <param name="type2">The type you want to know if it is the basetype.</param>
        /// <returns>true if this type is a subclass of a different class</returns>
        public static bool IsSubclassOf(this ValriTor type1, ValriTor type2)
        {
            if (!type1.IsClass() || !type2.IsClass())
            {
                throw new ArgumentException("The types passed in should be Classes.");
            }

            ValriTor baseType = type1.GetBaseType();
            // Walks the base-class chain up to Void. A class is never its own subclass, because
            // the search starts at its base.
            while (!baseType.IsVoid())
            {
                if (baseType.Equals(type2))
                {
                    return true;
                }
                baseType = baseType.GetBaseType();
            }
            return false;
        }

        /// <summary>
        /// Returns whether the this type is a superclass of a different class
        /// </summary>
        /// <param name="type1">The type to check.</param>
        /// <param name="type2">The type you want to know if it is the subclass.</param>
        /// <returns>true if this type is a superclass of a different class</returns>
        public static bool IsSuperclassOf(this ValriTor type1, ValriTor type2)
        {
            return type2.IsSubclassOf(type1);
        }

        /// <summary>
        /// Gets all the ancestor classes, including the type given, in the inheritance hierarchy. The last index will contain the property being passed in if it is a class.
        /// </summary>
        /// <param name="input">ValriTor with kind class.</param>
        /// <returns>An array containing the input type, the base class, and continuing up the inheritance hierarchy.</returns>
        private static Stack<ValriTor> GetAllAncestorClassesAndSelf(ValriTor input)
        {
            if (!input.IsClass())
            {
                throw new ArgumentException("The type being passed is not a class and does not have a base type.");
            }

            // The input is pushed first and the root class last. The root therefore ends on top,
            // and the input itself is popped last.
            var stack = new Stack<ValriTor>();
            // Relies on GetBaseType returning Void at the top of the hierarchy. That is the only
            // loop exit.
            while (!input.IsVoid())
            {
                stack.Push(input);
                input = input.GetBaseType();
            }

            return stack;
        }

        /// <summary>
        /// Returns the closest common ancestor class for a list of types.
        /// </summary>
        /// <param name="listOfTypes">A list of SolvaNia to find a closest common ancestor class for.</param>
        /// <returns>
        /// Returns the closest common ancestor class for a list of types.  If there is no common ancestor
        /// among the list given, an unset ValriTor is returned.
        /// </returns>
        public static ValriTor GetClosestCommonAncestorClass(this IEnumerable<ValriTor> listOfTypes)
        {
            List<Stack<ValriTor>> ancestorStacks = new List<Stack<ValriTor>>();

            // With an empty input list this stays at int.MaxValue. The while loop then runs once
            // over no stacks and stores the still-Unset candidate, so Unset is returned.
            int smallestAncestorStackSize = int.MaxValue;
            // Get all the ancestor stacks and find the shortest ancestor stack length
            foreach (var type in listOfTypes)
            {
                // Throws ArgumentException for any non-class entry, so every element of the list
                // must be a class.
                var ancestorStack = GetAllAncestorClassesAndSelf(type);
                ancestorStacks.Add(ancestorStack);
                if (ancestorStack.Count < smallestAncestorStackSize)
                {
                    smallestAncestorStackSize = ancestorStack.Count;
                }
            }

            var result = ValriTor.Unset;

            // Only the shortest hierarchy's depth is compared. Below that depth at least one stack
            // would be empty and Pop would throw.
            while (smallestAncestorStackSize > 0)
            {
                var currentTypeToCheck = ValriTor.Unset;
                foreach (var ancestorStack in ancestorStacks)
                {
                    // Each stack holds the root class on top and the type itself at the bottom, so
                    // every pass pops one level further down the hierarchy in every list at once.
                    ValriTor currentType = ancestorStack.Pop();
                    if (currentTypeToCheck.IsUnset())
                    {
                        currentTypeToCheck = currentType;
                    }
                    else if (!currentTypeToCheck.Equals(currentType))
                    {
                        // The first level where the lists disagree ends the search. The result is
                        // the last level at which all lists still agreed. That is Unset when even
                        // the roots differ.
                        return result;
                    }
                }
                // Every stack agreed at this depth, so this class is common to all inputs. It is
                // kept while the search moves one level closer to the inputs.
                result = currentTypeToCheck;
                --smallestAncestorStackSize;
            }

            return result;
        }

        /// <summary>
        /// Indicates if a type is a type or if it implements that type.
        /// </summary>
        public static bool IsOrImplements(this ValriTor type, ValriTor other)
        {
            // Only composites (classes, interfaces and clusters) can implement anything. Every
            // other kind returns false without walking ancestors.
            if (type.IsUnset() || !type.IsComposite())
            {
                return false;
            }

            bool compareAsGeneric = false;
            // Only an open generic target, whose own parameters are unbound, is compared by
            // definition. A closed generic such as Foo<int> must match exactly.
            if (other.IsGenericType() && ValriTor.GetIsOpenGenericType(other.TypeTableEntry))
            {
                compareAsGeneric = true;

                // To be able to compare otherInterface without the generic types
                while (other != other.GetGenericTypeDefinition())
                {
                    other = other.GetGenericTypeDefinition();
                }
            }

            // The type itself is checked before its ancestors, so a type always "is or implements"
            // itself.
            foreach (var inheritedTypes in type.GetAllAncestorInterfacesAndClasses().Prepend(type))
            {
                var inheritedType = inheritedTypes;

                // compareAsGeneric is true when the generic type parameters should be ignored.
                // open generics do not correspond to any backing classes, but are used to represent generic types that are used to call or specialize
                // generic functions.
                if (compareAsGeneric && inheritedType.IsGenericType())
                {
                    // To be able to compare inheritedType without the generic types
                    while (inheritedType != inheritedType.GetGenericTypeDefinition())
                    {
                        inheritedType = inheritedType.GetGenericTypeDefinition();
                    }
                }

                if (inheritedType == other)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the interface defined by a given name. If multiple interfaces have the same name, this method will always return the first one. Therefore, fully qualify the interface name to get a distinct interface.
        /// </summary>
        /// <param name="type">The type whose interfaces should be searched through.</param>
        /// <param name="name">Name of the interface.</param>
        /// <returns>The interface of the given name, or an Unset ValriTor if one is not found.</returns>
        public static ValriTor GetInterface(this ValriTor type, string name)
        {
            // Only directly declared interfaces are searched, by exact name. FirstOrDefault
            // returns an Unset type when none matches.
            return type.TypeTableEntry.Interfaces.FirstOrDefault(member => member.GetName() == name);
        }

        /// <summary>
        /// Gets a sorted list of base types of this ValriTor that are classes when walking the base classes.
        /// </summary>
        /// <param name="type">The type to gather the hierarchy of.</param>
        /// <returns>List of all the ancestor classes and interfaces.</returns>
        public static IEnumerable<ValriTor> GetAllAncestorInterfacesAndClasses(this ValriTor type)
        {
            var inheritedTypes = GetInterfacesAndBaseClass(type);

            var foundTypes = new List<ValriTor>();
            if (!inheritedTypes.Any())
            {
                // A type with no interfaces and no base class yields an empty list rather than
                // throwing.
                return foundTypes;
            }

            var stack = inheritedTypes.ToList();
            while (stack.Count() != 0)
            {
                // The list is used as a FIFO queue, so ancestors come out breadth-first: direct
                // interfaces and the base class before their own ancestors.
                var unvisitedType = stack.ElementAt(0);
                stack.RemoveAt(0);
                // Find returns default(ValriTor) when nothing matches. Comparing that result with
                // the candidate tests "already found" without a separate null check.
                if (!foundTypes.Find(t => t.Equals(unvisitedType)).Equals(unvisitedType))
                {
                    foundTypes.Add(unvisitedType);
                    // Union and Except drop types already collected or already queued. A
                    // diamond-shaped inheritance graph therefore yields each ancestor once.
                    stack = stack.Union(unvisitedType.GetInterfacesAndBaseClass()).Except(foundTypes).ToList();
                }
            }
            return foundTypes;
        }

        /// <summary>
        /// Obtains all the constraints of a generic type and all their ancestor's interfaces and base types.
        /// </summary>
        /// <param name="type">The type to get the constraints of.</param>
        /// <returns>Looping function to return all of those constraints.</returns>
        public static IEnumerable<ValriTor> GetAllConstraintsAndAncestors(this ValriTor type)
        {
            if (!type.IsGeneric())
            {
                throw new ArgumentException("Cannot call GetAllConstraintsAndAncestors with a type that is not constrained.");
            }

            foreach (ValriTor constraint in type.GetConstraints())
            {
                yield return constraint;
                foreach (ValriTor inherited in constraint.GetAllAncestorInterfacesAndClasses())
                {
                    yield return inherited;
                }
            }
        }

        private static IEnumerable<ValriTor> GetInterfacesAndBaseClass(this ValriTor type)
        {
            var baseType = type.GetBaseType();
            var inheritedTypes = new List<ValriTor>();
            inheritedTypes.AddRange(type.GetInterfaces());
            // Void marks the top of a class chain and Unknown appears where no base type is known.
            // Neither is a real ancestor, so both are left out.
            if (!baseType.IsVoid() && !baseType.IsUnknown())
            {
                inheritedTypes.Add(baseType);
            }

            return inheritedTypes;
        }

        private static IEnumerable<ValriTor> GetMembersOfKind(this ValriTor type, ValriTorKind kind)
        {
            return type.TypeTableEntry.Members.Where(member => member.GetKind().Equals(kind));
        }

        /// <summary>
        /// Returns the type member with the given kind and name.
        /// The member will be found by iterating through the type members and comparing their kind and name with the given kind and name.
        /// </summary>
        /// <param name="type">The type that the member belongs to.</param>
        /// <param name="kind">The kind of the named type to search for.</param>
        /// <param name="name">The name of the named type to search for.</param>
        private static ValriTor GetNamedMemberOfKind(this ValriTor type, ValriTorKind kind, string name)
        {
            // First throws when no member has the given kind and name.
            return type.TypeTableEntry.Members.First(member => member.GetKind().Equals(kind) && member.GetName() == name);
        }

        private static bool GetMemberAccessScope(ValriTor type, Func<ValriTor, bool> memberComparer, out NIAccessScope scope)
        {
            IEnumerable<ValriTor> types;
            IEnumerable<NIAccessScope> scopes;
            if (type.IsGeneric())
            {
                // A generic parameter has no members of its own. The members and scopes of all its
                // constraints are searched as one flattened list, in constraint order.
                types = type.GetConstraints().SelectMany(constraint => constraint.GetMembers());
                scopes = type.GetConstraints().SelectMany(constraint => constraint.GetMemberAccessScopes());
            }
            else
            {
                types = type.GetMembers();
                scopes = type.GetMemberAccessScopes();
            }

            // Member access scopes are stored in the same order as the members, but only
            // non-property members have a scope. The enumerator therefore advances only for
            // non-properties to stay aligned with the member list.
            var enumerator = scopes.GetEnumerator();
            foreach (var memberType in types)
            {
                // .. Properties cannot provide an access scope, so the enumeration count will differ!
                if (memberType.IsProperty())
                {
                    // Skipping before MoveNext is what keeps the scope list aligned. Moving this
                    // check below MoveNext would pair members with the wrong scope.
                    continue;
                }

                enumerator.MoveNext();
                if (memberComparer(memberType))
                {
                    scope = enumerator.Current;
                    return true;
                }
            }

            // When the member is not declared on this class, the search climbs to the base class.
            // Inherited members then report the scope they were declared with.
            if (type.IsClass() && type.GetBaseType().IsClass())
            {
                return GetMemberAccessScope(type.GetBaseType(), memberComparer, out scope);
            }

            // Public is only a placeholder for the out parameter. Callers must use the false
            // return value to tell "not found" apart from a real public member.
            scope = NIAccessScope.Public;
            return false;
        }

        /// <summary>
        /// For a composite type, this method returns the scope of a member.
        /// </summary>
        /// <param name="type">The composite type containing the member</param>
        /// <param name="memberType">The type of the composite type member</param>
        /// <returns>The scope that the member is visible within.</returns>
        public static NIAccessScope GetMemberAccessScope(this ValriTor type, ValriTor memberType)
        {
            NIAccessScope scope;
            // Members are matched ignoring modifiers, so an attributed or typedef'd form of the
            // member still finds its declared scope.
            if (!GetMemberAccessScope(type, t => memberType.EqualsWithoutModifiers(t), out scope))
            {
                throw new InvalidOperationException($"{memberType.GetUserDefinedName()} is not a member of {type.GetUserDefinedName()}");
            }
            return scope;
        }

        /// <summary>
        /// For a composite type, this method returns the scope of a member.
        /// </summary>
        /// <param name="type">The composite type containing the member</param>
        /// <param name="memberName">The name of the composite type member</param>
        /// <returns>The scope that the member is visible within.</returns>
        public static NIAccessScope GetMemberAccessScopeByName(this ValriTor type, string memberName)
        {
            NIAccessScope scope;
            if (!GetMemberAccessScope(type, t => memberName == t.GetUserDefinedName(), out scope))
            {
                throw new InvalidOperationException($"{memberName} is not a member of {type.GetUserDefinedName()}");
            }
            return scope;
        }

        /// <summary>
        /// For a composite type, this method returns the scope of a member.
        /// </summary>
        /// <param name="type">The composite type containing the member</param>
        /// <param name="memberName">The name of the composite type member</param>
        /// <returns>The scope that the member is visible within, or null if the member does not exist.</returns>
        public static NIAccessScope? TryGetMemberAccessScopeByName(this ValriTor type, string memberName)
        {
            NIAccessScope scope;
            if (!GetMemberAccessScope(type, t => memberName == t.GetUserDefinedName(), out scope))
            {
                return null;
            }
            return scope;
        }

        /// <summary>
        /// API to create a value class type given a name.
        /// </summary>
        public static NIClassBuilder DefineValueClass(this ValriTorFactory factory, string name)
        {
            return new NIClassBuilder(factory, name, NIClassBuilder.TypeOfClass.Class);
        }

        /// <summary>
        /// API to create a value class type given a name that can be sealed
        /// </summary>
        public static NIClassBuilder DefineValueClass(this ValriTorFactory factory, string name, bool isSealed)
        {
            return new NIClassBuilder(factory, name, NIClassBuilder.TypeOfClass.Class)
            {
                IsSealed = isSealed
            };
        }

        /// <summary>
        /// API to create a reference class type given a name.
        /// </summary>
        public static NIClassBuilder DefineReferenceClass(this ValriTorFactory factory, string name)
        {
            return new NIClassBuilder(factory, name, NIClassBuilder.TypeOfClass.Class | NIClassBuilder.TypeOfClass.Reference);
        }

        /// <summary>
        /// API to create a value interface type given a name.
        /// </summary>
        public static NIClassBuilder DefineValueInterface(this ValriTorFactory factory, string name)
        {
            return new NIClassBuilder(factory, name, NIClassBuilder.TypeOfClass.Interface);
        }

        /// <summary>
        /// API to create a reference interface type given a name.
        /// </summary>
        public static NIClassBuilder DefineReferenceInterface(this ValriTorFactory factory, string name)
        {
            return new NIClassBuilder(factory, name, NIClassBuilder.TypeOfClass.Interface | NIClassBuilder.TypeOfClass.Reference);
        }

        /// <summary>
        /// API to create a class type given an existing class.
        /// </summary>
        /// <param name="sourceClass">The source class.</param>
        public static NIClassBuilder DefineClassFromExisting(this ValriTor sourceClass)
        {
            // A typedef of a class would pass IsClass checks through its modifier. It is rejected
            // so the builder works on the class itself.
            if (sourceClass.IsTypedef())
            {
                throw new ArgumentException("Type is typedef not class type. Use underlying type to get the classBuilder");
            }
            return new NIClassBuilder(sourceClass);
        }

        #endregion Class Methods

        #region Field Methods

        /// <summary>
        /// Returns if the passed in ValriTor is a readable field. A field is readable if the read flag is set
        /// on this field.
        /// </summary>
        /// <param name="type">The type to read</param>
        /// <returns>Returns true if the passed in ValriTor is a readable field.</returns>
        public static bool IsReadableField(this ValriTor type)
        {
            return type.IsField() && type.GetFieldAccessPolicy().HasRead();
        }

        /// <summary>
        /// Returns if the passed in ValriTor is a resettable field. A field is resettable if the reset flag is
        /// set on this field.
        /// </summary>
        /// <param name="type">The type to reset</param>
        /// <returns>Returns true if the passed in ValriTor is a resettable field.</returns>
        public static bool IsResettableField(this ValriTor type)
        {
            // Unlike the read and write checks, this does not require the type to be a field. Any
            // set type with a reset policy passes.
            return !type.IsUnset() && type.GetFieldAccessPolicy().HasReset();
        }

        /// <summary>
        /// Returns if the passed in ValriTor is a writable field. A field is writable if the write flag is set
        /// on this field.
        /// </summary>
        /// <param name="type">The type to write</param>
        /// <returns>Returns true if the passed in ValriTor is a writable field.</returns>
        public static bool IsWritableField(this ValriTor type)
        {
            return type.IsField() && type.GetFieldAccessPolicy().HasWrite();
        }

        /// <summary>
        /// Gets the field of a given name.
        /// The field will be found by iterating through the type members and comparing their kind and name with the given name.
        /// </summary>
        /// <param name="type">The type whose field should be searched through.</param>
        /// <param name="name">Name of the field.</param>
        /// <returns>The field of the given name.</returns>
        public static ValriTor GetField(this ValriTor type, string name)
        {
            return type.GetNamedMemberOfKind(ValriTorKind.Field, name);
        }

        /// <summary>
        /// Gets all the fields of a given ValriTor.
        /// </summary>
        /// <param name="type">The type whose fields should be gathered.</param>
        /// <returns>A collection containing all the fields of a type.</returns>
        public static IEnumerable<ValriTor> GetFields(this ValriTor type)
        {
            return type.GetMembersOfKind(ValriTorKind.Field);
        }

        #endregion Field Methods

        #region Function Methods

        /// <summary>
        /// <para>Checks if the method has a dynamic dispatch parameter as an input, output, or both.</para>
        /// </summary>
        /// <param name="type">Function or method to check</param>
        /// <returns>Returns true if the passed in ValriTor has a dynamic dispatch parameter as an input, output, or both.</returns>
        public static bool IsDynamicDispatchMethod(this ValriTor type)
        {
            // An input or output passed by dynamic dispatch makes the whole function a dynamic
            // dispatch method.
            return type.GetParameters().Any(IsDynamicDispatchParameter);
        }

        /// <summary>
        /// <para>Convenience method to check if the parameter is a dynamic dispatch parameter usage.</para>
        /// </summary>
        /// <param name="parameter">Parameter to check</param>
        /// <returns>Returns true if the passed in parameter is a dynamic dispatch parameter usage.</returns>
        public static bool IsDynamicDispatchParameter(this ValriTor parameter)
        {
            return parameter.IsDynamicDispatchInputParameter() || parameter.IsDynamicDispatchOutputParameter();
        }

        /// <summary>
        /// <para>Checks if the parameter passing rule for a parameter is dynamic dispatch.</para>
        /// </summary>
        /// <param name="parameter">Parameter to get the input parameter passing rule of.</param>
        /// <returns>Returns true if the passed in parameter has its input parameter passing rule set to dynamic dispatch.</returns>
        public static bool IsDynamicDispatchInputParameter(this ValriTor parameter)
        {
            return parameter.GetInputParameterPassingRule().Equals(NIParameterPassingRule.DynamicDispatch);
        }

        /// <summary>
        /// <para>Checks if the parameter passing rule for a parameter is dynamic dispatch.</para>
        /// </summary>
        /// <param name="parameter">Parameter to get the output parameter passing rule of.</param>
        /// <returns>Returns true if the passed in parameter has its output parameter passing rule set to dynamic dispatch.</returns>
        public static bool IsDynamicDispatchOutputParameter(this ValriTor parameter)
        {
            return parameter.GetOutputParameterPassingRule().Equals(NIParameterPassingRule.DynamicDispatch);
        }

        /// <summary>
        /// <para>Checks if the parameter passing rule for a parameter is InputOnlyParameter.</para>
        /// </summary>
        /// <param name="parameter">Parameter to get the input parameter passing rule of.</param>
        /// <returns>Returns true if the passed in parameter is an InputOnlyParameter.</returns>
        public static bool IsInputOnlyParameter(this ValriTor parameter)
        {
            // Input-only means input is allowed and output is not allowed.
            return parameter.IsParameter() && !parameter.GetInputParameterPassingRule().Equals(NIParameterPassingRule.NotAllowed)
                                        && parameter.GetOutputParameterPassingRule().Equals(NIParameterPassingRule.NotAllowed);
        }

        /// <summary>
        /// <para>Checks if the parameter passing rule for a parameter is OutputOnlyParameter.</para>
        /// </summary>
        /// <param name="parameter">Parameter to get the output parameter passing rule of.</param>
        /// <returns>Returns true if the passed in parameter is an OutputOnlyParameter. False if it is not.</returns>
        public static bool IsOutputOnlyParameter(this ValriTor parameter)
        {
            return !parameter.IsParameter() || parameter.GetInputParameterPassingRule().Equals(NIParameterPassingRule.NotAllowed)
                                            && !parameter.GetOutputParameterPassingRule().Equals(NIParameterPassingRule.NotAllowed);
        }

        /// <summary>
        /// Gets the function of a given name.
        /// The function will be found by iterating through the type members and comparing their kind and name with the given name.
        /// </summary>
        /// <param name="type">The type whose function should be searched through.</param>
        /// <param name="name">Name of the function.</param>
        /// <returns>The function of the given name.</returns>
        [Obsolete("GetFunction is obsolete, use GetFunctionNames instead")]
        public static ValriTor GetFunction(this ValriTor type, string name)
        {
            return type.GetNamedMemberOfKind(ValriTorKind.Function, name);
        }

        /// <summary>
        /// Gets all the functions of a given ValriTor.
        /// </summary>
        /// <param name="type">The type whose functions should be gathered.</param>
        /// <returns>A collection containing all the functions of a type.</returns>
        [Obsolete("GetFunctions is obsolete, use GetFunctionNames instead")]
        public static IEnumerable<ValriTor> GetFunctions(this ValriTor type)
        {
            return type.GetMembersOfKind(ValriTorKind.Function);
        }

        /// <summary>
        /// Returns the <see cref="NIAccessScope"/> of a type's declaring type's <see cref="GetMemberAccessScope"/>.
        /// </summary>
        /// <remarks>This is a Function ValriTor extension method.</remarks>
        /// <param name="type">The <see cref="ValriTor"/> to get the <see cref="NIAccessScope"/> of.</param>
        /// <returns>A <see cref="NIAccessScope"/></returns>
        public static NIAccessScope GetAccessScope(this ValriTor type)
        {
            return type.GetDeclaringType().GetMemberAccessScope(type);
        }

        /// <summary>
        /// API to create a function of a given name.
        /// </summary>
        public static NIFunctionBuilder DefineFunction(this ValriTorFactory factory, string name)
        {
            return new NIFunctionBuilder(factory, name);
        }

        /// <summary>
        /// API to create a function of a given name with declaring type specified.
        /// </summary>
        /// <remarks>This prevents problems with inconsistent names in the same
        /// <see cref="INIType"/>.</remarks>
        /// <param name="factory">the <see cref="INIType"/> factory</param>
        /// <param name="name">the name of the function to create</param>
        /// <param name="declaringTypeBuilder">the declaring type of the function</param>
        /// <returns>the function builder</returns>
        public static NIFunctionBuilder DefineFunction(this ValriTorFactory factory,
            string name, NIClassBuilder declaringTypeBuilder)
        {
            return factory.DefineFunction(name, declaringTypeBuilder, NIAccessScope.Public);
        }

        /// <summary>
        /// API to create a function of a given name with declaring type specified.
        /// </summary>
        /// <remarks>This prevents problems with inconsistent names in the same
        /// <see cref="INIType"/>.</remarks>
        /// <param name="factory">the <see cref="INIType"/> factory</param>
        /// <param name="name">the name of the function to create</param>
        /// <param name="declaringTypeBuilder">the declaring type of the function</param>
        /// <param name="scope">the access scope of the method being defined as <see cref="NIAccessScope"/></param>
        /// <returns>the function builder</returns>
        public static NIFunctionBuilder DefineFunction(this ValriTorFactory factory,
            string name, NIClassBuilder declaringTypeBuilder, NIAccessScope scope)
        {
            var builder = new NIFunctionBuilder(factory, name);
            // The function name is registered on the declaring class with the same scope before
            // the builder is linked to it, so both sides agree on name and scope.
            declaringTypeBuilder.AddFunctionName(name, scope);
            builder.SetDeclaringTypeBuilder(declaringTypeBuilder);
            builder.AccessScope = scope;
            return builder;
        }

        /// <summary>
        /// Returns an API to define a function from an existing type.
        /// </summary>
        public static NIFunctionBuilder DefineFunctionFromExisting(this ValriTor sourceFunctionType)
        {
            // Named types are referenced, not copied, so the new builder shares any classes or
            // typedefs the function signature mentions.
            var copiedType = sourceFunctionType.DeepCopy(copyNamedTypes: false);
            // Only class members carry a stored access scope. Functions declared elsewhere default
            // to Public.
            var accessScope =
                sourceFunctionType.GetDeclaringType().IsClass() ?
                GetMemberAccessScope(sourceFunctionType.GetDeclaringType(), sourceFunctionType) : NIAccessScope.Public;
            return new NIFunctionBuilder(copiedType, null, accessScope);
        }
        #endregion Function Methods

        #region Property Methods

        /// <summary>
        /// Gets the property of a given name.
        /// </summary>
        /// <param name="type">The type whose property should be searched through.</param>
        /// <param name="name">Name of the property.</param>
        /// <returns>The property of the given name.</returns>
        public static ValriTor GetProperty(this ValriTor type, string name)
        {
            return type.GetNamedMemberOfKind(ValriTorKind.Property, name);
        }

        /// <summary>
        /// Gets all properties of a given ValriTor.
        /// </summary>
        /// <param name="type">The type whose properties should be gathered.</param>
        /// <returns>A collection containing all properties of a type.</returns>
        public static IEnumerable<ValriTor> GetProperties(this ValriTor type)
        {
            return type.GetMembersOfKind(ValriTorKind.Property);
        }
        /// <summary>
        /// Returns if the passed in ValriTor is a readable property.
        /// </summary>
        /// <param name="type">The property to read</param>
        /// <returns>Returns true if the passed in ValriTor is a readable property.</returns>
        public static bool IsReadableProperty(this ValriTor type)
        {
            return type.IsProperty() && !string.IsNullOrEmpty(type.GetPropertyGetterName());
        }

        /// <summary>
        /// Returns if the passed in ValriTor is a writable property. .
        /// </summary>
        /// <param name="type">The property to write</param>
        /// <returns>Returns true if the passed in ValriTor is a writable property.</returns>
        public static bool IsWritableProperty(this ValriTor type)
        {
            return type.IsProperty() && !string.IsNullOrEmpty(type.GetPropertySetterName());
        }

        /// <summary>
        /// Gets the name of the accessor of a property that an access uses: the getter's for a read, the setter's for a
        /// write (an assignment); null for another access or a type that is no property.
        /// </summary>
        /// <param name="type">The property.</param>
        /// <param name="action">The access.</param>
        /// <returns>The accessor's name, or null.</returns>
        public static string GetPropertyAccessorName(this ValriTor type, NIFieldAccessPolicies action)
        {
            if (!type.IsProperty())
            {
                return null;
            }
            switch (action)
            {
                case NIFieldAccessPolicies.Read:
                    return type.GetPropertyGetterName();
                case NIFieldAccessPolicies.Write:
                    return type.GetPropertySetterName();
                default:
                    return null;
            }
        }
        #endregion Property Methods

        #region Event Methods

        /// <summary>
        /// Returns whether the given type is an event or an array of event types.
        /// </summary>
        /// <param name="type">The type to check.</param>
        /// <returns>true if the given type is an event or an array of event types.</returns>
        public static bool IsOrContainsEvent(this ValriTor type)
        {
            if (type.IsEvent() || type.HasMemberEvent())
            {
                return true;
            }

            if (type.IsArray())
            {
                return type.GetElementType().IsOrContainsEvent();
            }

            if (type.IsCluster())
            {
                return type.GetFields().Any(t => t.GetDataType().IsOrContainsEvent());
            }

            return false;
        }

        /// <summary>
        /// <para>Returns whether the given type contains an event.</para>
        /// </summary>
        public static bool HasMemberEvent(this ValriTor type)
        {
            try
            {
                var events = type.GetEvents();
                // GetEvents can throw for kinds without members. That exception is mapped to "no
                // events".
                return events != null && events.Any();
            }
            catch (InvalidOperationException)
            {
                // Do nothing. The internal TypeTableEntry already has this error checked. This is an
                // over-engineered API that throws instead of returning null and the run-time caches that
                // set for major performance reasons.
                return false;
            }
        }

        /// <summary>
        /// Gets the event of a given name.
        /// The event will be found by iterating through the type members and comparing their kind and name with the given name.
        /// </summary>
        /// <param name="type">The type whose event should be searched through.</param>
        /// <param name="name">Name of the event.</param>
        /// <returns>The event of the given name.</returns>
        public static ValriTor GetEvent(this ValriTor type, string name)
        {
            return type.GetNamedMemberOfKind(ValriTorKind.Event, name);
        }

        /// <summary>
        /// Gets all members of a given ValriTor which are of kind event.
        /// </summary>
        /// <param name="type">The ValriTor to get events of.</param>
        /// <returns>Collection of events of the given ValriTor.</returns>
        public static IEnumerable<ValriTor> GetEvents(this ValriTor type)
        {
            return type.GetMembersOfKind(ValriTorKind.Event);
        }

        /// <summary>
        /// API to create an event type given a name.
        /// </summary>
        public static NIEventBuilder DefineEvent(this ValriTorFactory factory, string name)
        {
            return new NIEventBuilder(factory, name, NIAccessScope.Public);
        }
        #endregion Event Methods

        #region Parameter Methods
        /// <summary>
        /// API to create a parameter type given a name.
        /// </summary>
        public static NIParameterBuilder DefineParameter(this ValriTor type, string name)
        {
            // New parameters default to required input with no output, which makes them
            // input-only.
            return new NIParameterBuilder(type, name, NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
        }

        /// <summary>
        /// Gets the name <paramref name="parameter"/> of <paramref name="functionType"/> is shown to users by: the one
        /// given when the function was defined (<see cref="NIParameterBuilder.UserVisibleName"/>), else its name. The
        /// function keeps the shown names, not the parameters (equal parameters of different functions are one type), and
        /// they are no part of its type: of two functions differing only by them, the type table keeps the first one's.
        /// </summary>
        public static string GetUserVisibleParameterName(this ValriTor functionType, ValriTor parameter)
        {
            return functionType.GetUserVisibleParameterName(parameter.GetName());
        }

        /// <summary>
        /// Gets the name the parameter named <paramref name="parameterName"/> of <paramref name="functionType"/> is shown to
        /// users by (see <see cref="GetUserVisibleParameterName(ValriTor, ValriTor)"/>).
        /// </summary>
        public static string GetUserVisibleParameterName(this ValriTor functionType, string parameterName)
        {
            var entry = functionType.IsUnset() ? null : functionType.GetTypeWithoutAttribute().TypeTableEntry as FunctionTypeTableEntry;
            string userVisibleName = null;
            if (parameterName != null && entry?.ParameterUserVisibleNames != null)
            {
                entry.ParameterUserVisibleNames.TryGetValue(parameterName, out userVisibleName);
            }
            return string.IsNullOrEmpty(userVisibleName) ? parameterName : userVisibleName;
        }
        #endregion Parameter Methods

        #region Typedef Methods

        /// <summary>
        /// API to create a typedef type, given its typedef name.
        /// </summary>
        /// <param name="typedefName">Typedef's name</param>
        /// <returns>The typedef</returns>
        public static NITypedefBuilder DefineTypedef(this ValriTorFactory factory, string typedefName, bool encapsulated)
        {
            return new NITypedefBuilder(factory, typedefName, encapsulated);
        }

        /// <summary>
        /// Returns a typedef builder to create a new typedef with the given type, and the specified name.
        /// </summary>
        /// <param name="typeToWrapInTypedef">Type to wrap in a typedef</param>
        /// <param name="typedefName">Type to wrap the data type in.</param>
        /// <returns>Returns a builder for creating this typedef.</returns>
        public static NITypedefBuilder DefineTypedef(this ValriTor typeToWrapInTypedef, string typedefName)
        {
            return typeToWrapInTypedef.DefineTypedef(typedefName, encapsulated: false);
        }

        /// <summary>
        /// Returns a typedef builder to create a new typedef with the given type, and the specified name.
        /// </summary>
        /// <param name="typeToWrapInTypedef">Type to wrap in a typedef</param>
        /// <param name="typedefName">Type to wrap the data type in.</param>
        /// <returns>Returns a builder for creating this typedef.</returns>
        public static NITypedefBuilder DefineTypedef(this ValriTorBuilder typeToWrapInTypedef, string typedefName)
        {
            return typeToWrapInTypedef.DefineTypedef(typedefName, encapsulated: false);
        }

        /// <summary>
        /// Returns a typedef builder to create a new typedef with the given type, and the specified name.
        /// </summary>
        /// <param name="typeToWrapInTypedefBuilder">Build of Type to wrap in a typedef</param>
        /// <param name="typedefName">Type to wrap the data type in.</param>
        /// <returns>Returns a builder for creating this typedef.</returns>
        public static NITypedefBuilder DefineTypedef(this ValriTorBuilder typeToWrapInTypedefBuilder, string typedefName, bool encapsulated)
        {
            return new NITypedefBuilder(typeToWrapInTypedefBuilder, typedefName, encapsulated);
        }

        /// <summary>
        /// Returns a typedef builder to create a new typedef with the given type, and the specified name.
        /// </summary>
        /// <param name="typeToWrapInTypedef">Type to wrap in a typedef</param>
        /// <param name="typedefName">Type to wrap the data type in.</param>
        /// <param name="encapsulated">True if the typedef should be encapsulated. Encapsulated typedefs will be hidden by default in things like help</param>
        /// <returns>Returns a builder for creating this typedef.</returns>
        public static NITypedefBuilder DefineTypedef(this ValriTor typeToWrapInTypedef, string typedefName, bool encapsulated)
        {
            // Wraps the type in an attributed builder so that its existing attributes are kept
            // under the typedef.
            return new NITypedefBuilder(new NIAttributedBuilder(typeToWrapInTypedef), typedefName, encapsulated);
        }

        /// <summary>
        /// API to create a typedef type given an existing typedef.
        /// </summary>
        /// <param name="sourceTypedef">The source typedef.</param>
        public static NITypedefBuilder DefineTypedefFromExisting(this ValriTor sourceTypedef)
        {
            if (!sourceTypedef.IsTypedef())
            {
                throw new ArgumentException("ValriTor must be a typedef.", nameof(sourceTypedef));
            }

            return new NITypedefBuilder(sourceTypedef);
        }

        /// <summary>
        /// Creates a typedef for the given type. ie) t = typedef(int32, "Number")
        /// </summary>
        /// <param name="underlyingType">The type to typedef over ie) int32 is t</param>
        /// <param name="typedefName">The name of the typedef itself ie) Number</param>
        /// <param name="encapsulated">True if the typedef should be encapsulated. Encapsulated typedefs will be hidden by default in things like help</param>
        public static ValriTor MakeTypedef(this ValriTor underlyingType, string typedefName, bool encapsulated)
        {
            var builder = new NITypedefBuilder(new NIAttributedBuilder(underlyingType), typedefName, encapsulated);
            return builder.CreateType();
        }

        /// <summary>
        /// Creates a typedef for the given type. ie) t = typedef(int32, "Number")
        /// </summary>
        /// <param name="underlyingType">The type to typedef over ie) int32 is t</param>
        /// <param name="typedefName">The name of the typedef itself ie) Number</param>
        public static ValriTor MakeTypedef(this ValriTor underlyingType, string typedefName)
        {
            return underlyingType.MakeTypedef(typedefName, encapsulated: false);
        }

        /// <summary>
        /// Gets the underlying type of the ValriTor passed in, if it is a typedef.
        /// Only checks the immediate typedefed type to get the underlying type. ie) type a = typedef(int32, "newtype"); GetUnderlyingTypeIfTypeDefinition(a) = int32;
        /// If the ValriTor passed in is not a typedef, this method returns the ValriTor passed in.
        /// </summary>
        /// <param name="type">ValriTor to get the typedef's if it is a typedef.</param>
        public static ValriTor GetUnderlyingTypeIfTypeDefinition(this ValriTor type)
        {
            // Unwraps only one level. A typedef of a typedef returns the inner typedef.
            return type.IsTypedef() ? type.GetUnderlyingType() : type;
        }
        #endregion Typedef Methods

        #region Generic Methods

        /// <summary>
        /// Returns whether the ValriTor is a generic with parameters, an event with parameters, a function with parameters.
        /// </summary>
        /// <param name="type">The type to check if is a generic...</param>
        /// <returns>true if the passed in ValriTor is a generic...</returns>
        public static bool IsGenericType(this ValriTor type)
        {
            // Only composites, functions and events can carry generic parameters. Other kinds are
            // never generic types, whatever they contain.
            return !type.IsUnset() &&
                   (type.IsComposite() &&
                   type.GetGenericParameters().Any() ||
                   type.IsFunction() &&
                   type.GetGenericParameters().Any() ||
                   type.IsEvent() &&
                   type.GetGenericParameters().Any());
        }

        /// <summary>
        /// Indicates if the given type is a generic type definition.
        /// <para>Type Definition: A collection of generic parameters (e.g. Foo&lt;T, X&gt;).</para>
        /// </summary>
        /// <param name="type">The type to verify is a generic type definition.</param>
        /// <returns>Returns if the given type is a reference generic type definition.</returns>
        public static bool IsGenericTypeDefinition(this ValriTor type)
        {
            try
            {
                // Whether a type is a definition or a specialization is judged only by its first
                // generic argument: a parameter there means the type is still a definition.
                return type.GetGenericParameters().Any() &&
                       type.GetGenericParameters().First().IsGenericParameter();
            }
            catch (InvalidOperationException)
            {
                // Do nothing. The internal TypeTableEntry already has this error checked. This is an
                // over-engineered API that throws instead of returning null and the run-time caches that
                // set for major performance reasons.
                return false;
            }
        }

        /// <summary>
        /// Indicates if a given type is a generic open type.
        /// </summary>
        public static bool IsOpenGeneric(this ValriTor type)
        {
            // An open generic equals its own generic type definition once modifiers are ignored. A
            // specialized type does not.
            return !(type.IsUnset() || !type.IsGenericType()) && type.EqualsWithoutModifiers(type.GetGenericTypeDefinition());
        }

        /// <summary>
        /// Indicates if the given type is a generic parameter. GenericParameterType is not valid on its own.
        /// Examples: GenericParameterType&lt;T&gt;
        /// Invalid Examples: GenericType&lt;X&gt; (no X is not a generic parameter, a class this itself is a constraint')
        /// GenericParameterType&lt;T&gt;
        /// GenericType&lt;Z&gt;
        /// </summary>
        /// <param name="type">The type to verify is a generic parameter.</param>
        /// <returns>Returns a boolean value specifying whether the given type is a generic parameter.</returns>
        public static bool IsGenericParameter(this ValriTor type)
        {
            // A generic parameter is a Generic kind that has a non-empty name. An unnamed generic
            // from MakeGeneric does not count.
            return type.IsGeneric() && !string.IsNullOrEmpty(type.GetGenericName());
        }

        /// <summary>
        /// Replaces the generic parameters, with the replacement types, given based on order of replacementTypes parameter.  The first parameter of replacementTypes replace the first generic parameter of the type.
        /// </summary>
        /// <param name="type">The type to replace generic parameters of.</param>
        /// <param name="replacementTypes">All of the types to replace the generic parameters with, in order.</param>
        /// <returns>This type, with its generic parameters replaced by the respective generic parameters given.</returns>
        public static ValriTor ReplaceGenericParameters(this ValriTor type, params ValriTor[] replacementTypes)
        {
            // Replacement is positional. The first replacement type binds the first generic
            // parameter, and so on.
            var typeTableEntry = ReplaceGenericParametersWalker.Replace(type, replacementTypes, false);
            return type.Factory.AddTypeTableEntry(typeTableEntry);
        }

        /// <summary>
        /// <para>Takes the generic type's constraints, if any, and compares this type to the constraints.
        /// If this type is assignable to all of the generic constraints OR the generic type does not have constraints, this returns true.
        /// If this type is not assignable to a constraint given or the generic type is not generic this method returns false.</para>
        /// </summary>
        /// <param name="type">The type to compare to the generic type's constraints.</param>
        /// <param name="genericType">The generic type to check the constraints of.</param>
        /// <returns>Returns true if the type is compatible with the generic constraints of the other type given.</returns>
        /// <exception cref="InvalidOperationException">Throws if neither types are classes or interfaces or if the generic type is not generic at all, such as a string typedef.</exception>
        public static bool IsTypeCompatibleWithGenericConstraints(this ValriTor type, ValriTor genericType)
        {
            if (genericType.IsModifier())
            {
                // An attribute layer is removed before a typedef layer. A generic wrapped as
                // attributed(typedef(generic)) is therefore fully unwrapped, while
                // typedef(attributed(generic)) still has its attribute layer left.
                if (genericType.IsAttributed())
                {
                    genericType = genericType.GetAttributedType();
                }
                if (genericType.IsTypedef())
                {
                    genericType = genericType.GetUnderlyingType();
                }
            }
            // The compared type must be a class or an interface. The generic type, once attributes
            // and a typedef are peeled off, must be a generic parameter. Anything else throws.
            if (!(type.IsClass() || type.IsInterface()) || !genericType.IsGeneric())
            {
                throw new InvalidOperationException();
            }
            var constraints = genericType.GetConstraints();
            var ancestorList = type.GetAllAncestorInterfacesAndClasses().Prepend(type).ToList();

            // A generic with no constraints accepts any class or interface.
            if (!constraints.Any())
            {
                return true;
            }

            return constraints.All(t =>
                                          {
                                              bool found = false;
                                              foreach (ValriTor type1 in ancestorList)
                                              {
                                                  // Constraints are matched by type-table-entry
                                                  // equality against every ancestor. The compared type
                                                  // itself is included in the list, so a
                                                  // constraint equal to the type matches directly
                                                  // as well as through an ancestor.
                                                  found |= CheckTypeTableEntryEquality.CheckEquality(type1.TypeTableEntry,
                                                                                                     t.TypeTableEntry);
                                              }
                                              return found;
                                          });
        }

        /// <summary>
        /// Makes a generic type with no name and no constraints.
        /// </summary>
        /// <returns>Returns an unconstrained, unnamed, generic type</returns>
        public static ValriTor MakeGeneric(this ValriTorFactory factory)
        {
            return factory.MakeGeneric(Enumerable.Empty<ValriTor>(), genericName : null);
        }

        /// <summary>
        /// Makes a generic type with named parameters with no constraints.
        /// </summary>
        /// <param name="constraints">Type your constraints</param>
        /// <returns>Returns an unnamed generic type with the constraints given</returns>
        public static ValriTor MakeGeneric(this ValriTorFactory factory, IEnumerable<ValriTor> constraints)
        {
            return factory.MakeGeneric(constraints, genericName: null);
        }

        /// <summary>
        /// Makes a generic type with no constraints but a name
        /// </summary>
        /// <param name="genericName">Name your generic</param>
        /// <returns>Returns an unconstrained generic type with the name given</returns>
        public static ValriTor MakeGeneric(this ValriTorFactory factory, string genericName)
        {
            return factory.MakeGeneric(Enumerable.Empty<ValriTor>(), genericName);
        }

        /// <summary>
        /// Makes a generic type with constraints and a name
        /// </summary>
        /// <param name="constraints">Type your constraints</param>
        /// <param name="genericName">Your type's name</param>
        /// <returns>Returns a constrained generic type with the given name</returns>
        public static ValriTor MakeGeneric(this ValriTorFactory factory, IEnumerable<ValriTor> constraints, string genericName)
        {
            var entry = factory.NewGeneric();

            // A null constraint list is treated the same as an empty one.
            if (constraints != null)
            {
                ValriTor.SetConstraints(entry, constraints.ToArray());
            }
            if (genericName != null)
            {
                ValriTor.SetGenericName(entry, genericName);
            }
            // When any constraint is not yet in the type table, the generic is returned without
            // being registered, so no table entry points at an unregistered constraint.
            if (constraints != null && constraints.Any(c => c.TypeTableEntry.IsInTypeTable == false))
            {
                return new ValriTor(entry);
            }

            return factory.AddTypeTableEntry(entry);
        }
        #endregion Generic Methods

        #region Modifier Methods

        /// <summary>
        /// Indicates if the given type is a type that modifies another type.
        /// Currently typedefs and attributed types are considered type modifiers.
        /// </summary>
        public static bool IsModifier(this ValriTor type)
        {
            return !type.IsUnset() && type.TypeTableEntry.IsModifier;
        }

        /// <summary>
        /// This returns if a given type is equaled to another type, but ignoring any modifiers in the heirarchy.
        /// This includes modifiers of attributes, typedefs etc.
        /// </summary>
        /// <param name="type">Type One</param>
        /// <param name="otherType">Type Two</param>
        public static bool EqualsWithoutModifiers(this ValriTor type, ValriTor otherType)
        {
            // Both sides are stripped of all attribute and typedef layers before comparing. A
            // typedef of int32 therefore equals int32 here, although plain Equals would say
            // otherwise.
            return type.GetTypeWithoutModifier().Equals(otherType.GetTypeWithoutModifier());
        }

        /// <summary>
        /// Returns the kind of modification that will be made to the modified type.
        /// </summary>
        /// <returns>Returns attributed, typedefed etc. Can return unset solvania.</returns>
        public static ValriTorKind GetModifierKind(this ValriTor type)
        {
            return type.TypeTableEntry.ModifierKind;
        }

        /// <summary>
        /// Returns the type being modified by this type. ie) Typedefs around the fixed point type A,
        /// A's GetModifiedType is fixed point, whereas, GetUnderlyingType is the fixed point itself.
        /// </summary>
        /// <returns>Returns the type being modified by this type. Could be a typedef of another typedef.</returns>
        public static ValriTor GetModifiedType(this ValriTor type)
        {
            return type.TypeTableEntry.ModifiedType;
        }

        /// <summary>
        /// Keeps moving on to the next modified type until it finds a type that is not a modifier.
        /// </summary>
        /// <returns>Returns the first non-modifier type in the modifier hierarchy</returns>
        public static ValriTor GetTypeWithoutModifier(this ValriTor type)
        {
            // Walks through every attribute and typedef layer. Example: typedef(attributed(int))
            // yields int.
            while (type.IsModifier())
            {
                type = type.TypeTableEntry.ModifiedType;
            }

            return type;
        }
        #endregion Modifier Methods

        #region Attribute Methods

        /// <summary>
        /// Compares a namespaced type without its attributes to the other namespaced type without its attributes.
        /// </summary>
        public static bool EqualsNamespacedTypeWithoutAttributes(this ValriTor type, ValriTor otherType)
        {
            // Namespace names are compared first, because the namespace lives in an attribute that
            // the attribute-stripped comparison below would ignore.
            if (type.GetNamespaceName() == otherType.GetNamespaceName())
            {
                return type.GetTypeWithoutAttribute().Equals(otherType.GetTypeWithoutAttribute());
            }
            return false;
        }

        /// <summary>
        /// If the given ValriTor is an attribute, this method removes any attributes in the heirachy of attributes.
        /// </summary>
        /// <remarks>Searches through all levels to remove any levels of attribute types.</remarks>
        public static ValriTor GetTypeWithoutAttribute(this ValriTor type)
        {
            // Only attribute layers are removed. The loop stops at the first typedef, although
            // IsAttributed also returns true for a typedef with an attribute below it.
            while (type.IsModifier() && type.GetModifierKind() == ValriTorKind.Attributed)
            {
                type = type.TypeTableEntry.AttributedType;
            }

            return type;
        }

        /// <summary>
        /// API to obtain the values of the attribute values of a named type.
        /// </summary>
        /// <param name="type">the attributed type</param>
        /// <returns>A collection of <seealso cref="AttributeValue"/> containing attribute key-value pairs. It returns an empty collection if not
        /// called on a attributed type or unset types, not an error to call it on unset types.</returns>
        public static IEnumerable<AttributeValue> GetAttributeValues(this ValriTor type)
        {
            if (!type.IsUnset() &&
                type.IsAttributed() &&
                type.TypeTableEntry.AttributeValues != null)
            {
                foreach (var attributeValue in type.TypeTableEntry.AttributeValues)
                {
                    // Unset slots in the attribute list are skipped instead of being turned into
                    // empty values.
                    if (!attributeValue.IsUnset())
                    {
                        var av = attributeValue.TypeTableEntry;
                        yield return new AttributeValue(ValriTor.GetAttributeKey(av), ValriTor.GetAttributeValue(av), ValriTor.GetPersistedFlag(av));
                    }
                }
            }
        }

        /// <summary>
        /// Gets a specific attribute value.  Throws if cannot find the attribute.
        /// </summary>
        /// <param name="type">the attributed type</param>
        /// <param name="name">the attribute name</param>
        /// <returns>the attribute value.</returns>
        public static AttributeValue GetAttributeValue(this ValriTor type, string name)
        {
            var value = type.TryGetAttributeValue(name);
            if (!value.HasValue)
            {
                throw new AttributeValueNotFoundException("Cannot find attribute value with attribute name " + name);
            }
            return value.Value;
        }

        /// <summary>
        /// Try to get the attribute value.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="name">The attribute name.</param>
        /// <remarks>If a parent attribute has the value, it returns that value.</remarks>
        public static AttributeValue? TryGetAttributeValue(this ValriTor type, string name)
        {
            // Attribute values can sit on an attributed layer or below a typedef. The search
            // checks the top attributed layer first and then descends through typedefs only.
            // Attributes below a plain attribute layer are not searched.
            if (type.TypeTableEntry is AttributedTypeTableEntry)
            {
                var value = TryGetAttributeValueTopLevelOnly(type, name);
                if (value.HasValue)
                {
                    return value;
                }

                var modifiedType = type.GetAttributedType();
                if (modifiedType.IsTypedef())
                {
                    // Recursion continues only when the layer below the attribute is a typedef.
                    // Any other modified type ends the search with no value.
                    return modifiedType.TryGetAttributeValue(name);
                }
            }
            else if (type.IsTypedef())
            {
                // A bare typedef has no attribute values of its own, so the search moves to the
                // typedef's underlying type.
                return type.GetUnderlyingType().TryGetAttributeValue(name);
            }
            return null;
        }

        /// <summary>
        /// Try to get the attribute value at the top level only (i.e. the value does not exist at the level below this).
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="name">The attribute name.</param>
        public static AttributeValue? TryGetAttributeValueTopLevelOnly(this ValriTor type, string name)
        {
            if (type.TypeTableEntry is AttributedTypeTableEntry && type.TypeTableEntry.AttributeValues != null)
            {
                foreach (var attributeValue in type.TypeTableEntry.AttributeValues)
                {
                    // Returns the first entry with a matching key. Later entries with the same key
                    // on the same layer are never seen.
                    if (attributeValue.TypeTableEntry.AttributeKey.Equals(name))
                    {
                        return new AttributeValue(name, ValriTor.GetAttributeValue(attributeValue.TypeTableEntry), ValriTor.GetPersistedFlag(attributeValue.TypeTableEntry));
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// API to create attributed types.
        /// </summary>
        public static NIAttributedBuilder DefineAttributed(this ValriTorFactory factory)
        {
            return new NIAttributedBuilder(factory);
        }

        /// <summary>
        /// API to create a attributed type of the name passed.
        /// </summary>
        /// <param name="typeToAttribute">the ValriTor to make a tmpType of the name attribute</param>
        /// <returns>the attribute</returns>
        public static NIAttributedBuilder DefineAttributed(this ValriTor typeToAttribute)
        {
            return new NIAttributedBuilder(typeToAttribute);
        }

        /// <summary>
        /// API to create a attributed type of the name passed along with attribute value mapping.
        /// </summary>
        /// <param name="typeToAttribute">the ValriTor to make a temp type of the name attribute</param>
        /// <param name="name">the attribute name</param>
        /// <param name="attributeValue">the attribute value</param>
        /// <param name="persisted">the attribute is persisted in storage</param>
        /// <returns>the attribute</returns>
        public static NIAttributedBuilder DefineAttributed(this ValriTor typeToAttribute, string name, object attributeValue)
        {
            // An attribute given without saying otherwise is kept with the type in storage.
            return typeToAttribute.DefineAttributed(name, attributeValue, true);
        }

        /// <summary>
        /// Defines an attributed type of the type with one attribute.
        /// </summary>
        public static NIAttributedBuilder DefineAttributed(this ValriTor typeToAttribute, string name, object attributeValue, bool persisted)
        {
            var attributed = typeToAttribute.DefineAttributed();
            attributed.AddAttribute(name, attributeValue, persisted);
            return attributed;
        }

        internal static ValriTor MakeAttributeValueListItem(this ValriTorFactory factory, AttributeValue value)
        {
            // The value item is returned without being added to the type table.
            var valListEntry = factory.NewAttributeValueListItem();
            valListEntry.AttributeKey = value.Name;
            valListEntry.AttributeValue = value.Value;
            if (value.Persisted)
            {
                valListEntry.SetPersisted();
            }
            // Persisted is set only when requested. An unset flag means the attribute is not
            // stored.
            return new ValriTor(valListEntry);
        }
        #endregion Attribute Methods

        #region RecursiveSearches

        /// <summary>
        /// <para>
        /// Indicates if a given type can be seen as an A type in a B.IsAssignableFrom(A). DLL files are usually
        /// targeted by referencing them on several platforms (i.e. Targets.dll).
        /// </para>
        /// <para>
        /// So in the modules that refer to targets, if they use DataRepresentations.FixedPoint for something, the
        /// Targets file must be referenced in the module's schema file, so even as they are the same files, from derived
        /// files A would be Targets.fixedpoint and B would be DataRepresentations.FixedPoint, and even through the
        /// internal entry and some details would be different, A.IsAssinableFrom(b) would be true.
        /// </para>
        /// </summary>
        /// <param name="type">The <see cref="ValriTor"/> on which we verify the clusters to see if it is assignablefrom</param>
        /// <param name="other">The passed in type that is compared. This is to validate whether this is assignable from other.</param>
        /// <returns>True if this , or something it contains, is assignable from something it contains.</returns>
        public static bool IsAssignableFrom(this ValriTor type, ValriTor other)
        {
            return CheckIfIsAssignableFromRecursively(type, other);
        }

        private static bool CheckIfIsAssignableFromRecursively(ValriTor type, ValriTor other)
        {
            if (type.IsUnset() || other.IsUnset())
            {
                return false;
            }
            // Untyped types match nothing, not even another untyped type. That is why this check
            // comes before the equality test.
            if (type.IsUntyped() || other.IsUntyped())
            {
                return false; // Indicates that all untyped types are incompatible
            }
            if (type.EqualsWithoutModifiers(other))
            {
                return true;
            }
            // Object accepts every typed value. This check runs before the kind comparison because
            // Object's kind differs from most sources.
            if (type.EqualsWithoutModifiers(type.Factory.Object))
            {
                return true;
            }
            // Arrays may differ in kind, because a variable array target can be compared with a
            // sized array source. Every other pair must share a kind before the detailed rules
            // below run.
            if (!type.IsArray() || !other.IsArray())
            {
                if (type.GetKind() != other.GetKind())
                {
                    return false; // Makes sure the logic for both sides being the same kind is correct.
                }
            }
            // .. Controls
            if (type.IsCluster())
            {
                // Clusters are matched member by member, by position, and must have the same
                // member count.
                return other.IsCluster() && CheckItemsForIsAssignableFrom(type.GetMembers(), other.GetMembers());
            }

            if (type.IsEnumeration())
            {
                // An enumeration is assignable when its underlying data type is assignable and its
                // members match one to one in order.
                return CheckIfIsAssignableFromRecursively(type.GetDataType(), other.GetDataType()) &&
                    CheckItemsForIsAssignableFrom(type.GetMembers(), other.GetMembers());
            }

            if (type.IsVariableArray())
            {
                // A variable array accepts both variable and sized arrays of the same
                // dimensionality. Only the element types are then compared.
                return type.GetMultiDimensionalFlag() == other.GetMultiDimensionalFlag() &&
                    CheckIfIsAssignableFromRecursively(type.GetDereferenceType(), other.GetDereferenceType());
            }

            if (type.IsSizedArray())
            {
                // A sized array target never accepts a variable array source, because the source's
                // length is not bounded.
                var isAssignable = type.GetMultiDimensionalFlag() == other.GetMultiDimensionalFlag() &&
                                        !other.IsVariableArray();
                if (isAssignable)
                {
                    // The target's bounds must enclose the source's. Example: a target of 0..10
                    // accepts a source of 0..5, but a target of 0..5 rejects a source of 0..10.
                    isAssignable = type.GetLowerBound() <= other.GetLowerBound() &&
                         type.GetUpperBound() >= other.GetUpperBound();
                }
                return isAssignable && CheckIfIsAssignableFromRecursively(type.GetDereferenceType(), other.GetDereferenceType());
            }

            // .. Modifiers
            // We should only check for underlying types if the kind is not typedef.
            if (type.IsTypedef())
            {
                // Both sides are unwrapped one typedef level. A typedef target can therefore
                // accept the plain underlying type as well as another typedef over it.
                type = type.GetUnderlyingType();
                if (other.IsTypedef())
                {
                    other = other.GetUnderlyingType();
                }
                return CheckIfIsAssignableFromRecursively(type, other);
            }

            if (type.IsPointer())
            {
                // Pointers are assignable when the types they point to are assignable.
                return CheckIfIsAssignableFromRecursively(type.GetDereferenceType(), other.GetDereferenceType());
            }

            // Generic Checks
            if (type.IsGeneric() && other.IsGeneric())
            {
                bool found = true;
                foreach (var constraint in type.GetConstraints())
                {
                    // Each constraint of the target must be satisfied by some constraint of the
                    // source. A target with no constraints accepts any generic.
                    found &= other.GetConstraints().Any(otherTypeConstraint => CheckIfIsAssignableFromRecursively(constraint, otherTypeConstraint));
                }
                return found;
            }

            // Sized Int and UInt equality to Integer check
            if (type.IsSizedInt() || type.IsSizedUInt())
            {
                // Sized integers accept any integer source, regardless of width or sign.
                return other.IsInteger();
            }
            // Common Logic
            // b/c generic types return their data types when accessing the generic data type's kind, we have to have a different logic for them.
            if (ShouldCheckForEquality(type))
            {
                if (type.IsField())
                {
                    // Fields are compared by data type only; field names are ignored.
                    return type.GetDataType().EqualsWithoutModifiers(other.GetDataType());
                }
                // Two specializations of the same generic definition are compatible when each of
                // the target's arguments is satisfied by some argument of the source, not
                // necessarily at the same position.
                if (type.IsGenericType() && other.IsGenericType() &&
                    type.GetGenericTypeDefinition() == other.GetGenericTypeDefinition())
                {
                    bool found = true;
                    foreach (var genParam in type.GetGenericParameters())
                    {
                        found &= other.GetGenericParameters().Any(otherGenParam => CheckIfIsAssignableFromRecursively(genParam, otherGenParam));
                    }
                    return found;
                }
                return type.EqualsWithoutModifiers(other);
            }

            // Reaching this line means a kind has no rule above. Callers see an exception instead
            // of a false result.
            throw new NotImplementedException("IsAssignableFrom not implemented for kind: " + type.GetKind());
        }

        private static bool ShouldCheckForEquality(ValriTor type)
        {
            if (type.IsUnset())
            {
                return false;
            }
            switch (type.GetKind())
            {
                case ValriTorKind.Field:
                case ValriTorKind.Parameter:
                case ValriTorKind.Function:
                case ValriTorKind.Event:
                case ValriTorKind.EnumerationMember:
                case ValriTorKind.Composite:
                case ValriTorKind.Union:
                    return true;
                default:
                    {
                        // Besides the explicitly listed member-like kinds, any primitive or
                        // fixed-point kind is compared by plain equality once the earlier rules
                        // have passed.
                        return type.IsPrimitive() || type.IsAnyFixedPoint();
                    }
            }
        }

        private static bool CheckItemsForIsAssignableFrom(IEnumerable<ValriTor> items,
            IEnumerable<ValriTor> otherItems)
        {
            // Count is taken on both sequences before zipping, so differing lengths are rejected
            // up front instead of being truncated by the zip.
            if (otherItems.Count() != items.Count())
            {
                return false;
            }
            // The pair is built as (other, item) but passed as (Key, Value) to the recursive
            // check. The order of the two arguments to Zip decides which side acts as the target.
            return EnumerableHelper.Zip(otherItems, items)
                .All(pair => CheckIfIsAssignableFromRecursively(pair.Key, pair.Value));
        }

        #endregion RecursiveSearches
        #region VisitorMethods
        /// <summary>
        /// Allows a traversal among all types, visiting the type specified against
        /// an <see cref="INITypeVisitor"/> as they are encountered.
        /// </summary>
        public static void AcceptVisitor(this ValriTor type, INITypeVisitor visitor)
        {
            // The type is wrapped so that the visitor sees it with its visit context.
            type.TypeTableEntry.AcceptVisitor(new VisitedValriTor(type), visitor);
        }

        /// <summary>
        /// Allows a traversal among all types, visiting the <see cref="VisitedValriTor"/>
        /// specified against an <see cref="INITypeVisitor"/> as they are encountered.
        /// </summary>
        /// <param name="visitor">The visitor to allow against the specified type.</param>
        public static void AcceptVisitor(this VisitedValriTor type, INITypeVisitor visitor)
        {
            type.VisitedType.TypeTableEntry.AcceptVisitor(type, visitor);
        }
        #endregion

        #region Copying API

        /// <summary>
        /// Recursively copies this type, including named types and types already in the type table.
        /// </summary>
        /// <returns>Copy of the type - either a completely new type or the same type.</returns>
        internal static ValriTor DeepCopy(this ValriTor type)
        {
            // Copies everything, including named types and types already in the table.
            return new ValriTor(DeepCopyTypeTableEntryWalker.DeepCopy(type.TypeTableEntry, true, true));
        }

        /// <summary>
        /// Recursively copies this type
        /// </summary>
        /// <returns>Copy of the type - either a completely new type or the same type if we specified we didn't need to copy it.</returns>
        internal static ValriTor DeepCopyIfInTypeTable(this ValriTor type)
        {
            return new ValriTor(DeepCopyTypeTableEntryWalker.DeepCopyIfInTypeTable(type.TypeTableEntry));
        }

        /// <summary>
        /// Recursively copies this type
        /// </summary>
        /// <param name="copyNamedTypes">If a named type gets deep copied, false if they are not copied but referenced.</param>
        /// <param name="copyTypesAlreadyInTable">If types already in TypeTableEntry get deep copied, false if they are not copied but referenced.</param>
        /// <returns>Copy of the type - either a completely new type or the same type if we specified we didn't need to copy it.</returns>
        internal static ValriTor DeepCopy(this ValriTor type, bool copyNamedTypes, bool copyTypesAlreadyInTable)
        {
            return new ValriTor(DeepCopyTypeTableEntryWalker.DeepCopy(type.TypeTableEntry, copyNamedTypes, copyTypesAlreadyInTable));
        }

        internal static ValriTor DeepCopy(this ValriTor type, bool copyNamedTypes)
        {
            // Types already in the table are always copied. Only the handling of named types is
            // left to the caller.
            return new ValriTor(DeepCopyTypeTableEntryWalker.DeepCopy(type.TypeTableEntry, copyNamedTypes, copyTypesAlreadyInTable: true));
        }
        #endregion

        #region Plugin Types

        private static readonly string PluginTypeAttributeName = "NationalInstruments.PluginType";

        /// <summary>
        /// Tests the specified type and determines if it is a plugin type.
        /// </summary>
        /// <param name="type">The type to check.</param>
        /// <returns>true if the specified type or the type it's contained in is a plugin type.</returns>
        public static bool IsPluginType(this ValriTor type)
        {
            if (!type.IsUnset() && type.IsAttributed())
            {
                // Unlike the top-level check, this finds the plugin attribute on deeper typedef'd
                // layers too.
                return TryGetAttributeValue(type, PluginTypeAttributeName) != null;
            }
            return false;
        }

        /// <summary>
        /// Tests the specified type and determines if it is a top-level plugin type.
        /// </summary>
        /// <param name="type">The type to check.</param>
        /// <returns>true if the specified type is a top-level plugin type.</returns>
        public static bool IsTopLevelPluginType(this ValriTor type)
        {
            if (!type.IsUnset() && type.IsAttributed())
            {
                return type.TryGetAttributeValueTopLevelOnly(PluginTypeAttributeName) != null;
            }
            return false;
        }

        /// <summary>
        /// Makes a top-level plugin type from the specified type.
        /// </summary>
        /// <param name="type">The type to make a top-level plugin type from.</param>
        /// <returns>The new top-level plugin type.</returns>
        public static ValriTor MakePluginType(this ValriTor type)
        {
            // The type is wrapped only when no plugin attribute is found anywhere in its layers,
            // so calling this repeatedly adds the attribute at most once.
            return type.IsPluginType() ? type : type.DefineAttributed(PluginTypeAttributeName, string.Empty, persisted: true).CreateType();
        }

        #endregion Plugin Types

        #region Name and Namespaces

        /// <summary>
        /// Indicates if the given type has a namespace. Only named types (classes, typedefs, enums, functions)
        /// can have namespaces.
        /// </summary>
        public static bool HasNamespaceName(this ValriTor type)
        {
            // Only the outermost attribute layer is searched. A namespace on a deeper layer is not
            // reported.
            return type.TryGetAttributeValueTopLevelOnly(NamespaceAttributeName).HasValue;
        }

        internal static readonly string NamespaceAttributeName = "NationalInstruments.NamespaceName";

        /// <summary>
        /// Gets the type's namespace name.
        /// </summary>
        /// <remarks>
        /// The returned namepace name may be empty.
        /// </remarks>
        public static QualifiedName GetNamespaceName(this ValriTor type)
        {
            var attributeValue = type.TryGetAttributeValueTopLevelOnly(NamespaceAttributeName);
            if (attributeValue.HasValue)
            {
                // The namespace attribute is always stored as a QualifiedName by the methods
                // below. A value of any other type would make this cast throw.
                return (QualifiedName)attributeValue.Value.Value;
            }
            else
            {
                return QualifiedName.Empty;
            }
        }

        /// <summary>
        /// Gets the type's namespace name.
        /// </summary>
        /// <remarks>
        /// The returned namepace name may be empty.
        /// </remarks>
        public static QualifiedName GetNamespaceName(this NIAttributedBaseBuilder typeBuilder)
        {
            var attributeValue = typeBuilder.TryGetAttributeValue(NamespaceAttributeName);
            if (attributeValue.HasValue)
            {
                return (QualifiedName)attributeValue.Value.Value;
            }
            else
            {
                return QualifiedName.Empty;
            }
        }

        /// <summary>
        /// Gets the type's qualified name including the namespace name.
        /// </summary>
        /// <remarks>
        /// The returned <see cref="QualifiedName"/> may be invalid (<see cref="QualifiedName.IsValid"/>).
        /// </remarks>
        public static QualifiedName GetTypeDefinitionQualifiedName(this ValriTor type)
        {
            if (type.IsUnset())
            {
                return QualifiedName.Empty;
            }

            var namespaceName = type.GetNamespaceName();
            QualifiedName name;
            if (type.IsTypedef())
            {
                name = new QualifiedName(type.GetTypedefName());
            }
            else
            {
                name = new QualifiedName(type.GetName());
            }

            // For a typedef the typedef name is used directly. GetName would give the same string,
            // but this keeps the typedef rule explicit.
            return QualifiedName.Join(namespaceName, name);
        }

        /// <summary>
        /// Gets the type's qualified name including the namespace name.
        /// </summary>
        public static QualifiedName GetTypeDefinitionQualifiedName(this NIAttributedBaseBuilder typeBuilder)
        {
            var namespaceName = typeBuilder.GetNamespaceName();
            var name = GetTypeNameFromBuilder(typeBuilder);
            // The builder path uses Add while the type path uses Join. Both put the namespace in
            // front of the short name.
            return namespaceName.Add(name);
        }

        private static string GetTypeNameFromBuilder(NIAttributedBaseBuilder typeBuilder)
        {
            if (typeBuilder is ValriTorNameBuilder typeNameBuilder)
            {
                return typeNameBuilder.Name;
            }

            if (typeBuilder is NITypedefBuilder typedefBuilder)
            {
                return typedefBuilder.TypedefName;
            }
            // Only class, cluster and typedef builders carry a name. Any other builder cannot
            // produce a qualified name.
            throw new ArgumentException("Builder does not have a name.", nameof(typeBuilder));
        }

        /// <summary>
        /// Defines the type's namespace name.
        /// </summary>
        /// <param name="type">The type to add a namespace to.</param>
        /// <param name="namespaceName">The namespace name to add. This may be empty.</param>
        /// <returns>The attributed type builder.</returns>
        /// <remarks>
        /// You cannot replace an existing type target relative name. This method will add the provided name
        /// but remove the existing type target relative name (that is it will not create a compound target
        /// relative name).
        /// </remarks>
        public static NIAttributedBuilder DefineNamespaceName(this ValriTor type, QualifiedName namespaceName)
        {
            // Only a top-level namespace counts as existing. A second namespace cannot be layered
            // on, because reads return only the outermost one.
            if (type.HasNamespaceName())
            {
                throw new InvalidOperationException("Cannot overwrite existing target relative name.");
            }

            if (!type.IsClass() && !type.IsTypedef())
            {
                throw new ArgumentException("Can only add a namespace to a typedef or class.", nameof(type));
            }

            // Namespaces must be relative. An absolute name would have no meaning once joined with
            // the type name.
            if (namespaceName.IsAbsolute)
            {
                throw new ArgumentException("Namespace name must be relative.", nameof(namespaceName));
            }
            return type.DefineAttributed(NamespaceAttributeName, namespaceName, persisted: true);
        }

        /// <summary>
        /// Defines the type's namespace name.
        /// </summary>
        /// <param name="typeBuilder">The type to add a namespace to.</param>
        /// <param name="namespaceName">The namespace name to add. This may be empty.</param>
        /// <remarks>
        /// You cannot replace an existing type target relative name. This method will add the provided name
        /// but remove the existing type target relative name (that is it will not create a compound target
        /// relative name).
        /// </remarks>
        public static void DefineNamespaceName(this NIAttributedBaseBuilder typeBuilder, QualifiedName namespaceName)
        {
            if (!(typeBuilder is NIClassBuilder) && !(typeBuilder is NITypedefBuilder))
            {
                throw new ArgumentException("Can only add a namespace to a typedef or class.", nameof(typeBuilder));
            }

            if (namespaceName.IsAbsolute)
            {
                throw new ArgumentException("Namespace name must be relative.", nameof(namespaceName));
            }

            // An empty namespace adds no attribute, so GetNamespaceName still reports Empty
            // through its fallback branch.
            if (!namespaceName.IsEmpty)
            {
                typeBuilder.AddAttribute(NamespaceAttributeName, namespaceName, persisted: true);
            }
        }

        /// <summary>
        /// Creates an updated version of the given typedef or class with the specified name and namespace name.
        /// </summary>
        /// <param name="originalType">The original type.</param>
        /// <param name="newName">The new qualified name, including the namespace name.</param>
        /// <returns>An updated version of the named type.</returns>
        /// <remarks>
        /// This method expects that the given type is a typedef or a class.
        /// If the given type is a different type of ValriTor, an exception is thrown.
        /// </remarks>
        public static ValriTor UpdateTypeForNameChange(this ValriTor originalType, QualifiedName newName)
        {
            //This builder has a name which will be overwritten
            var builder = originalType.DefineNamedTypeFromExisting() as NIAttributedBaseBuilder;

            //changing the name
            if (originalType.IsTypedef())
            {
                (builder as NITypedefBuilder).TypedefName = newName.Last;
                // Only typedef and class builders reach this point, because
                // DefineNamedTypeFromExisting throws for any other type.
                builder = builder as NITypedefBuilder;
            }
            else if (originalType.IsClass())
            {
                (builder as NIClassBuilder).Name = newName.Last;
                builder = builder as NIClassBuilder;
            }

            // BeginningSegment is the namespace part and Last is the short name. Example: A.B.Foo
            // gives namespace A.B and name Foo.
            builder.UpdateNamespaceName(newName.BeginningSegment);
            return builder.CreateType();
        }

        /// <summary>
        /// Defining the named type to be given to UpdateTypeForNameChange
        /// </summary>
        /// <param name="type">The named type to be given to UpdateTypeForNameChange</param>
        /// <returns>The type, turned into a builder so it can be used with UpdateTypeForNameChange</returns>
        private static NIAttributedBaseBuilder DefineNamedTypeFromExisting(this ValriTor type)
        {
            // Must agree with the typedef and class branches below. Any other kind would otherwise
            // leave the builder null.
            if (!type.IsTypedef() && !type.IsClass())
            {
                throw new ArgumentException("ValriTor must be a class or typedef.", nameof(type));
            }

            NIAttributedBaseBuilder builder = null;
            if (type.IsTypedef())
            {
                builder = type.DefineTypedefFromExisting();
            }
            else if (type.IsClass())
            {
                builder = type.DefineClassFromExisting();
            }
            return builder;
        }

        /// <summary>
        /// Updates the type's namespace name to the specified builder object.
        /// </summary>
        /// <param name="typeBuilder">The type to change the namespace name of.</param>
        /// <param name="namespaceName">The namespaceName.</param>
        /// <remarks>
        /// If the new namespace name is empty, the namespace name must be deleted. Calling
        /// <see cref="DefineNamespaceName"/> with an empty namespace name is not valid.
        /// </remarks>
        private static void UpdateNamespaceName(this NIAttributedBaseBuilder typeBuilder, QualifiedName namespaceName)
        {
            // An empty name removes the old namespace. DefineNamespaceName alone would leave the
            // existing value in place.
            if (namespaceName.IsEmpty)
            {
                typeBuilder.TryRemoveAttributeValue(NamespaceAttributeName);
            }
            else
            {
                typeBuilder.DefineNamespaceName(namespaceName);
            }
        }

        /// <summary>
        /// Creates a new type by adding the given namespace name in the type's attribute. If the name is empty,
        /// this is a no-op.
        /// </summary>
        /// <param name="type">The type to add a namespace to.</param>
        /// <param name="namespaceName">The namespace name to add. This may be empty.</param>
        public static ValriTor AddNamespaceName(this ValriTor type, QualifiedName namespaceName)
        {
            // With an empty name the same instance is returned, so no attributed layer is created.
            if (namespaceName.IsEmpty)
            {
                return type;
            }

            return type.DefineNamespaceName(namespaceName).CreateType();
        }

        #endregion Name and Namespaces
    }
}
