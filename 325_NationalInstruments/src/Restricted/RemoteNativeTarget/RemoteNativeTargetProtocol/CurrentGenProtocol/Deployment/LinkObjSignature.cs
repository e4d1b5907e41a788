/*
 * Holds a 16-byte link-object signature that is read from and written to the protocol stream as
 * raw bytes. Equality and hashing compare the byte contents, so two instances with the same bytes
 * are equal and hash the same. The == and != operators route through object.Equals, so they handle
 * null.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Deployment
{
    internal class LinkObjSignature : IMessageWriter, IEquatable<LinkObjSignature>
    {
        public const int SignatureLength = 16;
        private byte[] _signatureBytes;

        public IReadOnlyList<byte> SignatureBytes => _signatureBytes;

        /// <summary>
        /// The array is kept as passed; its length is asserted only when it is written.
        /// </summary>
        public LinkObjSignature(byte[] binary)
        {
            Verifier.VerifyArgumentIsNotNull(binary, nameof(binary));
            _signatureBytes = binary;
        }

        public LinkObjSignature(IMessageDeserializer deserializer)
        {
            // Reads exactly SignatureLength bytes from the stream.
            _signatureBytes = deserializer.ReadBytes(SignatureLength);
        }

        public uint MessageLength => SignatureLength;
        public void WriteMessage(IMessageSerializer serializer)
        {
            Log.Assert(2820446873, _signatureBytes != null && _signatureBytes.Length == SignatureLength,
                "Invalid LinkObj signature to write!");
            serializer.WriteBytes(_signatureBytes);
        }

        public bool Equals(LinkObjSignature other)
        {
            if (ReferenceEquals(other, null))
                return false;
            return StructuralComparisons.StructuralEqualityComparer.Equals(_signatureBytes, other._signatureBytes);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // The runtime types must match exactly, so a derived instance never equals a base one.
            if (obj.GetType() != GetType())
                return false;
            return Equals((LinkObjSignature) obj);
        }

        public override int GetHashCode()
        {
            if (_signatureBytes == null)
                return 0;
            else
                return StructuralComparisons.StructuralEqualityComparer.GetHashCode(_signatureBytes);
        }

        public static bool operator ==(LinkObjSignature left, LinkObjSignature right)
        {
            // The static object.Equals returns true for two nulls and false for one null, and
            // otherwise calls the override.
            return Equals(left, right);
        }

        public static bool operator !=(LinkObjSignature left, LinkObjSignature right)
        {
            return !Equals(left, right);
        }
    }
}
