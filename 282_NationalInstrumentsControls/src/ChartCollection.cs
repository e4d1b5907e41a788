namespace NationalInstruments.Controls
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using System.Threading;
  using NationalInstruments.Controls.Data;
  using NationalInstruments.Controls.Internal;
  using NationalInstruments.Controls.Primitives;
  using NationalInstruments.DataInfrastructure;
  using NationalInstruments.DataInfrastructure.Descriptors;
  using NationalInstruments.DataInfrastructure.Primitives;
  using NationalInstruments.Restricted;

  /// <summary>
  /// A lightweight collection that is specialized for target architecture of Chart.
  /// </summary>
  /// <typeparam name="TIndexData">An integral type used for indices in this collection.</typeparam>
  /// <typeparam name="TSampleData">The type of data that this collection maintains.</typeparam>
  /// <remarks><see cref="ChartCollection{TSampleData}"/> extends this class, specifying that the point index is a monotonically increasing unsigned 64 bit integer.</remarks>
  [DataTypeDescriptor(typeof(GraphDataCollectionDescriptor<>))]
  [DebuggerTypeProxy(typeof(CollectionDebugView))]
  public class ChartCollection<TIndexData, TSampleData> : IList<Sample<TIndexData, TSampleData>>, IGraphDataCollection
    where TIndexData : IComparable<TIndexData>
  {
    #region public static data
    /// <summary>
    /// Indicates the default value for capacity.
    /// </summary>
    internal const int DefaultCapacity = 1024;
    #endregion


    #region private static state
    /// <summary>
    /// Both Get and Load code treat position 0 as index data and position 1 as sample data, so this
    /// order must match the order of the buffers in every BufferCollection.
    /// </summary>
    private static readonly ReadOnlyCollection<Type> _dimensionDataTypes = new Type[] { typeof(TIndexData), typeof(TSampleData) }.ToReadOnlyCollection();

    /// <summary>
    /// This <b>static</b> variable is <see cref="Interlocked"/> incremented
    /// and then used to initialize <see cref="_verifier"/>.
    /// </summary>
    private static int _nextVerifier;
    #endregion


    #region private state
    /// <summary>
    /// Null until data buffers are first handed out, and reset to null by Clear, so buffers handed
    /// out after a clear get a new identity.
    /// </summary>
    private NamedValueTrait _verifier;
    private readonly ChartIndexData<TIndexData> _indexDataStore;
    private readonly ChartDataStore<TSampleData> _sampleDataStore;
    /// <summary>
    /// Null means no explicit choice. Index buffers are then marked only when the index type's
    /// descriptor supports bitwise operations.
    /// </summary>
    private bool? _markIndexData;
    #endregion


    #region public constructor
    /// <summary>
    /// Creates a new instance of the <see cref="ChartCollection{TIndexData,TSampleData}"/> class
    /// with a default capacity of <see cref="DefaultCapacity"/>.
    /// </summary>
    public ChartCollection()
      : this(DefaultCapacity)
    {
    }


    /// <summary>
    /// Creates a new instance of the <see cref="ChartCollection{TIndexData,TSampleData}"/> class
    /// with capacity specified by <paramref name="capacity"/>.
    /// </summary>
    /// <param name="capacity">The initial capacity.</param>
    public ChartCollection(int capacity)
    {
      // Samples and indices live in two parallel stores. Every add, capacity change, invalidation
      // and clear must touch both so that position i in one always matches position i in the
      // other.
      _sampleDataStore = new ChartDataStore<TSampleData>(capacity);
      _indexDataStore = new ChartIndexData<TIndexData>(capacity);
    }
    #endregion


    #region public properties

    /// <summary>
    /// Occurs when collection has changed.
    /// </summary>
    public event EventHandler<GraphCollectionChangedEventArgs> DataChanged;

    /// <summary>
    /// Gets the current number of elements in this list.
    /// </summary>
    public int Count
    {
      get { return _sampleDataStore.Size; }
    }

    /// <summary>
    /// Gets the total number of data points appended to this collection. This value may not be equal to
    /// <see cref="Count"/> if this collection is being used in a circular fashion.
    /// </summary>
    [CLSCompliant(false)]
    public ulong AppendCount
    {
      get { return _sampleDataStore.AppendCount; }
    }

    /// <summary>
    /// Gets or sets the number of elements this collection can store.
    /// </summary>
    public int Capacity
    {
      get
      {
        return _sampleDataStore.Capacity;
      }

      set
      {
        value
          .GuardParam("value")
          .GreaterThanZero();

        // Setting the same capacity again is a no-op and raises no event.
        if (_sampleDataStore.Capacity != value)
        {
          var oldCount = Count;
          // Shrinking below the current count can drop samples, so Count is compared before and
          // after. Growing keeps the count, so no caches are invalidated and no event is raised.
          _sampleDataStore.UpdateCapacity(value);
          _indexDataStore.UpdateCapacity(value);
          var newCount = Count;
          if (newCount != oldCount)
          {
            // Cached buffer views are invalidated before listeners hear of the change, so handlers
            // never read stale data.
            _sampleDataStore.InvalidateDataStore();
            _indexDataStore.InvalidateDataStore();
            OnDataChanged(GraphCollectionChangedEventArgs.None);
          }
        }
      }
    }

    /// <summary>
    /// Gets the <see cref="Sample{T,T}"/> at the specified index.
    /// </summary>
    /// <param name="index">The index of the sample to set or get.</param>
    /// <returns>The <see cref="Sample{T,T}"/>.</returns>
    /// <remarks>Indexing in this method is in relation to the collection, not to <see cref="IGraphDataCollection.GetDataBuffers"/>.</remarks>
    public Sample<TIndexData, TSampleData> this[int index]
    {
      get
      {
        // The index is the position within the retained window, from 0 to Count - 1. It is not the
        // sample's own index value or its append ordinal.
        DalneLix.IndexInRange(index.GuardParam("index"), Count);
        return new Sample<TIndexData, TSampleData>(_indexDataStore[index], _sampleDataStore[index]);
      }
    }

    private NamedValueTrait Verifier
    {
      get
      {
        // The field is read once into a local so that a concurrent Clear setting it to null cannot
        // make this getter return null.
        var verifier = _verifier;
        if (verifier == null)
        {
          // Assign a unique value to the private verifier family.
          // This family can be used to add verifier traits that can be used to check (assert)
          // that we still own the data through the same reference to the data.  This allows
          // us to do re-allocation of data internally while still detecting use of
          // stale references to the data.
          var id = Interlocked.Increment(ref _nextVerifier);
          verifier = new NamedValueTrait(BufferExtensions.Verifier, id);
          _verifier = verifier;
        }

        return verifier;
      }
    }
    #endregion

    /// <summary>
    /// Returns a <see cref="String"/> that represents the current <see cref="Object"/>.
    /// </summary>
    /// <returns>
    /// A <see cref="String"/> that represents the current <see cref="Object"/>.
    /// </returns>
    public override string ToString()
    {
      return "{0}: Capacity={1}, Count={2}".FormatWithCurrentCulture(GetType().GetDisplayName(), this.Capacity, this.Count);
    }

    #region public methods

    /// <summary>
    /// Adds a sample to the collection.
    /// </summary>
    /// <param name="index">The index of the sample.</param>
    /// <param name="value">The sample's value.</param>
    /// <exception cref="ArgumentException"><paramref name="index"/> is less than the previously-appended index.</exception>
    public void Append(TIndexData index, TSampleData value)
    {
      // AddElement throws before storing anything if the index is lower than the last one, so a
      // rejected sample leaves both stores unchanged and raises no event.
      AddElement(index, value);

      _sampleDataStore.InvalidateDataStore();
      _indexDataStore.InvalidateDataStore();

      OnDataChanged(GraphCollectionChangedEventArgs.One);
    }

    /// <summary>
    /// Adds the specified indexes and values to the end of this collection.
    /// </summary>
    /// <param name="indices">Elements used to index sample data.</param>
    /// <param name="values">Samples to be added to the end of this collection.</param>
    /// <exception cref="ArgumentException"><paramref name="indices"/> and <paramref name="values"/> are not equal length.</exception>
    /// <exception cref="ArgumentException">Range values are invalid.</exception>
    /// <exception cref="ArgumentException"><paramref name="indices"/> is less than the previously-appended index.</exception>
    [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "indices", Justification = "Matches existing naming convention.")]
    public void Append(IList<TIndexData> indices, IList<TSampleData> values)
    {
      indices.GuardParam("indices").NotNull();
      values.GuardParam("values").NotNull()
        .Satisfies(indices.Count == values.Count, "Collections must contain the same number of elements.");

      // An empty pair of lists returns early with no event. Both Core paths read element 0, so
      // they must never see an empty list.
      if (values.Count > 0)
      {
        const Monotonicity NotMonotonic = Monotonicity.NonMonotonic;
        // Only a Buffer that carries a monotonicity trait can take the cheap end-point check. A
        // plain IList, or a buffer without the trait, is checked pair by pair.
        var monotonicity = indices is Buffer<TIndexData> indexBuffer ? MonotonicityTrait.GetMonotonicity(indexBuffer.Traits) : NotMonotonic;
        if (monotonicity == NotMonotonic)
        {
          // We can't make any assumptions about the order of the index elements, so validate each one individually.
          AppendWithPerElementIndexValidationCore(indices, values);
        }
        else
        {
          // We know the indices are monotonic, so a quick validation of the two end elements is sufficient.
          AppendWithMonotonicIndexValidationCore(indices, values);
        }
      }
    }

    /// <summary>
    /// <para>This method is an optimization. It reduces copies of data by appending new data in bulk rather than one sample at time.
    /// </para><para>
    /// For every call to <see cref="M:NationalInstruments.Controls.ChartCollection{TIndexData,TSampleData}.Append(System.Collections.Generic.IList{TIndexData},System.Collections.Generic.IList{TSampleData})"/>,
    /// multiple copies occur until the collection is invalidated and re-cached. If users can buffer appended data, calling append once per buffer causes fewer copies of
    /// the data to be made, resulting in better performance.
    /// </para>
    /// </summary>
    /// <param name="samples">Samples to be added to the end of this collection.</param>
    /// <exception cref="ArgumentException">Range values are invalid.</exception>
    /// <exception cref="ArgumentException"><paramref name="samples"/> contains indexes that are less than the previously-appended index.</exception>
    [SuppressMessage("Microsoft.Design", "SA1503:Braces must not be omitted", Justification = "Moving to roslyn")]
    public void Append(IList<Sample<TIndexData, TSampleData>> samples)
    {
      samples.GuardParam("samples").NotNull();
      // An empty list returns early. The Core methods read indices[0] and would fail on an empty
      // list.
      if (samples.Count > 0)
      {
        // Another ChartCollection is already ordered by its own append rule, so its stores are
        // read as buffers and only the end points are checked. Other lists are checked sample by
        // sample.
        var chartSamples = samples as ChartCollection<TIndexData, TSampleData>;
        if (chartSamples != null)
        {
          // These buffers get no verifier because they are disposed within this call and never
          // leave it.
          using (var indices = chartSamples.CreateIndexBufferWithoutVerifier())
          using (var values = chartSamples.CreateSampleBufferWithoutVerifier())
          {
            AppendWithMonotonicIndexValidationCore(indices, values);
          }
        }
        else
        {
          // The transforming lists read Index and Value lazily from the same samples, so no
          // intermediate arrays are built.
          AppendWithPerElementIndexValidationCore(
            TransformList(samples, sample => sample.Index),
            TransformList(samples, sample => sample.Value));
        }
      }
    }

    /// <summary>
    /// Clears all data from the collection.
    /// </summary>
    public void Clear()
    {
      // Dropping the verifier gives buffers handed out after the clear a new identity, which sets
      // them apart from those taken before it.
      _verifier = null;
      _indexDataStore.Clear();
      _sampleDataStore.Clear();

      OnDataChanged(GraphCollectionChangedEventArgs.None);
    }

    /// <summary>
    /// Clones the chart collection.
    /// </summary>
    /// <returns>A deep-cloned <see cref="ChartCollection{TIndexData,TSampleData}"/> containing only the collection's <see cref="AppendCount"/> points.</returns>
    public ChartCollection<TIndexData, TSampleData> Clone()
    {
      // This is a virtual factory, so a derived type gets a clone of its own type. The
      // ChartCollection{TSampleData} override relies on this.
      var other = this.CreateInstanceCore();
      other
        .GuardValue("CreateInstanceCore")
        .NotNull();

      // Copy this instance.
      other.Clear();
      // Capacity is set before the append so that a clone never keeps more samples than its
      // source.
      other.Capacity = this.Capacity;
      other._markIndexData = this._markIndexData;

      // This is done before the append so the clone can carry the source's total AppendCount
      // rather than just the retained Count. For example, 5000 appends into a capacity of 1024
      // should give a clone that reports 5000 appended with 1024 held.
      other._sampleDataStore.PrepareForCloneAppend(AppendCount, Count);
      // This takes the ChartCollection fast path of Append(IList<Sample>), so it copies both
      // stores in bulk and raises a single DataChanged.
      other.Append(this);
      return other;
    }

    /// <summary>
    /// Creates an instance of <see cref="ChartCollection{TIndexData,TSampleData}"/> with the same capacity as this instance.
    /// </summary>
    /// <returns>An instance of <see cref="ChartCollection{TIndexData,TSampleData}"/> with null data timestamp initialization.</returns>
    protected virtual ChartCollection<TIndexData, TSampleData> CreateInstanceCore()
    {
      return new ChartCollection<TIndexData, TSampleData>(this.Capacity);
    }

    /// <summary>
    /// Raises the <see cref="DataChanged"/> event.
    /// </summary>
    /// <param name="e">An <see cref="GraphCollectionChangedEventArgs"/> that contains the event data. </param>
    protected virtual void OnDataChanged(GraphCollectionChangedEventArgs e)
    {
      DataChanged?.Invoke(this, e);
    }
    #endregion

    #region public opt-in methods
    [Conditional("DEBUG")]
    private void VerifyOwningThreadId(bool save)
    {
    }
    #endregion

    #region private methods
    bool ICollection<Sample<TIndexData, TSampleData>>.IsReadOnly
    {
      get { return false; }
    }

    /// <remarks>Indexing in this collection is in relation to the collection, not to <see cref="IGraphDataCollection.GetDataBuffers"/>.</remarks>
    Sample<TIndexData, TSampleData> IList<Sample<TIndexData, TSampleData>>.this[int index]
    {
      get { return this[index]; }
      set { throw ExceptionBuilderBase.NotSupported("ChartCollection cannot be modified, only appended."); }
    }

    int IList<Sample<TIndexData, TSampleData>>.IndexOf(Sample<TIndexData, TSampleData> item)
    {
      int? result = null;
      var comparer = Default<TIndexData>.Comparer;
      // The search stops at the first match, or as soon as a stored index is greater than the
      // sought one. It relies on indices never decreasing.
      for (var i = 0; result == null && i < Count; i++)
      {
        var sample = this[i];
        if (sample.Equals(item))
        {
          result = i;
        }
        else if (comparer.Compare(sample.Index, item.Index) > 0)
        {
          // The list is in order so if the element is greater then the one we're looking for,
          // we don't have to keep looking.
          break;
        }
      }

      return result == null ? -1 : (int)result;
    }

    /// <summary>
    /// This method is visible for backwards compatibility.  The recommended
    /// approach for adding a value is to use <see cref="M:NationalInstruments.Controls.ChartCollection{TIndexData,TSampleData}.Append(System.Collections.Generic.IList{TIndexData},System.Collections.Generic.IList{TSampleData})"/>.
    /// </summary>
    /// <exception cref="ArgumentException"><paramref name="index"/> is less than the previously-appended index.</exception>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Add(TIndexData index, TSampleData value)
    {
      // Use the Append method so the DataChanged event is raised.
      Append(index, value);
    }

    void ICollection<Sample<TIndexData, TSampleData>>.Add(Sample<TIndexData, TSampleData> item)
    {
      // Use the Append method so the DataChanged event is raised.
      Append(item.Index, item.Value);
    }

    bool ICollection<Sample<TIndexData, TSampleData>>.Contains(Sample<TIndexData, TSampleData> item)
    {
      return this.IndexOf(item) >= 0;
    }

    /// <summary>
    /// Copies the elements of the <see cref="ChartCollection{TIndexData,TSampleData}"/> to an Array, starting at a particular Array index.
    /// </summary>
    /// <param name="array">The one-dimensional Array that is the destination of the elements copied from <see cref="ChartCollection{TIndexData,TSampleData}"/>. The Array must have zero-based indexing.</param>
    /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
    public void CopyTo(Sample<TIndexData, TSampleData>[] array, int arrayIndex)
    {
      var count = this.Count;
      array
        .GuardParam("array")
        .NotNull();
      DalneLix.CopyToSufficientSize(arrayIndex.GuardParam("arrayIndex").NonNegative(), array.Length, count, "Destination size and index must be large enough to hold all copied elements.");
      for (var i = 0; i < count; ++i)
      {
        array[arrayIndex + i] = this[i];
      }
    }

    /// <summary>
    /// Returns an enumerator that can iterate through this collection.
    /// </summary>
    /// <returns>An enumerator that can iterate through this collection.</returns>
    public IEnumerator<Sample<TIndexData, TSampleData>> GetEnumerator()
    {
      // Count is read on each step, so samples appended or dropped during enumeration change what
      // is yielded. No version check is made.
      for (var i = 0; i < Count; ++i)
      {
        yield return this[i];
      }
    }

    /// <summary>
    /// Returns an enumerator that can iterate through the collection.
    /// </summary>
    /// <returns>An <see cref="IEnumerator"/> that can be used to iterate through the collection.</returns>
    IEnumerator IEnumerable.GetEnumerator()
    {
      return this.GetEnumerator();
    }

    void IList<Sample<TIndexData, TSampleData>>.Insert(int index, Sample<TIndexData, TSampleData> item)
    {
      throw ExceptionBuilderBase.NotSupported("ChartCollection cannot be inserted into, only appended.");
    }

    bool ICollection<Sample<TIndexData, TSampleData>>.Remove(Sample<TIndexData, TSampleData> item)
    {
      throw ExceptionBuilderBase.NotSupported("ChartCollection cannot be modified, only appended.");
    }

    void IList<Sample<TIndexData, TSampleData>>.RemoveAt(int index)
    {
      throw ExceptionBuilderBase.NotSupported("ChartCollection cannot be modified, only appended.");
    }

    /// <summary>
    /// Asserts that the elements in <paramref name="indices"/> satisfy the monotonicity constraint. Note that if <paramref name="values"/> specifies the graph as
    /// interleaved, the elements in indices <b>and</b> values must be guaranteed by the caller to satisfy this constraint.
    /// </summary>
    /// <param name="indices">The point index array.</param>
    /// <param name="values">The data points array.</param>
    /// <exception cref="ArgumentException"><paramref name="indices"/> is less than the previously-appended index.</exception>
    internal void AppendWithMonotonicIndexValidation(IList<TIndexData> indices, IList<TSampleData> values)
    {
      indices.GuardParam("indices").NotNull();
      values.GuardParam("values").NotNull()
        .Satisfies(indices.Count == values.Count, "Collections must contain the same number of elements.");
      if (values.Count > 0)
      {
        AppendWithMonotonicIndexValidationCore(indices, values);
      }
    }

    private Buffer<TIndexData> CreateIndexBufferWithoutVerifier()
    {
      // An explicit MarkIndexData setting wins over the default that is derived from the index
      // type.
      var markIndex = _markIndexData ?? Default<TIndexData>.Descriptor is IOpBitwise<TIndexData>;
      return _indexDataStore.CreateIndexBuffer(markIndex);
    }

    private Buffer<TSampleData> CreateSampleBufferWithoutVerifier()
    {
      return CustomBufferPool.CreateCustomBuffer(_sampleDataStore, Unit.None);
    }

    private void CheckIndexValidity(TIndexData index)
    {
      // Verify that the new index value is valid. Index values shouldn't decrease.
      var earlierIndex = Count - 1;
      // An empty collection compares the index with itself, so any first index is accepted.
      CheckIndexValidity(earlierIndex < 0 ? index : _indexDataStore[earlierIndex], index);
    }

    private static void CheckIndexValidity(TIndexData earlierIndex, TIndexData index)
    {
      // Verify that the new index value is valid. Index values shouldn't decrease.
      var newIndexIsValid = Default<TIndexData>.Comparer.Compare(earlierIndex, index) <= 0;
      index.GuardParam("index").IsInRange(newIndexIsValid, "Index values must be increasing.");
    }

    private void AddElement(TIndexData index, TSampleData value)
    {
      CheckIndexValidity(index);

      // The sample is stored before its index. Both stores must stay the same length, so neither
      // call may be reordered apart from the other.
      _sampleDataStore.Add(value);
      _indexDataStore.Add(index);
    }

    private void AppendWithPerElementIndexValidationCore(IList<TIndexData> indices, IList<TSampleData> values)
    {
      var valueCount = values.Count;
      // The first new index is checked against the last stored one, then each new index against
      // its predecessor. Every check runs before either store is written, so a bad list appends
      // nothing.
      CheckIndexValidity(indices[0]);
      for (var i = 1; i < valueCount; ++i)
      {
        CheckIndexValidity(indices[i - 1], indices[i]);
      }

      _sampleDataStore.AddValues(values);
      _indexDataStore.AddValues(indices);

      _sampleDataStore.InvalidateDataStore();
      _indexDataStore.InvalidateDataStore();

      OnDataChanged(new GraphCollectionChangedEventArgs(valueCount));
    }

    private void AppendWithMonotonicIndexValidationCore(IList<TIndexData> indices, IList<TSampleData> values)
    {
      var valueCount = values.Count;
      // Only the first and last new indices are read. This is valid only if the caller guarantees
      // the middle elements are already ordered.
      var firstIndex = indices[0];
      var lastIndex = indices[valueCount - 1];

      CheckIndexValidity(firstIndex);

      // We know the indices are monotonic, so the check for the last element is sufficient to validate the whole list.
      CheckIndexValidity(firstIndex, lastIndex);

      _sampleDataStore.AddValues(values);
      _indexDataStore.AddValues(indices);

      _sampleDataStore.InvalidateDataStore();
      _indexDataStore.InvalidateDataStore();

      OnDataChanged(new GraphCollectionChangedEventArgs(valueCount));
    }

    private static TransformingList<TSource, TResult> TransformList<TSource, TResult>(IList<TSource> source, Func<TSource, TResult> getResult)
    {
      return new TransformingList<TSource, TResult>(source, getResult);
    }

    /// <summary>
    /// Represents a list that, when index getter is called, transforms the result from other.
    /// </summary>
    private sealed class TransformingList<TSource, TResult> : IList<TResult>
    {
      private readonly Func<TSource, TResult> _getResult;
      private readonly IList<TSource> _source;

      public TransformingList(IList<TSource> source, Func<TSource, TResult> getResult)
      {
        _getResult = getResult;
        _source = source;
      }

      public int Count
      {
        get { return _source.Count; }
      }

      /// <summary>
      /// The transform is applied on every read and its results are not cached.
      /// </summary>
      public TResult this[int index]
      {
        get
        {
          var result = _source[index];
          return _getResult(result);
        }

        set { throw ExceptionBuilderBase.NotSupported(); }
      }

      bool ICollection<TResult>.IsReadOnly
      {
        get { return true; }
      }

      public IEnumerator<TResult> GetEnumerator()
      {
        for (var i = 0; i < Count; ++i)
        {
          yield return this[i];
        }
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
        return this.GetEnumerator();
      }

      void ICollection<TResult>.Add(TResult item)
      {
        throw ExceptionBuilderBase.NotSupported();
      }

      void ICollection<TResult>.Clear()
      {
        throw ExceptionBuilderBase.NotSupported();
      }

      bool ICollection<TResult>.Contains(TResult item)
      {
        throw ExceptionBuilderBase.NotSupported();
      }

      void ICollection<TResult>.CopyTo(TResult[] array, int arrayIndex)
      {
        throw ExceptionBuilderBase.NotSupported();
      }

      int IList<TResult>.IndexOf(TResult item)
      {
        throw ExceptionBuilderBase.NotSupported();
      }

      void IList<TResult>.Insert(int index, TResult item)
      {
        throw ExceptionBuilderBase.NotSupported();
      }

      bool ICollection<TResult>.Remove(TResult item)
      {
        throw ExceptionBuilderBase.NotSupported();
      }

      void IList<TResult>.RemoveAt(int index)
      {
        throw ExceptionBuilderBase.NotSupported();
      }
    }
    #endregion

    #region opt-in interface implementations

    bool? IGraphDataCollection.MarkIndexData
    {
      get { return _markIndexData; }
      set
      {
        // DataChanged is raised only on a real change of the setting, because the marking affects
        // buffers created afterwards.
        if (_markIndexData != value)
        {
          _markIndexData = value;
          OnDataChanged(GraphCollectionChangedEventArgs.None);
        }
      }
    }

    ReadOnlyCollection<Type> IGraphDataCollection.GetDataTypes()
    {
      return _dimensionDataTypes;
    }

    /// <summary>
    /// Gets each buffer of data, starting with the index data.
    /// </summary>
    /// <param name="decomposeOption">A <see cref="Trait"/> indicating if and how to decompose complex number type buffers.</param>
    /// <returns>A collection of buffers (i.e. one for each dimension of data).</returns>
    /// <see cref="Buffer{T}.Traits"/>
    [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Purpose of method is to create object.")]
    BufferCollection IGraphDataCollection.GetDataBuffers(Trait decomposeOption)
    {
      var indexBuffer = CreateIndexBufferWithoutVerifier();
      var sampleBuffer = CreateSampleBufferWithoutVerifier();
      // Empty buffers get no verifier, so the verifier is created only once there is data to
      // protect.
      if (sampleBuffer.Size > 0)
      {
        var verifier = this.Verifier;
        sampleBuffer.Traits.Add(verifier);
        indexBuffer.Traits.Add(verifier);
      }

      return new BufferCollection(indexBuffer, sampleBuffer);
    }

    /// <summary>
    /// Appends the data in <paramref name="dimensionValues"/> to the collection.
    /// </summary>
    /// <param name="dimensionValues">The array of <see cref="Buffer{T}"/>s to be loaded.</param>
    void IGraphDataCollection.LoadDataBuffers(IList<IBuffer> dimensionValues)
    {
      dimensionValues
             .GuardParam("dimensionValues")
             .NotNull()
             .NoNullElements()
             .BufferTypesAndSizesMatch(_dimensionDataTypes);

      // The order checked against _dimensionDataTypes means position 0 is always index data and
      // position 1 sample data.
      var indices = dimensionValues[0].AssertType<Buffer<TIndexData>>();
      var samples = dimensionValues[1].AssertType<Buffer<TSampleData>>();

      // The general Append picks the cheap end-point check when the index buffer carries a
      // monotonicity trait.
      Append(indices, samples);
    }
    #endregion
  }
}
