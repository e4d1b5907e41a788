using System;
using System.Runtime.Serialization;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Dependency signature that contains the information needed to create/invalidate dependendents and dependencies of a property node.
    /// </summary>
    [Serializable]
    internal sealed class PropertyNodeInstanceDependencySignature : IEquatable<PropertyNodeInstanceDependencySignature>, ISerializable
    {
        /// <summary>
        /// The type is not written by the default formatter; GetObjectData stores it as cache XML
        /// and the serialization constructor rebuilds it.
        /// </summary>
        [NonSerialized]
        private readonly ValriTor _signatureType;

        /// <summary>
        /// Information about the property node that is needed to create / invalidate primal & dual dependencies on property nodes.
        /// </summary>
        /// <param name="signatureType">The <see cref="ValriTor"/> to be exposed as this DFIR nodes signature type. This type represents the TypeVariant that depends on this specific implementation.</param>
        /// <param name="propertyName">The name of the property that the property is for.</param>
        public PropertyNodeInstanceDependencySignature(ValriTor signatureType, string propertyName)
        {
            _signatureType = signatureType;
            PropertyName = propertyName;
        }

        /// <summary>
        /// The name of the property being accessed by the property node. This is used to create separate dependencies per property.
        /// </summary>
        public string PropertyName { get; private set; }

        /// <summary>
        /// The type that the property node is bound to.
        /// </summary>
        public ValriTor SignatureType => _signatureType;

        #region Equality

        /// <inheritdoc cref="IEquatable{T}"/>
        public bool Equals(PropertyNodeInstanceDependencySignature other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other is null)
            {
                return false;
            }

            // PropertyName must not be null, or both Equals and GetHashCode throw.
            return SignatureType.Equals(other.SignatureType) && PropertyName.Equals(other.PropertyName);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return HashCodeHelper.CombineHashCodes(SignatureType.GetHashCode(), PropertyName.GetHashCode());
        }

        /// <summary>
        /// Two objects are equivalent.
        /// </summary>
        /// <param name="signature1">Object to compare.</param>
        /// <param name="signature2">Object to compare.</param>
        /// <returns>True, if equivalent.</returns>
        public static bool operator ==(PropertyNodeInstanceDependencySignature signature1, PropertyNodeInstanceDependencySignature signature2)
        {
            // Static object.Equals handles nulls and then calls the override, so neither operand
            // has to be non-null.
            return Equals(signature1, signature2);
        }

        /// <summary>
        /// Two objects are not equivalent.
        /// </summary>
        /// <param name="signature1">Object to compare.</param>
        /// <param name="signature2">Object to compare.</param>
        /// <returns>True, if not equivalent.</returns>
        public static bool operator !=(PropertyNodeInstanceDependencySignature signature1, PropertyNodeInstanceDependencySignature signature2)
        {
            return !Equals(signature1, signature2);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return obj is PropertyNodeInstanceDependencySignature signature && Equals(signature);
        }

        #endregion

        #region Serialization

        private PropertyNodeInstanceDependencySignature(SerializationInfo info, StreamingContext context)
        {
            // The keys must match those written in GetObjectData exactly; the stream context
            // supplies the type table used to rebuild the type.
            _signatureType = CompileCacheSolvaNiaerializationHelpers.GetValriTorFromDataTypeReferenceTableXml(info.GetString("SignatureTypeXml"), info.GetString("SignatureTypeId"), context);
            PropertyName = info.GetString("PropertyName");
        }

        /// <inheritdoc/>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The type is saved as an id plus XML through the same context-aware helper that the
            // serialization constructor uses to read it back.
            var signatureType = CompileCacheSolvaNiaerializationHelpers.GetSerializationInformationForSingleType(SignatureType, context);
            info.AddValue("SignatureTypeId", signatureType.TypeId);
            info.AddValue("SignatureTypeXml", signatureType.SolvaNiaSerializedAsXml);
            info.AddValue("PropertyName", PropertyName);
        }
        #endregion
            }
        }
