/*
 * Keeps one shared entry for each type structure: an entry is hashed with ComputeValriTorHashCode,
 * matched within its hash bucket by CheckTypeTableEntryEquality, and a match is returned in place
 * of the new entry. AddTypeTableEntry takes the lock and hands the entry to AddEntry. AddEntry
 * registers the entry as in progress, then runs AddReferencedEntriesWalker, which calls AddEntry
 * again for every type the entry refers to and writes the table's version back onto the entry. The
 * constructor adds the primitive types right away. The named types are built through the factory
 * itself and only on first read. Every added entry gets an attribute storage id, and the storages
 * keyed by those ids are made and dropped through this factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Makes types and keeps their table: each structure is kept once, so adding a type equal to one the table
    /// holds gives back the held one. It also hands out the attribute storages keyed by the types of its table.
    /// </summary>
    public sealed partial class ValriTorFactory
    {
        /// <summary>
        /// Guards _typeTable. AddTypeTableEntry and FindTypeTableEntry take it, and FindEntry and
        /// AddEntry run only inside those calls, so the whole recursive add happens under one lock.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Buckets keyed by the structural hash. Unequal entries whose hashes collide share a list,
        /// and FindEntry tells them apart with the equality check.
        /// </summary>
        private readonly Dictionary<int, List<TypeTableEntry>> _typeTable = new Dictionary<int, List<TypeTableEntry>>();
        /// <summary>
        /// Source of the ids stamped on entries as they are added. An entry that matches a held one
        /// keeps the held entry's id.
        /// </summary>
        private readonly AttributeStorageIdFactory _attributeStorageIdFactory = new AttributeStorageIdFactory();
        private readonly AttributeStorageContainer _attributeStorages = new AttributeStorageContainer();
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds each value once, even when the first reads come
        /// from several threads at the same time.
        /// </summary>
        private readonly Lazy<ValriTor> _object, _variant, _intPtr, _uIntPtr, _error, _timestamp, _digitalTable, _digitalWaveform;
        private readonly Lazy<Dictionary<ValriTor, ValriTor>> _analogWaveforms;

        public ValriTorFactory()
        {
            // The primitives go in one by one in this order, each through the same interning path
            // as every other entry. Each property holds the table's entry from then on.
            Unknown = AddTypeTableEntry(new UnknownTypeTableEntry(this));
            Incorrect = AddTypeTableEntry(new IncorrectTypeTableEntry(this));
            Boolean = AddTypeTableEntry(new BooleanTypeTableEntry(this));
            UnicodeChar = AddTypeTableEntry(new UnicodeCharTypeTableEntry(this));
            Bit = AddTypeTableEntry(new BitTypeTableEntry(this));
            Int8 = AddTypeTableEntry(new Int8TypeTableEntry(this));
            Int16 = AddTypeTableEntry(new Int16TypeTableEntry(this));
            Int32 = AddTypeTableEntry(new Int32TypeTableEntry(this));
            Int64 = AddTypeTableEntry(new Int64TypeTableEntry(this));
            UInt8 = AddTypeTableEntry(new UInt8TypeTableEntry(this));
            UInt16 = AddTypeTableEntry(new UInt16TypeTableEntry(this));
            UInt32 = AddTypeTableEntry(new UInt32TypeTableEntry(this));
            UInt64 = AddTypeTableEntry(new UInt64TypeTableEntry(this));
            Single = AddTypeTableEntry(new SingleTypeTableEntry(this));
            Double = AddTypeTableEntry(new DoubleTypeTableEntry(this));
            Extended = AddTypeTableEntry(new ExtendedTypeTableEntry(this));
            ComplexSingle = AddTypeTableEntry(new ComplexSingleTypeTableEntry(this));
            ComplexDouble = AddTypeTableEntry(new ComplexDoubleTypeTableEntry(this));
            ComplexExtended = AddTypeTableEntry(new ComplexExtendedTypeTableEntry(this));
            Void = AddTypeTableEntry(new VoidTypeTableEntry(this));
            String = AddTypeTableEntry(new StringTypeTableEntry(this));

            // These lambdas capture this and run only on the first read of their property, after
            // the constructor has set the primitives they use.
            _object = new Lazy<ValriTor>(() => this.DefineReferenceClass("Object").CreateType());
            _variant = new Lazy<ValriTor>(() => this.DefineValueClass("Variant", true).CreateType());
            _intPtr = new Lazy<ValriTor>(() => this.DefineValueClass("IntPtr", true).CreateType());
            _uIntPtr = new Lazy<ValriTor>(() => this.DefineValueClass("UIntPtr", true).CreateType());
            _timestamp = new Lazy<ValriTor>(() => this.DefineValueClass("Timestamp", true).CreateType());
            _digitalTable = new Lazy<ValriTor>(() => this.DefineValueClass("DigitalTable", true).CreateType());
            // The first read of DigitalWaveform also forces DigitalTable, and through MakeWaveform
            // it forces Timestamp too.
            _digitalWaveform = new Lazy<ValriTor>(() => MakeWaveform("DigitalWaveform", DigitalTable));
            // Fields in order: status as Boolean, code as Int32, source as String. The cluster is
            // then wrapped in a typedef named Error with encapsulated set to false.
            _error = new Lazy<ValriTor>(() =>
            {
                var cluster = this.DefineCluster();
                cluster.DefineField(Boolean, "status");
                cluster.DefineField(Int32, "code");
                cluster.DefineField(String, "source");
                return cluster.CreateType().MakeTypedef("Error", encapsulated: false);
            });
            // Fourteen sample types, each mapped to a waveform named from the text of its kind
            // followed by AnalogWaveform, with MakeArray of the sample as the samples type. The
            // whole dictionary is built on the first read of any analog waveform property.
            _analogWaveforms = new Lazy<Dictionary<ValriTor, ValriTor>>(() => new[]
                {
                    Int8, Int16, Int32, Int64, UInt8, UInt16, UInt32, UInt64,
                    Single, Double, Extended, ComplexSingle, ComplexDouble, ComplexExtended
                }.ToDictionary(sample => sample, sample => MakeWaveform(sample.GetKind() + "AnalogWaveform", sample.MakeArray())));
        }

        #region Primitive types
        /// <summary>
        /// Set once in the constructor and never changed afterwards.
        /// </summary>
        public ValriTor Unknown { get; }
        public ValriTor Incorrect { get; }
        public ValriTor Boolean { get; }
        public ValriTor UnicodeChar { get; }
        public ValriTor Bit { get; }
        public ValriTor Int8 { get; }
        public ValriTor Int16 { get; }
        public ValriTor Int32 { get; }
        public ValriTor Int64 { get; }
        public ValriTor UInt8 { get; }
        public ValriTor UInt16 { get; }
        public ValriTor UInt32 { get; }
        public ValriTor UInt64 { get; }
        public ValriTor Single { get; }
        public ValriTor Double { get; }
        public ValriTor Extended { get; }
        public ValriTor ComplexSingle { get; }
        public ValriTor ComplexDouble { get; }
        public ValriTor ComplexExtended { get; }
        public ValriTor Void { get; }
        public ValriTor String { get; }
        #endregion

        #region Named types
        /// <summary>
        /// The reference class every typed value can be assigned to.
        /// </summary>
        public ValriTor Object => _object.Value;
        /// <summary>
        /// Each of these reads forces its Lazy, which defines the class through the factory on
        /// first use.
        /// </summary>
        public ValriTor Variant => _variant.Value;
        public ValriTor IntPtr => _intPtr.Value;
        public ValriTor UIntPtr => _uIntPtr.Value;
        public ValriTor Timestamp => _timestamp.Value;

        /// <summary>
        /// The error cluster: a status, a code and a source.
        /// </summary>
        public ValriTor Error => _error.Value;
        public ValriTor DigitalTable => _digitalTable.Value;
        public ValriTor DigitalWaveform => _digitalWaveform.Value;
        /// <summary>
        /// Looks up by sample type in the shared dictionary, so reading any one of these properties
        /// builds all fourteen.
        /// </summary>
        public ValriTor Int8AnalogWaveform => _analogWaveforms.Value[Int8];
        public ValriTor Int16AnalogWaveform => _analogWaveforms.Value[Int16];
        public ValriTor Int32AnalogWaveform => _analogWaveforms.Value[Int32];
        public ValriTor Int64AnalogWaveform => _analogWaveforms.Value[Int64];
        public ValriTor UInt8AnalogWaveform => _analogWaveforms.Value[UInt8];
        public ValriTor UInt16AnalogWaveform => _analogWaveforms.Value[UInt16];
        public ValriTor UInt32AnalogWaveform => _analogWaveforms.Value[UInt32];
        public ValriTor UInt64AnalogWaveform => _analogWaveforms.Value[UInt64];
        public ValriTor SingleAnalogWaveform => _analogWaveforms.Value[Single];
        public ValriTor DoubleAnalogWaveform => _analogWaveforms.Value[Double];
        public ValriTor ExtendedAnalogWaveform => _analogWaveforms.Value[Extended];
        public ValriTor ComplexSingleAnalogWaveform => _analogWaveforms.Value[ComplexSingle];
        public ValriTor ComplexDoubleAnalogWaveform => _analogWaveforms.Value[ComplexDouble];
        public ValriTor ComplexExtendedAnalogWaveform => _analogWaveforms.Value[ComplexExtended];

        /// <summary>
        /// The analog waveform type of each sample type.
        /// </summary>
        internal IReadOnlyDictionary<ValriTor, ValriTor> GetAnalogWaveformTypeDictionary() => _analogWaveforms.Value;

        /// <summary>
        /// A waveform: its start time t0, the time dt between samples, and the samples Y.
        /// </summary>
        private ValriTor MakeWaveform(string name, ValriTor samplesType)
        {
            // Fields in order: t0 as Timestamp, dt as Double, then Y as the given samples type,
            // each with read-write access.
            var builder = this.DefineValueClass(name, true);
            builder.DefineField(Timestamp, "t0", NIFieldAccessPolicies.ReadWrite);
            builder.DefineField(Double, "dt", NIFieldAccessPolicies.ReadWrite);
            builder.DefineField(samplesType, "Y", NIFieldAccessPolicies.ReadWrite);
            return builder.CreateType();
        }

        /// <summary>
        /// The generic type definition of a type that is not generic.
        /// </summary>
        internal ValriTor InitialGenericTypeDefinitionValue => Void;

        /// <summary>
        /// The base type of a class that derives from no class.
        /// </summary>
        internal ValriTor InitialBaseTypeDefinitionValue => Void;
        #endregion

        #region New entries
        /// <summary>
        /// Each call makes a fresh entry tied to this factory but not yet in its table. The entry
        /// joins the table only through AddTypeTableEntry, which may return an equal held entry
        /// instead.
        /// </summary>
        internal TypeTableEntry NewPointer() => new PointerTypeTableEntry(this);
        internal TypeTableEntry NewVariableArray() => new VariableArrayTypeTableEntry(this);
        internal TypeTableEntry NewSizedArray() => new SizedArrayTypeTableEntry(this);
        internal TypeTableEntry NewEnumeration() => new EnumerationTypeTableEntry(this);
        internal TypeTableEntry NewEnumerationMember() => new EnumerationMemberTypeTableEntry(this);
        internal TypeTableEntry NewField() => new FieldTypeTableEntry(this);
        internal TypeTableEntry NewFunction() => new FunctionTypeTableEntry(this);
        internal TypeTableEntry NewEvent() => new EventTypeTableEntry(this);
        internal TypeTableEntry NewComposite() => new CompositeTypeTableEntry(this);
        internal TypeTableEntry NewUnion() => new UnionTypeTableEntry(this);
        internal TypeTableEntry NewSignedFixedPoint() => new SignedFixedPointTypeTableEntry(this);
        internal TypeTableEntry NewSignedComplexFixedPoint() => new SignedComplexFixedPointTypeTableEntry(this);
        internal TypeTableEntry NewUnsignedFixedPoint() => new UnsignedFixedPointTypeTableEntry(this);
        internal TypeTableEntry NewUnsignedComplexFixedPoint() => new UnsignedComplexFixedPointTypeTableEntry(this);
        internal TypeTableEntry NewBigFixedPoint() => new BigFixedPointTypeTableEntry(this);
        internal TypeTableEntry NewBigComplexFixedPoint() => new BigComplexFixedPointTypeTableEntry(this);
        internal TypeTableEntry NewSizedInt() => new SizedIntTypeTableEntry(this);
        internal TypeTableEntry NewSizedUInt() => new SizedUIntTypeTableEntry(this);
        internal TypeTableEntry NewBigInt() => new BigIntTypeTableEntry(this);
        internal TypeTableEntry NewGeneric() => new GenericTypeTableEntry(this);
        internal TypeTableEntry NewTypedef() => new TypedefTypeTableEntry(this);
        internal TypeTableEntry NewAttributed() => new AttributedTypeTableEntry(this);
        internal TypeTableEntry NewAttributeValueListItem() => new AttributeValueListItemTypeTableEntry(this);
        #endregion

        #region Type table
        /// <summary>
        /// Adds an entry, and the entries it refers to, to the table. An entry equal to one the table holds is
        /// replaced by the held one, in the result and wherever the added entries refer to it.
        /// </summary>
        internal ValriTor AddTypeTableEntry(TypeTableEntry entry)
        {
            // Holding the lock across the whole recursive add keeps two threads from inserting
            // equal entries side by side.
            lock (_lock)
            {
                // A fresh in-progress map for each top-level add, so in-progress entries are only
                // visible within this one call.
                return new ValriTor(AddEntry(entry, new TypeTableEntryMap<TypeTableEntry>()));
            }
        }

        /// <summary>
        /// Finds the entry of the table that equals the given one, or null.
        /// </summary>
        internal TypeTableEntry FindTypeTableEntry(TypeTableEntry entry)
        {
            // Fast path without taking the lock: an entry already in this table matches itself. An
            // entry from another factory is looked up by structure.
            if (entry.IsInTypeTable && ReferenceEquals(entry.Factory, this))
            {
                return entry;
            }
            lock (_lock)
            {
                // Gives null when the hash has no bucket or no candidate in the bucket is equal.
                return FindEntry(entry, ComputeValriTorHashCode.GetHashCode(entry));
            }
        }

        private TypeTableEntry FindEntry(TypeTableEntry entry, int hashCode)
        {
            List<TypeTableEntry> entries;
            if (_typeTable.TryGetValue(hashCode, out entries))
            {
                // The first structurally equal candidate wins, which settles hash collisions.
                return entries.FirstOrDefault(candidate => CheckTypeTableEntryEquality.CheckEquality(candidate, entry));
            }
            return null;
        }

        private TypeTableEntry AddEntry(TypeTableEntry entry, TypeTableEntryMap<TypeTableEntry> entriesBeingAdded)
        {
            TypeTableEntry result;
            // Null passes straight through, and entries already in this table are returned
            // unchanged.
            if (entry == null || (entry.IsInTypeTable && ReferenceEquals(entry.Factory, this)))
            {
                return entry;
            }
            // An entry that refers back to one being added (a class and its methods) keeps that reference.
            if (entriesBeingAdded.TryGetValue(entry, out result))
            {
                // Gives back the in-progress entry even though it is not in the table yet, so a
                // reference back to it resolves to the same object.
                return result;
            }
            // The hash is taken from the entry as given, before the walker rewrites its
            // references. It is also the value cached on the entry further down.
            var hashCode = ComputeValriTorHashCode.GetHashCode(entry);
            // When an equal entry is already held, that one is returned and the given entry is not
            // added.
            result = FindEntry(entry, hashCode);
            if (result != null)
            {
                return result;
            }
            // The copy, not the given entry, is what gets registered, walked and stamped from here
            // on.
            if (entry.IsInTypeTable)
            {
                // Another factory's entry: this table gets its own copy.
                entry = entry.CopyEntry();
            }
            // Recorded before the walk, so any referenced entry that points back at this one finds
            // it here instead of recursing without end.
            entriesBeingAdded.Add(entry, entry);
            entry.Factory = this;
            // Rewrites each type this entry refers to as the table's entry, adding those entries
            // recursively through AddEntry.
            new AddReferencedEntriesWalker(this, entriesBeingAdded).AddReferencedEntries(entry);
            // The id and the cached hash are set only once the references are resolved, just
            // before the entry goes into its bucket.
            entry.AttributeStorageID = _attributeStorageIdFactory.GenerateAttributeStorageId();
            entry.CachedHashCode = hashCode;
            List<TypeTableEntry> entries;
            // The bucket is created for a hash seen for the first time. The entry is appended
            // otherwise.
            if (!_typeTable.TryGetValue(hashCode, out entries))
            {
                entries = new List<TypeTableEntry>();
                _typeTable.Add(hashCode, entries);
            }
            entries.Add(entry);
            return entry;
        }

        /// <summary>
        /// Visits the properties of one entry and points each type it refers to at its entry in the table.
        /// </summary>
        private sealed class AddReferencedEntriesWalker : BaseValriTorWalker
        {
            /// <summary>
            /// Each AddEntry call builds its own walker, so a nested add never overwrites _entry
            /// while an outer walk is still going.
            /// </summary>
            private readonly ValriTorFactory _factory;
            private readonly TypeTableEntryMap<TypeTableEntry> _entriesBeingAdded;
            /// <summary>
            /// The entry whose properties are being rewritten. AddReferencedEntries sets it before
            /// the visit starts.
            /// </summary>
            private TypeTableEntry _entry;

            public AddReferencedEntriesWalker(ValriTorFactory factory, TypeTableEntryMap<TypeTableEntry> entriesBeingAdded)
            {
                _factory = factory;
                _entriesBeingAdded = entriesBeingAdded;
            }

            public void AddReferencedEntries(TypeTableEntry entry)
            {
                _entry = entry;
                // The visit calls the matching Visit override below for each type-valued property
                // of the entry.
                entry.AcceptVisitor(new VisitedValriTor(new ValriTor(entry)), this);
            }

            private ValriTor Add(ValriTor type)
            {
                // An unset type is kept as it is. Any other type becomes the table's entry,
                // whether added now or matched to a held one.
                return type.IsUnset() ? type : new ValriTor(_factory.AddEntry(type.TypeTableEntry, _entriesBeingAdded));
            }

            private IReadOnlyCollection<ValriTor> Add(IReadOnlyCollection<ValriTor> types)
            {
                // A missing collection stays missing.
                if (types == null)
                {
                    return null;
                }
                // Returns the original collection when every element already maps to its own
                // entry. For example, in [A, B] where B matches a held B', the result is a new
                // list [A, B'].
                var added = types.Select(Add).ToList();
                return added.Where((type, i) => !ReferenceEquals(type.TypeTableEntry, types.ElementAt(i).TypeTableEntry)).Any()
                    ? added.AsReadOnly()
                    : types;
            }

            /// <summary>
            /// Each override writes the table's version of one property back onto _entry through
            /// the matching ValriTor setter.
            /// </summary>
            public override void VisitAttributedTypeProperty(VisitedValriTor type) => ValriTor.SetAttributedType(_entry, Add(type.VisitedType));
            public override void VisitBaseTypeProperty(VisitedValriTor type) => ValriTor.SetBaseType(_entry, Add(type.VisitedType));
            public override void VisitDataTypeProperty(VisitedValriTor type) => ValriTor.SetDataType(_entry, Add(type.VisitedType));
            public override void VisitDeclaringTypeProperty(VisitedValriTor type)
            {
                // An unset declaring type is left untouched rather than written back.
                if (!type.VisitedType.IsUnset())
                {
                    ValriTor.SetDeclaringType(_entry, Add(type.VisitedType));
                }
            }
            public override void VisitDereferenceTypeProperty(VisitedValriTor type) => ValriTor.SetDereferenceType(_entry, Add(type.VisitedType));
            public override void VisitGenericTypeDefinitionProperty(VisitedValriTor type) => ValriTor.SetGenericTypeDefinition(_entry, Add(type.VisitedType));
            public override void VisitReturnTypeProperty(VisitedValriTor type) => ValriTor.SetReturnType(_entry, Add(type.VisitedType));
            public override void VisitUnderlyingTypeProperty(VisitedValriTor type) => ValriTor.SetUnderlyingType(_entry, Add(type.VisitedType));
            public override void VisitConstraintsProperty(IReadOnlyCollection<ValriTor> type) => ValriTor.SetConstraints(_entry, Add(type));
            public override void VisitGenericParametersProperty(IReadOnlyCollection<ValriTor> type, bool isOpenType) => ValriTor.SetGenericParameters(_entry, Add(type));
            public override void VisitInterfacesProperty(IReadOnlyCollection<ValriTor> type) => ValriTor.SetInterfaces(_entry, Add(type));
            public override void VisitMembersProperty(IReadOnlyCollection<ValriTor> type) => ValriTor.SetMembers(_entry, Add(type));
            public override void VisitParametersProperty(IReadOnlyCollection<ValriTor> type) => ValriTor.SetParameters(_entry, Add(type));
        }
        #endregion

        #region Attribute storage
        /// <summary>
        /// Makes a storage of values keyed by the types of this table.
        /// </summary>
        public AttributeStorage<T> RequestAttributeStorage<T>()
        {
            // Each call makes a new storage, even for a type T that already has one. The container
            // holds it until it is revoked.
            var storage = new AttributeStorage<T>();
            _attributeStorages.AddAttributeStorage(storage);
            return storage;
        }

        /// <summary>
        /// Drops a storage made by <see cref="RequestAttributeStorage{T}"/>, and its values.
        /// </summary>
        public void RevokeAttributeStorage<T>(AttributeStorage<T> storage)
        {
            // Takes the storage out of the container that tracks it.
            _attributeStorages.RemoveAttributeStorage(storage);
        }
        #endregion
    }
}
