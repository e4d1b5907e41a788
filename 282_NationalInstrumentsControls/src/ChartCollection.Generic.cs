namespace NationalInstruments.Controls
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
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
  /// <typeparam name="TSampleData">The type of data that this collection maintains.</typeparam>
  /// <remarks><see cref="ChartCollection{TSampleData}"/> is a specialization of <see cref="ChartCollection{TIndexData, TSampleData}"/>.
  /// This collection does not check index validity and instead assumes indices are sequential.
  /// </remarks>
  [CLSCompliant(false)]
  [DataTypeDescriptor(typeof(GraphDataCollectionDescriptor<>))]
  public class ChartCollection<TSampleData> : ChartCollection<ulong, TSampleData>, IList<TSampleData>
  {
    /// <summary>
    /// Creates a new instance of the <see cref="ChartCollection{TSampleData}"/> class
    /// with a default capacity of <see cref="ChartCollection{TIndexData, TSampleData}.DefaultCapacity"/>.
    /// </summary>
    public ChartCollection()
      : base()
    {
    }

    /// <summary>
    /// Creates a new instance of the <see cref="ChartCollection{TSampleData}"/> class
    /// with capacity specified by <paramref name="capacity"/>.
    /// </summary>
    /// <param name="capacity">The initial capacity.</param>
    public ChartCollection(int capacity)
      : base(capacity)
    {
    }

    /// <summary>
    /// Gets the value at the specified index.
    /// </summary>
    /// <param name="index">The index of the sample to get.</param>
    /// <returns>The value of the sample.</returns>
    /// <remarks>Indexing in this method is in relation to the collection, not to <see cref="IGraphDataCollection.GetDataBuffers(Trait)"/>.</remarks>
    public new TSampleData this[int index]
    {
      // The index counts positions within the retained window. It is not the manufactured ulong
      // index value.
      get { return base[index].Value; }
    }

    /// <summary>
    /// Gets the <see cref="Sample{T,T}"/> at the specified index.
    /// </summary>
    /// <param name="index">The index of the sample to get.</param>
    /// <returns>The <see cref="Sample{T,T}"/>.</returns>
    public Sample<ulong, TSampleData> GetSample(int index)
    {
      return base[index];
    }

    /// <summary>
    /// Adds a value to the end of the collection. An incrementing index will be assumed and stored.
    /// </summary>
    /// <param name="value">The sample's value.</param>
    public void Append(TSampleData value)
    {
      // Since this collection doesn't have an indices we will manufacture one.
      var index = GetNextIndexValue();
      base.Append(index, value);
    }

    /// <summary>
    /// Adds the specified values to the end of this collection and assumes that the indices are
    /// sequentially incrementing.
    /// </summary>
    /// <param name="values">Samples to be added to the end of this collection.</param>
    public void Append(IList<TSampleData> values)
    {
      // Null values give a length of 0 here, and AppendWithMonotonicIndexValidation then rejects
      // the null.
      var length = values != null ? values.Count : 0;
      var nextIndex = GetNextIndexValue();
      // The interval buffer starts at nextIndex and steps by 1. For example, 3 values after a last
      // index of 41 get the indices 42, 43 and 44. Being monotonic, it allows the end-point-only
      // check.
      using (var indices = SequenceBufferPool.CreateIntervalBuffer<ulong, ulong, UInt64Descriptor>(length, Unit.None, nextIndex, 1ul, 1))
      {
        AppendWithMonotonicIndexValidation(indices, values);
      }
    }

    /// <summary>
    /// Copies the elements of the <see cref="ChartCollection{TSampleData}"/> to an Array, starting at a particular Array index.
    /// </summary>
    /// <param name="array">The one-dimensional Array that is the destination of the elements copied from <see cref="ChartCollection{TSampleData}"/>. The Array must have zero-based indexing.</param>
    /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
    public void CopyTo(TSampleData[] array, int arrayIndex)
    {
      var count = this.Count;
      array.GuardParam("array")
        .NotNull();
      DalneLix.CopyToSufficientSize(arrayIndex.GuardParam("arrayIndex").NonNegative(), array.Length, count, "Destination size and index must be large enough to hold all copied elements.");
      for (var i = 0; i < count; ++i)
      {
        array[arrayIndex + i] = this[i];
      }
    }

    /// <summary>Returns an enumerator that iterates through the instance.</summary>
    /// <returns>An enumerator for the <see cref="ChartCollection{TSampleData}"/> class.</returns>
    IEnumerator<TSampleData> IEnumerable<TSampleData>.GetEnumerator()
    {
      for (var i = 0; i < Count; ++i)
      {
        yield return this[i];
      }
    }

    /// <summary>
    /// Clones the chart collection.
    /// </summary>
    /// <returns>A deep-cloned <see cref="ChartCollection{TSampleData}"/> containing only the collection's <see cref="ChartCollection{TIndexData,TSampleData}.AppendCount"/> points.</returns>
    public new ChartCollection<TSampleData> Clone()
    {
      var clone = base.Clone();
      return clone.AssertType<ChartCollection<TSampleData>>();
    }

    /// <summary>
    /// Creates an instance of <see cref="ChartCollection{TSampleData}"/> with the same capacity as this instance.
    /// </summary>
    /// <returns>An instance of <see cref="ChartCollection{TSampleData}"/> with null data timestamp initialization.</returns>
    protected override ChartCollection<ulong, TSampleData> CreateInstanceCore()
    {
      return new ChartCollection<TSampleData>(this.Capacity);
    }

    private ulong GetNextIndexValue()
    {
      var lastIndex = Count - 1;
      // The next index continues from the last stored index, not from Count. After older samples
      // have dropped out, this keeps the numbering continuous. An empty collection, including one
      // just cleared, starts again at 0.
      return (lastIndex < 0) ? 0ul : base[lastIndex].Index + 1;
    }

    TSampleData IList<TSampleData>.this[int index]
    {
      get { return this[index]; }
      set { throw ExceptionBuilderBase.NotSupported("ChartCollection cannot be modified, only appended."); }
    }

    bool ICollection<TSampleData>.IsReadOnly
    {
      get { return false; }
    }

    /// <summary>
    /// This method is visible for backwards compatibility.  The recommended
    /// approach for adding a value is to use <see cref="M:NationalInstruments.Controls.ChartCollection{TSampleData}.Append(`0)"/>.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Add(TSampleData item)
    {
      // Since this collection doesn't have an indices we will manufacture one.
      Append(item);
    }

    bool ICollection<TSampleData>.Contains(TSampleData item)
    {
      // This is a linear equality search over values. It cannot stop early, because values, unlike
      // indices, are not ordered.
      return EnumerableExtensions.IndexOf(this, item) >= 0;
    }

    int IList<TSampleData>.IndexOf(TSampleData item)
    {
      return EnumerableExtensions.IndexOf(this, item);
    }

    void IList<TSampleData>.Insert(int index, TSampleData item)
    {
      throw ExceptionBuilderBase.NotSupported("ChartCollection cannot be inserted into, only appended.");
    }

    bool ICollection<TSampleData>.Remove(TSampleData item)
    {
      throw ExceptionBuilderBase.NotSupported("ChartCollection cannot be modified, only appended.");
    }

    void IList<TSampleData>.RemoveAt(int index)
    {
      throw ExceptionBuilderBase.NotSupported("ChartCollection cannot be modified, only appended.");
    }
  }
}
