using System;
using System.Collections.Generic;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A structure for holding information about non-primary methods.
    /// This structure is used by the <see cref="SignatureInformationBuilder"/>.
    /// </summary>
    public struct GenericSignatureInformation : IEquatable<GenericSignatureInformation>
    {
        private readonly ValriTor _dfirRootMethodType;
        private readonly CodeDependency _graphCodeDependency;
        /// <summary>
        /// Not readonly because MarkBreakingRecursiveCycle sets it; as this is a struct, marking a
        /// copy leaves the original unchanged.
        /// </summary>
        private bool _breaksRecursiveCycle;
        private readonly CompilableDefinitionName _methodName;
        private readonly IEnumerable<DfirNodeMessagePair> _allNodeUserMessages;

        /// <summary>
        /// Constructor.
        /// </summary>
        public GenericSignatureInformation(
            ValriTor methodType,
            CompilableDefinitionName methodName,
            CodeDependency codeDependency,
            IEnumerable<DfirNodeMessagePair> allNodeUserMessages)
        {
            _dfirRootMethodType = methodType;
            _methodName = methodName;
            _graphCodeDependency = codeDependency;
            _breaksRecursiveCycle = false;
            _allNodeUserMessages = allNodeUserMessages;
        }

        /// <summary>
        /// The DfirRoot (graph) ValriTor (signature) of the method that this signature information is for.
        /// </summary>
        public ValriTor DfirRootMethodType
        {
            get
            {
                return _dfirRootMethodType;
            }
        }

        /// <summary>
        /// The dependency on the dependee graph . In the case where the
        /// method name is function label this will be empty.
        /// </summary>
        public CodeDependency GraphCodeDependency
        {
            get
            {
                return _graphCodeDependency;
            }
        }

        /// <summary>
        /// A property used to designate that this instance should not be used to compile a method. Instead, one should be
        /// created from scratch. This property will be true if <see cref="_dfirRootMethodType"/> is unset and
        /// <see cref="_graphCodeDependency"/> is empty.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                // Default only when there is no function type and the dependency names nothing and
                // has no build spec; any one of these makes the instance usable.
                return !DfirRootMethodType.IsFunction()
                       && (_graphCodeDependency.DependeeName.QualifiedName.IsEmpty
                           && _graphCodeDependency.DependeeCompileSpecification?.BuildSpec == null);
            }
        }

        /// <summary>
        /// Property determining whether the <see cref="DfirRootMethodType"/> should be used to construct a "self" method.
        /// </summary>
        public bool BreaksRecursiveCycle
        {
            get
            {
                return _breaksRecursiveCycle;
            }
        }

        /// <summary>
        /// The method name of the method to obtain a <see cref="MethodNameInformation"/> for.
        /// </summary>
        public CompilableDefinitionName MethodName
        {
            get
            {
                return _methodName;
            }
        }

        /// <summary>
        /// Additional User messages for the method. This will be the concatenation of the principal messages and all messages of methods called in the 
        /// graph of the inference site for any messages attached to dfir nodes.
        /// This include all of the methods in the inference site's call graph rather than just dependent methods because messages aren't dependencies.
        /// </summary>
        public IEnumerable<DfirNodeMessagePair> AllNodeUserMessages
        {
            get
            {
                return _allNodeUserMessages;
            }
        }

        /// <summary>
        /// Flags this method as being used to break a recursive cycle.
        /// Instances where this information is returned as breaking a recursive cycle
        /// should be used with great caution as they may be modified.
        /// </summary>
        internal void MarkBreakingRecursiveCycle()
        {
            _breaksRecursiveCycle = true;
        }

        /// <summary>
        /// Check if this <see cref="GenericSignatureInformation"/> is equal to another one.
        /// </summary>
        /// <param name="other">The other <see cref="GenericSignatureInformation"/> to check for equality.</param>
        public bool Equals(GenericSignatureInformation other)
        {
            // User messages take no part in equality or the hash, so two instances differing only
            // in messages compare equal.
            return object.Equals(_dfirRootMethodType, other._dfirRootMethodType) &&
                _graphCodeDependency.Equals(other._graphCodeDependency) &&
                _breaksRecursiveCycle == other._breaksRecursiveCycle &&
                object.Equals(_methodName, other.MethodName);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            return obj is GenericSignatureInformation && Equals((GenericSignatureInformation)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                // A non-function type hashes as 0, so hashing does not touch the value of an unset
                // type.
                var hashCode = (_dfirRootMethodType.IsFunction() ? _dfirRootMethodType.GetHashCode() : 0);
                // Each field is multiplied by 397 before xor so equal values in different fields
                // do not cancel out; unchecked allows wraparound.
                hashCode = (hashCode * 397) ^ _graphCodeDependency.GetHashCode();
                hashCode = (hashCode * 397) ^ _breaksRecursiveCycle.GetHashCode();
                hashCode = (hashCode * 397) ^ _methodName.GetHashCode();
                return hashCode;
            }
        }

        /// <inheritdoc />
        public static bool operator ==(GenericSignatureInformation left, GenericSignatureInformation right)
        {
            return left.Equals(right);
        }

        /// <inheritdoc />
        public static bool operator !=(GenericSignatureInformation left, GenericSignatureInformation right)
        {
            return !left.Equals(right);
        }
    }
}
