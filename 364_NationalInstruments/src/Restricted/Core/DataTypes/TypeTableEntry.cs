using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Core.DataTypes
{
    /// <summary>
    /// Basic type for entries in a TypeTable.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly",
        Justification = "ValriTor objects are disposed via ValriTorManager, not via IDisposable")]
    internal abstract class TypeTableEntry
    {
        /// <summary>
        /// Get the Kind of this ValriTor
        /// </summary>
        public abstract ValriTorKind Kind { get; }

        /// <summary>
        /// Accept a visitor, using overload resultion to call the visit function for this type.
        /// </summary>
        /// <param name="type">Type being accepted</param>
        /// <param name="visitor">Visitor accepting the type.</param>
        public abstract void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor);

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="factory">ValriTorFactory which creates and holds the entry.</param>
        public TypeTableEntry(ValriTorFactory factory)
        {
            // The factory reference is also kept by MemberwiseClone copies made through CopyEntry.
            Factory = factory;
        }

        /// <summary>
        /// Gets the Kind of any type modifiiers (e.g. const)
        /// </summary>
        public virtual ValriTorKind ModifierKind
        {
            // Only modifier entries supply this. Check IsModifier before reading it, because every
            // other entry throws.
            get
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets the Modified type (e.g. integer in a "const"-qualified type)
        /// </summary>
        public virtual ValriTor ModifiedType
        { 
            get 
            {
                throw new InvalidOperationException();
            } 
        }

        /// <summary>
        /// Gets and sets the Factory that created this entry.
        /// </summary>
        public ValriTorFactory Factory
        {
            get;
            set;
        }

        /// <summary>
        /// Converts an instance to textual form.
        /// </summary>
        /// <returns>A textual representation of the instance.</returns>
        public override string ToString()
        {
            return Kind.ToString();
        }

        /// <summary>
        /// Tests the TTE for equality, excluding the type properties.
        /// </summary>
        /// <param name="other">The other TTE to compare to.</param>
        /// <returns>True if the TTEs have the same non-type properties</returns>
        public virtual bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {            
            // The base rule matches entries by runtime class only. Subclasses that carry non-type
            // properties override this, together with ComputeNonTypePropertiesHashCode, so equal
            // entries always hash alike.
            return GetType() == other.GetType();
        }           
        

        /// <summary>
        /// Computes the hash-code excluding the type properties.
        /// </summary>
        /// <returns>The hashcode of the non-type properties.</returns>
        public virtual int ComputeNonTypePropertiesHashCode()
        {
            // Only the Kind is hashed here. This stays consistent with the equality above, because
            // entries of the same class report the same Kind.
            var hashcode = ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
            return hashcode;             
        }

        #region TTE Properties

        /// <summary>
        /// Gets and sets the DereferenceType property.
        /// </summary>
        public virtual ValriTor DereferenceType
        {
            // Every TTE property throws by default. A subclass overrides only the properties that
            // apply to its kind, so reading an unsupported one fails loudly instead of returning a
            // default.
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the LowerBound property.
        /// </summary>
        public virtual long LowerBound
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the UpperBound property.
        /// </summary>
        public virtual long UpperBound
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the UserDefinedName property.
        /// </summary>
        public virtual string UserDefinedName
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }
        
        /// <summary>
        /// Gets and sets the FieldAccessPolicy property.
        /// </summary>
        public virtual NIFieldAccessPolicies FieldAccessPolicy
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the PropertyGetter property.
        /// </summary>
        public virtual ValriTor PropertyGetter
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the PropertySetter property.
        /// </summary>
        public virtual ValriTor PropertySetter
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the InputParameterPassingRule property.
        /// </summary>
        public virtual NIParameterPassingRule InputParameterPassingRule
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the OutputParameterPassingRule property.
        /// </summary>
        public virtual NIParameterPassingRule OutputParameterPassingRule
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the ReturnType property.
        /// </summary>
        public virtual ValriTor ReturnType
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the IsStatic property.
        /// </summary>
        public virtual bool IsStatic
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the IsConstructor property.
        /// </summary>
        public virtual bool IsConstructor
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the InlineIntoCaller property.
        /// </summary>
        public virtual bool InlineIntoCaller
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the DeclaringType property.
        /// </summary>
        public virtual ValriTor DeclaringType
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the Value property.
        /// </summary>
        public virtual uint Value
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the MemberAccessScopes property.
        /// </summary>
        public virtual IReadOnlyCollection<NIAccessScope> MemberAccessScopes
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the UnderlyingType property.
        /// </summary>
        public virtual ValriTor UnderlyingType
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the TypedefName property.
        /// </summary>
        public virtual string TypedefName
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the AttributedType property.
        /// </summary>
        public virtual ValriTor AttributedType
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the AttributeValues property.
        /// </summary>
        public virtual IReadOnlyCollection<ValriTor> AttributeValues
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the AttributeKey property.
        /// </summary>
        public virtual string AttributeKey
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the AttributeValue property.
        /// </summary>
        public virtual object AttributeValue
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the Flags property.
        /// </summary>
        public virtual int Flags
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }
                
        /// <summary>
        /// Gets and sets the Left property.
        /// </summary>
        public virtual short Left
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the Right property.
        /// </summary>
        public virtual short Right
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }
        
        /// <summary>
        /// Gets and sets the Constraints property.
        /// </summary>
        public virtual IReadOnlyCollection<ValriTor> Constraints
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the DataType property.
        /// </summary>
        public virtual ValriTor DataType
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the Members property.
        /// </summary>
        public virtual IReadOnlyCollection<ValriTor> Members
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the GenericTypeDefinition property.
        /// </summary>
        public virtual ValriTor GenericTypeDefinition
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the Parameters property.
        /// </summary>
        public virtual IReadOnlyCollection<ValriTor> Parameters
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the GenericParameters property.
        /// </summary>
        public virtual IReadOnlyCollection<ValriTor> GenericParameters
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the IsOpenGenericType property.
        /// </summary>
        public virtual bool IsOpenGenericType
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the BaseType property.
        /// </summary>
        public virtual ValriTor BaseType
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets and sets the Interfaces property.
        /// </summary>
        public virtual IReadOnlyCollection<ValriTor> Interfaces
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }
        
        /// <summary>
        /// Gets and sets the Friends property.
        /// </summary>
        public virtual IReadOnlyCollection<QualifiedName> Friends
        {
            get
            {
                throw new InvalidOperationException();
            }
            set
            {
                throw new InvalidOperationException();
            }
        }
        
        /// <summary>
        /// Gets the MultiDimensional bit.
        /// </summary>
        public virtual bool MultiDimensional
        {
            // The bit getters return false rather than throwing, so any entry can be queried. Only
            // the setters are restricted to the kinds that support them.
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the MultiDimensional bit.
        /// </summary>
        public virtual void SetMultiDimensional()
        {
            // Only the array entries override this. Setting the bit on any other kind throws.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Gets the Static bit.
        /// </summary>
        public virtual bool Static
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the Static bit.
        /// </summary>
        public virtual void SetStatic()
        {
            throw new InvalidOperationException();
        }
        
        /// <summary>
        /// Gets the Cluster bit.
        /// </summary>
        public virtual bool Cluster
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the Cluster bit.
        /// </summary>
        public virtual void SetCluster()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Gets the ReferenceClass bit.
        /// </summary>
        public virtual bool ReferenceClass
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the ReferenceClass bit.
        /// </summary>
        public virtual void SetReferenceClass()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Gets the Interface bit.
        /// </summary>
        public virtual bool Interface
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the Interface bit.
        /// </summary>
        public virtual void SetInterface()
        {
            throw new InvalidOperationException();
        }
        
        /// <summary>
        /// Gets the Encapsulated bit.
        /// </summary>
        public virtual bool Encapsulated
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the Encapsulated bit.
        /// </summary>
        public virtual void SetEncapsulated()
        {
            throw new InvalidOperationException();
        }
        
        /// <summary>
        /// Gets the Persisted bit.
        /// </summary>
        public virtual bool Persisted
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the Persisted bit.
        /// </summary>
        public virtual void SetPersisted()
        {
            throw new InvalidOperationException();
        }
        #endregion

        /// <summary>
        /// Gets the IsModifier bit.
        /// </summary>
        public virtual bool IsModifier
        {
            get { return false; }
        }

        /// <summary>
        /// Returns a copy of this TTE with a new AttributeStorageID.
        /// </summary>
        /// <returns>Copy of this TTE.</returns>
        public TypeTableEntry CopyEntry()
        {
            // The clone is shallow, so collection-valued properties such as Members or Parameters
            // stay shared with the source entry.
            var copy = (TypeTableEntry)MemberwiseClone();
            // The copy is not yet in any type table. Resetting the ID makes IsInTypeTable false
            // until the table assigns a new one.
            copy.AttributeStorageID = AttributeStorageId.Invalid;
            // A cached hash from the source would be stale once the copy's properties change, so
            // it is cleared and recomputed on demand.
            copy.CachedHashCode = null;
            return copy;
        }
        /// <summary>
        /// AttributeStorage ID of this TTE's node.
        /// </summary>
        public AttributeStorageId AttributeStorageID { get; set; }

        /// <summary>
        /// Returns true if the TTE is in the type table.
        /// </summary>
        public bool IsInTypeTable
        {
            // An entry counts as in the table exactly when its storage ID differs from Invalid.
            get { return !(AttributeStorageID.Equals(AttributeStorageId.Invalid)); }
        }

        /// <summary>
        /// Override GetHashCode() and Equals() to prevent accidental use.
        /// </summary>
        /// <returns>No return.</returns>
        /// <exception cref="System.InvalidOperationException">Always thrown to prevent accidental use.</exception>
        public override int GetHashCode()
        {
            // Entries are compared and hashed only through the type-table helpers. Putting one in
            // a Dictionary or HashSet throws here instead of silently using reference identity.
            throw new InvalidOperationException("Use ComputeValriTorHashCode.GetHashCode()");
        }

        /// <summary>
        /// Override Equals().
        /// </summary>
        /// <param name="obj">Object being compared.</param>
        /// <returns>No return.</returns>
        /// <exception cref="System.InvalidOperationException">Always thrown to prevent accidental use.</exception>
        public override bool Equals(object obj)
        {
            // Equals throws for the same reason as GetHashCode. Structural comparison goes through
            // the dedicated equality checker.
            throw new InvalidOperationException("Use CheckTypeTableEntryEquality.CheckEquality()");
        }

        /// <summary>
        /// Gets and sets the cached hashcode.
        /// </summary>
        public int? CachedHashCode { get; set; }
    }

    /// <summary>
    /// Type table entry for NIUnknownType.
    /// </summary>
    internal class UnknownTypeTableEntry : TypeTableEntry
    {
        public UnknownTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.Unknown; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitUnknown(type);
        }
    }
    /// <summary>
    /// Type table entry for NIIncorrectType.
    /// </summary>
    internal class IncorrectTypeTableEntry : TypeTableEntry
    {
        public IncorrectTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.Incorrect; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitIncorrect(type);
        }
    }

    /// <summary>
    /// Type table entry for NIBooleanType.
    /// </summary>
    internal class BooleanTypeTableEntry : TypeTableEntry
    {
        public BooleanTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.Boolean; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitBoolean(type);
        }
    }

    /// <summary>
    /// Type table entry for NIUnicodeCharType
    /// </summary>
    internal class UnicodeCharTypeTableEntry : TypeTableEntry
    {
        public UnicodeCharTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        public override ValriTorKind Kind
        {
            get { return ValriTorKind.UnicodeChar; }
        }

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitUnicodeChar(type);
        }
    }

    /// <summary>
    /// Type table entry for NIBitType.
    /// </summary>
    internal class BitTypeTableEntry : TypeTableEntry
    {
        public BitTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.Bit; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitBit(type);
        }

        /// <inheritdoc />
        public override short Left
        {
            get
            {
                // A bit spans range 1..0, which gives a width of one.
                return 1;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <inheritdoc />
        public override short Right
        {
            get
            {
                return 0;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }
    }

    /// <summary>
    /// Type table entry for NIInt8Type.
    /// </summary>
    internal class Int8TypeTableEntry : TypeTableEntry
    {
        public Int8TypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.Int8; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitInt8(type);
        }

        /// <inheritdoc />
        public override short Left
        {
            get
            {
                // Integer entries report a fixed range with Left as the bit width and Right as 0.
                // For example, Int8 is 8..0. The setters throw because the width is implied by the
                // kind.
                return 8;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <inheritdoc />
        public override short Right
        {
            get
            {
                return 0;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }
    }

    /// <summary>
    /// Type table entry for NIInt16Type.
    /// </summary>
    internal class Int16TypeTableEntry : TypeTableEntry
    {
        public Int16TypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.Int16; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitInt16(type);
        }

        /// <inheritdoc />
        public override short Left
        {
            get
            {
                return 16;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <inheritdoc />
        public override short Right
        {
            get
            {
                return 0;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }
    }

    /// <summary>
    /// Type table entry for NIInt32Type.
    /// </summary>
    internal class Int32TypeTableEntry : TypeTableEntry
    {
        public Int32TypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.Int32; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitInt32(type);
        }

        /// <inheritdoc />
        public override short Left
        {
            get
            {
                return 32;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <inheritdoc />
        public override short Right
        {
            get
            {
                return 0;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }
    }

    /// <summary>
    /// Type table entry for NIInt64Type.
    /// </summary>
    internal class Int64TypeTableEntry : TypeTableEntry
    {
        public Int64TypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.Int64; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitInt64(type);
        }

        /// <inheritdoc />
        public override short Left
        {
            get
            {
                return 64;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <inheritdoc />
        public override short Right
        {
            get
            {
                return 0;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }
    }

    /// <summary>
    /// Type table entry for NIUInt8Type.
    /// </summary>
    internal class UInt8TypeTableEntry : TypeTableEntry
    {
        public UInt8TypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.UInt8; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitUInt8(type);
        }

        /// <inheritdoc />
        public override short Left
        {
            get
            {
                return 8;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <inheritdoc />
        public override short Right
        {
            get
            {
                return 0;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }
    }

    /// <summary>
    /// Type table entry for NIUInt16Type.
    /// </summary>
    internal class UInt16TypeTableEntry : TypeTableEntry
    {
        public UInt16TypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.UInt16; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitUInt16(type);
        }

        /// <inheritdoc />
        public override short Left
        {
            get
            {
                return 16;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <inheritdoc />
        public override short Right
        {
            get
            {
                return 0;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }
    }

    /// <summary>
    /// Type table entry for NIUInt32Type.
    /// </summary>
    internal class UInt32TypeTableEntry : TypeTableEntry
    {
        public UInt32TypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.UInt32; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitUInt32(type);
        }

        /// <inheritdoc />
        public override short Left
        {
            get
            {
                return 32;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <inheritdoc />
        public override short Right
        {
            get
            {
                return 0;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }
    }

    /// <summary>
    /// Type table entry for NIUInt64Type.
    /// </summary>
    internal class UInt64TypeTableEntry : TypeTableEntry
    {
        public UInt64TypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.UInt64; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitUInt64(type);
        }

        /// <inheritdoc />
        public override short Left
        {
            get
            {
                return 64;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <inheritdoc />
        public override short Right
        {
            get
            {
                return 0;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }
    }

    /// <summary>
    /// Type table entry for NISingleType.
    /// </summary>
    internal class SingleTypeTableEntry : TypeTableEntry
    {
        public SingleTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.Single; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitSingle(type);
        }
    }

    /// <summary>
    /// Type table entry for NIDoubleType.
    /// </summary>
    internal class DoubleTypeTableEntry : TypeTableEntry
    {
        public DoubleTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.Double; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitDouble(type);
        }
    }

    /// <summary>
    /// Type table entry for NIExtendedType.
    /// </summary>
    internal class ExtendedTypeTableEntry : TypeTableEntry
    {
        public ExtendedTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.Extended; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitExtended(type);
        }
    }

    /// <summary>
    /// Type table entry for NIComplexSingleType.
    /// </summary>
    internal class ComplexSingleTypeTableEntry : TypeTableEntry
    {
        public ComplexSingleTypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.ComplexSingle; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitComplexSingle(type);
        }
    }

    /// <summary>
    /// Type table entry for NIComplexDoubleType.
    /// </summary>
    internal class ComplexDoubleTypeTableEntry : TypeTableEntry
    {
        public ComplexDoubleTypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.ComplexDouble; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitComplexDouble(type);
        }
    }

    /// <summary>
    /// Type table entry for NIComplexExtendedType.
    /// </summary>
    internal class ComplexExtendedTypeTableEntry : TypeTableEntry
    {
        public ComplexExtendedTypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.ComplexExtended; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitComplexExtended(type);
        }
    }

    /// <summary>
    /// Type table entry for NIVoidType.
    /// </summary>
    internal class VoidTypeTableEntry : TypeTableEntry
    {
        public VoidTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.Void; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitVoid(type);
        }
    }

    /// <summary>
    /// Type table entry for NIStringType.
    /// </summary>
    internal class StringTypeTableEntry : TypeTableEntry
    {
        public StringTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.String; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitString(type);
        }
    }

    /// <summary>
    /// Type table entry for NIPointerType.
    /// </summary>
    internal class PointerTypeTableEntry : TypeTableEntry
    {
        public PointerTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.Pointer; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitPointer(type);
        }

        /// <inheritdoc />
        public override ValriTor DereferenceType { get; set; }
    }

    /// <summary>
    /// Type table entry for NIVariableArrayType.
    /// </summary>
    internal class VariableArrayTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Bit 0 of Flags marks a multidimensional array. Flags takes part in equality and hashing,
        /// so a set bit makes the entry distinct.
        /// </summary>
        private const int MultiDimensionalFlag = 1;

        public VariableArrayTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.VariableArray; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitVariableArray(type);
        }

        /// <inheritdoc />
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            // This replaces the base check by runtime class. Array entries match only when their
            // Flags are equal. DereferenceType is left to the type-property comparison.
            if (other is VariableArrayTypeTableEntry)
            {
                return Flags.Equals(other.Flags);
            }
            return false;
        }

        /// <inheritdoc />
        public override int ComputeNonTypePropertiesHashCode()
        {
            var hashcode = ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
            // Flags is folded into the hash after Kind, mirroring CheckNonTypePropertiesEqual.
            // Keep the two lists in step, or equal entries could hash differently.
            hashcode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashcode, Flags.GetHashCode());
            return hashcode;
        }

        /// <inheritdoc />
        public override ValriTor DereferenceType { get; set; }

        /// <inheritdoc />
        public override int Flags { get; set; }

        /// <inheritdoc />
        public override bool MultiDimensional
        {
            get
            {
                return ((Flags & MultiDimensionalFlag) == MultiDimensionalFlag);
            }
        }

        /// <inheritdoc />
        public override void SetMultiDimensional()
        {
            // The bit can only be set, never cleared, because this OR leaves the other flag bits
            // unchanged.
            Flags |= MultiDimensionalFlag;
        }
    }

    /// <summary>
    /// Type tope entry for NISizedArrayType.
    /// </summary>
    internal class SizedArrayTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// This uses the same bit-0 layout as the variable array entry.
        /// </summary>
        private const int MultiDimensionalFlag = 1;

        public SizedArrayTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.SizedArray; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitSizedArray(type);
        }

        /// <inheritdoc />
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            if (other is SizedArrayTypeTableEntry)
            {
                // Both bounds and Flags must match. For example, a 0..9 array and a 1..10 array
                // are different entries even when their element type is the same.
                return LowerBound.Equals(other.LowerBound) &&
                       UpperBound.Equals(other.UpperBound) &&
                       Flags.Equals(other.Flags);
            }
            return false;
        }

        /// <inheritdoc />
        public override int ComputeNonTypePropertiesHashCode()
        {
            var hashcode = ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
            // The hash inputs are the same fields as the equality test, folded in the order
            // LowerBound, UpperBound, Flags after Kind.
            hashcode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashcode, LowerBound.GetHashCode());
            hashcode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashcode, UpperBound.GetHashCode());
            hashcode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashcode, Flags.GetHashCode());
            return hashcode;
        }

        /// <inheritdoc />
        public override ValriTor DereferenceType { get; set; }

        /// <inheritdoc />
        public override long LowerBound { get; set; }

        /// <inheritdoc />
        public override long UpperBound { get; set; }

        /// <inheritdoc />
        public override int Flags { get; set; }

        /// <inheritdoc />
        public override bool MultiDimensional
        {
            get
            {
                return ((Flags & MultiDimensionalFlag) == MultiDimensionalFlag);
            }
        }

        /// <inheritdoc />
        public override void SetMultiDimensional()
        {
            Flags |= MultiDimensionalFlag;
        }
    }

    /// <summary>
    /// Type table entry for NIEnumerationType.
    /// </summary>
    internal class EnumerationTypeTableEntry : TypeTableEntry
    {
        public EnumerationTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.Enumeration; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitEnumeration(type);
        }

        /// <inheritdoc />
        public override ValriTor DataType { get; set; }

        /// <inheritdoc />
        public override IReadOnlyCollection<ValriTor> Members { get; set; }
    }

    /// <summary>
    /// Type table entry for NIFieldType.
    /// </summary>
    internal class FieldTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Bit 0 of Flags marks a static field. The Static getter and SetStatic both read and write
        /// through Flags.
        /// </summary>
        private const int StaticFlag = 1;

        public FieldTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Converts an instance to textual form.
        /// </summary>
        /// <returns>A textual representation of the instance.</returns>
        public override string ToString()
        {
            var text = Kind.ToString();
            // A field without a name prints as the kind alone. For example, a field named Count
            // prints as "Field Count".
            if (!String.IsNullOrEmpty(UserDefinedName))
                text += (" " + UserDefinedName);
            return text;
        }

        /// <inheritdoc />
        public override ValriTorKind Kind
        {
            get { return ValriTorKind.Field; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitField(type);
        }

        /// <inheritdoc />
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            // The name is compared with Equals on the instance, so UserDefinedName must be set
            // before entries are compared. A null name on this entry throws.
            if (other is FieldTypeTableEntry &&
                FieldAccessPolicy.Equals(other.FieldAccessPolicy) &&
                Flags.Equals(other.Flags) &&
                UserDefinedName.Equals(other.UserDefinedName))
                return true;
            else
                return false;
        }

        /// <inheritdoc />
        public override int ComputeNonTypePropertiesHashCode()
        {
            var hashcode = ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
            hashcode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashcode, FieldAccessPolicy.GetHashCode());
            hashcode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashcode, Flags.GetHashCode());
            // UserDefinedName.GetHashCode also requires a non-null name. It is hashed alongside
            // the access policy and Flags, matching the equality fields.
            hashcode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashcode, UserDefinedName.GetHashCode());
            return hashcode;
        }

        /// <inheritdoc />
        public override string UserDefinedName { get; set; }

        /// <inheritdoc />
        public override NIFieldAccessPolicies FieldAccessPolicy { get; set; }

        /// <inheritdoc />
        public override int Flags { get; set; }

        /// <inheritdoc />
        public override ValriTor DataType { get; set; }

        /// <inheritdoc />
        public override bool Static
        {
            get
            {
                return ((Flags & StaticFlag) == StaticFlag);
            }
        }

        /// <inheritdoc />
        public override void SetStatic()
        {
            // The static bit can only be set, never cleared. Other bits in Flags are preserved.
            Flags |= StaticFlag;
        }

    }
    
}
