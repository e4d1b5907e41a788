using System.Collections.Generic;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Base visitor that walks all inner types of the type being visited.
    /// </summary>
    public abstract class BaseValriTorWalker : INITypeVisitor
    {
        #region INITypeVisitor Members

        /// <summary>
        /// Visits unknown types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitUnknown(VisitedValriTor type)
        {
            // Kinds with no inner types all end up in VisitKindWithNoTypeProperties. That gives a
            // subclass one place to handle every leaf kind, unless it overrides the specific visit
            // step.
            VisitKindWithNoTypeProperties(type);
        }

        /// <summary>
        /// Visits incorrect types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitIncorrect(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }
       
        /// <summary>
        /// Visits boolean types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitBoolean(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }
        
        /// <summary>
        /// Visits unicode character types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitUnicodeChar(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }
        
        /// <summary>
        /// Visits bit-array types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitBit(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }
        
        /// <summary>
        /// Visits 8-bit integer types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitInt8(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }
        
        /// <summary>
        /// Visits 16-bit integer types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitInt16(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }
        
        /// <summary>
        /// Visits 32-bit integer types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitInt32(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }
        
        /// <summary>
        /// Visits 64-bit integer types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitInt64(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }
        
        /// <summary>
        /// Visits 8-bit unsigned integer types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitUInt8(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }
        
        /// <summary>
        /// Visits 16-bit unsigned integer types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitUInt16(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }
        
        /// <summary>
        /// Visits 32-bit unsigned integer types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitUInt32(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }
        
        /// <summary>
        /// Visits 64-bit unsigned integer types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitUInt64(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }
        
        /// <summary>
        /// Visits single precision floating point types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitSingle(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }
        
        /// <summary>
        /// Visits double precision floating point types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitDouble(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }

        /// <summary>
        /// Visits extended precision floating point types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitExtended(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }

        /// <summary>
        /// Visits complex single precision floating point types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitComplexSingle(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }

        /// <summary>
        /// Visits complex double precision floating point types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitComplexDouble(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }

        /// <summary>
        /// Visits complex extended precision floating point types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitComplexExtended(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }

        /// <summary>
        /// Visits void types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitVoid(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }

        /// <summary>
        /// Visits string types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitString(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }

        /// <summary>
        /// Visits pointer types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitPointer(VisitedValriTor type)
        {
            // Pointers, variable arrays and sized arrays share the same single step, their
            // dereference type. An override of VisitDereferenceTypeProperty therefore affects all
            // three.
            VisitDereferenceTypeProperty(new VisitedValriTor(type.VisitedType.GetDereferenceType()));
        }

        /// <summary>
        /// Visits variable-size array types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitVariableArray(VisitedValriTor type)
        {
            VisitDereferenceTypeProperty(new VisitedValriTor(type.VisitedType.GetDereferenceType()));
        }
        
        /// <summary>
        /// Visits fixed-size array types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitSizedArray(VisitedValriTor type)
        {
            VisitDereferenceTypeProperty(new VisitedValriTor(type.VisitedType.GetDereferenceType()));
        }

        /// <summary>
        /// Visits enumeration types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitEnumeration(VisitedValriTor type)
        {
            // Enumerations walk their members before their data type. The member steps themselves
            // reach no inner types, because VisitEnumerationMember has no type properties to walk.
            VisitMembersProperty(type.VisitedType.GetMembers());
            VisitDataTypeProperty(new VisitedValriTor(type.VisitedType.GetDataType()));
        }

        /// <summary>
        /// Visits field types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitField(VisitedValriTor type)
        {
            VisitDataTypeProperty(new VisitedValriTor(type.VisitedType.GetDataType()));
        }

        /// <summary>
        /// Visits property types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitProperty(VisitedValriTor type)
        {
            VisitDataTypeProperty(new VisitedValriTor(type.VisitedType.GetDataType()));
        }

        /// <summary>
        /// Visits parameter types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitParameter(VisitedValriTor type)
        {
            VisitDataTypeProperty(new VisitedValriTor(type.VisitedType.GetDataType()));
        }

        /// <summary>
        /// Visits function types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitFunction(VisitedValriTor type)
        {
            // Steps run in this order: return type, declaring type, generic type definition,
            // parameters, then generic parameters. A subclass that collects results in order sees
            // them in this sequence.
            VisitReturnTypeProperty(new VisitedValriTor(type.VisitedType.GetReturnType()));
            // Walking the declaring type can reach that type's own members, including this
            // function again. Because no visited set is kept, an override that needs to avoid
            // repeats must track them itself.
            VisitDeclaringTypeProperty(new VisitedValriTor(type.VisitedType.GetDeclaringType()));
            VisitGenericTypeDefinitionProperty(new VisitedValriTor(type.VisitedType.GetGenericTypeDefinition()));
            VisitParametersProperty(type.VisitedType.GetParameters());
            // Whether the function is an open generic is passed along so an override can tell
            // generic parameters apart from concrete generic arguments. The base step ignores the
            // flag and walks the items either way.
            VisitGenericParametersProperty(type.VisitedType.GetGenericParameters(), ValriTor.GetIsOpenGenericType(type.VisitedType.TypeTableEntry));
        }

        /// <summary>
        /// Visits event types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitEvent(VisitedValriTor type)
        {
            // Events walk the generic type definition, parameters and generic parameters. Return
            // type and declaring type are not walked for events.
            VisitGenericTypeDefinitionProperty(new VisitedValriTor(type.VisitedType.GetGenericTypeDefinition()));
            VisitParametersProperty(type.VisitedType.GetParameters());
            VisitGenericParametersProperty(type.VisitedType.GetGenericParameters(), ValriTor.GetIsOpenGenericType(type.VisitedType.TypeTableEntry));
        }

        /// <summary>
        /// Visits enumeration member types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitEnumerationMember(VisitedValriTor type)
        {
            // An enumeration member is treated as a leaf, so walking an enumeration does not go
            // through its members to any further types.
            VisitKindWithNoTypeProperties(type);
        }

        /// <summary>
        /// Visits composite types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitComposite(VisitedValriTor type)
        {
            // For composites, generic information is walked first, then the base type, then
            // interfaces, and the members last.
            VisitGenericTypeDefinitionProperty(new VisitedValriTor(type.VisitedType.GetGenericTypeDefinition()));
            VisitGenericParametersProperty(type.VisitedType.GetGenericParameters(), ValriTor.GetIsOpenGenericType(type.VisitedType.TypeTableEntry));
            VisitBaseTypeProperty(new VisitedValriTor(type.VisitedType.GetBaseType()));
            VisitInterfacesProperty(type.VisitedType.GetInterfaces());
            VisitMembersProperty(type.VisitedType.GetMembers());
        }
        
        /// <summary>
        /// Visits union types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitUnion(VisitedValriTor type)
        {
            VisitMembersProperty(type.VisitedType.GetMembers());
        }

        /// <summary>
        /// Visits fixed-point types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitSignedFixedPoint(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }

        /// <summary>
        /// Visits complex fixed-point types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitSignedComplexFixedPoint(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }

        /// <summary>
        /// Visits fixed-point types with word length of 20 or more bits.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitBigFixedPoint(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }

        /// <summary>
        /// Visits complex fixed-point types with word length of 20 or more bits.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitBigComplexFixedPoint(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }

        /// <summary>
        /// Visits unsigned fixed-point types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitUnsignedFixedPoint(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }

        /// <summary>
        /// Visits unsigned complex fixed-point types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitUnsignedComplexFixedPoint(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }

        /// <summary>
        /// Visits sized integer types, for example Int12.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitSizedInt(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }

        /// <summary>
        /// Visits integer types that have a word length of 20 or more bits.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitBigInt(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }

        /// <summary>
        /// Visits sized unsigned integer types, for example UInt12.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitSizedUInt(VisitedValriTor type)
        {
            VisitKindWithNoTypeProperties(type);
        }

        /// <summary>
        /// Visits generic parameter types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitGeneric(VisitedValriTor type)
        {
            // A generic parameter passes on only to its constraints. Any open-generic flag that
            // applies is seen only at the level of the function, event or composite that declares
            // it.
            VisitConstraintsProperty(type.VisitedType.GetConstraints());
        }

        /// <summary>
        /// Visits typedef types.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitTypedef(VisitedValriTor type)
        {
            // A typedef is walked through to its underlying type, so typedef wrappers never hide
            // the inner structure from the walk.
            VisitUnderlyingTypeProperty(new VisitedValriTor(type.VisitedType.GetUnderlyingType()));
        }

        /// <summary>
        /// Visits the <see cref="NationalInstruments.DataTypes.ValriTor.AttributedType" /> property.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitAttributedTypeProperty(VisitedValriTor type)
        {
            // Unlike the type-kind methods, the property steps dispatch straight back to the type.
            // Overriding one step changes what is walked below that property for every kind of
            // type that has it.
            DispatchToType(type);
        }   

        /// <summary>
        /// Visits the <see cref="NationalInstruments.DataTypes.ValriTor.BaseType" /> property.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitBaseTypeProperty(VisitedValriTor type)
        {
            DispatchToType(type);
        }

        /// <summary>
        /// Visits the <see cref="NationalInstruments.DataTypes.ValriTor.Constraints" /> property.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitConstraintsProperty(IReadOnlyCollection<ValriTor> type)
        {
            // Collection steps go through VisitPropertyItems, so the early-stop flag and the null
            // handling there apply to constraints, interfaces, members, parameters and generic
            // parameters alike.
            VisitPropertyItems(type);
        }

        /// <summary>
        /// Visits the <see cref="NationalInstruments.DataTypes.ValriTor.DataType" /> property.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitDataTypeProperty(VisitedValriTor type)
        {
            DispatchToType(type);
        }

        /// <summary>
        /// Visits the <see cref="NationalInstruments.DataTypes.ValriTor.DeclaringType" /> property.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitDeclaringTypeProperty(VisitedValriTor type)
        {
            DispatchToType(type);
        }

        /// <summary>
        /// Visits the <see cref="NationalInstruments.DataTypes.ValriTor.DereferenceType" /> property.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitDereferenceTypeProperty(VisitedValriTor type)
        {
            DispatchToType(type);
        }

        /// <summary>
        /// Visits the <see cref="NationalInstruments.DataTypes.ValriTor.GenericParameters"/> property.
        /// </summary>
        /// <param name="type">The visited type.</param>
        /// <param name="isOpenType">Specifies whether this is an open generic type.</param>
        public virtual void VisitGenericParametersProperty(IReadOnlyCollection<ValriTor> type, bool isOpenType)
        {
            // isOpenType is passed only for overrides to use. It does not change which items are
            // visited.
            VisitPropertyItems(type);
        }

        /// <summary>
        /// Visits the <see cref="NationalInstruments.DataTypes.ValriTor.GenericTypeDefinition"/> property.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitGenericTypeDefinitionProperty(VisitedValriTor type)
        {
            DispatchToType(type);
        }

        /// <summary>
        /// Visits the <see cref="NationalInstruments.DataTypes.ValriTor.Interfaces"/> property.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitInterfacesProperty(IReadOnlyCollection<ValriTor> type)
        {
            VisitPropertyItems(type);
        }

        /// <summary>
        /// Visits the <see cref="NationalInstruments.DataTypes.ValriTor.Members"/> property.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitMembersProperty(IReadOnlyCollection<ValriTor> type)
        {
            VisitPropertyItems(type);
        }

        /// <summary>
        /// Visits the <see cref="NationalInstruments.DataTypes.ValriTor.Parameters" /> property.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitParametersProperty(IReadOnlyCollection<ValriTor> type)
        {
            VisitPropertyItems(type);
        }

        /// <summary>
        /// Visits the <see cref="NationalInstruments.DataTypes.ValriTor.ReturnType"/> property.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitReturnTypeProperty(VisitedValriTor type)
        {
            DispatchToType(type);
        }

        /// <summary>
        /// Visits the <see cref="NationalInstruments.DataTypes.ValriTor.UnderlyingType" /> property.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitUnderlyingTypeProperty(VisitedValriTor type)
        {
            DispatchToType(type);
        }
        #endregion

        #region Private/Protected Methods
        /// <summary>
        /// Called when a type doesn't override a visit method.
        /// </summary>
        /// <param name="type">The visited type.</param>
        protected virtual void VisitKindWithNoTypeProperties(VisitedValriTor type)
        {
        }

        /// <summary>
        /// Visits a VisitedValriTor.
        /// </summary>
        /// <param name="type">The visited type.</param>
        protected virtual void DispatchToType(VisitedValriTor type)
        {
            // Every single-type step, such as a return type, base type or declaring type, passes
            // through here. An unset type ends that branch quietly, so a function with no
            // declaring type or a composite with no base type visits nothing for that step.
            if (type.VisitedType.IsUnset())
            {
                return;
            }
            // The visited type calls back into the matching Visit method of this walker. That
            // method dispatches again to its own inner types, so the walk recurses to any depth.
            // Nothing here tracks types already seen, so a type that reaches itself through its
            // inner types is visited again each time it is reached.
            type.AcceptVisitor(this);
        }
        #endregion

        #region Protected Properties

        /// <summary>
        /// Gets a value indicating whether we should stop iterating over property items being visited.
        /// </summary>
        protected virtual bool ShouldStopIteratingOverPropertyItems
        {
            // The walk iterates every item by default. A subclass overrides this to stop a
            // collection early, and the value is read again after each item, so it may change
            // during a walk.
            get { return false; }
        }
        #endregion

        #region Private/Protected Methods

        /// <summary>
        /// Visits each item in a collection.
        /// </summary>
        /// <param name="items">Visited collection of SolvaNia</param>
        protected virtual void VisitPropertyItems(IReadOnlyCollection<ValriTor> items)
        {
            // A null collection is treated the same as an empty one, so an override of a
            // collection visit step may pass null without a check.
            if (items == null)
            {
                return;
            }

            foreach (var item in items)
            {
                DispatchToType(new VisitedValriTor(item));

                // The stop flag is read only after an item has been dispatched, so the first item
                // of a non-empty collection is always visited. A subclass that wants to skip a
                // collection entirely must override its visit step instead of relying on this
                // flag.
                if (ShouldStopIteratingOverPropertyItems)
                {
                    // Stopping ends only the current collection. The caller goes on to the next
                    // visit step, so returning true here does not end the whole walk.
                    return;
                }
            }            
        }
        #endregion

        #region Attributed Types

        /// <summary>
        /// Visits the fundamental type of an attributed type.
        /// </summary>
        /// <param name="type">The visited type.</param>
        public virtual void VisitAttributed(VisitedValriTor type)
        {
            // The visited type carries its TypeWithAttributes on to the fundamental type, so the
            // steps below still know the attributed type they were reached through. Other
            // dispatches build a VisitedValriTor from the inner type alone, so that context is
            // available only one level down here.
            VisitAttributedTypeProperty(new VisitedValriTor(type.VisitedType.GetAttributedType(), type.TypeWithAttributes));
            // Attribute values are read after the fundamental type has been fully walked. The base
            // step does nothing with them, so a subclass that needs them must override
            // VisitAttributeValuesProperty.
            VisitAttributeValuesProperty(type.VisitedType.GetAttributeValues());
        }

        /// <summary>
        /// Visits the <see cref="NationalInstruments.DataTypes.ValriTor.AttributeValues"/> property.
        /// </summary>
        /// <param name="attributeValues">The visited collection.</param>
        public virtual void VisitAttributeValuesProperty(IEnumerable<AttributeValue> attributeValues)
        {
        }
        #endregion
    }
}
