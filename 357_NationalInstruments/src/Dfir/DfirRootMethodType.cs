/*
 * Tags a method type with a DFIR root's qualified name and build spec, and reads them back. Both
 * public creators first build the method type through DfirMethodType, then pass it with the name
 * and build spec to CreateDfirRootMethodTypeCore. That method stores a DfirRootMethodTypeFields
 * object under one fixed attribute name and creates the attributed type. GetBuildSpec and
 * GetDfirRootName look up that same attribute name, so they expect a type produced by these
 * creators.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Linking;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    public static class DfirRootMethodType
    {
        #region Constants, Statics and Readonly Fields

        /// <summary>
        /// Attribute payload with value equality: two instances match when their build specs
        /// compare equal under != and their names are equal, and the hash is built from the same
        /// two fields.
        /// </summary>
        internal class DfirRootMethodTypeFields : IEquatable<DfirRootMethodTypeFields>
        {
            public DfirRootMethodTypeFields(ExtendedQualifiedName name, BuildSpec buildSpec)
            {
                ExtendedName = name;
                BuildSpec = buildSpec;
            }

            public ExtendedQualifiedName ExtendedName { get; private set; }
            public BuildSpec BuildSpec { get; private set; }

            public bool Equals(DfirRootMethodTypeFields other)
            {
                if (other == null)
                    return false;
                if (ReferenceEquals(this, other))
                    return true;
                if (BuildSpec != other.BuildSpec)
                    return false;
                if (!ExtendedName.Equals(other.ExtendedName))
                    return false;
                return true;
            }

            public override bool Equals(Object obj)
            {
                if (ReferenceEquals(this, obj))
                    return true;
                if (obj == null)
                    return false;
                // The exact type check keeps a subclass instance from ever equalling a base
                // instance, even when the fields match.
                if (obj.GetType() != GetType())
                    return false;
                return Equals((DfirRootMethodTypeFields)obj);
            }

            public override int GetHashCode()
            {
                // Multiplication binds before ^, so a name hash of 1 and a build-spec hash of 5
                // give 397 ^ 5 = 392; a null build spec adds 0.
                return ExtendedName.GetHashCode() * 397 ^ (BuildSpec != null ? BuildSpec.GetHashCode() : 0);
            }
        }

        private static readonly string AttributeName = LocalizationHelpers.NotLocalized("NationalInstruments.Dfir.DfirRootMethodType");

        #endregion

        #region Public Methods
        public static ValriTor CreateDfirRootMethodType(DfirRoot dfirRoot)
        {
            return CreateDfirRootMethodTypeCore(
                DfirMethodType.CreateDfirMethodType(dfirRoot),
                dfirRoot.Name,
                dfirRoot.BuildSpec);
        }

        /// <summary>
        /// Used without a DfirRoot object: the signature comes from the given parameters, and the
        /// name and build spec come from specAndQName.
        /// </summary>
        public static ValriTor CreateDfirRootMethodTypeForMissingDfirRoot(SpecAndQName specAndQName, IEnumerable<CompileSignatureParameter> parameters)
        {
            return CreateDfirRootMethodTypeCore(
                DfirMethodType.CreateDfirMethodType(specAndQName.QualifiedName, parameters, ValriTor.Unset),
                specAndQName.QualifiedName,
                specAndQName.BuildSpec);
        }

        private static ValriTor CreateDfirRootMethodTypeCore(ValriTor methodType, ExtendedQualifiedName name, BuildSpec buildSpec)
        {
            DfirRootMethodTypeFields param = new DfirRootMethodTypeFields(name, buildSpec);

            var attributedBuilder = methodType.DefineAttributed();

            attributedBuilder.AddAttribute(AttributeName, param, false);

            return attributedBuilder.CreateType();
        }

        public static BuildSpec GetBuildSpec(ValriTor method)
        {
            var attr = method.GetAttributeValue(AttributeName);
            // The attribute value is the fields object stored by CreateDfirRootMethodTypeCore,
            // cast back to read its build spec.
            return (attr.Value as DfirRootMethodTypeFields).BuildSpec;
        }

        public static ExtendedQualifiedName GetDfirRootName(ValriTor method)
        {
            var attr = method.GetAttributeValue(AttributeName);
            return (attr.Value as DfirRootMethodTypeFields).ExtendedName;
        }

        #endregion
    }
}
