/*
 * Defines the concrete type-table entries for properties, parameters, functions, events,
 * enumeration members, composites, unions, the fixed-point variants and sized integers. Each entry
 * class reports a fixed Kind and routes AcceptVisitor to the visitor method for that kind. Each
 * one pairs CheckNonTypePropertiesEqual with ComputeNonTypePropertiesHashCode, so the fields
 * compared for equality are the same fields folded into the hash, which is seeded with the Kind's
 * hash. ToString builds a readable label from the Kind, the user-defined name and, for function,
 * event and composite entries, the generic parameters. Most other members are plain
 * auto-properties overriding the base class.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.DataTypes;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Core.DataTypes
{
    /// <summary>
    /// VI Server representation of property types
    /// </summary>
    internal class PropertyTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public PropertyTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }


        #region Interface implementations

        /// <summary>
        /// Builds the label from the Kind text and adds a space and UserDefinedName only when the
        /// name is neither null nor empty. An unnamed property therefore prints the Kind text
        /// alone, with no trailing space.
        /// </summary>
        public override string ToString()
        {
            string str = Kind.ToString();
            if (!string.IsNullOrEmpty(UserDefinedName))
            {
                str += " " + UserDefinedName;
            }

            return str;
        }
        #endregion

        #region Base class interface

        /// <summary>
        /// Fixed for this class and fed into the hash seed. A property and an entry of another kind
        /// with the same name therefore start from their own Kind's hash.
        /// </summary>
        public override ValriTorKind Kind
        {
            get
            {
                return ValriTorKind.Property;
            }
        }

        /// <summary>
        /// Double dispatch: the caller passes the visited wrapper, and this entry chooses the
        /// visitor method for its kind. It forwards the wrapper, not itself.
        /// </summary>
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitProperty(type);
        }

        /// <summary>
        /// Compares only the property's name, so DataType, PropertyGetter and PropertySetter play
        /// no part here. The type test returns false at once for any other entry class. Equals is
        /// called on this entry's name, so UserDefinedName must be non-null here. A null name on
        /// the other entry just yields false.
        /// </summary>
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            return other is PropertyTypeTableEntry
                && UserDefinedName.Equals(other.UserDefinedName);
        }

        /// <summary>
        /// Must stay in step with CheckNonTypePropertiesEqual, because equal entries need equal
        /// hashes. A field added to the comparison must also be folded in here. UserDefinedName
        /// must be non-null here as well, since GetHashCode is called on it.
        /// </summary>
        public override int ComputeNonTypePropertiesHashCode()
        {
            int hashCode = ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, UserDefinedName.GetHashCode());
            return hashCode;
        }

        public override string UserDefinedName
        {
            get;
            set;
        }

        /// <summary>
        /// Getter and setter references are stored as assigned and are neither compared nor hashed
        /// by this entry.
        /// </summary>
        public override ValriTor PropertyGetter
        {
            get;
            set;
        }

        public override ValriTor PropertySetter
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as assigned. It is not compared or hashed by this entry.
        /// </summary>
        public override ValriTor DataType
        {
            get;
            set;
        }
        #endregion
    }

    /// <summary>
    /// VI Server representation of parameter types
    /// </summary>
    internal class ParameterTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ParameterTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }


        #region Interface implementations

        /// <summary>
        /// Uses the same labelling rule as the property entry. The passing rules and DataType are
        /// not printed, so two parameters that differ only in passing rules give identical labels.
        /// </summary>
        public override string ToString()
        {
            string str = Kind.ToString();
            if (!string.IsNullOrEmpty(UserDefinedName))
            {
                str += " " + UserDefinedName;
            }

            return str;
        }
        #endregion

        #region Base class interface

        public override ValriTorKind Kind
        {
            get
            {
                return ValriTorKind.Parameter;
            }
        }

        /// <summary>
        /// Passes the visited wrapper to the parameter-specific visitor method.
        /// </summary>
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitParameter(type);
        }

        /// <summary>
        /// A parameter matches another only when both passing rules and the name agree, and
        /// DataType is left out. The &amp;&amp; chain stops at the first mismatch. UserDefinedName
        /// must be non-null because Equals is called on it.
        /// </summary>
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            return other is ParameterTypeTableEntry
                && InputParameterPassingRule.Equals(other.InputParameterPassingRule)
                && OutputParameterPassingRule.Equals(other.OutputParameterPassingRule)
                && UserDefinedName.Equals(other.UserDefinedName);
        }

        /// <summary>
        /// Folds the input rule, then the output rule, then the name onto the Kind seed, following
        /// the order of the comparison above.
        /// </summary>
        public override int ComputeNonTypePropertiesHashCode()
        {
            int hashCode = ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, InputParameterPassingRule.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, OutputParameterPassingRule.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, UserDefinedName.GetHashCode());
            return hashCode;
        }

        public override string UserDefinedName
        {
            get;
            set;
        }

        /// <summary>
        /// Input and output rules are held as two separate values and are compared and hashed
        /// independently, so swapping them produces a different entry.
        /// </summary>
        public override NIParameterPassingRule InputParameterPassingRule
        {
            get;
            set;
        }

        public override NIParameterPassingRule OutputParameterPassingRule
        {
            get;
            set;
        }

        public override ValriTor DataType
        {
            get;
            set;
        }
        #endregion
    }

    /// <summary>
    /// Application Server representation of function types
    /// </summary>
    internal class FunctionTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public FunctionTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }


        /// <summary>
        /// Appends the generic parameters after the optional name, comma-separated inside angle
        /// brackets, and only when the helper returns any. For example, a function named Map with
        /// two parameters printing as A and B gives the Kind text, then " Map&lt;A, B&gt;". Each
        /// parameter is printed through its own ToString, so nested generic entries print their own
        /// bracketed lists.
        /// </summary>
        public override string ToString()
        {
            string str = Kind.ToString();
            if (!string.IsNullOrEmpty(UserDefinedName))
            {
                str += " " + UserDefinedName;
            }

            // The list comes from the static helper given this entry, and it is enumerated twice:
            // once by Any and once by the join.
            var genericParameters = ValriTor.GetGenericParameters(this);
            if (genericParameters.Any())
            {
                str += "<";
                str += string.Join(", ", genericParameters.Select(t => t.ToString()));
                str += ">";
            }

            return str;
        }
        #region Base class interface

        public override ValriTorKind Kind
        {
            get
            {
                return ValriTorKind.Function;
            }
        }

        /// <summary>
        /// Passes the visited wrapper to the function-specific visitor method.
        /// </summary>
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitFunction(type);
        }

        /// <summary>
        /// Compares the four flags and the name. ReturnType, DeclaringType, Parameters,
        /// GenericParameters and GenericTypeDefinition are outside this check, so two functions
        /// that differ only in those pass it. UserDefinedName must be non-null.
        /// </summary>
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            return other is FunctionTypeTableEntry
                && IsStatic.Equals(other.IsStatic)
                && IsConstructor.Equals(other.IsConstructor)
                && InlineIntoCaller.Equals(other.InlineIntoCaller)
                && IsOpenGenericType.Equals(other.IsOpenGenericType)
                && UserDefinedName.Equals(other.UserDefinedName);
        }

        /// <summary>
        /// Each boolean is folded in after the Kind seed, in the same order the comparison tests
        /// it, and the name comes last.
        /// </summary>
        public override int ComputeNonTypePropertiesHashCode()
        {
            int hashCode = ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, IsStatic.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, IsConstructor.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, InlineIntoCaller.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, IsOpenGenericType.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, UserDefinedName.GetHashCode());
            return hashCode;
        }

        public override string UserDefinedName
        {
            get;
            set;
        }

        public override ValriTor ReturnType
        {
            get;
            set;
        }
        public override bool IsStatic
        {
            get;
            set;
        }
        public override bool IsConstructor
        {
            get;
            set;
        }
        public override bool InlineIntoCaller
        {
            get;
            set;
        }
        public override ValriTor DeclaringType
        {
            get;
            set;
        }
        public override ValriTor GenericTypeDefinition
        {
            get;
            set;
        }
        /// <summary>
        /// The auto-property stores whatever collection is assigned, with no null or content check.
        /// </summary>
        public override IReadOnlyCollection<ValriTor> Parameters
        {
            get;
            set;
        }
        public override IReadOnlyCollection<ValriTor> GenericParameters
        {
            get;
            set;
        }
        /// <summary>
        /// Takes part in both equality and hashing, unlike GenericTypeDefinition and
        /// GenericParameters.
        /// </summary>
        public override bool IsOpenGenericType
        {
            get;
            set;
        }

        #endregion
    }

    /// <summary>
    /// Application Server representation of event types.
    /// </summary>
    internal class EventTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public EventTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Uses the same layout as the function label: Kind text, then the optional name, then
        /// generic parameters in angle brackets only when the helper returns any.
        /// </summary>
        public override string ToString()
        {
            string str = Kind.ToString();
            if (!string.IsNullOrEmpty(UserDefinedName))
            {
                str += " " + UserDefinedName;
            }

            var genericParameters = ValriTor.GetGenericParameters(this);
            if (genericParameters.Any())
            {
                str += "<";
                str += string.Join(", ", genericParameters.Select(t => t.ToString()));
                str += ">";
            }

            return str;
        }
        #region Base class interface

        public override ValriTorKind Kind
        {
            get
            {
                return ValriTorKind.Event;
            }
        }

        /// <summary>
        /// Passes the visited wrapper to the event-specific visitor method.
        /// </summary>
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitEvent(type);
        }

        /// <summary>
        /// Compares only the open-generic flag and the name. Parameters, GenericParameters and
        /// GenericTypeDefinition are left out, so events that differ only there pass this check.
        /// </summary>
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            return other is EventTypeTableEntry
                && IsOpenGenericType.Equals(other.IsOpenGenericType)
                && UserDefinedName.Equals(other.UserDefinedName);
        }

        /// <summary>
        /// Hashes the open-generic flag, then the name, on top of the Kind seed, matching the
        /// comparison field for field.
        /// </summary>
        public override int ComputeNonTypePropertiesHashCode()
        {
            int hashCode = ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, IsOpenGenericType.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, UserDefinedName.GetHashCode());
            return hashCode;
        }
        public override string UserDefinedName
        {
            get;
            set;
        }
        public override ValriTor GenericTypeDefinition
        {
            get;
            set;
        }
        /// <summary>
        /// Stored as assigned. It is neither compared nor hashed here.
        /// </summary>
        public override IReadOnlyCollection<ValriTor> Parameters
        {
            get;
            set;
        }
        public override IReadOnlyCollection<ValriTor> GenericParameters
        {
            get;
            set;
        }
        public override bool IsOpenGenericType
        {
            get;
            set;
        }
        #endregion
    }

    /// <summary>
    /// Helper class to represent enumeration member
    /// </summary>
    internal class EnumerationMemberTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public EnumerationMemberTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }


        #region Interface implementations
        /// <summary>
        /// Prints the Kind text and the optional name. The numeric Value is not shown, so two
        /// members with the same name but different values give the same label.
        /// </summary>
        public override string ToString()
        {
            string str = Kind.ToString();
            if (!string.IsNullOrEmpty(UserDefinedName))
            {
                str += " " + UserDefinedName;
            }

            return str;
        }
        #endregion

        #region Base class interface

        public override ValriTorKind Kind
        {
            get
            {
                return ValriTorKind.EnumerationMember;
            }
        }

        /// <summary>
        /// Passes the visited wrapper to the enumeration-member visitor method.
        /// </summary>
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitEnumerationMember(type);
        }

        /// <summary>
        /// Two members match only when both the numeric Value and the name agree. For example,
        /// value 3 named A differs from value 3 named B, and from value 4 named A.
        /// </summary>
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            return other is EnumerationMemberTypeTableEntry
                && Value.Equals(other.Value)
                && UserDefinedName.Equals(other.UserDefinedName);
        }

        /// <summary>
        /// Value's hash is folded in before the name's, in the same order as the comparison.
        /// </summary>
        public override int ComputeNonTypePropertiesHashCode()
        {
            int hashCode = ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, Value.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, UserDefinedName.GetHashCode());
            return hashCode;
        }

        public override string UserDefinedName
        {
            get;
            set;
        }

        /// <summary>
        /// Unsigned, so negative member values cannot be held.
        /// </summary>
        public override uint Value
        {
            get;
            set;
        }
        #endregion
    }

    /// <summary>
    /// Application Server representation of composite types
    /// </summary>
    internal class CompositeTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Bit masks kept together in Flags. Each Set method ORs one mask in, and each query tests
        /// its own bit alone. With Flags = 0x5, Cluster and Interface are both true and
        /// ReferenceClass is false.
        /// </summary>
        const int ClusterFlag = 0x1;
        const int ReferenceClassFlag = 0x2;
        const int InterfaceFlag = 0x4;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public CompositeTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// When the Cluster or Interface bit is set, a fixed word replaces the Kind text rather
        /// than extending it. Cluster is tested first, so Flags = 0x5 prints as Cluster. The
        /// ReferenceClass bit never changes the label.
        /// </summary>
        public override string ToString()
        {
            string str = Kind.ToString();

            if (Cluster)
            {
                str = "Cluster".NotLocalized();
            }
            else if (Interface)
            {
                str = "Interface".NotLocalized();
            }

            // The name and generic parameters are added after the chosen word in both cases, so an
            // interface named Foo with no generic parameters prints "Interface Foo".
            if (!string.IsNullOrEmpty(UserDefinedName))
            {
                str += " " + UserDefinedName;
            }

            // Generic parameters print comma-separated in angle brackets only when the helper
            // returns at least one.
            var genericParameters = ValriTor.GetGenericParameters(this);
            if (genericParameters.Any())
            {
                str += "<";
                str += string.Join(", ", genericParameters.Select(t => t.ToString()));
                str += ">";
            }

            return str;
        }
        #region Base class interface

        public override ValriTorKind Kind
        {
            get
            {
                return ValriTorKind.Composite;
            }
        }

        /// <summary>
        /// Passes the visited wrapper to the composite-specific visitor method.
        /// </summary>
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitComposite(type);
        }

        /// <summary>
        /// Flags is compared as one integer, so every bit counts, including bits outside the three
        /// named masks. Friends and MemberAccessScopes use SequenceEqual, which is order-sensitive
        /// and throws if either collection is null. Members, BaseType, Interfaces and
        /// GenericParameters are not part of this check.
        /// </summary>
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            return other is CompositeTypeTableEntry
                && Flags.Equals(other.Flags)
                && IsOpenGenericType.Equals(other.IsOpenGenericType)
                && Friends.SequenceEqual(other.Friends)
                && MemberAccessScopes.SequenceEqual(other.MemberAccessScopes)
                && UserDefinedName.Equals(other.UserDefinedName);
        }

        /// <summary>
        /// Each list is first reduced to a single int by its helper and then folded in like a
        /// scalar field. The fields follow the same order as the comparison, ending with the name.
        /// </summary>
        public override int ComputeNonTypePropertiesHashCode()
        {
            int hashCode = ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, Flags.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, IsOpenGenericType.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, ComputeValriTorHashCode.ComputeNameListHashCode(Friends));
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, ComputeValriTorHashCode.ComputeAccessScopeListHashCode(MemberAccessScopes));
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, UserDefinedName.GetHashCode());
            return hashCode;
        }

        public override string UserDefinedName
        {
            get;
            set;
        }
        public override IReadOnlyCollection<NIAccessScope> MemberAccessScopes
        {
            get;
            set;
        }
        /// <summary>
        /// Can be assigned directly as well as through the Set methods. Assigning it can clear
        /// bits, which the Set methods never do.
        /// </summary>
        public override int Flags
        {
            get;
            set;
        }
        public override IReadOnlyCollection<ValriTor> Members
        {
            get;
            set;
        }
        public override ValriTor GenericTypeDefinition
        {
            get;
            set;
        }
        public override IReadOnlyCollection<ValriTor> GenericParameters
        {
            get;
            set;
        }
        public override bool IsOpenGenericType
        {
            get;
            set;
        }
        public override ValriTor BaseType
        {
            get;
            set;
        }
        public override IReadOnlyCollection<ValriTor> Interfaces
        {
            get;
            set;
        }
        public override IReadOnlyCollection<QualifiedName> Friends
        {
            get;
            set;
        }
        /// <summary>
        /// True whenever bit 0x1 is set, regardless of the other bits.
        /// </summary>
        public override bool Cluster
        {
            get
            {
                return (Flags & ClusterFlag) == ClusterFlag;
            }
        }

        /// <summary>
        /// Repeat calls leave Flags unchanged after the first. This class has no method that clears
        /// the bit, so only assigning Flags can.
        /// </summary>
        public override void SetCluster()
        {
            Flags |= ClusterFlag;
        }

        /// <summary>
        /// True whenever bit 0x2 is set. This bit affects equality and hashing through Flags, but
        /// not the label.
        /// </summary>
        public override bool ReferenceClass
        {
            get
            {
                return (Flags & ReferenceClassFlag) == ReferenceClassFlag;
            }
        }
        /// <summary>
        /// ORs in 0x2 and leaves the Cluster and Interface bits as they are, so an entry can carry
        /// several of these bits at once.
        /// </summary>
        public override void SetReferenceClass()
        {
            Flags |= ReferenceClassFlag;
        }
        /// <summary>
        /// True whenever bit 0x4 is set. The label shows Interface only if the Cluster bit is
        /// clear.
        /// </summary>
        public override bool Interface
        {
            get
            {
                return (Flags & InterfaceFlag) == InterfaceFlag;
            }
        }
        /// <summary>
        /// ORs in 0x4. Repeat calls have no further effect.
        /// </summary>
        public override void SetInterface()
        {
            Flags |= InterfaceFlag;
        }

        #endregion

    }

    /// <summary>
    /// Application Server representation of union types
    /// </summary>
    internal class UnionTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public UnionTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Prints only the Kind text and the optional name, with no generic list, since this entry
        /// has no generic members.
        /// </summary>
        public override string ToString()
        {
            string str = Kind.ToString();
            if (!string.IsNullOrEmpty(UserDefinedName))
            {
                str += " " + UserDefinedName;
            }

            return str;
        }

        #region Base class interface

        public override ValriTorKind Kind
        {
            get
            {
                return ValriTorKind.Union;
            }
        }

        /// <summary>
        /// Passes the visited wrapper to the union-specific visitor method.
        /// </summary>
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitUnion(type);
        }

        /// <summary>
        /// Compares the access scopes in order, then the name. Members is not part of it.
        /// MemberAccessScopes must be non-null on both entries for SequenceEqual.
        /// </summary>
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            return other is UnionTypeTableEntry
                && MemberAccessScopes.SequenceEqual(other.MemberAccessScopes)
                && UserDefinedName.Equals(other.UserDefinedName);
        }

        /// <summary>
        /// The scope list is reduced to one int by its helper before folding, matching the
        /// comparison's fields and order.
        /// </summary>
        public override int ComputeNonTypePropertiesHashCode()
        {
            int hashCode = ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, ComputeValriTorHashCode.ComputeAccessScopeListHashCode(MemberAccessScopes));
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, UserDefinedName.GetHashCode());
            return hashCode;
        }

        public override string UserDefinedName
        {
            get;
            set;
        }
        public override IReadOnlyCollection<NIAccessScope> MemberAccessScopes
        {
            get;
            set;
        }
        public override IReadOnlyCollection<ValriTor> Members
        {
            get;
            set;
        }

        #endregion
    }

    /// <summary>
    /// Application Server representation of signed fixed point real numbers
    /// </summary>
    internal class SignedFixedPointTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public SignedFixedPointTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }


        #region Interface implementations

        /// <summary>
        /// Formats with the invariant culture as a prefix, then the total width, then Left.Right in
        /// angle brackets. For example, Left 16 and Right 8 give I24&lt;16.8&gt;. The sum of two
        /// shorts is computed as an int, so Left 30000 and Right 30000 print 60000 rather than
        /// wrapping.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                CultureInfo.InvariantCulture, 
                "{0}{1}<{2}.{3}>",
                "I".NotLocalized(),
                Left + Right,
                Left,
                Right);       
        }
        #endregion

        #region Base class interface

        public override ValriTorKind Kind
        {
            get
            {
                return ValriTorKind.SignedFixedPoint;
            }
        }

        /// <summary>
        /// Passes the visited wrapper to the signed fixed-point visitor method.
        /// </summary>
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitSignedFixedPoint(type);
        }

        /// <summary>
        /// Compares Right, then Left. The type test keeps this entry from matching a big
        /// fixed-point entry, even though both print the same label for the same numbers.
        /// </summary>
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            return other is SignedFixedPointTypeTableEntry
                && Right.Equals(other.Right)
                && Left.Equals(other.Left);
        }

        /// <summary>
        /// Hashes Right before Left, in the same order as the comparison, on top of the Kind seed.
        /// </summary>
        public override int ComputeNonTypePropertiesHashCode()
        {
            int hashCode = ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, Right.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, Left.GetHashCode());
            return hashCode;
        }

        /// <summary>
        /// Printed first inside the brackets and counted in the total width.
        /// </summary>
        public override short Left
        {
            get;
            set;
        }

        public override short Right
        {
            get;
            set;
        }
        #endregion
    }

    /// <summary>
    /// Application Server representation of signed complex fixed point real numbers
    /// </summary>
    internal class SignedComplexFixedPointTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public SignedComplexFixedPointTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }


        #region Interface implementations

        /// <summary>
        /// Uses the C prefix. For example, Left 8 and Right 4 give C12&lt;8.4&gt;, which is the
        /// same text the big complex entry prints for those numbers.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}{1}<{2}.{3}>",
                    "C".NotLocalized(),
                    Left + Right,
                    Left,
                    Right);
        }
        #endregion

        #region Base class interface

        public override ValriTorKind Kind
        {
            get
            {
                return ValriTorKind.SignedComplexFixedPoint;
            }
        }

        /// <summary>
        /// Passes the visited wrapper to the signed complex fixed-point visitor method.
        /// </summary>
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitSignedComplexFixedPoint(type);
        }

        /// <summary>
        /// Only the two widths are compared. The type test separates this entry from the other
        /// fixed-point classes that share the same fields.
        /// </summary>
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            return other is SignedComplexFixedPointTypeTableEntry
                && Right.Equals(other.Right)
                && Left.Equals(other.Left);
        }

        /// <summary>
        /// Folds Right, then Left, matching the comparison.
        /// </summary>
        public override int ComputeNonTypePropertiesHashCode()
        {
            int hashCode = ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, Right.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, Left.GetHashCode());
            return hashCode;
        }

        public override short Left
        {
            get;
            set;
        }
        public override short Right
        {
            get;
            set;
        }
        #endregion
    }

    /// <summary>
    /// Application Server representation of fixed point real numbers not restricted to 64 bit math
    /// </summary>
    internal class BigFixedPointTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public BigFixedPointTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }


        #region Interface implementations

        public override string ToString()
        {
            return string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}{1}<{2}.{3}>",
                    "I".NotLocalized(),
                    Left + Right,
                    Left,
                    Right);
        }
        #endregion

        #region Base class interface

        public override ValriTorKind Kind
        {
            get
            {
                return ValriTorKind.BigFixedPoint;
            }
        }

        /// <summary>
        /// Passes the visited wrapper to the big fixed-point visitor method.
        /// </summary>
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitBigFixedPoint(type);
        }

        /// <summary>
        /// Compares Right, then Left, and matches only another big fixed-point entry.
        /// </summary>
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            return other is BigFixedPointTypeTableEntry
                && Right.Equals(other.Right)
                && Left.Equals(other.Left);
        }

        /// <summary>
        /// Folds Right, then Left, onto this kind's seed.
        /// </summary>
        public override int ComputeNonTypePropertiesHashCode()
        {
            int hashCode = ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, Right.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, Left.GetHashCode());
            return hashCode;
        }

        public override short Left
        {
            get;
            set;
        }
        public override short Right
        {
            get;
            set;
        }
        #endregion
    }

    /// <summary>
    /// Application Server representation of complex fixed point real numbers not restricted to 64 bit math
    /// </summary>
    internal class BigComplexFixedPointTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public BigComplexFixedPointTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }


        #region Interface implementations

        /// <summary>
        /// Shares the C prefix with the signed complex entry. For example, Left 20 and Right 12
        /// give C32&lt;20.12&gt;.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}{1}<{2}.{3}>",
                    "C".NotLocalized(),
                    Left + Right,
                    Left,
                    Right);
        }
        #endregion

        #region Base class interface

        public override ValriTorKind Kind
        {
            get
            {
                return ValriTorKind.BigComplexFixedPoint;
            }
        }

        /// <summary>
        /// Passes the visited wrapper to the big complex fixed-point visitor method.
        /// </summary>
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitBigComplexFixedPoint(type);
        }

        /// <summary>
        /// Compares Right, then Left, and matches only another big complex fixed-point entry.
        /// </summary>
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            return other is BigComplexFixedPointTypeTableEntry
                && Right.Equals(other.Right)
                && Left.Equals(other.Left);
        }

        /// <summary>
        /// Folds Right, then Left, onto this kind's seed.
        /// </summary>
        public override int ComputeNonTypePropertiesHashCode()
        {
            int hashCode = ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, Right.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, Left.GetHashCode());
            return hashCode;
        }

        public override short Left
        {
            get;
            set;
        }

        public override short Right
        {
            get;
            set;
        }
        #endregion
    }

    /// <summary>
    /// Application Server representation of unsigned fixed point real numbers
    /// </summary>
    internal class UnsignedFixedPointTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public UnsignedFixedPointTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        #region Interface implementations

        /// <summary>
        /// Uses the U prefix. For example, Left 0 and Right 16 give U16&lt;0.16&gt;. Negative
        /// widths are not rejected here and would print as they are.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}{1}<{2}.{3}>",
                    "U".NotLocalized(),
                    Left + Right,
                    Left,
                    Right);
        }
        #endregion

        #region Base class interface

        public override ValriTorKind Kind
        {
            get
            {
                return ValriTorKind.UnsignedFixedPoint;
            }
        }

        /// <summary>
        /// Passes the visited wrapper to the unsigned fixed-point visitor method.
        /// </summary>
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitUnsignedFixedPoint(type);
        }

        /// <summary>
        /// Compares Right, then Left, and matches only another unsigned fixed-point entry.
        /// </summary>
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            return other is UnsignedFixedPointTypeTableEntry
                && Right.Equals(other.Right)
                && Left.Equals(other.Left);
        }

        /// <summary>
        /// Folds Right, then Left, onto this kind's seed.
        /// </summary>
        public override int ComputeNonTypePropertiesHashCode()
        {
            int hashCode = ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, Right.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, Left.GetHashCode());
            return hashCode;
        }

        public override short Left
        {
            get;
            set;
        }
        public override short Right
        {
            get;
            set;
        }
        #endregion
    }

    /// <summary>
    /// Application Server representation of unsigned complex fixed point real numbers
    /// </summary>
    internal class UnsignedComplexFixedPointTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public UnsignedComplexFixedPointTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        #region Interface implementations

        /// <summary>
        /// Uses the two-letter UC prefix. For example, Left 4 and Right 4 give UC8&lt;4.4&gt;.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}{1}<{2}.{3}>",
                    "UC".NotLocalized(),
                    Left + Right,
                    Left,
                    Right);
        }
        #endregion

        #region Base class interface

        public override ValriTorKind Kind
        {
            get
            {
                return ValriTorKind.UnsignedComplexFixedPoint;
            }
        }

        /// <summary>
        /// Passes the visited wrapper to the unsigned complex fixed-point visitor method.
        /// </summary>
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitUnsignedComplexFixedPoint(type);
        }

        /// <summary>
        /// Compares Right, then Left, and matches only another unsigned complex fixed-point entry.
        /// </summary>
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            return other is UnsignedComplexFixedPointTypeTableEntry
                && Right.Equals(other.Right)
                && Left.Equals(other.Left);
        }

        /// <summary>
        /// Folds Right, then Left, onto this kind's seed.
        /// </summary>
        public override int ComputeNonTypePropertiesHashCode()
        {
            int hashCode = ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, Right.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, Left.GetHashCode());
            return hashCode;
        }

        public override short Left
        {
            get;
            set;
        }
        public override short Right
        {
            get;
            set;
        }
        #endregion
    }

    /// <summary>
    /// Application Server representation of sized signed or unsigned integers
    /// </summary>
    internal class SizedIntTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public SizedIntTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {
        }

        /// <summary>
        /// The label is the Kind text with Left alone in angle brackets, formatted with the
        /// invariant culture. For example, Left 32 gives the Kind text followed by &lt;32&gt;.
        /// Right is not printed.
        /// </summary>
        public override string ToString()
        {
            return Kind.ToString() + "<" + Left.ToString(CultureInfo.InvariantCulture)+ ">";
        }

        public override ValriTorKind Kind
        {
            get
            {
                return ValriTorKind.SizedInt;
            }
        }

        /// <summary>
        /// Passes the visited wrapper to the sized-integer visitor method.
        /// </summary>
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitSizedInt(type);
        }

        /// <summary>
        /// Compares only Left, since Right is fixed at zero for this kind.
        /// </summary>
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            return other is SizedIntTypeTableEntry
                && Left.Equals(other.Left);
        }

        /// <summary>
        /// Hashes Left alone on top of the Kind seed, matching the comparison.
        /// </summary>
        public override int ComputeNonTypePropertiesHashCode()
        {
            int hashCode = ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, Left.GetHashCode());
            return hashCode;
        }

        /// <summary>
        /// The only width this entry stores. It is the one number that appears in the label,
        /// equality and hash.
        /// </summary>
        public override short Left
        {
            get;
            set;
        }

        /// <exception cref="InvalidOperationException">Always thrown by the setter.</exception>
        public override short Right
        {
            // Reading always yields 0, and no value can be stored.
            get
            {
                return 0;
            }
            set
            {
                // Any assignment throws, even assigning 0. Code that copies Left and Right into a
                // new entry must skip Right for this kind.
                throw new InvalidOperationException();
            }
        }
    }
}
