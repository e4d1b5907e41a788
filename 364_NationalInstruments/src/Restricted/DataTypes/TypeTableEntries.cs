/*
 * Defines the base entry that holds one type's data, plus a subclass for unknown types. Each entry
 * reports its kind and answers only the properties that fit that kind: the base class makes nearly
 * every property accessor and flag setter throw InvalidOperationException, and subclasses override
 * the ones they support. Equality and hashing bypass object.Equals and GetHashCode, which throw,
 * and go through CheckNonTypePropertiesEqual, ComputeNonTypePropertiesHashCode and the helpers
 * their messages name, with CachedHashCode holding a computed hash. CopyEntry makes a detached
 * copy by clearing the attribute storage ID and the cached hash, and visitors reach an entry
 * through AcceptVisitor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataTypes
{
    /// <summary>
    /// The suppressed rule covers public members that use their argument without a null check, such
    /// as CheckNonTypePropertiesEqual calling other.GetType().
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Known TTE that should not be null")]
    internal abstract class TypeTableEntry
    {
        /// <summary>
        /// The factory can be replaced later through the Factory setter, and CopyEntry carries the
        /// same factory reference into the copy.
        /// </summary>
        public TypeTableEntry(ValriTorFactory factory)
        {
            Factory = factory;
        }

        #region Identity
        /// <summary>
        /// Every concrete entry must name its kind; ComputeNonTypePropertiesHashCode seeds its hash
        /// from it.
        /// </summary>
        public abstract ValriTorKind Kind { get; }
        #endregion

        /// <summary>
        /// Throws unless a subclass overrides it; DescribeFirstValriTorDifference asks for a
        /// modifier kind only after checking that the type is a modifier.
        /// </summary>
        public virtual ValriTorKind ModifierKind
        {
            get
            {
                throw new InvalidOperationException();
            }
        }

        public virtual ValriTor ModifiedType
        {
            get
            {
                throw new InvalidOperationException();
            }
        }

        public ValriTorFactory Factory { get; set; }

        public override string ToString()
        {
            // The text comes from an ValriTor wrapped around this entry, so both print the same way.
            return new ValriTor(this).ToString();
        }

        /// <summary>
        /// The base check only requires both entries to be the same runtime class; a null other
        /// throws NullReferenceException from the GetType call.
        /// </summary>
        public virtual bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            return GetType() == other.GetType();
        }

        /// <summary>
        /// The base returns an empty string, so when only the class differs,
        /// DescribeFirstValriTorDifference's message ends right after "Non-type properties are
        /// unequal: ".
        /// </summary>
        public virtual string DescribeNonTypePropertyDifference(TypeTableEntry other)
        {
            return string.Empty;
        }

        /// <summary>
        /// Seeds the hash from Kind alone, so two base entries of the same kind agree here unless a
        /// subclass mixes in more of its data.
        /// </summary>
        public virtual int ComputeNonTypePropertiesHashCode()
        {
            return ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
        }

        #region Dereference property
        /// <summary>
        /// This accessor and every property accessor after it down to IsSealed throw
        /// InvalidOperationException in both getter and setter; a subclass overrides just the
        /// properties its kind carries, so reading an unrelated one, such as LowerBound on an entry
        /// that does not override it, fails at once instead of returning a default.
        /// </summary>
        public virtual ValriTor DereferenceType
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        #endregion

        #region Array dimension properties
        /// <summary>
        /// LowerBound and UpperBound are long, so entries that override them can hold bounds beyond
        /// the int range.
        /// </summary>
        public virtual long LowerBound
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }

        public virtual long UpperBound
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        #endregion

        #region Enum properties
        public virtual string UserDefinedName
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        #endregion

        #region Field properties
        public virtual NIFieldAccessPolicies FieldAccessPolicy
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        #endregion

        #region PropertyMethod Properties
        public virtual string PropertyGetterName
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }

        public virtual string PropertySetterName
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        #endregion

        #region Parameter Properties
        public virtual NIParameterPassingRule InputParameterPassingRule
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }

        public virtual NIParameterPassingRule OutputParameterPassingRule
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }

        public virtual ValriTor ReturnType
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        #endregion

        #region Method Properties
        public virtual bool IsStatic
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }

        public virtual bool IsConstructor
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }

        public virtual bool InlineIntoCaller
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        #endregion
        #region Member Properties
        public virtual ValriTor DeclaringType
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }

        public virtual uint Value
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }

        /// <summary>
        /// Collection properties are typed as IReadOnlyCollection, so this base surface offers no
        /// way to add or remove items.
        /// </summary>
        public virtual IReadOnlyCollection<NIAccessScope> MemberAccessScopes
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }

        public virtual IReadOnlyCollection<string> FunctionNames
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }

        public virtual string GenericName
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        #endregion

        #region Type Properties
        public virtual ValriTor UnderlyingType
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }

        public virtual string TypedefName
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        #endregion

        #region Attribute Properties
        public virtual ValriTor AttributedType
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }

        public virtual IReadOnlyCollection<ValriTor> AttributeValues
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        #endregion

        #region AttributeValue Properties
        public virtual string AttributeKey
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        #endregion

        #region RuntimeType Properties
        public virtual object AttributeValue
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        #endregion

        #region ClusterElement Properties
        public virtual int Flags
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }

        public virtual short Left
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }

        public virtual short Right
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        #endregion

        #region GenericParameter Properties
        public virtual IReadOnlyCollection<ValriTor> Constraints
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        #endregion

        #region JtagSignal Properties
        public virtual ValriTor DataType
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        #endregion

        #region Union Properties
        public virtual IReadOnlyCollection<ValriTor> Members
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        #endregion

        #region GenericInstantiation Properties
        public virtual ValriTor GenericTypeDefinition
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }

        /// <summary>
        /// GenericTypeDefinition and Parameters are what DescribeFirstValriTorDifference labels as
        /// "GenericTypeDefinition" and "Parameters[n]" when a difference lies inside them.
        /// </summary>
        public virtual IReadOnlyCollection<ValriTor> Parameters
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        #endregion
        #region GenericTypeBase Properties
        public virtual IReadOnlyCollection<ValriTor> GenericParameters
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }

        public virtual bool IsOpenGenericType
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        #endregion

        #region Class/Interface Properties
        public virtual ValriTor BaseType
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }

        public virtual IReadOnlyCollection<ValriTor> Interfaces
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        #endregion

        #region Container Properties
        public virtual IReadOnlyCollection<QualifiedName> Friends
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        #endregion

        #region ClassMember Properties
        public virtual bool IsSealed
        {
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Type is multidimensional (could be either an "arrayed" cluster or an array).
        /// </summary>
        public virtual bool MultiDimensional
        {
            // Each flag from here to Persisted reads false in the base class while its Set method
            // throws, so a flag can only become true on a subclass that overrides both the getter
            // and the setter.
            get { return false; }
        }

        /// <summary>
        /// Sets the flag indicating that a type is multidimensional.
        /// </summary>
        public virtual void SetMultiDimensional()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Type is static (in the context of a cluster).
        /// </summary>
        public virtual bool Static
        {
            get { return false; }
        }

        /// <summary>
        /// Sets the flag indicating that a type is static (in the context of a cluster).
        /// </summary>
        public virtual void SetStatic()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Type is a cluster.
        /// </summary>
        public virtual bool Cluster
        {
            get { return false; }
        }

        /// <summary>
        /// Sets the flag indicating that a type is a cluster.
        /// </summary>
        public virtual void SetCluster()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Type is a reference class.
        /// </summary>
        public virtual bool ReferenceClass
        {
            get { return false; }
        }

        /// <summary>
        /// Sets the flag indicating that a type is a reference class.
        /// </summary>
        public virtual void SetReferenceClass()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Interface type.
        /// </summary>
        public virtual bool Interface
        {
            get { return false; }
        }

        /// <summary>
        /// Sets the flag indicating that a type is an interface type.
        /// </summary>
        public virtual void SetInterface()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Encapsulated type.
        /// </summary>
        public virtual bool Encapsulated
        {
            get { return false; }
        }

        /// <summary>
        /// Sets the flag indicating that a type is an encapsulated type.
        /// </summary>
        public virtual void SetEncapsulated()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Type requires attribute storage.
        /// </summary>
        public virtual bool Persisted
        {
            get { return false; }
        }

        /// <summary>
        /// Sets the flag indicating that a type requires attribute storage.
        /// </summary>
        public virtual void SetPersisted()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Accessor for the type's IsModifier field.
        /// </summary>
        public virtual bool IsModifier
        {
            // IsModifier has no Set method; a subclass reports true only by overriding the getter.
            get { return false; }
        }
        #endregion

        /// <summary>
        /// Creates a copy of this TTE, which is not yet part of a type table.
        /// </summary>
        public TypeTableEntry CopyEntry()
        {
            // MemberwiseClone copies fields shallowly, so the copy shares the same Factory and the
            // same referenced collections and types as the original.
            TypeTableEntry result = (TypeTableEntry) MemberwiseClone();

            // Detach from the type table (invalidates everything except primitive type entries).
            result.AttributeStorageID = AttributeStorageId.Invalid;

            // Make sure hash code is recalculated.
            result.CachedHashCode = null;

            // The copy reports IsInTypeTable as false and has no cached hash, so no table ID or
            // hash is carried over from the original.
            return result;
        }

        /// <summary>
        /// Attribute storage ID.
        /// </summary>
        public AttributeStorageId AttributeStorageID { get; set; }

        /// <summary>
        /// Shorthand for checking that the type is in a type table, without checking which one.
        /// </summary>
        public bool IsInTypeTable
        {
            // True once the entry holds any ID other than Invalid; CopyEntry resets a copy to
            // false.
            get { return !AttributeStorageID.Equals(AttributeStorageId.Invalid); }
        }

        /// <summary>
        /// This throws so that entries cannot be hashed through default object hashing, for example
        /// as dictionary keys. Hashing must go through ComputeValriTorHashCode.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "See description.")]
        public override int GetHashCode()
        {
            // This should never be called
            throw new InvalidOperationException("Use ComputeValriTorHashCode.GetHashCode()");
        }

        /// <summary>
        /// Equals throws for the same reason as GetHashCode, so comparing entries through
        /// object.Equals fails at once instead of falling back to reference equality.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "See description.")]
        public override bool Equals(object obj)
        {
            // This should never be called
            throw new InvalidOperationException("Use CheckTypeTableEntryEquality.CheckEquality()");
        }

        /// <summary>
        /// Double dispatch: each subclass calls the visitor method for its own kind and passes
        /// along the visited type.
        /// </summary>
        public abstract void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor);

        /// <summary>
        /// Null means no hash is cached for the current contents; CopyEntry clears it so a copy
        /// recomputes its own.
        /// </summary>
        public int? CachedHashCode { get; set; }
    }

    /// <summary>
    /// Entry for types of kind Unknown; it overrides only Kind and AcceptVisitor, so every other
    /// property accessor throws from the base class.
    /// </summary>
    internal class UnknownTypeTableEntry : TypeTableEntry
    {
        public UnknownTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        public override ValriTorKind Kind
        {
            get
            {
                // This kind also seeds the entry's hash in ComputeNonTypePropertiesHashCode.
                return ValriTorKind.Unknown;
            }
        }

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            // Routes to VisitUnknown, the visitor's handler for this kind, passing the visited
            // type through unchanged.
            visitor.VisitUnknown(type);
        }
    }
}
