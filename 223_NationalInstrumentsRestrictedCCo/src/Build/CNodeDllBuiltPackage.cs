/*
 * Holds a built C node DLL for the compile cache. The base package keeps the DLL bytes and
 * metadata, and this type adds a state hash, the relative path the file is written to, the
 * compiler version and a fixed object type of CCode. These values survive serialization through
 * matching keys in GetObjectData and the deserializing constructor. Equality and hashing cover the
 * same added fields plus the base package.
 */
using System.Runtime.Serialization;
using System.Security.Permissions;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Compiler;
using System;

namespace NationalInstruments.Restricted.CCode.Build
{
    [Serializable]
    internal sealed class CNodeDllBuiltPackage : FileInCacheBuiltPackage, INativeBuiltPackage, IEquatable<CNodeDllBuiltPackage>
    {
        /// <summary>
        /// CDllCompileHandler computes this from the source file name, DLL path and source code,
        /// and Equals compares it.
        /// </summary>
        private readonly int _stateHash;
        public CNodeDllBuiltPackage(
            CompileSpecification builtPackageIdentity,
            QualifiedName targetIdentity,
            string targetFileRelativePath,
            byte[] contents,
            int stateHash,
            uint compilerVersion,
            CompileMetadata metadata)
            : base(builtPackageIdentity, targetIdentity, contents, metadata)
        {
            _stateHash = stateHash;
            RelativePathToWriteTo = targetFileRelativePath;
            CompilerVersion = compilerVersion;
        }

        public int StateHash
        {
            get
            {
                return _stateHash;
            }
        }

        public string RelativePathToWriteTo { get; }

        /// <summary>
        /// The compiler version that built this code.
        /// </summary>
        public uint CompilerVersion { get; }

        /// <summary>
        /// The type of object contained within this package.
        /// </summary>
        public ObjectTypeInExecutionSystem ObjType => ObjectTypeInExecutionSystem.CCode;

        #region Serialization/Cloning

        #region For Clone and Serialize

        /// <summary>
        /// Deserialize the object
        /// </summary>
        public CNodeDllBuiltPackage(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // These keys must match the names written by GetObjectData, because SerializationInfo
            // throws when a requested key is missing.
            _stateHash = info.GetInt32("StateHash");
            RelativePathToWriteTo = info.GetString("RelativePathToWriteTo");
            CompilerVersion = info.GetUInt32("CompilerVersion");
        }

        /// <summary>
        /// Serialize the object
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("StateHash", _stateHash);
            info.AddValue("RelativePathToWriteTo", RelativePathToWriteTo);
            info.AddValue("CompilerVersion", CompilerVersion);
        }

        #endregion

        #endregion

        #region Comparison

        /// <summary>
        /// Type safe comparison operator.
        /// </summary>
        public bool Equals(CNodeDllBuiltPackage other)
        {
            // Two packages are equal only when state hash, relative path, compiler version, object
            // type and base fields all agree. Because ObjType is a constant, its comparison holds
            // for any two instances of this type.
            return other != null
                && _stateHash == other._stateHash
                && RelativePathToWriteTo == other.RelativePathToWriteTo
                && CompilerVersion.Equals(other.CompilerVersion)
                && ObjType.Equals(other.ObjType)
                && base.Equals(other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // Objects of any other runtime type are unequal before the typed comparison runs.
            if (obj.GetType() != GetType())
                return false;
            return Equals((CNodeDllBuiltPackage)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The nested CombineHashCodes calls fold in the base hash, state hash, path hash,
            // compiler version and object type, in that order, which are the fields Equals
            // compares. A null path passes null in place of calling GetHashCode on it.
            unchecked
            {
                return HashCodeHelper.CombineHashCodes(
                    HashCodeHelper.CombineHashCodes(
                        HashCodeHelper.CombineHashCodes(
                            HashCodeHelper.CombineHashCodes(base.GetHashCode(), _stateHash.GetHashCode()),
                            RelativePathToWriteTo?.GetHashCode()),
                        CompilerVersion.GetHashCode()),
                    ObjType.GetHashCode());
            }
        }

        #endregion
    }
}
