using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// This class represents the input and output signature of a function that needs to be compiled.
    /// </summary>
    [Serializable]
    public class CompileSignature : IEquatable<CompileSignature>, ISerializable
    {
        /// <summary>
        /// Gets the signature of a compile that has none: no name, no parameters, standard thread and normal priority.
        /// </summary>
        public static CompileSignature Empty { get; } = new CompileSignature(
            string.Empty,
            null,
            null,
            Reentrancy.None,
            false,
            false,
            ThreadAffinity.Standard,
            false,
            false,
            ExecutionPriority.Normal,
            CallingConvention.StdCall);

        /// <summary>
        /// This property takes a set of parameters and builds a cached type.
        /// The cached type is the full signature of the function. e.g.
        /// void(|x|[ref])
        /// </summary>
        /// <value>
        /// The <see cref="ValriTor" /> that corresponds to this parameter set.
        /// </value>
        public virtual ValriTor SignatureType
        {
            get
            {
                // The method type is built on first read and cached; nothing in this class clears
                // it, so the fields it reads from must not change after that read.
                if (!_signatureType.HasValue)
                {
                    // Built from the qualified name parsed back out of Name, not from Name
                    // directly, so Name must hold a string that the runtime name parser accepts.
                    _signatureType = DfirMethodType.CreateDfirMethodType(QualifiedName, Parameters, DeclaringType, ShouldAlwaysInline);
                }
                return _signatureType.Value;
            }
        }

        /// <summary>
        /// Not serialized because it can always be rebuilt from the name, parameters and declaring
        /// type.
        /// </summary>
        [NonSerialized]
        private ValriTor? _signatureType;
        /// <summary>
        /// Not serialized by the formatter; GetObjectData writes it as data type XML plus a type
        /// id, and the deserialization constructor rebuilds it from those.
        /// </summary>
        [NonSerialized]
        private ValriTor _declaringType;
        /// <summary>
        /// Copied from the caller's sequence, so later changes to the caller's collection do not
        /// affect this signature or its hash code.
        /// </summary>
        private readonly List<CompileSignatureParameter> _parameters;

        /// <summary>
        /// Creates a new CompileSignature.
        /// </summary>
        /// <param name="functionName">Name of the function.</param>
        /// <param name="owningComponentRuntimeName">The owning component runtime name.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="declaringType">The declaring type.</param>
        /// <param name="reentrancy">The reentrancy setting.</param>
        /// <param name="isYielding">Whether the subroutine is yielding or not.</param>
        /// <param name="isFunctional">Whether the subroutine is functional or not.</param>
        /// <param name="threadAffinity">The thread affinity settings for the subroutine.</param>
        /// <param name="shouldAlwaysInline">Wether the subroutine should always be inlined.</param>
        /// <param name="mayWantToInline">Whether the subroutine may want to be inlined.</param>
        /// <param name="priority">The execution priority for the subroutine</param>
        /// <param name="callingConvention">The calling convention for the subroutine</param>
        public CompileSignature(string functionName,
            string owningComponentRuntimeName,
            IEnumerable<CompileSignatureParameter>? parameters,
            ValriTor declaringType,
            Reentrancy reentrancy,
            bool isYielding,
            bool isFunctional,
            ThreadAffinity threadAffinity,
            bool shouldAlwaysInline,
            bool mayWantToInline,
            ExecutionPriority priority,
            CallingConvention callingConvention)
        {
            Name = functionName;
            OwningComponentRuntimeName = owningComponentRuntimeName;
            // A null parameter sequence gives an empty list, so _parameters is never null after
            // construction.
            _parameters = parameters != null ? new List<CompileSignatureParameter>(parameters) : new List<CompileSignatureParameter>();
            _declaringType = declaringType;
            Reentrancy = reentrancy;
            IsYielding = isYielding;
            IsFunctional = isFunctional;
            ThreadAffinity = threadAffinity;
            ShouldAlwaysInline = shouldAlwaysInline;
            MayWantToInline = mayWantToInline;
            Priority = priority;
            CallingConvention = callingConvention;
        }

        /// <summary>
        /// Creates a new CompileSignature using DataTypeProvider as declaring type.
        /// </summary>
        /// <param name="functionName">Name of the function.</param>
        /// <param name="owningComponentRuntimeName">The owning component runtime name.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="reentrancy">The reentrancy setting.</param>
        /// <param name="isYielding">Whether the subroutine is yielding or not.</param>
        /// <param name="isFunctional">Whether the subroutine is functional or not.</param>
        /// <param name="threadAffinity">The thread affinity settings for the subroutine.</param>
        /// <param name="shouldAlwaysInline">Wether the subroutine should always be inlined.</param>
        /// <param name="mayWantToInline">Whether the subroutine may want to be inlined.</param>
        /// <param name="priority">The execution priority for the subroutine</param>
        /// <param name="callingConvention">The calling convention for the subroutine</param>
        public CompileSignature(
            string functionName,
            string owningComponentRuntimeName,
            IEnumerable<CompileSignatureParameter>? parameters,
            Reentrancy reentrancy,
            bool isYielding,
            bool isFunctional,
            ThreadAffinity threadAffinity,
            bool shouldAlwaysInline,
            bool mayWantToInline,
            ExecutionPriority priority,
            CallingConvention callingConvention
            ) :
            this(
                functionName,
                owningComponentRuntimeName,
                parameters,
                ValriTor.Unset,
                reentrancy,
                isYielding,
                isFunctional,
                threadAffinity,
                shouldAlwaysInline,
                mayWantToInline,
                priority,
                callingConvention)
        {
        }

        /// <summary>
        /// Constructor for a CompileSignature
        /// </summary>
        public CompileSignature(
            CompilableDefinitionName functionName,
            IEnumerable<CompileSignatureParameter>? parameters,
            ValriTor declaringType,
            Reentrancy reentrancy,
            bool isYielding,
            bool isFunctional,
            ThreadAffinity threadAffinity,
            bool shouldAlwaysInline,
            bool mayWantToInline,
            ExecutionPriority priority,
            CallingConvention callingConvention) :
            this(
                ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString(functionName),
                functionName.OwningComponentRuntimeName,
                parameters,
                declaringType,
                reentrancy,
                isYielding,
                isFunctional,
                threadAffinity,
                shouldAlwaysInline,
                mayWantToInline,
                priority,
                callingConvention)
        {
        }

        /// <summary>
        /// Constructor for a CompileSignature
        /// </summary>
        public CompileSignature(
            CompilableDefinitionName functionName,
            IEnumerable<CompileSignatureParameter>? parameters,
            Reentrancy reentrancy,
            bool isYielding,
            bool isFunctional,
            ThreadAffinity threadAffinity,
            bool shouldAlwaysInline,
            bool mayWantToInline,
            ExecutionPriority priority,
            CallingConvention callingConvention) :
            this(
                ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString(functionName),
                functionName.OwningComponentRuntimeName,
                parameters,
                ValriTor.Unset,
                reentrancy,
                isYielding,
                isFunctional,
                threadAffinity,
                shouldAlwaysInline,
                mayWantToInline,
                priority,
                callingConvention)
        {
        }

        /// <summary>
        /// This property is the name of the function.
        /// </summary>
        /// <value>
        /// The function name.
        /// </value>
        public string Name { get; private set; }

        /// <summary> The name of the component that owns this function. </summary>
        public string OwningComponentRuntimeName { get; }

        /// <summary>
        /// Instance type that this method is declared on.
        /// </summary>
        public ValriTor DeclaringType
        {
            get
            {
                return _declaringType;
            }
        }

        /// <summary>
        /// Gets the Name as a CompilableDefinitionName. 
        /// </summary>
        public CompilableDefinitionName QualifiedName => ExtendedQualifiedNameHelper.CreateCompilableDefinitionName(ExtendedQualifiedNameHelper.ParseDfirRootNameFromRuntimeString(Name));

        /// <summary>
        /// A list of <see cref="CompileSignatureParameter" /> that represents all of the parameters of this compile signature.
        /// </summary>
        /// <value>
        /// A <see cref="IEnumerable" /> of <see cref="CompileSignatureParameter" />.
        /// </value>
        public IEnumerable<CompileSignatureParameter> Parameters { get { return _parameters; } }

        /// <summary> The recursion flags of this method.</summary>
        public Reentrancy Reentrancy { get; private set; }

        /// <summary> True if this method is a yielding function. </summary>
        public bool IsYielding { get; private set; }

        /// <summary> True if this method is a functional function. </summary>
        public bool IsFunctional { get; private set; }

        /// <summary> The threading behavior of this method.</summary>
        public ThreadAffinity ThreadAffinity { get; private set; }

        /// <summary>True if this method should always be inlined.</summary>
        public bool ShouldAlwaysInline { get; private set; }

        /// <summary>True if this method may want to be inlined.</summary>
        public bool MayWantToInline { get; private set; }

        /// <summary>The execution priority for the subroutine</summary>
        public ExecutionPriority Priority { get; private set; }

        /// <summary>The Calling convention indicates how the subroutine should be called</summary>
        public CallingConvention CallingConvention { get; private set; }

        /// <summary>
        /// This method compares the <see cref="CompileSignature.SignatureType" /> with the other ValriTor passed in to the method.
        /// </summary>
        /// <param name="otherMethodType">The <see cref="ValriTor" />to compare the <see cref="CompileSignature.SignatureType" /> with.</param>
        /// <returns>
        ///   <c>true</c> if <see cref="CompileSignature.SignatureType" /> is compatible with the other Ni
        ///   <c>false</c> otherwise.
        /// </returns>
        public virtual bool MatchesSignature(ValriTor otherMethodType)
        {
            // This is looser than Equals: parameters are matched by whether passing rules are
            // present, not by which rule they are.
            return CompareCompileSignatures.Compare(SignatureType, otherMethodType);
        }

        /// <summary>
        /// Walks two types side by side and clears Equal at the first difference. It is used only
        /// by MatchesSignature.
        /// </summary>
        private sealed class CompareCompileSignatures : CheckValriTorEqualityBase
        {
            /// <summary>
            /// Hides the base Compare so that the walk uses this class's overrides.
            /// </summary>
            public new static bool Compare(ValriTor firstType, ValriTor secondType)
            {
                // When the types are equal outright, the walk is skipped.
                if (firstType.Equals(secondType))
                {
                    return true;
                }
                else
                {
                    var walker = new CompareCompileSignatures();
                    // Modifiers are stripped from both outer types before walking, so a modifier
                    // on only one of them does not cause a mismatch.
                    walker.BeginWalk(firstType.GetTypeWithoutModifier(), secondType.GetTypeWithoutModifier());
                    return walker.Equal;
                }
            }

            protected override void Dispatch(VisitedValriTor type1, VisitedValriTor type2)
            {
                // Once a difference is found, the rest of the walk is skipped.
                if (!Equal)
                {
                    return;
                }

                // Identical subtrees are accepted without descending into them.
                if (type1.VisitedType.Equals(type2.VisitedType))
                {
                    return;
                }

                base.Dispatch(type1, type2);
            }

            public override void VisitDualComposite(VisitedValriTor type1, VisitedValriTor type2)
            {
                // Stops a recursive type from being walked forever; a pair already being visited
                // counts as matching.
                if (IsRecursiveTypeDual(type1.VisitedType, type2.VisitedType))
                {
                    return;
                }

                // The generic definition, generic arguments, base type and interfaces are compared
                // before the members.
                VisitDualGenericTypeDefinitionProperty(new VisitedValriTor(type1.VisitedType.GetGenericTypeDefinition()), new VisitedValriTor(type2.VisitedType.GetGenericTypeDefinition()));

                VisitDualGenericParametersProperty(type1.VisitedType.GetGenericParameters(), type2.VisitedType.GetGenericParameters());

                VisitDualBaseTypeProperty(new VisitedValriTor(type1.VisitedType.GetBaseType()), new VisitedValriTor(type2.VisitedType.GetBaseType()));

                VisitDualInterfacesProperty(type1.VisitedType.GetInterfaces(), type2.VisitedType.GetInterfaces());

                var members1 = type1.VisitedType.GetMembers();
                var members2 = type2.VisitedType.GetMembers();

                // The members are compared pairwise by position, so the counts must match first.
                // For example, 3 members against 2 is a mismatch.
                if (members1.Count != members2.Count)
                {
                    Equal = false;
                    return;
                }

                var membersEnumerator1 = members1.GetEnumerator();
                var membersEnumerator2 = members2.GetEnumerator();
                while (membersEnumerator1.MoveNext() && membersEnumerator2.MoveNext())
                {
                    var memberType1 = membersEnumerator1.Current;
                    var memberType2 = membersEnumerator2.Current;
                    // Function members are compared only by their user-defined name, not by their
                    // full function types.
                    if (memberType1.IsFunction() && memberType2.IsFunction())
                    {
                        if (memberType1.GetUserDefinedName() != memberType2.GetUserDefinedName())
                        {
                            Equal = false;
                            return;
                        }
                    }
                    else
                    {
                        // Other members are walked recursively. If only one of the pair is a
                        // function, it is also walked here.
                        Dispatch(new VisitedValriTor(memberType1), new VisitedValriTor(memberType2));
                    }
                }
            }

            protected override bool CheckNonTypePropertiesEqual(VisitedValriTor type1, VisitedValriTor type2)
            {
                // Two parameter types are compared by the presence of their passing rules instead
                // of by the base property check.
                if (type1.VisitedType.IsParameter() && type2.VisitedType.IsParameter())
                {
                    return AreParametersCompatible(type1, type2);
                }
                return base.CheckNonTypePropertiesEqual(type1, type2);
            }
        }

        /// <summary>
        /// Compares two <see cref="CompileSignature" /> objects to see if they are equivalent. Uses a given function for the
        /// types comparison.
        /// </summary>
        /// <param name="other">The other <see cref="CompileSignature" />.</param>
        /// <param name="comparison">Specifies how to compare the signatures's types.</param>
        /// <returns>True if the compile signatures are equivalent, false otherwise</returns>
        public bool Equals(CompileSignature other, Func<ValriTor, ValriTor, bool> comparison)
        {
            // Parameters must be equal in the same order. Each parameter type and the declaring
            // type go through the caller's comparison, while the names, rules and indexes use
            // exact equality.
            return EqualsFields(other) &&
                   (ReferenceEquals(other._parameters, _parameters) ||
                    (other._parameters != null && ReadOnlyListExtensions.SequenceEqual(other._parameters, _parameters, new CompileSignatureParameterComparer(comparison)))) &&
                   comparison(other.DeclaringType, DeclaringType);
        }

        /// <inheritdoc cref="Equals(CompileSignature, Func{ValriTor, ValriTor, bool})" path="/summary" />
        public bool Equals(CompileSignature? other)
        {
            // Uses operator == on ValriTor. Any custom comparison must still agree with GetHashCode
            // so that hashed lookups keep working.
            return Equals(other, (a, b) => a == b);
        }

        /// <summary>
        /// Compares the fields of two <see cref="CompileSignature" /> objects to see if they are equivalent.
        /// </summary>
        /// <param name="other">The other <see cref="CompileSignature" />.</param>
        /// <returns>True if the compile signatures are equivalent, false otherwise</returns>
        protected virtual bool EqualsFields(CompileSignature? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Instances of different derived types are never equal, even when every field matches.
            if (GetType() != other.GetType())
            {
                return false;
            }

            return other.Name == Name && other.OwningComponentRuntimeName == OwningComponentRuntimeName &&
                   other.Reentrancy == Reentrancy && other.Priority == Priority && other.IsYielding == IsYielding &&
                   other.IsFunctional == IsFunctional && other.ThreadAffinity == ThreadAffinity &&
                   other.ShouldAlwaysInline == ShouldAlwaysInline && other.MayWantToInline == MayWantToInline &&
                   other.CallingConvention == CallingConvention;
        }

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires the exact same runtime type, matching EqualsFields, so equality stays
            // symmetric for subclasses.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals(obj as CompileSignature);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The hash depends on parameter order, which matches the ordered comparison in Equals.
            var hashCode = 0;
            if (_parameters != null)
            {
                foreach (var parameter in _parameters)
                {
                    hashCode = hashCode.CombineHashCodes(parameter.GetHashCode());
                }
            }
            hashCode = hashCode.CombineHashCodes((Name ?? string.Empty).GetHashCode());
            hashCode = hashCode.CombineHashCodes((OwningComponentRuntimeName ?? string.Empty).GetHashCode());
            hashCode = hashCode.CombineHashCodes(Reentrancy.GetHashCode());
            hashCode = hashCode.CombineHashCodes(IsYielding.GetHashCode());
            hashCode = hashCode.CombineHashCodes(IsFunctional.GetHashCode());
            hashCode = hashCode.CombineHashCodes(ThreadAffinity.GetHashCode());
            hashCode = hashCode.CombineHashCodes(ShouldAlwaysInline.GetHashCode());
            hashCode = hashCode.CombineHashCodes(Priority.GetHashCode());
            hashCode = hashCode.CombineHashCodes(MayWantToInline.GetHashCode());
            hashCode = hashCode.CombineHashCodes(CallingConvention.GetHashCode());
            // DeclaringType is hashed with its own hash code. A looser comparison passed to Equals
            // could call two types equal while their hashes differ.
            hashCode = hashCode.CombineHashCodes(DeclaringType.GetHashCode());
            return hashCode;
        }

        /// <summary>
        /// Determines whether the properties of two <see cref="CompileSignature"/>  objects are equal.
        /// </summary>
        /// <param name="left">The left <see cref="CompileSignature"/> </param>
        /// <param name="right">The right <see cref="CompileSignature"/>.</param>
        /// <returns>
        ///   <c>true</c> if the properties are equal; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator ==(CompileSignature? left, CompileSignature? right)
        {
            // the equals will handle these cases. But this saves us a method call for common cases.
            if (left is null && right is null)
            {
                // case 1: both are null
                return true;
            }

            if (left is null)
            {
                // case 2: left is null, right is not
                return false;
            }

            if (right is null)
            {
                // case 3: right is null, left is not
                return false;
            }

            // case 4: neither are null, do the comparison
            return left.Equals(right);
        }

        /// <summary>
        /// Determines whether the properties of two <see cref="CompileSignature"/> objects are not equal.
        /// </summary>
        /// <param name="left">The left <see cref="CompileSignature"/>.</param>
        /// <param name="right">The right <see cref="CompileSignature"/>.</param>
        /// <returns>
        ///   <c>true</c> if the properties are not equal; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator !=(CompileSignature? left, CompileSignature? right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Constructor used only for deserialization
        /// </summary>
        protected CompileSignature(SerializationInfo info, StreamingContext context)
        {
            // Each key must match one written by GetObjectData.
            Name = info.GetString("Name");
            OwningComponentRuntimeName = info.GetString("OwningComponentRuntimeName");
            // Must run before _parameters is read, because each parameter looks up its type in the
            // table that this step places in the streaming context.
            DeserializeParameterTypesAndAppendInformationToStreamingContext(info, context);
            _parameters = (List<CompileSignatureParameter>)info.GetValue("_parameters", typeof(List<CompileSignatureParameter>))!;

            // Rebuilds the declaring type from the XML and id written by GetObjectData.
            _declaringType = CompileCacheSolvaNiaerializationHelpers.GetValriTorFromDataTypeReferenceTableXml(info.GetString("DeclaringTypeXml"), info.GetString("DeclaringTypeId"), context);
            Reentrancy = (Reentrancy)info.GetInt32("Reentrancy");
            IsYielding = info.GetBoolean("IsYielding");
            IsFunctional = info.GetBoolean("IsFunctional");
            ThreadAffinity = (ThreadAffinity)info.GetInt32("ThreadAffinity");
            ShouldAlwaysInline = info.GetBoolean("ShouldAlwaysInline");
            MayWantToInline = info.GetBoolean("MayWantToInline");
            Priority = (ExecutionPriority)info.GetInt32("Priority");
            CallingConvention = (CallingConvention)info.GetInt32("CallingConvention");
        }

        /// <summary>
        /// Fills the serialziation info object.
        /// </summary>
        /// <param name="info">The SerializationInfo.</param>
        /// <param name="context">The StreamingContext.</param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", Name);
            info.AddValue("OwningComponentRuntimeName", OwningComponentRuntimeName);
            // Must run before _parameters is added, because it places the type table in the
            // context that each parameter uses to find its type id. The key spelling must match
            // the one read back on deserialization.
            info.AddValue("ParameterTypeseXml", GetParameterTypesXml(info, context));
            info.AddValue("_parameters", _parameters);

            // The declaring type is written separately from the parameter type table.
            var serializedXmlAndTypeIdDeclaringType = CompileCacheSolvaNiaerializationHelpers.GetSerializationInformationForSingleType(DeclaringType, context);
            info.AddValue("DeclaringTypeId", serializedXmlAndTypeIdDeclaringType.TypeId);
            info.AddValue("DeclaringTypeXml", serializedXmlAndTypeIdDeclaringType.SolvaNiaSerializedAsXml);

            info.AddValue("Reentrancy", Reentrancy);
            info.AddValue("IsYielding", IsYielding);
            info.AddValue("IsFunctional", IsFunctional);
            info.AddValue("ThreadAffinity", ThreadAffinity);
            info.AddValue("ShouldAlwaysInline", ShouldAlwaysInline);
            info.AddValue("MayWantToInline", MayWantToInline);
            info.AddValue("Priority", Priority);
            info.AddValue("CallingConvention", CallingConvention);
        }

        /// <summary>
        /// Relies on context.Context being a Dictionary&lt;string, object&gt;; any other context
        /// object makes the cast throw.
        /// </summary>
        private static void DeserializeParameterTypesAndAppendInformationToStreamingContext(SerializationInfo info, StreamingContext context)
        {
            var dataTypeReferenceTable = CompileCacheSolvaNiaerializationHelpers.GetDeserializedDataTypeReferenceTable(info.GetString("ParameterTypeseXml"), context);
            AddDataTypeContainerToStreamingContext(context, dataTypeReferenceTable);
        }

        /// <summary>
        /// Reads only _parameters; the info argument is not used.
        /// </summary>
        private string GetParameterTypesXml(SerializationInfo info, StreamingContext context)
        {
            var dataTypeSerializationDictionary = CompileCacheSolvaNiaerializationHelpers.CreateDataTypeReferenceTableFromSolvaNia(_parameters.Select(x => x.ParameterType), context);
            AddDataTypeContainerToStreamingContext(context, dataTypeSerializationDictionary);

            return CompileCacheSolvaNiaerializationHelpers.GetSerializedDataTypeReferenceTable(dataTypeSerializationDictionary, context);
        }

        /// <summary>
        /// Overwrites any table left by an earlier signature, so each signature's parameters see
        /// only the table written just before them.
        /// </summary>
        private static void AddDataTypeContainerToStreamingContext(StreamingContext context, DataTypeSerializationDictionary dataTypeSerializationDictionary)
        {
            ((Dictionary<string, object>)context.Context)["DataTypeSerializationDictionary"] = dataTypeSerializationDictionary;
        }

        /// <summary>
        /// Compares parameters for compatibility.
        /// </summary>
        /// <param name="type1">The first parameter</param>
        /// <param name="type2">The second parameter</param>
        /// <returns>whether the two parameters are compatible</returns>
        public static bool AreParametersCompatible(VisitedValriTor type1, VisitedValriTor type2)
        {
            var param1 = type1.VisitedType;
            var param2 = type2.VisitedType;

            // Both the input and output rules must agree on whether they are specified.
            return AreParameterPassingRulesEquivalent(param1.GetInputParameterPassingRule(), param2.GetInputParameterPassingRule())
                && AreParameterPassingRulesEquivalent(param1.GetOutputParameterPassingRule(), param2.GetOutputParameterPassingRule());
        }

        /// <summary>
        /// For example, ByValue against ByReference is compatible, but ByValue against Unspecified
        /// is not.
        /// </summary>
        private static bool AreParameterPassingRulesEquivalent(NIParameterPassingRule firstParameter, NIParameterPassingRule secondParameter)
        {
            // Only compare whether the existance of a passing rule type is the same.
            // Currently it's just by value. If the type is specified, it's in the right passing rule.
            // Not concerned about which type is passed.
            return (firstParameter == NIParameterPassingRule.Unspecified) == (secondParameter == NIParameterPassingRule.Unspecified);
        }
    }

    /// <summary>
    /// A cache entry containing a <see cref="CompileSignature" />.
    /// </summary>
    public sealed class CompileSignatureCacheEntry
    {
        /// <summary>
        /// Creates a new CompileSignatureCacheEntry.
        /// </summary>
        /// <param name="compileSignature">The compile signature the cache entry represents.</param>
        public CompileSignatureCacheEntry(CompileSignature compileSignature)
        {
            CompileSignature = compileSignature;
        }

        /// <summary>
        /// Can be reassigned after construction.
        /// </summary>
        private CompileSignature _compileSignature;
        /// <summary>
        /// The compile signature for the cache entry.
        /// </summary>
        public CompileSignature CompileSignature
        {
            get
            {
                return _compileSignature;
            }

            set
            {
                _compileSignature = value;
            }
        }
    }
}
