#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.DataTypes
{
    /// <summary> Provides common type walking operations and can be overridden to implement custom behaviors. </summary>
    public abstract class KindBasedDualValriTorWalker : INITypeVisitor
    {
        /// <summary>
        /// Holds the partner of the type currently being visited. It is swapped in and out around
        /// each AcceptVisitor call, so one instance cannot safely run two walks at once.
        /// </summary>
        private VisitedValriTor _currentOtherType;

        /// <summary> Visits an unknown type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitUnknown(VisitedValriTor type)
        {
            // Leaf kinds such as this one only get the kind check. Their default dual handlers are
            // empty, so nothing further is compared unless a subclass overrides them.
            DispatchToVisitDual(type, VisitDualUnknown);
        }

        /// <summary> Visits an unknown type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualUnknown(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits an incorrect type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitIncorrect(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualIncorrect);
        }

        /// <summary> Visits an incorrect type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualIncorrect(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits a bool type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitBoolean(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualBoolean);
        }

        /// <summary> Visits a bool type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualBoolean(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits a UnicodeChar type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitUnicodeChar(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualUnicodeChar);
        }

        /// <summary> Visits a UnicodeChar type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualUnicodeChar(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits a Bit type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitBit(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualBit);
        }

        /// <summary> Visits a Bit type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualBit(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits an Int8 type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitInt8(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualInt8);
        }

        /// <summary> Visits an Int8 type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualInt8(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits an Int16 type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitInt16(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualInt16);
        }

        /// <summary> Visits an Int16 type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualInt16(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits an Int32 type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitInt32(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualInt32);
        }

        /// <summary> Visits an Int32 type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualInt32(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits an Int64 type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitInt64(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualInt64);
        }

        /// <summary> Visits an Int64 type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualInt64(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits a UInt8 type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitUInt8(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualUInt8);
        }

        /// <summary> Visits a UInt8 type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualUInt8(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits a UInt16 type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitUInt16(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualUInt16);
        }

        /// <summary> Visits a UInt16 type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualUInt16(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits a UInt32 type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitUInt32(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualUInt32);
        }

        /// <summary> Visits a UInt32 type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualUInt32(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits a UInt64 type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitUInt64(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualUInt64);
        }

        /// <summary> Visits a UInt64 type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualUInt64(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits a Single type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitSingle(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualSingle);
        }

        /// <summary> Visits a Single type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualSingle(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits a Double type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitDouble(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualDouble);
        }

        /// <summary> Visits a Double type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualDouble(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits an Extended type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitExtended(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualExtended);
        }

        /// <summary> Visits an Extended type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualExtended(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits a Complex Single type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitComplexSingle(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualComplexSingle);
        }

        /// <summary> Visits a Complex Single type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualComplexSingle(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits a Complex Double type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitComplexDouble(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualComplexDouble);
        }

        /// <summary> Visits a Complex Double type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualComplexDouble(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits a Complex Extended type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitComplexExtended(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualComplexExtended);
        }

        /// <summary> Visits a Complex Extended type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualComplexExtended(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits a Void type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitVoid(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualVoid);
        }

        /// <summary> Visits a Void type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualVoid(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits a string type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitString(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualString);
        }

        /// <summary> Visits a string type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualString(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits a Pointer type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitPointer(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualPointer);
        }

        /// <summary> Visits a Pointer type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualPointer(VisitedValriTor type1, VisitedValriTor type2)
        {
            // The pointed-to types are compared through the same property hook as arrays use, so
            // an override of VisitDualDereferenceTypeProperty affects pointers and both array
            // kinds.
            VisitDualDereferenceTypeProperty(new VisitedValriTor(type1.VisitedType.GetDereferenceType()), new VisitedValriTor(type2.VisitedType.GetDereferenceType()));
        }

        /// <summary> Visits a Variable Array type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitVariableArray(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualVariableArray);
        }

        /// <summary> Visits a Variable Array type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualVariableArray(VisitedValriTor type1, VisitedValriTor type2)
        {
            // Only the element types are walked. Anything else that differs between two variable
            // arrays is left to an override of this method.
            VisitDualDereferenceTypeProperty(new VisitedValriTor(type1.VisitedType.GetDereferenceType()), new VisitedValriTor(type2.VisitedType.GetDereferenceType()));
        }

        /// <summary> Visits a Sized Array type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitSizedArray(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualSizedArray);
        }

        /// <summary> Visits a Sized Array type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualSizedArray(VisitedValriTor type1, VisitedValriTor type2)
        {
            // Only the element types are walked. Any difference in size is not checked by the base
            // walk.
            VisitDualDereferenceTypeProperty(new VisitedValriTor(type1.VisitedType.GetDereferenceType()), new VisitedValriTor(type2.VisitedType.GetDereferenceType()));
        }

        /// <summary> Visits an Enumeration type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitEnumeration(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualEnumeration);
        }

        /// <summary> Visits an Enumeration type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualEnumeration(VisitedValriTor type1, VisitedValriTor type2)
        {
            // Members are compared first and the underlying data type second. With a members count
            // mismatch, the data type is still visited because the mismatch hook does not stop the
            // walk.
            VisitDualMembersProperty(type1.VisitedType.GetMembers(), type2.VisitedType.GetMembers());
            VisitDualDataTypeProperty(new VisitedValriTor(type1.VisitedType.GetDataType()), new VisitedValriTor(type2.VisitedType.GetDataType()));
        }

        /// <summary> Visits a Field type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitField(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualField);
        }

        /// <summary> Visits a Field type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualField(VisitedValriTor type1, VisitedValriTor type2)
        {
            VisitDualDataTypeProperty(new VisitedValriTor(type1.VisitedType.GetDataType()), new VisitedValriTor(type2.VisitedType.GetDataType()));
        }

        /// <summary> Visits a EnumProperty type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitProperty(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualProperty);
        }

        /// <summary> Visits a EnumProperty type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualProperty(VisitedValriTor type1, VisitedValriTor type2)
        {
            VisitDualDataTypeProperty(new VisitedValriTor(type1.VisitedType.GetDataType()), new VisitedValriTor(type2.VisitedType.GetDataType()));
        }

        /// <summary> Visits a Parameter type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitParameter(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualParameter);
        }

        /// <summary> Visits a Parameter type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualParameter(VisitedValriTor type1, VisitedValriTor type2)
        {
            VisitDualDataTypeProperty(new VisitedValriTor(type1.VisitedType.GetDataType()), new VisitedValriTor(type2.VisitedType.GetDataType()));
        }

        /// <summary> Visits a Function type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitFunction(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualFunction);
        }

        /// <summary> Visits a Function type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualFunction(VisitedValriTor type1, VisitedValriTor type2)
        {
            // Returning before any nested walk stops infinite recursion through self-referencing
            // type graphs. The default hook returns false, so a recursive graph overflows the
            // stack unless a subclass overrides IsRecursiveTypeDual.
            if (IsRecursiveTypeDual(type1.VisitedType, type2.VisitedType))
            {
                return;
            }

            // The order of calls is return type, declaring type, generic definition, parameters,
            // then generic parameters. Overrides that collect results see them in this order.
            VisitDualReturnTypeProperty(new VisitedValriTor(type1.VisitedType.GetReturnType()), new VisitedValriTor(type2.VisitedType.GetReturnType()));
            // The declaring type can lead back to a composite that contains this function. Only
            // IsRecursiveTypeDual at each level keeps that cycle from recursing without end.
            VisitDualDeclaringTypeProperty(new VisitedValriTor(type1.VisitedType.GetDeclaringType()), new VisitedValriTor(type2.VisitedType.GetDeclaringType()));
            VisitDualGenericTypeDefinitionProperty(new VisitedValriTor(type1.VisitedType.GetGenericTypeDefinition()), new VisitedValriTor(type2.VisitedType.GetGenericTypeDefinition()));
            VisitDualParametersProperty(type1.VisitedType.GetParameters(), type2.VisitedType.GetParameters());
            VisitDualGenericParametersProperty(type1.VisitedType.GetGenericParameters(), type2.VisitedType.GetGenericParameters());
        }

        /// <summary> Visits an Event type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitEvent(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualEvent);
        }

        /// <summary> Visits an Event type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualEvent(VisitedValriTor type1, VisitedValriTor type2)
        {
            // This is the same recursion guard as for functions. An event skips the return and
            // declaring type walks and compares only its generic definition and its parameters.
            if (IsRecursiveTypeDual(type1.VisitedType, type2.VisitedType))
            {
                return;
            }

            VisitDualGenericTypeDefinitionProperty(new VisitedValriTor(type1.VisitedType.GetGenericTypeDefinition()), new VisitedValriTor(type2.VisitedType.GetGenericTypeDefinition()));
            VisitDualParametersProperty(type1.VisitedType.GetParameters(), type2.VisitedType.GetParameters());
            VisitDualGenericParametersProperty(type1.VisitedType.GetGenericParameters(), type2.VisitedType.GetGenericParameters());
        }

        /// <summary> Visits an EnumerationMember type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitEnumerationMember(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualEnumerationMember);
        }

        /// <summary> Visits an EnumerationMember type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualEnumerationMember(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits a Composite type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitComposite(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualComposite);
        }

        /// <summary> Visits a Composite type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualComposite(VisitedValriTor type1, VisitedValriTor type2)
        {
            // A composite's members can point back to the composite itself, directly or through
            // functions and events. Without an override of IsRecursiveTypeDual that returns true,
            // such a graph recurses until the stack overflows.
            if (IsRecursiveTypeDual(type1.VisitedType, type2.VisitedType))
            {
                return;
            }

            VisitDualGenericTypeDefinitionProperty(new VisitedValriTor(type1.VisitedType.GetGenericTypeDefinition()), new VisitedValriTor(type2.VisitedType.GetGenericTypeDefinition()));
            VisitDualGenericParametersProperty(type1.VisitedType.GetGenericParameters(), type2.VisitedType.GetGenericParameters());
            // The base type is walked after the generic information and before interfaces and
            // members. A missing base on either side is skipped by the unset check in Dispatch.
            VisitDualBaseTypeProperty(new VisitedValriTor(type1.VisitedType.GetBaseType()), new VisitedValriTor(type2.VisitedType.GetBaseType()));
            VisitDualInterfacesProperty(type1.VisitedType.GetInterfaces(), type2.VisitedType.GetInterfaces());
            // Members are compared in order by position; see VisitDualPropertyItems for what
            // happens when the counts differ.
            VisitDualMembersProperty(type1.VisitedType.GetMembers(), type2.VisitedType.GetMembers());
        }

        /// <summary> Visits a Union type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitUnion(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualUnion);
        }

        /// <summary> Visits a Union type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualUnion(VisitedValriTor type1, VisitedValriTor type2)
        {
            // A union can contain a composite that leads back to the union. This check is the only
            // stop for that cycle.
            if (IsRecursiveTypeDual(type1.VisitedType, type2.VisitedType))
            {
                return;
            }

            VisitDualMembersProperty(type1.VisitedType.GetMembers(), type2.VisitedType.GetMembers());
        }

        /// <summary> Visits an Signed fixed point type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitSignedFixedPoint(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualSignedFixedPoint);
        }

        /// <summary> Visits an Signed fixed point type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualSignedFixedPoint(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits an Signed complex fixed point type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitSignedComplexFixedPoint(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualSignedComplexFixedPoint);
        }

        /// <summary> Visits an Signed complex fixed point type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualSignedComplexFixedPoint(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits an Big fixed point type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitBigFixedPoint(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualBigFixedPoint);
        }

        /// <summary> Visits an Big fixed point type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualBigFixedPoint(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits an Big complex fixed point type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitBigComplexFixedPoint(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualBigComplexFixedPoint);
        }

        /// <summary> Visits an Big complex fixed point type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualBigComplexFixedPoint(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits an Unsigned fixed point type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitUnsignedFixedPoint(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualUnsignedFixedPoint);
        }

        /// <summary> Visits an Unsigned fixed point type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualUnsignedFixedPoint(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits an Unsigned complex fixed point type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitUnsignedComplexFixedPoint(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualUnsignedComplexFixedPoint);
        }

        /// <summary> Visits an Unsigned complex fixed point type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualUnsignedComplexFixedPoint(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits an SizedInt type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitSizedInt(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualSizedInt);
        }

        /// <summary> Visits an SizedInt type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualSizedInt(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits an BigInt type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitBigInt(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualBigInt);
        }

        /// <summary> Visits an BigInt type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualBigInt(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits an SizedUInt type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitSizedUInt(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualSizedUInt);
        }

        /// <summary> Visits an SizedUInt type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualSizedUInt(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Visits a Generic type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitGeneric(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualGeneric);
        }

        /// <summary> Visits a Generic type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualGeneric(VisitedValriTor type1, VisitedValriTor type2)
        {
            // Constraints are compared by position, and a different number of constraints goes to
            // the count-mismatch hook.
            VisitDualConstraintsProperty(type1.VisitedType.GetConstraints(), type2.VisitedType.GetConstraints());
        }

        /// <summary> Visits a Typedef type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitTypedef(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualTypedef);
        }

        /// <summary> Visits a Typedef type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualTypedef(VisitedValriTor type1, VisitedValriTor type2)
        {
            // The typedef and its underlying type are both visited: the typedef kinds are matched
            // first, then the underlying types are dispatched as a new pair.
            VisitDualUnderlyingTypeProperty(new VisitedValriTor(type1.VisitedType.GetUnderlyingType()), new VisitedValriTor(type2.VisitedType.GetUnderlyingType()));
        }

        /// <inheritdoc />
        public virtual void VisitDualAttributedTypeProperty(VisitedValriTor type1, VisitedValriTor type2)
        {
            Dispatch(type1, type2);
        }

        /// <inheritdoc />
        public virtual void VisitDualBaseTypeProperty(VisitedValriTor type1, VisitedValriTor type2)
        {
            Dispatch(type1, type2);
        }

        /// <inheritdoc />
        public virtual void VisitDualConstraintsProperty(IReadOnlyCollection<ValriTor> type1, IReadOnlyCollection<ValriTor> type2)
        {
            VisitDualPropertyItems(type1, type2);
        }

        /// <inheritdoc />
        public virtual void VisitDualDataTypeProperty(VisitedValriTor type1, VisitedValriTor type2)
        {
            Dispatch(type1, type2);
        }

        /// <inheritdoc />
        public virtual void VisitDualDeclaringTypeProperty(VisitedValriTor type1, VisitedValriTor type2)
        {
            Dispatch(type1, type2);
        }

        /// <inheritdoc />
        public virtual void VisitDualDereferenceTypeProperty(VisitedValriTor type1, VisitedValriTor type2)
        {
            Dispatch(type1, type2);
        }

        /// <inheritdoc />
        public virtual void VisitDualGenericParametersProperty(IReadOnlyCollection<ValriTor> type1, IReadOnlyCollection<ValriTor> type2)
        {
            VisitDualPropertyItems(type1, type2);
        }

        /// <inheritdoc />
        public virtual void VisitDualGenericTypeDefinitionProperty(VisitedValriTor type1, VisitedValriTor type2)
        {
            Dispatch(type1, type2);
        }

        /// <inheritdoc />
        public virtual void VisitDualInterfacesProperty(IReadOnlyCollection<ValriTor> type1, IReadOnlyCollection<ValriTor> type2)
        {
            VisitDualPropertyItems(type1, type2);
        }

        /// <inheritdoc />
        public virtual void VisitDualMembersProperty(IReadOnlyCollection<ValriTor> type1, IReadOnlyCollection<ValriTor> type2)
        {
            VisitDualPropertyItems(type1, type2);
        }

        /// <inheritdoc />
        public virtual void VisitDualParametersProperty(IReadOnlyCollection<ValriTor> type1, IReadOnlyCollection<ValriTor> type2)
        {
            VisitDualPropertyItems(type1, type2);
        }

        /// <inheritdoc />
        public virtual void VisitDualReturnTypeProperty(VisitedValriTor type1, VisitedValriTor type2)
        {
            Dispatch(type1, type2);
        }

        /// <inheritdoc />
        public virtual void VisitDualUnderlyingTypeProperty(VisitedValriTor type1, VisitedValriTor type2)
        {
            Dispatch(type1, type2);
        }

        protected virtual void BeginWalk(ValriTor type1, ValriTor type2)
        {
            // This is the entry point for a walk. It wraps both roots with no attribute context
            // and starts with no saved partner to restore.
            Dispatch(new VisitedValriTor(type1), new VisitedValriTor(type2));
        }

        /// <summary> Processes an ValriTor visitor by calling the correct methods for the provided type object. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        protected virtual void Dispatch(VisitedValriTor type1, VisitedValriTor type2)
        {
            // If either side is unset, the pair is dropped silently: no kind check, no mismatch
            // report, no handler call. So a member that exists on only one side, such as a missing
            // base type or return type, produces no callback here.
            if (type1.VisitedType.IsUnset() || type2.VisitedType.IsUnset())
            {
                return;
            }

            // Save and restore the partner rather than overwrite it, because AcceptVisitor
            // re-enters Dispatch for nested parts. Without the restore, a Composite whose first
            // member is itself a Composite would hand the inner member's partner to every later
            // sibling, pairing the wrong types from then on.
            var tempOtherType = _currentOtherType;
            _currentOtherType = type2;
            // The first type drives the walk. Its kind picks which INITypeVisitor method runs. The
            // second type only travels along in _currentOtherType and is read back by
            // DispatchToVisitDual.
            type1.AcceptVisitor(this);
            // This restore is skipped if a handler throws, so an instance whose walk failed keeps
            // a stale partner. Use a fresh walker after an exception.
            _currentOtherType = tempOtherType;
        }

        /// <summary> Gets the other type.</summary>
        private VisitedValriTor GetOtherType()
        {
            return _currentOtherType;
        }

        /// <summary> Visits an Attributed type. </summary>
        /// <param name="type">The type.</param>
        void INITypeVisitor.VisitAttributed(VisitedValriTor type)
        {
            DispatchToVisitDual(type, VisitDualAttributed);
        }

        /// <summary> Visits an Attributed type. </summary>
        /// <param name="type1">The type 1.</param>
        /// <param name="type2">The type 2.</param>
        public virtual void VisitDualAttributed(VisitedValriTor type1, VisitedValriTor type2)
        {
            // The attribute context is passed along so the wrapped inner type keeps the attributes
            // collected on the way down.
            VisitDualAttributedTypeProperty(new VisitedValriTor(type1.VisitedType.GetAttributedType(), type1.TypeWithAttributes), new VisitedValriTor(type2.VisitedType.GetAttributedType(), type2.TypeWithAttributes));
            // The default for attribute values does nothing, so differing attribute values are not
            // reported unless a subclass overrides that hook.
            VisitDualAttributeValuesProperty(type1.VisitedType.GetAttributeValues(), type2.VisitedType.GetAttributeValues());
        }

        /// <inheritdoc/>
        public virtual void VisitDualAttributeValuesProperty(IEnumerable<AttributeValue> attributeValues1, IEnumerable<AttributeValue> attributeValues2)
        {
        }

        /// <summary> The default implementation for this does nothing. Called by VisitDualPropertyItems if the property collections types have different counts. </summary>
        /// <param name="typeList1">Type list 1.</param>
        /// <param name="typeList2">Type list 2.</param>
        public virtual void VisitDualPropertyItemsCountMismatch(IReadOnlyCollection<ValriTor> typeList1, IReadOnlyCollection<ValriTor> typeList2)
        {
        }

        /// <summary> Visits each type in one collection to the corresponding type in the other collection. </summary>
        /// <param name="typeListA">Type list A.</param>
        /// <param name="typeListB">Type list B.</param>
        public virtual void VisitDualPropertyItems(IReadOnlyCollection<ValriTor> typeListA, IReadOnlyCollection<ValriTor> typeListB)
        {
            // A null list is treated as empty. A null on one side against three items on the other
            // therefore counts as 0 vs 3 and is reported as a count mismatch, not as an exception.
            var actualTypeListA = typeListA ?? ValriTor.EmptyTypeList;
            var actualTypeListB = typeListB ?? ValriTor.EmptyTypeList;

            // Lists are only paired by position when their lengths are equal. With unequal
            // lengths, none of the items are visited, not even the shared leading ones, and only
            // the count-mismatch hook is called. Two empty or null lists count as equal (0 == 0)
            // and visit nothing.
            if (actualTypeListA.Count() != actualTypeListB.Count())
            {
                VisitDualPropertyItemsCountMismatch(actualTypeListA, actualTypeListB);
                return;
            }

            // Items are paired by position, not by name. Reordering members on one side pairs
            // unrelated members, which then shows up as kind mismatches or differences found by
            // handlers.
            var zippedTypeLists = EnumerableHelper.Zip(actualTypeListA, actualTypeListB);
            foreach (var zippedTypesPair in zippedTypeLists)
            {
                // This is checked before each pair is dispatched. Returning false on the third
                // pair visits only the first two and stops; the remaining pairs are skipped with
                // no further callback.
                if (!ShouldContinueIteratingOverPropertyItems(zippedTypesPair.Key, zippedTypesPair.Value))
                {
                    break;
                }

                // Each item is wrapped fresh, without the TypeWithAttributes context that
                // VisitDualAttributed passes on.
                Dispatch(new VisitedValriTor(zippedTypesPair.Key), new VisitedValriTor(zippedTypesPair.Value));
            }
        }

        /// <inheritdoc />
        public virtual void VisitDualKindMismatch(VisitedValriTor type1, VisitedValriTor type2)
        {
        }

        /// <summary> Returns true if the VisitDualWalker should continue through collections of type properties.</summary>
        /// <remarks> Returns true by default. If you want to stop iterating, please override and return false.</remarks>
        /// <param name="type1">Type List 1.</param>
        /// <param name="type2">Type List 2.</param>
        protected virtual bool ShouldContinueIteratingOverPropertyItems(ValriTor type1, ValriTor type2)
        {
            return true;
        }

        /// <summary>
        /// This is shared by every explicit INITypeVisitor method. It pairs the visited type with
        /// the stored partner, checks their kinds, then calls the typed dual handler.
        /// </summary>
        private void DispatchToVisitDual(VisitedValriTor type, Action<VisitedValriTor, VisitedValriTor> visitDualMethod)
        {
            // This is the partner stored by the innermost Dispatch still running. Calling an
            // INITypeVisitor method directly, outside Dispatch, reads whatever value is left over,
            // which may be the default, and the kind lookups below then run on it.
            var type2 = GetOtherType();
            // For a modifier, the modifier kind is compared instead of the plain kind, so two
            // modified types must carry the same modifier to be handed to the typed handler.
            var kind1 = type.VisitedType.IsModifier() ? type.VisitedType.GetModifierKind() : type.VisitedType.GetKind();
            var kind2 = type2.VisitedType.IsModifier() ? type2.VisitedType.GetModifierKind() : type2.VisitedType.GetKind();

            // Any kind difference goes only to VisitDualKindMismatch. The typed handler and every
            // nested walk below it are skipped, so children of mismatched parents are never
            // compared.
            if (kind1 != kind2)
            {
                VisitDualKindMismatch(type, type2);
                return;
            }

            // Reaching this line means both sides have the same kind, so a handler may read
            // kind-specific parts of type2 the same way it reads type1.
            visitDualMethod(type, type2);
        }

        /// <summary> Returns true if the type graph contains the same type as definition type in the worklist.
        /// This can happen if a class type has an enumeration type item, or a union type has a contained cluster type. </summary>
        /// <remarks>False by default. If the implementer may enter such recursive loops, override this method.</remarks>
        /// <param name="type1">Type 1.</param>
        /// <param name="type2">Type 2.</param>
        protected virtual bool IsRecursiveTypeDual(ValriTor type1, ValriTor type2)
        {
            return false;
        }
    }
}
