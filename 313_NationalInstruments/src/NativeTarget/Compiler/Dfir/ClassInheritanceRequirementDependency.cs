using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Dfir
{
    /// <summary>
    /// This DfirDependency is used to make sure that a derived class has a particular
    /// class type as an ancestor. This means asking whether this class type is CONVERTIBLE to the base class type.
    /// </summary>
    public class ClassInheritanceRequirementDependency : UserDefinedClassIdentityDependency, System.IEquatable<ClassInheritanceRequirementDependency>
    {
        private readonly ClassInheritanceRequirementSignature _inheritanceRequirementSignature;

        /// <summary>
        /// Name of this dependency type.
        /// </summary>
        internal const string DependencyTypeName = "NI.Dfir.ClassInheritanceRequirementDependency";

        /// <summary>
        /// Create a dependency that requires that the specified class type is actually the same as or derived from the
        /// ancestor as defined by it's ancestor's name and runtime name
        /// </summary>
        /// <param name="dependeeClassName">Name of Dependee (must agree with Dependee terminal's associated Id).</param>
        /// <param name="dependeeRuntimeName">Name used in Runtime knowledge base to identify the type of the <paramref name="dependeeClassType"/>.</param>
        /// <param name="dependeeClassType">The Signature of the derived class.</param>
        /// <param name="requiredAncestorName">Name of ancestor (must agree with relationship terminal's associated Id).</param>
        /// <param name="requiredAncestorRuntimeName">The runtime name for the required ancestor.</param>
        public ClassInheritanceRequirementDependency(DfirDependencyName dependeeClassName, string dependeeRuntimeName, ValriTor dependeeClassType, DfirDependencyName requiredAncestorName, string requiredAncestorRuntimeName) :
            base(dependeeClassName, dependeeClassType)
        {
            // Runtime names are checked for null here because Equals and GetHashCode call methods
            // on them without checking.
            Verifier.VerifyArgumentIsNotNull(dependeeRuntimeName, "dependeeRuntimeName");
            Verifier.VerifyArgumentIsNotNull(requiredAncestorRuntimeName, "requiredAncestorRuntimeName");

            // All identifying data is kept in one serializable object so GetPersistedInformation
            // can hand it over whole and Create can rebuild the dependency from it.
            _inheritanceRequirementSignature = new ClassInheritanceRequirementSignature(
                dependeeClassType, dependeeRuntimeName, requiredAncestorName, requiredAncestorRuntimeName);
        }

        /// <summary>
        /// Create a dependency based on the dependee, the required ancestor and their runtime names.
        /// </summary>
        /// <param name="args">Dependency creation arguments</param>
        [DfirDependencyFactoryMethod(DependencyTypeName)]
        public static DfirDependency Create(DfirDependencyCreationArguments args)
        {
            // The cast assumes the persisted information came from GetPersistedInformation of this
            // same type; any other object throws InvalidCastException.
            var properties = (ClassInheritanceRequirementSignature)args.PersistedInformation;
            return new ClassInheritanceRequirementDependency(
                args.DependeeName, properties.DerivedRuntimeName, properties.Signature,
                properties.AncestorName, properties.AncestorRuntimeName);
        }

        /// <summary>
        /// The string used when creating the dependency using the dependency map.
        /// </summary>
        public override string DependencyType
        {
            get
            {
                return DependencyTypeName;
            }
        }

        /// <summary>
        /// Get any extra information that needs to be persisted in the actual dependency manager
        /// in order to reconstruct the dependency later on.
        /// </summary>
        /// <param name="persistenceArguments">description to intercompiler and provides context information for persistence.</param>
        /// <returns>The extra information that should be persisted.</returns>
        public override object GetPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments)
        {
            return _inheritanceRequirementSignature;
        }

        /// <summary>
        /// Gets the runtime name for the derived class
        /// </summary>
        internal string DerivedRuntimeName
        {
            get { return _inheritanceRequirementSignature.DerivedRuntimeName; }
        }

        /// <summary>
        /// Gets the name of the ancestor that the described class is required to be derived from.
        /// </summary>
        internal DfirDependencyName RequiredAncestorName
        {
            get { return _inheritanceRequirementSignature.AncestorName; }
        }

        /// <summary>
        /// Gets the name of the runtime class type for the required ancestor.
        /// </summary>
        internal string RequiredAncestorRuntimeName
        {
            get { return _inheritanceRequirementSignature.AncestorRuntimeName; }
        }

        #region IEquatable<ClassInheritanceRequirementDependency> Overrides

        /// <summary>
        /// Determines whether two ClassInheritanceRequirementDependency's are equal to each other.
        /// </summary>
        /// <param name="other">The ClassInheritanceRequirementDependency to compare to.</param>
        /// <returns>True if the ClassInheritanceRequirementDependency's are equal or false otherwise.</returns>
        public bool Equals(ClassInheritanceRequirementDependency other)
        {
            if (other == null)
            {
                return false;
            }

            // The base comparison covers the dependee name and type; the ancestor name and both
            // runtime names must also match for two requirements to be equal.
            return base.Equals(other) && RequiredAncestorName.Equals(other.RequiredAncestorName) &&
                   RequiredAncestorRuntimeName.Equals(other.RequiredAncestorRuntimeName) && DerivedRuntimeName.Equals(other.DerivedRuntimeName);
        }

        #endregion

        #region Object Overrides

        /// <summary>
        /// Determines whether this object is equal to another object.
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns>True if this object is equal to <paramref name="obj"/> or false otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // A non-matching type gives null from the cast, and the typed Equals then returns
            // false.
            return Equals(obj as ClassInheritanceRequirementDependency);
        }

        /// <summary>
        /// Tests if the first ClassInheritanceRequirementDependency is equal to the second.
        /// </summary>
        /// <param name="left">First ClassInheritanceRequirementDependency</param>
        /// <param name="right">Second ClassInheritanceRequirementDependency</param>
        /// <returns>True when the ClassInheritanceRequirementDependancys are equal</returns>
        public static bool operator ==(ClassInheritanceRequirementDependency left, ClassInheritanceRequirementDependency right)
        {
            // object.Equals treats two nulls as equal and one null as unequal before it calls the
            // virtual Equals.
            return object.Equals(left, right);
        }

        /// <summary>
        /// Tests if the first ClassInheritanceRequirementDependency is not equal to the second.
        /// </summary>
        /// <param name="left">First ClassInheritanceRequirementDependency</param>
        /// <param name="right">Second ClassInheritanceRequirementDependency</param>
        /// <returns>True when the ClassInheritanceRequirementDependecys are not equal</returns>
        public static bool operator !=(ClassInheritanceRequirementDependency left, ClassInheritanceRequirementDependency right)
        {
            return !object.Equals(left, right);
        }

        /// <summary>
        /// Gets the hashcode for this object.
        /// </summary>
        /// <returns>The hashcode for this object.</returns>
        public override int GetHashCode()
        {
            // The hash combines the same fields Equals compares, so equal dependencies hash the
            // same.
            return HashCodeHelper.CombineHashCodes(
                base.GetHashCode(), RequiredAncestorName.GetHashCode(),
                RequiredAncestorRuntimeName.GetHashCode(), DerivedRuntimeName.GetHashCode());
        }

        #endregion

        /// <summary>
        /// Serializable because this object is persisted and later passed back to Create.
        /// </summary>
        [System.Serializable]
        private class ClassInheritanceRequirementSignature
        {
            private ValriTor _derivedClassSignature;
            private string _derivedClassRuntimeName;
            private DfirDependencyName _requiredAncestorName;
            private string _requiredAncestorRuntimeName;

            public ClassInheritanceRequirementSignature(ValriTor signature, string derivedClassRuntimeName, DfirDependencyName ancestorName, string requiredAncestorRuntimeName)
            {
                _derivedClassSignature = signature;
                _derivedClassRuntimeName = derivedClassRuntimeName;
                _requiredAncestorName = ancestorName;
                _requiredAncestorRuntimeName = requiredAncestorRuntimeName;
            }

            public ValriTor Signature
            {
                get { return _derivedClassSignature; }
            }

            public string DerivedRuntimeName
            {
                get { return _derivedClassRuntimeName; }
            }

            public DfirDependencyName AncestorName
            {
                get { return _requiredAncestorName; }
            }

            public string AncestorRuntimeName
            {
                get { return _requiredAncestorRuntimeName; }
            }
        }
    }
}
