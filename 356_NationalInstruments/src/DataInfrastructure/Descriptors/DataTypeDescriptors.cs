/*
 * Registers data type descriptors, looks them up, and builds converters between data types by
 * searching the conversions those descriptors declare. A descriptor lookup first checks the fixed
 * map s_descriptors, then the pending entries added by ExamineAssembly, then DataTypeDescriptor
 * attributes on the type, and finally generic descriptor definitions ranked by specificity;
 * whatever it finds, including nothing, is then fixed in s_descriptors. Converter lookup uses one
 * ConversionPathDictionary per source type, filled lazily from the IOpLosslessConversion and
 * IOpConversion interfaces of its descriptor. When no path is cached, a best-first search runs
 * from both ends through PrioritySearchQueue and ConversionSearch, chaining steps with
 * intermediate converters and caching each chain. All shared state is static, changes are made
 * under DescriptorsLock, and the static constructor examines this class's own assembly before any
 * lookup.
 */
#pragma warning disable 0618 // Obsolete

using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Descriptors
{
    /// <summary>
    /// Static class for usage retrieving data type descriptors and conversion operators.
    /// </summary>
    public static class DataTypeDescriptors
    {
        #region Class DescriptorEntry

        /// <summary>
        /// Holds the descriptor type chosen for one data type and, when that type is closed, a
        /// single instance made with its parameterless constructor.
        /// </summary>
        private sealed class DescriptorEntry
        {
            /// <summary>
            /// Which ExamineAssembly call created the entry (0 for entries found through attributes
            /// or not found). It is the last tie breaker when generic descriptors are ranked, so a
            /// later registration wins a tie.
            /// </summary>
            private readonly uint m_examineGeneration;
            private object m_instance;
            private Type m_descriptorType;

            public DescriptorEntry(uint examineGeneration)
            {
                m_examineGeneration = examineGeneration;
            }

            public uint ExamineGeneration
            {
                get { return m_examineGeneration; }
            }

            public Type DescriptorType
            {
                get { return m_descriptorType; }
                // Assigning a closed type creates the instance at once. A generic type definition
                // registered by ExamineAssembly leaves Instance null and only acts as a template
                // for GetDescriptorForGeneration. The value must not be null, because GetTypeInfo
                // is called on it; GetDescriptorForGeneration only assigns it when a type was
                // found.
                set
                {
                    m_descriptorType = value;
                    if (!m_descriptorType.GetTypeInfo().ContainsGenericParameters)
                    {
                        m_instance = Activator.CreateInstance(m_descriptorType);
                    }
                }
            }

            /// <summary>
            /// Null while the descriptor type is open generic or was never set, so callers must
            /// allow for a null descriptor instance.
            /// </summary>
            public object Instance
            {
                get { return m_instance; }
            }
        }

        #endregion

        #region Class ConversionPath

        /// <summary>
        /// Cost of one conversion step. Costs add up along a chain and the lowest total wins, so
        /// two lossless steps (2) beat one normal step (10). CrossContinuous replaces the step cost
        /// when exactly one side's descriptor implements IOpContinuous. Maximum is the cost of
        /// Invalid and the limit above which searches are dropped.
        /// </summary>
        private enum ConversionCost
        {
            Lossless = 1,
            Normal = 10,
            CrossContinuous = 100,
            Maximum = 1000,
        }

        /// <summary>
        /// An immutable conversion chain: the ordered types it passes through, the converter object
        /// for the whole chain, its summed cost and its size change penalty. A null converter marks
        /// the path as invalid.
        /// </summary>
        private sealed class ConversionPath
        {
            /// <summary>
            /// Closes CreateAllConversions over three types known only at run time, so Append can
            /// build a typed two-step converter from untyped paths.
            /// </summary>
            private static readonly IGenericMaker<Func<ConversionPath, ConversionPath, object>> m_allConversionMaker = GenericMemberUtility.CreateMethodMaker<ConversionPath, ConversionPath, object>(() => CreateAllConversions<object, object, object>(null, null));
            /// <summary>
            /// Cost 1000, no converter and no types. It is the starting best result of a search and
            /// the value cached for a pair that cannot be converted.
            /// </summary>
            public static readonly ConversionPath Invalid = new ConversionPath(ConversionCost.Maximum);

            private readonly int m_cost;
            private readonly uint m_sizeChangePenalty;
            private readonly object m_converter;
            private readonly Type[] m_path;

            /// <summary>
            /// A direct one-step path whose type list is just the source and the result.
            /// </summary>
            public ConversionPath(Type dataType, Type resultType, object converter, ConversionCost cost, uint sizeChangePenalty)
                : this((int)cost, sizeChangePenalty, converter, new Type[2] { dataType, resultType })
            {
            }

            private ConversionPath(ConversionCost cost)
                : this((int)cost, 0, null, ReflectionCompatibility.EmptyTypes)
            {
            }

            private ConversionPath(int cost, uint sizeChangePenalty, object converter, params Type[] path)
            {
                m_cost = cost;
                m_sizeChangePenalty = sizeChangePenalty;
                m_converter = converter;
                m_path = path;
            }

            public int Cost
            {
                get { return m_cost; }
            }

            public uint SizeChangePenalty
            {
                get { return m_sizeChangePenalty; }
            }

            public object Converter
            {
                get { return m_converter; }
            }

            /// <summary>
            /// The backing array itself is returned, so writing through the list would change the
            /// types this path stores.
            /// </summary>
            public IList<Type> Path
            {
                get
                {
                    IList<Type> path = m_path;
                    return path;
                }
            }

            public bool IsValid
            {
                get { return m_converter != null; }
            }

            /// <summary>
            /// Joins this path (data → … → intermediate) to other (intermediate → … → result) and
            /// caches the join in the source type's dictionary. Other must start where this path
            /// ends, because the intermediate type is read from other's first element. If a path to
            /// the result type is already cached, that path is returned whatever its cost. Example:
            /// A→B at cost 1 with penalty 0 joined to B→C at cost 10 with penalty 2 gives A→B→C at
            /// cost 11 with penalty 3.
            /// </summary>
            public ConversionPath Append(ConversionPath other)
            {
                Type dataType = m_path[0];
                Type intermediateType = other.m_path[0];
                Type resultType = other.m_path[other.m_path.Length - 1];

                ConversionPath result;
                ConversionPathDictionary paths = ConversionPathDictionaries[dataType];
                if (!paths.TryGetValue(resultType, out result))
                {
                    Log.Info(LogDomainConversion, "Creating indirect conversion from {0} to {1} via {2}.", dataType.GetDisplayName(), resultType.GetDisplayName(), intermediateType.GetDisplayName());

                    var converterMaker = m_allConversionMaker.Make(dataType, intermediateType, resultType);
                    object converter = converterMaker(this, other);

                    // The two type lists share the intermediate type, so it is copied only once;
                    // lists of two and two types give three.
                    Type[] totalPath = new Type[m_path.Length + other.m_path.Length - 1];
                    Array.Copy(m_path, 0, totalPath, 0, m_path.Length);
                    Array.Copy(other.m_path, 1, totalPath, m_path.Length, other.m_path.Length - 1);

                    int totalCost = m_cost + other.m_cost;
                    // The extra 1 for each join makes longer chains cost more in penalty even when
                    // every step has a penalty of zero.
                    uint totalSizeChangePenalty = 1 + m_sizeChangePenalty + other.m_sizeChangePenalty;

                    result = new ConversionPath(totalCost, totalSizeChangePenalty, converter, totalPath);
                    // The key was absent at the check above, so Update stores the path and records
                    // the new forward and reverse keys.
                    paths.Update(resultType, result);
                }
                return result;
            }

            /// <summary>
            /// The combined converter is lossless only when both steps are lossless; otherwise it
            /// is a normal converter that reports the worse of the two step results.
            /// </summary>
            private static object CreateAllConversions<TData, TIntermediate, TResult>(ConversionPath firstConversion, ConversionPath secondConversion)
            {
                var firstConverter = DalneLix.AssertType<IOpConversion<TData, TIntermediate>>(firstConversion.Converter);
                var secondConverter = DalneLix.AssertType<IOpConversion<TIntermediate, TResult>>(secondConversion.Converter);
                var losslessFirst = firstConverter as IOpLosslessConversion<TData, TIntermediate>;
                var losslessSecond = secondConverter as IOpLosslessConversion<TIntermediate, TResult>;
                var result = losslessFirst != null && losslessSecond != null
                    ? (object)new IntermediateLosslessConverter<TData, TIntermediate, TResult>(losslessFirst, losslessSecond)
                    : new IntermediateNormalConverter<TData, TIntermediate, TResult>(firstConverter, secondConverter);
                return DalneLix.AssertType<object>(result);
            }
        }

        #endregion

        #region Class ConversionPathDictionary

        /// <summary>
        /// Conversion table for one source type. It maps each result type to the cheapest known
        /// path; forward keys are the result types reachable from this type, reverse keys are the
        /// source types that reach it. The first read of MinimumCost or GetKeys fills it from the
        /// descriptor's conversion interfaces.
        /// </summary>
        private sealed class ConversionPathDictionary
        {
            /// <summary>
            /// Closes GetBitCount over a runtime data type so an untyped descriptor instance can be
            /// tested for IOpBitwise and IOpSigned.
            /// </summary>
            private static readonly IGenericMaker<Func<object, int>> m_BitCountMaker = GenericMemberUtility.CreateMethodMaker<object, int>(() => GetBitCount<object>(null)).DisableCaching();

            private readonly Type m_dataType;
            private readonly Dictionary<Type, ConversionPath> m_paths = new Dictionary<Type, ConversionPath>();
            private readonly IList<Type> m_forwardKeys = new List<Type>();
            private readonly IList<Type> m_reverseKeys = new List<Type>();

            /// <summary>
            /// Starts at Maximum so any real path lowers it. A type with no outgoing conversion
            /// keeps 1000, which makes a search from it look as costly as Invalid.
            /// </summary>
            private int m_minimumCost = 1000;

            private Type m_descriptorType;
            private bool m_isContinuous;
            /// <summary>
            /// Signed bit width: negative when the descriptor implements IOpSigned, zero when it
            /// does not implement IOpBitwise.
            /// </summary>
            private int m_bitCount;

            public ConversionPathDictionary(Type dataType)
            {
                m_dataType = dataType;
            }

            /// <summary>
            /// Cheapest single path stored from this type. ConversionSearch uses it as the
            /// estimated cost of a step not yet taken.
            /// </summary>
            public int MinimumCost
            {
                get
                {
                    Initialize();
                    return m_minimumCost;
                }
            }

            /// <summary>
            /// Throws KeyNotFoundException for a result type with no path. ConversionSearch.Append
            /// only asks for pairs taken from GetKeys, which always have a stored path.
            /// </summary>
            public ConversionPath this[Type resultType]
            {
                get
                {
                    return m_paths[resultType];
                }
            }

            public IEnumerable<Type> GetKeys(bool isForwardSearch)
            {
                Initialize();
                IList<Type> keys = isForwardSearch ? m_forwardKeys : m_reverseKeys;
                return keys;
            }

            public bool ContainsKey(Type resultType)
            {
                return m_paths.ContainsKey(resultType);
            }

            /// <summary>
            /// This is the only member that takes the lock. Update, GetKeys and the indexer take
            /// none; in the shown code they run while GetConverter holds DescriptorsLock, and
            /// Monitor locks are reentrant, so locking again here does not block.
            /// </summary>
            public bool TryGetValue(Type resultType, out ConversionPath instance)
            {
                lock (DescriptorsLock)
                {
                    return m_paths.TryGetValue(resultType, out instance);
                }
            }

            /// <summary>
            /// Keeps the cheaper path; on equal cost the stored path stays. The first path for a
            /// result type is also added to this table's forward keys and to the result type's
            /// reverse keys, so the edge can be walked in either search direction.
            /// </summary>
            public void Update(Type resultType, ConversionPath instance)
            {
                bool contains = m_paths.ContainsKey(resultType);
                if (contains && instance.Cost >= m_paths[resultType].Cost)
                {
                    return;
                }

                if (instance.Cost < m_minimumCost)
                {
                    m_minimumCost = instance.Cost;
                }

                Log.Verbose(LogDomainConversion, "Updating conversion from {0} to {1} to use {2}.", m_dataType.GetDisplayName(), resultType.GetDisplayName(), instance.Converter ?? "<null>");
                m_paths[resultType] = instance;
                if (!contains)
                {
                    m_forwardKeys.Add(resultType);

                    // This may create the result type's table through the LazyMap without filling
                    // it; only the reverse key list is touched.
                    ConversionPathDictionary resultDictionary = ConversionPathDictionaries[resultType];
                    resultDictionary.m_reverseKeys.Add(m_dataType);
                }
            }

            /// <summary>
            /// Runs once per table: a non-null m_descriptorType means it has already run. A type
            /// without a descriptor records typeof(object), is neither continuous nor bitwise, and
            /// gets no outgoing conversions.
            /// </summary>
            private void Initialize()
            {
                if (m_descriptorType != null)
                {
                    return;
                }

                // Calls the lock-free variant, so it relies on the caller already holding
                // DescriptorsLock, as GetConverter does around the whole search.
                var entry = GetDescriptorFromLock(m_dataType);
                // Set before the conversion loops below so that a reentrant Initialize on this
                // table, reached through the endpoint tables, returns early and sees the
                // continuity and bit count already set.
                m_descriptorType = entry.DescriptorType;
                if (m_descriptorType == null)
                {
                    // We can't convert to a type without a descriptor
                    m_descriptorType = typeof(object);
                    m_isContinuous = false;
                    m_bitCount = 0;
                    return;
                }

                Log.Verbose(LogDomainConversion, "Examining {0} descriptor {1} for conversions.", m_dataType.GetDisplayName(), m_descriptorType.GetDisplayName());

                Type continuousConverter = typeof(IOpContinuous<>).MakeGenericType(m_dataType);
                m_isContinuous = continuousConverter.IsAssignableFrom(m_descriptorType);

                var bitCountMaker = m_BitCountMaker.Make(m_dataType);
                // The instance is passed as the descriptor argument, so only a descriptor typed
                // for m_dataType can be tested here.
                m_bitCount = bitCountMaker(entry.Instance);

                var definition = entry.Instance;
                // Both passes store the same descriptor instance as the converter. A pair declared
                // both ways keeps the lower cost, because Update never replaces a path with one
                // that costs the same or more.
                Initialize(definition, ConversionCost.Lossless, s_losslessConversionType);
                Initialize(definition, ConversionCost.Normal, s_conversionType);
            }

            /// <summary>
            /// Adds one edge for each closed conversion interface the descriptor type implements.
            /// The edge's source may differ from m_dataType, because a descriptor can declare
            /// conversions between other types; each edge goes into the table of its own source
            /// type.
            /// </summary>
            private void Initialize(object instance, ConversionCost cost, Type conversionInterface)
            {
                var conversions = GenericMemberUtility.GetAssignedTypeArguments(conversionInterface, m_descriptorType);
                foreach (var conversion in conversions)
                {
                    Type dataType = conversion.Assignments[0];
                    Type resultType = conversion.Assignments[1];
                    var dataDictionary = ConversionPathDictionaries[dataType];
                    var resultDictionary = ConversionPathDictionaries[resultType];
                    // Both endpoint tables must be initialized before their continuity and bit
                    // counts are read below.
                    dataDictionary.Initialize();
                    resultDictionary.Initialize();

                    // For example, a conversion from a continuous type to a non-continuous one
                    // costs 100 even if it is declared lossless.
                    bool continuityTransition = dataDictionary.m_isContinuous != resultDictionary.m_isContinuous;
                    ConversionCost conversionCost = continuityTransition ? ConversionCost.CrossContinuous : cost;

                    // Only narrowing conversions get a finite penalty. Widening, equal-width and
                    // non-bitwise pairs keep uint.MaxValue; two non-bitwise types (both 0) fall
                    // into the same-sign branch with 0 > 0 false.
                    uint bitPenalty = uint.MaxValue;
                    uint dataBitCount = (uint)Math.Abs(dataDictionary.m_bitCount);
                    uint resultBitCount = (uint)Math.Abs(resultDictionary.m_bitCount);
                    if (Math.Sign(dataDictionary.m_bitCount) != Math.Sign(resultDictionary.m_bitCount))
                    {
                        if (dataBitCount >= resultBitCount)
                        {
                            // Signs differ and the result is no wider. Unsigned 8 (8) to signed 8
                            // (-8) gives 3*8-8 = 16. Checked arithmetic throws OverflowException
                            // instead of wrapping for huge widths.
                            bitPenalty = checked(3 * dataBitCount - resultBitCount);
                        }
                    }
                    else
                    {
                        if (dataBitCount > resultBitCount)
                        {
                            // Same sign and the result is narrower. Signed 32 (-32) to signed 16
                            // (-16) gives 2*32-16 = 48.
                            bitPenalty = checked(2 * dataBitCount - resultBitCount);
                        }
                    }

                    var conversionPath = new ConversionPath(dataType, resultType, instance, conversionCost, bitPenalty);
                    dataDictionary.Update(resultType, conversionPath);
                }
            }

            /// <summary>
            /// Example: a descriptor implementing IOpBitwise with BitCount 16 and also IOpSigned
            /// returns -16; without IOpBitwise it returns 0.
            /// </summary>
            private static int GetBitCount<T>(IDataTypeDescriptor<T> descriptor)
            {
                var bits = descriptor as IOpBitwise<T>;
                if (bits == null)
                {
                    return 0;
                }

                var signed = descriptor as IOpSigned<T>;
                return signed == null ? bits.BitCount : -bits.BitCount;
            }
        }

        #endregion

        #region Intermediate Converters

        /// <summary>
        /// Runs both steps one after the other. The second step always runs, on whatever
        /// intermediate value the first produced, and the result is the greater of the two
        /// ConversionResult values.
        /// </summary>
        private abstract class IntermediateConverterBase<TData, TIntermediate, TResult> : IOpConversion<TData, TResult>
        {
            protected abstract IOpConversion<TData, TIntermediate> FirstConverter { get; }
            protected abstract IOpConversion<TIntermediate, TResult> SecondConverter { get; }

            public ConversionResult TryConvert(TData value, out TResult result)
            {
                TIntermediate intermediate;
                var firstResult = FirstConverter.TryConvert(value, out intermediate);
                var secondResult = SecondConverter.TryConvert(intermediate, out result);

                return (firstResult < secondResult) ? secondResult : firstResult;
            }
        }

        /// <summary>
        /// Used when at least one of the two steps is not lossless; ToString names only the outer
        /// source and result types.
        /// </summary>
        private sealed class IntermediateNormalConverter<TData, TIntermediate, TResult>
            : IntermediateConverterBase<TData, TIntermediate, TResult>
        {
            private readonly IOpConversion<TData, TIntermediate> m_firstConverter;
            private readonly IOpConversion<TIntermediate, TResult> m_secondConverter;

            public IntermediateNormalConverter(IOpConversion<TData, TIntermediate> firstConverter, IOpConversion<TIntermediate, TResult> secondConverter)
            {
                m_firstConverter = firstConverter;
                m_secondConverter = secondConverter;
            }

            protected override IOpConversion<TData, TIntermediate> FirstConverter
            {
                get { return m_firstConverter; }
            }

            protected override IOpConversion<TIntermediate, TResult> SecondConverter
            {
                get { return m_secondConverter; }
            }

            public override string ToString()
            {
                return "IOpConversion<" + typeof(TData).GetDisplayName() + ", " + typeof(TResult).GetDisplayName() + ">";
            }
        }

        /// <summary>
        /// Also implements IOpLosslessConversion, so the cast in GetLosslessConverter succeeds for
        /// a chain only when every step in it is lossless.
        /// </summary>
        private sealed class IntermediateLosslessConverter<TData, TIntermediate, TResult>
            : IntermediateConverterBase<TData, TIntermediate, TResult>, IOpLosslessConversion<TData, TResult>
        {
            private readonly IOpLosslessConversion<TData, TIntermediate> m_firstConverter;
            private readonly IOpLosslessConversion<TIntermediate, TResult> m_secondConverter;

            public IntermediateLosslessConverter(IOpLosslessConversion<TData, TIntermediate> firstConverter, IOpLosslessConversion<TIntermediate, TResult> secondConverter)
            {
                m_firstConverter = firstConverter;
                m_secondConverter = secondConverter;
            }

            protected override IOpConversion<TData, TIntermediate> FirstConverter
            {
                get { return m_firstConverter; }
            }

            protected override IOpConversion<TIntermediate, TResult> SecondConverter
            {
                get { return m_secondConverter; }
            }

            /// <summary>
            /// The typed Convert of each lossless step is called in turn; unlike TryConvert, no
            /// ConversionResult is reported.
            /// </summary>
            public TResult Convert(TData value)
            {
                TIntermediate intermediate = m_firstConverter.Convert(value);
                TResult result = m_secondConverter.Convert(intermediate);
                return result;
            }

            public override string ToString()
            {
                return "IOpLosslessConversion<" + typeof(TData).GetDisplayName() + ", " + typeof(TResult).GetDisplayName() + ">";
            }
        }

        #endregion

        #region Class ConversionSearch

        /// <summary>
        /// One partial chain in the converter search. m_conversions holds type segments in order: a
        /// segment with a matching m_paths entry is resolved, the single segment whose m_paths
        /// entry is null (or every segment, while m_paths is null) is the gap still to bridge, and
        /// m_conversionIndex points at that gap. An index of -1 means the chain is complete.
        /// Instances never change; Append returns new ones.
        /// </summary>
        private sealed class ConversionSearch : IEquatable<ConversionSearch>, IComparable<ConversionSearch>
        {
            private readonly ConversionPath[] m_paths;
            private readonly IList<Type>[] m_conversions;
            private readonly int m_conversionIndex;

            // Signed to convey search direction (positive = forward, negative = reverse)
            private readonly int m_directionalResultCost;
            /// <summary>
            /// Sum over resolved steps of one plus each step's penalty; CompareTo uses it to break
            /// ties in estimated cost.
            /// </summary>
            private readonly uint m_sizeChangePenalty;

            private readonly int m_hashCode;

            /// <summary>
            /// Starting search with one unresolved segment [dataType, resultType] and no resolved
            /// steps.
            /// </summary>
            public ConversionSearch(Type dataType, Type resultType, bool isForwardSearch)
                : this(null, new IList<Type>[] { new Type[] { dataType, resultType } }, 0, isForwardSearch)
            {
            }

            private ConversionSearch(ConversionPath[] paths, IList<Type>[] conversions, int index, bool isForwardSearch)
            {
                m_conversionIndex = index;
                m_conversions = conversions;
                m_paths = paths;

                // The cost must be known before the hash is built, because the hash includes it.
                Calculate(isForwardSearch, GetLeadingType(isForwardSearch), m_paths, out m_directionalResultCost, out m_sizeChangePenalty);
                m_hashCode = CreateHashCode(m_conversionIndex, m_directionalResultCost, EnumeratePath());
            }

            public bool IsForwardSearch
            {
                get { return m_directionalResultCost > 0; }
            }

            /// <summary>
            /// Magnitude of the directional cost: the costs of resolved steps plus, for each
            /// unresolved segment, the minimum cost of the current leading type. Example: one
            /// resolved step of cost 1 and a gap whose leading type has minimum 10 gives 11.
            /// </summary>
            public int EstimatedCost
            {
                get
                {
                    int cost = Math.Abs(m_directionalResultCost);
                    if (cost == ConversionPath.Invalid.Cost && m_paths == null)
                    {
                        var leadingType = GetLeadingType(IsForwardSearch);
                        cost = GetMinimumCost(leadingType);
                    }

                    return cost;
                }
            }

            /// <summary>
            /// Zero for the starting search even though it has one segment, because m_paths is
            /// still null there.
            /// </summary>
            public int ConversionLength
            {
                get
                {
                    if (m_paths == null)
                    {
                        return 0;
                    }
                    else
                    {
                        return m_paths.Length;
                    }
                }
            }

            public bool IsComplete
            {
                get { return m_conversionIndex < 0; }
            }

            /// <summary>
            /// Folds the resolved steps left to right with ConversionPath.Append, caching each
            /// prefix. It needs a complete search, so no entry is null; a single-step chain is
            /// returned as it is.
            /// </summary>
            public ConversionPath GetPath()
            {
                return m_paths.Aggregate((l, r) => l.Append(r));
            }

            public bool IsIllegalType(Type type)
            {
                return IsIllegalType(type, false);
            }

            /// <summary>
            /// Strings are rejected as intermediates unless allowed. The leading type of the gap is
            /// rejected as its own next step, except when the gap's two ends are the same type. Any
            /// type already on a resolved step is rejected too, which keeps chains free of cycles.
            /// </summary>
            public bool IsIllegalType(Type type, bool allowString)
            {
                bool isIllegalType;
                if (!allowString && type == typeof(string))
                {
                    isIllegalType = true;
                }
                else
                {
                    var conversion = m_conversions[m_conversionIndex];
                    isIllegalType = (conversion[0] != conversion[1]) && ((conversion[IsForwardSearch ? 0 : 1]) == type);
                }

                if (!isIllegalType && m_paths != null)
                {
                    isIllegalType = m_conversions.Where((path, i) => m_paths[i] != null).Any(path => path.Contains(type));
                }

                return isIllegalType;
            }

            public Type GetLeadingType()
            {
                return GetLeadingType(IsForwardSearch);
            }

            /// <summary>
            /// Extends the gap by one stored edge: forward from its first type to type, or backward
            /// from type into its last type. If type equals the gap's opposite end, the gap closes
            /// and the result is one complete search. Otherwise the gap splits into the resolved
            /// edge and a smaller gap, and two children are returned, one forward and one reverse,
            /// so the next step can grow from either end.
            /// </summary>
            public ConversionSearch[] Append(Type type)
            {
                Type dataType;
                ConversionPath conversionPath;
                var conversions = m_conversions[m_conversionIndex];
                if (IsForwardSearch)
                {
                    var paths = ConversionPathDictionaries[conversions[0]];
                    dataType = conversions[1];
                    conversionPath = paths[type];
                }
                else
                {
                    var paths = ConversionPathDictionaries[type];
                    dataType = conversions[0];
                    conversionPath = paths[conversions[1]];
                }

                int conversionLength = m_conversions.Length;
                var newPath = conversionPath.Path;
                // Only the inner types of the edge's path are checked; a direct two-type edge has
                // none, so Take(1).Skip(1) is empty. Longer cached chains can be rejected here.
                bool isIllegalPath = newPath.Take(newPath.Count - 1).Skip(1).Any(IsIllegalType);
                if (isIllegalPath)
                {
                    return new ConversionSearch[0];
                }
                else if (type == dataType) // Performing search away from dataType occurring on the head of the conversion
                {
                    var conversions2 = new IList<Type>[conversionLength];
                    var paths2 = new ConversionPath[conversionLength];
                    // With a single segment m_paths may still be null, so nothing is copied and
                    // the new arrays are filled only at the gap's index.
                    if (conversionLength > 1)
                    {
                        Array.Copy(m_conversions, conversions2, conversionLength);
                        Array.Copy(m_paths, paths2, conversionLength);
                    }
                    conversions2[m_conversionIndex] = newPath;
                    paths2[m_conversionIndex] = conversionPath;

                    // Index -1 completes the search; this is sound because a search has at most
                    // one gap at a time.
                    var next = new ConversionSearch(paths2, conversions2, -1, true);
                    return new[] { next };
                }
                else // Performing search away from resultType occurring on the tail of the conversion.
                {
                    var conversions2 = new IList<Type>[conversionLength + 1];
                    var paths2 = new ConversionPath[conversionLength + 1];
                    for (int i = 0; i < conversionLength; i++)
                    {
                        if (i == m_conversionIndex)
                        {
                            // Forward: the resolved edge takes the gap's place and the remaining
                            // gap [type, dataType] follows it. Example: [A, Z] with edge A→B
                            // becomes [A, B] resolved and [B, Z] open.
                            if (IsForwardSearch)
                            {
                                conversions2[i] = newPath;
                                conversions2[i + 1] = new Type[] { type, dataType };
                                paths2[i] = conversionPath;
                            }
                            else
                            {
                                // Reverse: the remaining gap [dataType, type] stays in place and
                                // the resolved edge into the old end follows it, so the gap index
                                // does not move.
                                conversions2[i] = new Type[] { dataType, type };
                                conversions2[i + 1] = newPath;
                                paths2[i + 1] = conversionPath;
                            }
                        }
                        else
                        {
                            int k = i + ((i < m_conversionIndex) ? 0 : 1);
                            conversions2[k] = m_conversions[i];
                            paths2[k] = m_paths[i];
                        }
                    }

                    // The new gap sits one place later after a forward step and at the same place
                    // after a reverse one.
                    int index = m_conversionIndex + (IsForwardSearch ? 1 : 0);
                    var next1 = new ConversionSearch(paths2, conversions2, index, true);
                    // Both children share the same arrays, which ConversionSearch never writes
                    // after construction.
                    var next2 = new ConversionSearch(paths2, conversions2, index, false);
                    return new[] { next1, next2 };
                }
            }

            /// <summary>
            /// Null once complete. Forward searches grow from the gap's first type, reverse ones
            /// from its last.
            /// </summary>
            private Type GetLeadingType(bool isForwardSearch)
            {
                if (m_conversionIndex < 0)
                {
                    return null;
                }
                var conversion = m_conversions[m_conversionIndex];
                var type = conversion[isForwardSearch ? 0 : 1];
                return type;
            }

            /// <summary>
            /// Flat type sequence of the chain. Each later segment starts with the previous one's
            /// last type, so that first type is skipped. Equality and hashing compare this
            /// sequence.
            /// </summary>
            private IEnumerable<Type> EnumeratePath()
            {
                for (int i = 0; i < m_conversions.Length; i++)
                {
                    for (int j = (i > 0) ? 1 : 0; j < m_conversions[i].Count; j++)
                    {
                        yield return m_conversions[i][j];
                    }
                }
            }

            private static int GetMinimumCost(Type leadingType)
            {
                return (leadingType != null) ? ConversionPathDictionaries[leadingType].MinimumCost : 0;
            }

            /// <summary>
            /// With no resolved steps the estimate is the leading type's minimum cost. Otherwise
            /// each gap adds that minimum and each resolved step adds its own cost. The sign is
            /// flipped for reverse searches so direction is kept in the same number.
            /// </summary>
            private static void Calculate(bool isForwardSearch, Type leadingType, IEnumerable<ConversionPath> paths, out int estimatedCost, out uint sizeChangePenalty)
            {
                int minimumCost = GetMinimumCost(leadingType);

                if (paths == null)
                {
                    estimatedCost = minimumCost;
                    sizeChangePenalty = 0;
                }
                else
                {
                    estimatedCost = 0;
                    sizeChangePenalty = uint.MaxValue;

                    foreach (var path in paths)
                    {
                        if (path == null)
                        {
                            estimatedCost += minimumCost;
                        }
                        else
                        {
                            estimatedCost += path.Cost;
                            sizeChangePenalty += (1 + path.SizeChangePenalty);
                        }
                    }
                }

                if (!isForwardSearch)
                {
                    estimatedCost = -estimatedCost;
                }
            }

            #region Specialized Equality Comparison

            public override bool Equals(object obj)
            {
                return Equals(obj as ConversionSearch);
            }

            /// <summary>
            /// Two searches are equal when they have the same gap index, the same signed cost (so
            /// the same direction) and the same flat type sequence.
            /// </summary>
            public bool Equals(ConversionSearch other)
            {
                if (ReferenceEquals(this, other))
                {
                    return true;
                }
                if (other != null)
                {
                    if (m_conversionIndex.Equals(other.m_conversionIndex))
                    {
                        if (m_directionalResultCost.Equals(other.m_directionalResultCost))
                        {
                            return EnumeratePath().SequenceEqual(other.EnumeratePath());
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// Any search sorts before null, so Enqueue accepts everything until a complete search
            /// is found. Cost ties put the higher size change penalty first.
            /// </summary>
            public int CompareTo(ConversionSearch other)
            {
                if (other == null)
                {
                    return -1;
                }

                int result = EstimatedCost.CompareTo(other.EstimatedCost);
                if (result == 0)
                {
                    // Secondary comparison by penality prevents forward search from leading reverse search and vice versa.
                    result = other.m_sizeChangePenalty.CompareTo(m_sizeChangePenalty);
                }
                return result;
            }

            public override int GetHashCode()
            {
                return m_hashCode;
            }

            /// <summary>
            /// Each step multiplies the hash by 33 (shift by 5 plus itself) and XORs in the next
            /// value.
            /// </summary>
            private static int CreateHashCode(int p1, int p2, IEnumerable<Type> types)
            {
                int hashCode = p1.GetHashCode();
                hashCode = ((hashCode << 5) + hashCode) ^ p2.GetHashCode();
                foreach (var type in types)
                {
                    hashCode = ((hashCode << 5) + hashCode) ^ type.GetHashCode();
                }

                return hashCode;
            }

            #endregion
        }

        #endregion

        #region Class PrioritySearchQueue

        /// <summary>
        /// Best-first queue of searches. The list is kept in descending order through
        /// ReverseSearchComparer, so the cheapest search is at the tail, where Dequeue removes it.
        /// </summary>
        private sealed class PrioritySearchQueue
        {
            /// <summary>
            /// Searches whose resolved step count exceeds this are dropped.
            /// </summary>
            private const int MaximumPathLength = 5;

            // This HashSet contains the unique set of searches thus far recorded.
            private readonly HashSet<ConversionSearch> m_search = new HashSet<ConversionSearch>();
            // This list is an ordered list (front to back, 0 to Count - 1) of the search that we still plan to visit.
            private readonly List<ConversionSearch> m_searchQueue = new List<ConversionSearch>();

            private ConversionSearch m_bestPath;

            public PrioritySearchQueue(Type dataType, Type resultType)
            {
                var forward = new ConversionSearch(dataType, resultType, true);
                var reverse = new ConversionSearch(dataType, resultType, false);
                Enqueue(forward, reverse);
            }

            public void Enqueue(params ConversionSearch[] searches)
            {
                foreach (var search in searches)
                {
                    // Rejection based on progress
                    if (search.CompareTo(m_bestPath) > 0)
                    {
                        continue;
                    }

                    // Rejection based on known limitations, including length constraints
                    if (search.ConversionLength > MaximumPathLength || search.EstimatedCost > ConversionPath.Invalid.Cost)
                    {
                        continue;
                    }

                    // Rejection if we've explored this branch before
                    if (m_search.Add(search))
                    {
                        // Add to the sorted queue of matches (ignore if existing match exists)
                        int index = m_searchQueue.BinarySearch(search, ReverseSearchComparer.Instance);
                        if (index < 0)
                        {
                            // The complement of a negative BinarySearch result is the insertion
                            // point that keeps the descending order.
                            index = ~index;
                        }
                        else if (index < m_searchQueue.Count)
                        {
                            // If BinarySearch finds a match, it doesn't promise to return the first one, so look earlier in the queue for alternates 
                            while (index > 0 && m_searchQueue[index - 1].CompareTo(search) == 0)
                            {
                                index--;
                            }
                        }
                        m_searchQueue.Insert(index, search);

                        if (search.IsComplete)
                        {
                            m_bestPath = search;
                            m_searchQueue.RemoveRange(0, index);
                        }
                    }
                }
            }

            /// <summary>
            /// Takes the tail, which is the cheapest queued search; returns false when the queue is
            /// empty.
            /// </summary>
            public bool Dequeue(out ConversionSearch search)
            {
                int tailIndex = m_searchQueue.Count - 1;
                if (tailIndex < 0)
                {
                    search = null;
                }
                else
                {
                    search = m_searchQueue[tailIndex];
                    m_searchQueue.RemoveAt(tailIndex);
                }
                return search != null;
            }

            #region Class ReverseSearchComparer

            /// <summary>
            /// Reverses CompareTo so the list is ordered from the most to the least costly.
            /// </summary>
            private sealed class ReverseSearchComparer : IComparer<ConversionSearch>
            {
                public static readonly ReverseSearchComparer Instance = new ReverseSearchComparer();

                private ReverseSearchComparer()
                {
                }

                public int Compare(ConversionSearch x, ConversionSearch y)
                {
                    return y.CompareTo(x);
                }
            }

            #endregion
        }

        #endregion

        private const string LogDomain = "Data Type Descriptors";

        /// <summary>
        /// Fixed entries, read without the lock on the fast path in GetDescriptorEntry.
        /// </summary>
        private static readonly NIConcurrentDictionary<Type, DescriptorEntry> s_descriptors = new NIConcurrentDictionary<Type, DescriptorEntry>();
        /// <summary>
        /// Pending entries from ExamineAssembly that no lookup has fixed yet; this dictionary is
        /// also the lock object. A key moves from here to s_descriptors when fixed, so the two
        /// never share a key while the lock is held.
        /// </summary>
        private static readonly Dictionary<Type, DescriptorEntry> s_declaredDescriptors = new Dictionary<Type, DescriptorEntry>();
        /// <summary>
        /// Result used when no descriptor is found: no type and generation 0.
        /// </summary>
        private static readonly Tuple<Type, uint> m_notFoundTuple = new Tuple<Type, uint>(null, 0);
        /// <summary>
        /// Incremented once per ExamineAssembly call, under the lock.
        /// </summary>
        private static uint s_generation;
        private static readonly Type s_losslessConversionType = typeof(IOpLosslessConversion<,>);
        private static readonly Type s_conversionType = typeof(IOpConversion<,>);

        private const string LogDomainConversion = "Data Type Conversions";
        /// <summary>
        /// Creates the conversion table for a type the first time it is indexed.
        /// </summary>
        private static readonly LazyMap<Type, ConversionPathDictionary> ConversionPathDictionaries = new LazyMap<Type, ConversionPathDictionary>(dataType => new ConversionPathDictionary(dataType));

        /// <summary>
        /// Registers the descriptors declared by this class's own assembly before any lookup runs.
        /// </summary>
        static DataTypeDescriptors()
        {
            ExamineAssembly(typeof(DataTypeDescriptors).GetTypeInfo().Assembly);
        }

        private static object DescriptorsLock
        {
            get { return s_declaredDescriptors; }
        }

        /// <summary>
        /// Retrieves the descriptor type for an arbitrary data type, if one is available. Otherwise, return null.
        /// </summary>
        /// <param name="dataType">The type for which to retrieve the descriptors.</param>
        /// <returns>A descriptor type for the argument or null, if no descriptor type is available.</returns>
        public static Type GetDescriptorType(Type dataType)
        {
            // Rejects null, interface types and open generic types before any lookup.
            DalneLix.NotNull(DalneLix.GuardParam(dataType, "dataType"))
                .Satisfies(!dataType.GetTypeInfo().IsInterface, "Data type must be a non-interface type.")
                .Satisfies(!dataType.GetTypeInfo().ContainsGenericParameters, "Data type must be a non-generic type or a closed generic type.");
            var descriptor = GetDescriptorEntry(dataType);
            return descriptor.DescriptorType;
        }

        /// <summary>
        /// Retrieves the descriptor instance for an arbitrary data type that exactly implements <see cref="IDataTypeDescriptor{T}"/>, if any exists. If no exact match, return null.
        /// </summary>
        /// <typeparam name="T">The type for which to retrieve the descriptors.</typeparam>
        /// <returns>A descriptor instance for the argument or null, if no exact descriptor type is available.</returns>
        public static IDataTypeDescriptor<T> GetDescriptorInstance<T>()
        {
            DalneLix.GuardParam(typeof(T), "dataType").Satisfies(!typeof(T).GetTypeInfo().IsInterface, "Data type must be a non-interface type.");
            // Instance stays null when no closed descriptor type was found for T.
            var descriptor = GetDescriptorEntry(typeof(T));
            return DalneLix.AssertTypeOrNull<IDataTypeDescriptor<T>>(descriptor.Instance);
        }

        /// <summary>
        /// Discovers any <see cref="AssemblyDataTypeDescriptorsAttribute"/> attributes on the argument assembly and registers the specified discovered types with this data converter.
        /// </summary>
        /// <param name="assembly">The assembly for which to search for data type descriptors.</param>
        /// <returns>The data types for which descriptors were discovered.</returns>
        public static IEnumerable<Type> ExamineAssembly(Assembly assembly)
        {
            DalneLix.NotNull(DalneLix.GuardParam(assembly, "assembly"));

            // Collects the distinct descriptor types named by the assembly's attributes and groups
            // them by the data type each one describes.
            var descriptorTypes = assembly.GetCustomAttributes<AssemblyDataTypeDescriptorsAttribute>()
                .SelectMany(attribute => attribute.DescriptorTypes)
                .WhereNotNull()
                .Distinct();
            var descriptorDataTypes = descriptorTypes
                .SelectMany(descriptorType => GenericMemberUtility.GetAssignedTypeArguments(typeof(IDataTypeDescriptor<>), descriptorType))
                .GroupBy(dataTypeAssignment => dataTypeAssignment.Assignments.Single(), dataTypeAssignment => dataTypeAssignment.DerivedType);

            var examinedDataTypes = new List<Type>();
            lock (DescriptorsLock)
            {
                // All entries added by this call share the new generation number.
                uint examineGeneration = ++s_generation;
                foreach (var dataTypeToDescriptorType in descriptorDataTypes)
                {
                    Type dataType = dataTypeToDescriptorType.Key;
                    // Only the first descriptor in a group is used; the others for the same data
                    // type are ignored.
                    Type descriptorType = dataTypeToDescriptorType.First();

                    DescriptorEntry entry;
                    // A data type already fixed in s_descriptors keeps its descriptor. A pending
                    // entry gets the new descriptor type but keeps its original generation.
                    if (!s_descriptors.TryGetValue(dataType, out entry))
                    {
                        if (!s_declaredDescriptors.TryGetValue(dataType, out entry))
                        {
                            entry = new DescriptorEntry(examineGeneration);
                            s_declaredDescriptors.Add(dataType, entry);
                        }
                        entry.DescriptorType = descriptorType;
                    }

                    // The result lists the data types whose entry now uses this assembly's
                    // descriptor; a fixed type with a different descriptor is left out.
                    if (entry.DescriptorType == descriptorType)
                    {
                        examinedDataTypes.Add(dataType);
                    }
                }
            }

            return examinedDataTypes;
        }

        /// <summary>
        /// Retrieve the (composite) list of registered data types.
        /// </summary>
        /// <returns>The types that have registered descriptors.</returns>
        public static Type[] GetCurrentRegisteredDataTypes()
        {
            lock (DescriptorsLock)
            {
                // The two key sets are disjoint while the lock is held, so concatenation gives no
                // duplicates.
                var types = s_descriptors.Keys.Concat(s_declaredDescriptors.Keys).ToArray();
                return types;
            }
        }

        /// <summary>
        /// Retrieve a lossless converter between two data types.
        /// </summary>
        /// <typeparam name="TData">The type of data to convert.</typeparam>
        /// <typeparam name="TResult">The type of data to return.</typeparam>
        /// <returns>A converter for the requested pair of types or null, if no lossless converter exists.</returns>
        public static IOpLosslessConversion<TData, TResult> GetLosslessConverter<TData, TResult>()
        {
            // Uses the same cheapest path as GetConverter, so this returns null when that path is
            // not lossless, even if a costlier lossless chain exists.
            object conversion = GetConverter(typeof(TData), typeof(TResult));
            return conversion as IOpLosslessConversion<TData, TResult>;
        }

        /// <summary>
        /// Retrieve a converter between two data types, even if at a discount.
        /// </summary>
        /// <typeparam name="TData">The type of data to convert.</typeparam>
        /// <typeparam name="TResult">The type of data to return.</typeparam>
        /// <returns>A converter for the requested pair of types or null, if no converter exists.</returns>
        public static IOpConversion<TData, TResult> GetConverter<TData, TResult>()
        {
            object conversion = GetConverter(typeof(TData), typeof(TResult));
            return conversion as IOpConversion<TData, TResult>;
        }

        /// <summary>
        /// Reads the fixed map without the lock first and only takes the lock on a miss.
        /// </summary>
        private static DescriptorEntry GetDescriptorEntry(Type dataType)
        {
            DescriptorEntry result;
            if (!s_descriptors.TryGetValue(dataType, out result))
            {
                lock (DescriptorsLock)
                {
                    result = GetDescriptorFromLock(dataType);
                }
            }

            return result;
        }

        /// <summary>
        /// The caller must hold DescriptorsLock. A pending declared entry is promoted to fixed;
        /// otherwise a full search runs, and even an empty result is fixed so it is not searched
        /// again.
        /// </summary>
        private static DescriptorEntry GetDescriptorFromLock(Type dataType)
        {
            string dataTypeName = dataType.GetDisplayName();
            Log.Verbose(LogDomain, "Retrieving descriptor for data type {0}.", dataTypeName);

            DescriptorEntry descEntry;
            if (!s_descriptors.TryGetValue(dataType, out descEntry))
            {
                if (s_declaredDescriptors.TryGetValue(dataType, out descEntry))
                {
                    s_declaredDescriptors.Remove(dataType);
                }
                else
                {
                    descEntry = GetDescriptorForGeneration(dataType, dataTypeName);
                }

                Log.Info(LogDomain, "Fixing descriptor used for data type {0} to {1}.", dataTypeName, descEntry.DescriptorType.GetDisplayName() ?? "<null>");
                s_descriptors[dataType] = descEntry;
            }
            else
            {
                Log.Verbose(LogDomain, "Using descriptor {1} for data type {0}.", dataTypeName, descEntry.DescriptorType.GetDisplayName() ?? "<null>");
            }

            return descEntry;
        }

        /// <summary>
        /// Explicit DataTypeDescriptor attributes, inherited ones included, are tried first, and
        /// only value-type descriptors count. If none fits, every registered generic definition is
        /// tried and the most specific match wins.
        /// </summary>
        private static DescriptorEntry GetDescriptorForGeneration(Type dataType, string dataTypeName)
        {
            Type dataTypeTypeInfo = dataType;
            var derivedReference = dataTypeTypeInfo.GetTypeInfo();
            Type descriptorInterface = typeof(IDataTypeDescriptor<>).MakeGenericType(dataType);

            Log.Verbose(LogDomain, "Searching for DataTypeDescriptor attributes on data type {0}.", dataTypeName);
            var explicitDescriptorTypes = derivedReference
                .GetCustomAttributes<DataTypeDescriptorAttribute>(true)
                .Select(attribute => attribute.DescriptorType)
                .Where(type => type != null && type.GetTypeInfo().IsValueType);

            var descriptorAttributeEntry = GetDescriptor(dataType, descriptorInterface, explicitDescriptorTypes);
            DescriptorEntry newEntry;
            if (descriptorAttributeEntry.Item1 == null)
            {
                Log.Verbose(LogDomain, "Searching for compatible generic descriptors for data type {0}.", dataTypeName);
                // Only generic type definitions are templates here, each carried with its
                // registration generation.
                var descriptorGenericDefinitions = s_descriptors.Values.Concat(s_declaredDescriptors.Values)
                    .Select(e => new Tuple<Type, uint>(e.DescriptorType, e.ExamineGeneration))
                    .Where(e => e.Item1 != null && e.Item1.GetTypeInfo().IsGenericTypeDefinition);

                var descriptorGenericEntries = GetDescriptors(dataType, descriptorInterface, descriptorGenericDefinitions);
                // The specificity tuples compare element by element: semantic score, then
                // syntactic score, then generation, highest first.
                var descriptorGenericEntry = descriptorGenericEntries
                    .Select(e => new { e, TypeSpecificity = GetDescriptorTypeSpecificity(dataType, e.Item1, e.Item2) })
                    .OrderByDescending(v => v.TypeSpecificity)
                    .FirstOrDefault();
                descriptorAttributeEntry = descriptorGenericEntry == null
                    ? m_notFoundTuple
                    : descriptorGenericEntry.e;
            }

            // When nothing is found, the entry has no descriptor type, so its Instance stays null.
            newEntry = new DescriptorEntry(descriptorAttributeEntry.Item2);
            if (descriptorAttributeEntry.Item1 != null)
            {
                newEntry.DescriptorType = descriptorAttributeEntry.Item1;
            }
            return newEntry;
        }

        /// <summary>
        /// Larger is more specific. The syntactic part is negative, so a descriptor that needs
        /// fewer type assignments ranks higher when semantic scores tie.
        /// </summary>
        private static Tuple<int, int, uint> GetDescriptorTypeSpecificity(Type dataType, Type genericType, uint examineGeneration)
        {
            int syntacticSpecificity;
            var assignmentGroups = FindExactAssignmentChains(dataType, genericType, out syntacticSpecificity);
            int semanticSpecificity = CalculateSpecificity(dataType, assignmentGroups);

            return Tuple.Create(semanticSpecificity, syntacticSpecificity, examineGeneration);
        }

        /// <summary>
        /// For each type parameter of the definition's IDataTypeDescriptor&lt;&gt; implementation,
        /// records the types it must satisfy: the closed type directly when the parameter is not
        /// one of the definition's arguments, or the closed base types of its generic constraints
        /// when the assigned type accepts dataType.
        /// </summary>
        private static IEnumerable<Type[]> FindExactAssignmentChains(Type dataType, Type genericType, out int minimumSyntacticSpecificity)
        {
            var definition = genericType.GetGenericTypeDefinition();
            var definitionAssignments = GenericMemberUtility.GetAssignedTypeArguments(typeof(IDataTypeDescriptor<>), definition);
            var typeAssignments = GenericMemberUtility.GetAssignedTypeArguments(typeof(IDataTypeDescriptor<>), genericType);
            var descriptorAssignments = GenericMemberUtility.GetAssignedTypeArguments(definition, genericType);
            // Each assignment counts one plus its argument count; one assignment with two
            // arguments gives -3.
            minimumSyntacticSpecificity = -descriptorAssignments.Sum(closedAssignment => 1 + closedAssignment.Assignments.Count);

            var assignments = new List<Type[]>();
            for (int i = 0; i < definitionAssignments.Count; i++)
            {
                var parameterizedType = definitionAssignments[i];
                var parameterType = parameterizedType.Assignments.Single();
                foreach (var assignment in descriptorAssignments)
                {
                    int index = assignment.Arguments.IndexOf(parameterType);
                    if (index < 0)
                    {
                        var closedType = typeAssignments[i].Assignments.Single();
                        assignments.Add(new[] { closedType });
                    }
                    else
                    {
                        var typeAssignment = assignment.Assignments[index];
                        if (typeAssignment.IsAssignableFrom(dataType))
                        {
                            var constraints = parameterType.GetTypeInfo().GetGenericParameterConstraints();
                            var derivedTypes =
                                constraints.SelectMany(
                                    constraint => GenericMemberUtility.GetAssignedTypeArguments(constraint, typeAssignment))
                                    .Select(a => a.ClosedBaseType).ToArray();
                            assignments.Add(derivedTypes);
                        }
                    }
                }
            }

            return assignments;
        }

        /// <summary>
        /// For each constraint, the factor starts at 2^28-1 and halves for each base class of
        /// dataType that still satisfies it, so a constraint met only by dataType itself scores
        /// highest. Classes weigh 8, interfaces 2, and interfaces in System namespaces 1. Each
        /// group's scores are added and the best group is returned. Example: a class constraint met
        /// by dataType's direct base but not by its base's base gives 134217727 * 8.
        /// </summary>
        private static int CalculateSpecificity(Type dataType, IEnumerable<Type[]> assignments)
        {
            int specificity = 0;
            foreach (var assignment in assignments)
            {
                int assignmentSpecificity = 0;
                foreach (var constraint in assignment)
                {
                    var type = dataType;
                    int hierarchyFactor = (1 << 28) - 1;
                    while (type != null && constraint.IsAssignableFrom(type.GetTypeInfo().BaseType))
                    {
                        type = type.GetTypeInfo().BaseType;
                        hierarchyFactor >>= 1;
                    }

                    int constraintFactor = constraint.GetTypeInfo().IsInterface
                        ? ((constraint.Namespace != null && constraint.Namespace.OrdinalStartsWith("System", true))
                            ? 1 : 2)
                        : 8;
                    assignmentSpecificity += hierarchyFactor * constraintFactor;
                }
                specificity = Math.Max(specificity, assignmentSpecificity);
            }
            return specificity;
        }

        /// <summary>
        /// Explicit attribute descriptors get generation 0, and the first compatible one wins.
        /// </summary>
        private static Tuple<Type, uint> GetDescriptor(Type dataType, Type definition, IEnumerable<Type> descriptorTypes)
        {
            var descriptorTypeEntries = descriptorTypes.Select(descriptorType => new Tuple<Type, uint>(descriptorType, 0u));
            var findings = GetDescriptors(dataType, definition, descriptorTypeEntries);
            return findings.FirstOrDefault() ?? m_notFoundTuple;
        }

        /// <summary>
        /// Yields lazily: a descriptor that already implements the descriptor interface as it is,
        /// otherwise each closed type TryResolve builds from it, keeping the candidate's
        /// generation.
        /// </summary>
        private static IEnumerable<Tuple<Type, uint>> GetDescriptors(Type dataType, Type descriptorBase, IEnumerable<Tuple<Type, uint>> descriptorTypeEntries)
        {
            string dataTypeName = dataType.GetDisplayName();

            foreach (var tuple in descriptorTypeEntries)
            {
                Type descriptorType = tuple.Item1;
                string descriptorTypeName = descriptorType.GetDisplayName();
                Log.Verbose(LogDomain, "Testing whether descriptor {1} can be used for data type {0}.", dataTypeName, descriptorTypeName);

                if (descriptorBase.IsAssignableFrom(descriptorType))
                {
                    Log.Info(LogDomain, "Found compatible descriptor {1} for data type {0}.", dataTypeName, descriptorTypeName);
                    yield return tuple;
                    continue;
                }

                foreach (var resolvedType in TryResolve(dataType, dataTypeName, descriptorType, descriptorTypeName))
                {
                    Log.Info(LogDomain, "Found compatible descriptor {1} for data type {0}.", dataTypeName, resolvedType.GetDisplayName());
                    yield return new Tuple<Type, uint>(resolvedType, tuple.Item2);
                }
            }
        }

        /// <summary>
        /// For each data type pattern the candidate describes, matches the pattern against dataType
        /// to infer the type arguments. When they are found, it closes the candidate with them,
        /// creates one instance and yields that instance's runtime type.
        /// </summary>
        private static IEnumerable<Type> TryResolve(Type dataType, string dataTypeName, Type descriptorCandidate, string descriptorCandidateName)
        {
            var descriptorAssignments = GenericMemberUtility.GetAssignedTypeArguments(typeof(IDataTypeDescriptor<>), descriptorCandidate);
            Log.Verbose(LogDomain, "Resolving among {2} type assignments for generic descriptor {1} for data type {0}.", dataTypeName, descriptorCandidateName, descriptorAssignments.Count);

            foreach (var definedEqualityType in descriptorAssignments)
            {
                Type candidateDataType = definedEqualityType.Assignments[0];
                var dataTypeArguments = GenericMemberUtility.GetAssignedTypeArguments(candidateDataType, dataType);
                var arguments = dataTypeArguments.FirstOrDefault();
                // Skipped when dataType does not match the pattern or there are no arguments to
                // infer.
                if (arguments == null || arguments.Assignments.Count <= 0)
                {
                    continue;
                }
                Log.Verbose(LogDomain, "Resolving generic descriptor {1} implementation {2} for data type {0}.", dataTypeName, descriptorCandidateName, candidateDataType.GetDisplayName());

                var typeParameters = arguments.GetParameterAssignments();
                var descriptorTypeMaker = GenericMemberUtility.CreateTypeMaker<object>(descriptorCandidate).DisableCaching();
                var descriptorTypeConstructor = descriptorTypeMaker.Make(typeParameters);
                if (descriptorTypeConstructor != null)
                {
                    var descriptor = descriptorTypeConstructor();
                    yield return descriptor.GetType();
                }
            }
        }

        /// <summary>
        /// Checks the cache without the outer lock, then checks again under the lock before
        /// searching. A failed search caches Invalid, so later calls for the pair return null
        /// without searching; successful chains are cached by GetPath.
        /// </summary>
        private static object GetConverter(Type dataType, Type resultType)
        {
            string dataTypeName = dataType.GetDisplayName();
            string resultTypeName = resultType.GetDisplayName();

            Log.Verbose(LogDomainConversion, "Retrieving converter from {0} to {1}.", dataTypeName, resultTypeName);

            ConversionPath result;
            var paths = ConversionPathDictionaries[dataType];
            if (!paths.TryGetValue(resultType, out result))
            {
                lock (DescriptorsLock)
                {
                    if (!paths.TryGetValue(resultType, out result))
                    {
                        result = ContinuousSearch(dataType, resultType);
                        if (!result.IsValid)
                        {
                            Log.Info(LogDomainConversion, "Could not find converter from {0} to {1}.", dataType.GetDisplayName(), resultType.GetDisplayName());
                            // Keeps any entry for the pair that was stored while the search ran.
                            if (!paths.ContainsKey(resultType))
                            {
                                paths.Update(resultType, result);
                            }
                        }
                    }
                }
            }
            Log.Verbose(LogDomainConversion, "Using converter {2} for conversion from {0} to {1}.", dataTypeName, resultTypeName, result.Converter ?? "<null>");
            return result.Converter;
        }

        /// <summary>
        /// Best-first search from both ends. It stops at the first complete search dequeued, or
        /// when the cheapest remaining estimate is no lower than the best found; Invalid is
        /// returned when nothing is found.
        /// </summary>
        private static ConversionPath ContinuousSearch(Type dataType, Type resultType)
        {
            // Strings are allowed as intermediate types only when one end of the conversion is a
            // string.
            bool allowStrings = dataType == typeof(string) || resultType == typeof(string);

            var best = ConversionPath.Invalid;
            ConversionSearch search;

            var searchQueue = new PrioritySearchQueue(dataType, resultType);
            while (searchQueue.Dequeue(out search))
            {
                // Best starts at cost 1000, so searches estimated at 1000 or more end the loop at
                // once.
                if (search.EstimatedCost >= best.Cost)
                {
                    break;
                }

                if (search.IsComplete)
                {
                    best = search.GetPath();
                    break;
                }

                var leadingType = search.GetLeadingType();
                // Forward searches expand through the leading type's result types, reverse
                // searches through the source types that reach it.
                var ladder = ConversionPathDictionaries[leadingType];
                var children = ladder.GetKeys(search.IsForwardSearch);
                foreach (var transition in children)
                {
                    if (!search.IsIllegalType(transition, allowStrings))
                    {
                        var span = search.Append(transition);
                        searchQueue.Enqueue(span);
                    }
                }
            }
            return best;
        }
    }
}
