/*
 * Describes one piece of data for the Vireo compiler: its type, an optional constant value, its
 * storage class and, for composite types, a tree of child DataBuilders. The constructor checks the
 * value against the type, stores the type, then builds Fields according to the kind of type. Each
 * child is created through AddField with StorageClass.Nested and a back-reference in
 * NestingDataBuilder. Cluster field names pass through GenerateEncodedName, which percent-escapes
 * bytes a name may not contain.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.PanelCommon.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace NationalInstruments.Vireo.Compiler
{
    [Serializable]
    public class DataBuilder
    {
        private object _type; // store it as runtime type initially, this will falll back to an ValriTor when needed
        /// <summary>
        /// Null until the first AddField call, so Fields is null for scalar types; being
        /// NonSerialized, it is also null after binary deserialization.
        /// </summary>
        [NonSerialized]private List<DataBuilder> _fields;

        public string DefaultName { get; protected set; } = string.Empty;

        public ValriTor BuilderType
        {
            get
            {
                if(_type is ValriTor)
                {
                    return (ValriTor)_type;
                }
                // Reached only for kinds stored as a runtime Type; each read calls
                // PFTypes.TypeToValriTor again.
                return PFTypes.TypeToValriTor((Type)_type);
            }
            protected set
            {
                // Clusters, arrays, paths, reference classes, enumerations and events are kept as
                // ValriTor and returned unchanged. Any other type is stored as a runtime Type and
                // rebuilt by PFTypes.TypeToValriTor on every read, so it must be a type
                // ValriTorToRuntimeType can map.
                if (value.IsCluster())
                {
                    _type = value;
                }
                else if (value.IsArray())
                {
                    _type = value;
                }
                else if (value.IsPath())
                {
                    _type = value;
                }
                else if (value.IsReferenceClass())
                {
                    _type = value;
                }
                else if (value.IsEnumeration())
                {
                    _type = value;
                }
                else if (value.IsEvent())
                {
                    _type = value;
                }
                else
                {
                    _type = value.ValriTorToRuntimeType();
                }
            }
        }

        /// <summary>
        /// Null is accepted for any type and skips the compatibility check in the constructor.
        /// </summary>
        public object Value { get; protected set; }

        public IReadOnlyList<DataBuilder> Fields => _fields;

        public DataBuilder NestingDataBuilder { get; protected set; }

        public StorageClass StorageClass { get; protected set; }

        /// <summary>
        /// Constant and Global storage count as immutable; Nested and every other storage class do
        /// not.
        /// </summary>
        public bool IsImmutable => StorageClass == StorageClass.Constant || StorageClass == StorageClass.Global;

        /// <summary>
        /// StorageClass.None marks the builder as null whatever its type or value.
        /// </summary>
        public bool IsNull => StorageClass == StorageClass.None;

        public bool IsCluster { get; protected set; }

        public bool IsArray { get; protected set; }

        public bool IsReference { get; protected set; }

        public bool IsEnumeration { get; protected set; }

        /// <summary>
        /// Used by AddField so each nested field carries its name; the full constructor runs first,
        /// so the name is set after the fields are built.
        /// </summary>
        private DataBuilder(ValriTor type, object value, StorageClass storageClass, string name) : this(type, value, storageClass)
        {
            DefaultName = name;
        }

        /// <summary>
        /// Accepts two cases beyond the general edit-time check. A cluster value is tested member
        /// by member, recursing so nested clusters work and falling back to
        /// DataServices.IsValueForValriTorForEditTime per member. A control reference accepts a
        /// string. Anything else returns false.
        /// </summary>
        private bool IsValueCompatibleForValriTorForSpecialTypes(ValriTor type, object value)
        {
            if (type.IsCluster() && value is ICluster cluster)
            {
                IReadOnlyCollection < ValriTor > members = type.GetMembers();
                // Members are matched to cluster values by position i, not by name, so member
                // order must match the value's order.
                for (int i = 0; i < members.Count; i++)
                {
                    var memberType = members.ElementAt(i).GetDataType();
                    if (!IsValueCompatibleForValriTorForSpecialTypes(memberType, cluster[i]) && !DataServices.IsValueForValriTorForEditTime(cluster[i], memberType))
                    {
                        return false; //an element is not compatible
                    }
                }
                return true; //all elements are compatible
            }
            else if (type.IsControlReference() && value is string)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Validation comes before anything is stored: a non-null value that fails both the
        /// special-type check and the edit-time check throws ArgumentException, for example a
        /// cluster value whose second element fails both checks against the second member type.
        /// </summary>
        internal DataBuilder(ValriTor type, object value, StorageClass storageClass)
        {
            StorageClass = storageClass;

            IsReference = type.IsReferenceClass();
            IsEnumeration = type.IsEnumeration();
            if (value != null
                 && !IsValueCompatibleForValriTorForSpecialTypes(type, value)
                 && !DataServices.IsValueForValriTorForEditTime(value, type))
            {
                throw new ArgumentException("The requested type does not match the type of the value.");
            }

            Value = value;
            // Assigned after Value; the setter decides whether the type is kept as a ValriTor or
            // converted to a runtime Type.
            BuilderType = type;

            // Strings are modelled as a byte array: IsArray becomes true and the single unnamed
            // element field has type UInt8.
            if (type.IsString())
            {
                IsArray = true;
                AddField(PFTypes.UInt8);
                IsCluster = false; //we don't want string to have a cluster as its type; even it has a size into it
            }
            else
            {
                IsArray = type.IsArray();
                if (IsArray)
                {
                    AddField(BuilderType.GetElementType());
                }
            }
            // Analog waveforms get fields like clusters, but IsCluster stays false for them
            // because it is taken from type.IsCluster().
            if (type.IsCluster() || type.IsAnalogWaveform())
            {
                IsCluster = type.IsCluster();
                var cluster = value as ICluster;
                // Each field gets an encoded name. With an ICluster value, the field's value is
                // found by looking up the unencoded field name in cluster.Names, so the value's
                // order need not match the type's; without one, every field starts with a null
                // value.
                foreach (var field in BuilderType.GetFields())
                {
                    var fieldName = GenerateEncodedName(field.GetName());
                    if (cluster != null)
                    {
                        int index = cluster.Names.IndexOf(field.GetName());
                        object fieldValue = cluster[index];
                        AddField(field.GetDataType(), fieldValue, fieldName);
                    } else
                    {
                        AddField(field.GetDataType(), null, fieldName);
                    }
                }
            }
            else
            {
                if (type.IsPath())
                {
                    // A path gets two fixed nested fields: an empty string array named components
                    // and an empty string named type.
                    AddField(PFTypes.StringArray1D, Array.Empty<string>(), "components");
                    AddField(PFTypes.String, string.Empty,  "type");
                }
                else if (type.IsQueue())
                {
                    AddField(type.GetElementType());
                }
                else if (type.IsEnumeration())
                {
                    // An enumeration holds one unnamed field of the integral type underlying the
                    // enum.
                    var underlyingType = SemanticAnalysisTools.GetUnderlyingIntegralTypeFromEnum(BuilderType);
                    AddField(underlyingType);
                }
                else if (type.IsEvent())
                {
                    AddField(BuilderType.GetElementType());
                }
                else if (EventDataTypes.IsEventRegistrationRefnum(type))
                {
                    // The full EventRegistrationRefnum type contains generic info about each type of
                    // event the associated event source generates. We split that last information out
                    // into distinct clusters the way the runtime generates it. This matches the runtime
                    // implementation

                    var eventRefnumTypeMembers = from m in type.GetMembers() select m.GetDataType();

                    // One field per member of the refnum type, each a cluster of an Int32
                    // eventType and that member's type as eventRefnum; a refnum with three members
                    // gets three such cluster fields.
                    foreach (var refnumtype in eventRefnumTypeMembers)
                    {
                        var clusterOfRefnumAndEventType = ValriTorExtensions.DefineCluster(PFTypes.Factory);
                        clusterOfRefnumAndEventType.DefineField(PFTypes.Int32, "eventType");
                        clusterOfRefnumAndEventType.DefineField(refnumtype, "eventRefnum");
                        AddField(clusterOfRefnumAndEventType.CreateType());
                    }
                }
                else
                {
                    IsCluster = false; // All other datatypes above are not Struct/Tuple/Cluster
                }
            }
        }

        /// <summary>
        /// An overload, not an override of object.Equals. It compares BuilderType with ==,
        /// StorageClass, and Value through object.Equals; Fields, DefaultName, Comment and
        /// NestingDataBuilder are ignored. A null argument returns false.
        /// </summary>
        public bool Equals(DataBuilder db)
        {
            if (db == null)
            {
                return false;
            }

            return BuilderType == db.BuilderType && StorageClass == db.StorageClass && object.Equals(Value, db.Value);
        }

        internal string Comment { get; set; } = string.Empty;

        internal void SetName(string name)
        {
            DefaultName = name;
        }

        private void AddField(ValriTor type)
        {
            AddField(type, null, string.Empty);
        }

        /// <summary>
        /// Creates the list on first use and adds a Nested child whose NestingDataBuilder points
        /// back here. The child's own constructor runs, so nested arrays and clusters build their
        /// fields recursively.
        /// </summary>
        private void AddField(ValriTor type, object value, string name)
        {
            if (_fields == null)
            {
                _fields = new List<DataBuilder>();
            }

            var db = new DataBuilder(type, value, Vireo.Compiler.StorageClass.Nested, name);
            db.NestingDataBuilder = this;

            _fields.Add(db);
        }
        /// <summary>
        /// Returns prefix, the encoded name, then suffix; a null or empty name yields only prefix
        /// plus suffix. The name is converted to UTF-8 and handled byte by byte.
        /// </summary>
        public static string GenerateEncodedName(string name, string prefix, string suffix)
        {
            string encodedName = string.Empty;
            encodedName += prefix;

            List<byte> utf8Bytes = new List<byte>();
            if (!string.IsNullOrEmpty(name))
            {
                byte[] bytesOfNameString = Encoding.UTF8.GetBytes(name);
                var legalChars = new char[] { ' ', '!', '\"', '#', '%', '&', '\'', '(', ')', ',', '.', '/', ':', ';', '<', '=', '>', '?', '@', '[', '\\', ']', '^', '`', '{', '|', '}', '~' };
                int index = 0;

                foreach (var b in bytesOfNameString)
                {
                    // index counts every byte, non-ASCII ones included, so index == 1 means only
                    // the first byte of the UTF-8 encoding.
                    index++;
                    bool isIllegal = false;
                    // Bytes above 127 belong to multi-byte UTF-8 sequences and are copied before
                    // any test, so a name starting with a non-ASCII character keeps its first byte
                    // unescaped.
                    if (b > 127)
                    {
                        utf8Bytes.Add(b);
                        continue;
                    }
                    var c = Convert.ToChar(b, CultureInfo.InvariantCulture);
                    // Only the first byte must be an ASCII letter; a leading digit or underscore
                    // is escaped, while later ones are kept.
                    if (index == 1 && !IsAlphabet(c))
                    {
                        isIllegal = true;
                    }
                    // Control characters, DEL and every character in legalChars are escaped at any
                    // position.
                    if ((b <= 0x1F) || (b == 0x7F) || legalChars.Contains(c))
                    {
                        isIllegal = true;
                    }

                    if (isIllegal)
                    {
                        // The byte becomes '%' plus two uppercase hex digits, e.g. a space (0x20)
                        // becomes "%20"; so "1 a" encodes to "%31%20a".
                        string filterChar = "%" + String.Format("{0:X2}", b);
                        utf8Bytes.AddRange(Encoding.UTF8.GetBytes(filterChar));
                    }
                    else
                    {
                        utf8Bytes.Add(b);
                    }
                }
            }
            // Decoding the collected bytes as UTF-8 restores the untouched multi-byte characters
            // next to the ASCII escapes.
            encodedName += Encoding.UTF8.GetString(utf8Bytes.ToArray());
            encodedName += suffix;
            return encodedName;
        }

        private static bool IsAlphabet(char ch)
        {
            return (ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z');
        }

        /// <summary>
        /// Encodes with an empty prefix and suffix; the constructor uses it for cluster field
        /// names.
        /// </summary>
        public static string GenerateEncodedName(string name)
        {
            return GenerateEncodedName(name, string.Empty, string.Empty);
        }
    }
}
