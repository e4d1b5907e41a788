using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using NationalInstruments.Controls;

namespace NationalInstruments.Core
{
    /// <summary>
    ///     Contains a collection of <see cref="RenderData" /> objects to be used in a <see cref="PlatformVisual" />.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public class RenderDataCollection : Collection<RenderData>, ISerializable
    {
        /// <summary>
        /// The resolver is held weakly so this collection never keeps a resolver alive; readers
        /// must treat a collected target as no resolver.
        /// </summary>
        private WeakReference<IColorResolver> _colorResolver;

        /// <summary>
        ///     Creates a new <see cref="RenderData" /> instance from serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        protected RenderDataCollection(SerializationInfo info, StreamingContext context)
        {
        }

        /// <summary>
        ///     Creates a new <see cref="RenderData" /> instance.
        /// </summary>
        public RenderDataCollection()
        {
            // Starting with an empty weak reference lets the ColorResolver getter return null
            // without a special case.
            _colorResolver = new WeakReference<IColorResolver>(null);
        }

        /// <summary>
        ///     Creates a new <see cref="RenderData" /> instance.
        /// </summary>
        /// <param name="data">A <see cref="RenderData" /> object to populate this collection with one initial object.</param>
        public RenderDataCollection(RenderData data)
        {
            // Null is rejected here as well as in InsertItem so the error is raised before
            // anything is added.
            if (data == null)
            {
                throw new ArgumentException("RenderData item argument shouldn't be null");
            }

            Add(data);
        }

        /// <summary>
        /// Creates a new <see cref="RenderData" /> instance.
        /// </summary>
        /// <param name="dataList">An <see cref="IEnumerable{T}" /> of <see cref="RenderData" /> objects to populate this collection with on instantiation.</param>
        /// <exception cref="System.ArgumentException">RenderData item argument shouldn't be null</exception>
        public RenderDataCollection(IEnumerable<RenderData> dataList)
        {
            // The whole sequence is scanned before any item is added, so a null anywhere leaves
            // the collection empty instead of partly filled. A null sequence itself throws from
            // Any, and the sequence is enumerated twice.
            if (dataList.Any(data => data == null))
            {
                throw new ArgumentException("RenderData item argument shouldn't be null");
            }

            this.AddRange(dataList);
        }

        /// <summary>
        /// Inserts an item in the collection at the index. It is not allowed to insert a null RenderData.
        /// </summary>
        /// <param name="index">The zero-based index at which value should be inserted.</param>
        /// <param name="item">The object to insert. The value can be null for reference types.</param>
        protected override void InsertItem(int index, RenderData item)
        {
            // Every add path (Add, Insert, AddRange, the Source setter) ends here, so the
            // collection never holds a null; the indexer and Render rely on that.
            if (item == null)
            {
                throw new ArgumentException("RenderData item argument shouldn't be null");
            }

            base.InsertItem(index, item);
        }

        /// <summary>
        /// Replaces the collection item at the specified index. It is not allowed to insert a null RenderData.
        /// </summary>
        /// <param name="index">The zero-based index of the element to replace.</param>
        /// <param name="item">The new value for the element at the specified index.
        /// The value can be null for reference types.</param>
        protected override void SetItem(int index, RenderData item)
        {
            // Replacing through the indexer is guarded the same way as inserting.
            if (item == null)
            {
                throw new ArgumentException("RenderData item argument shouldn't be null");
            }

            base.SetItem(index, item);
        }

        /// <summary>
        /// Gets or sets the collection key.
        /// </summary>
        /// <value>The collection key.</value>
        public string Key { get; set; }

        /// <summary>
        /// Gets the <see cref="RenderData" /> with a specified key from the <see cref="RenderDataCollection" />.
        /// </summary>
        public RenderData this[string key]
        {
            get
            {
                // Linear search that returns the first match, so with duplicate keys later items
                // are unreachable; a null key matches items whose Key is null.
                foreach (var data in Items)
                {
                    if (data.Key == key)
                    {
                        return data;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Creates a deep copy of this object.
        /// </summary>
        /// <returns>A copy of this <see cref="RenderDataCollection" /> that does not share objects with the source.</returns>
        /// <seealso cref="CreateClone" />
        /// <seealso cref="CopyToClone" />
        public RenderDataCollection Clone()
        {
            // Construction and copying are split so a derived type can return its own type from
            // CreateClone and add its fields in CopyToClone.
            var clone = CreateClone();
            CopyToClone(clone);
            return clone;
        }

        /// <summary>
        /// Creates an instance of this object.
        /// </summary>
        /// <returns>A new instance of this class.</returns>
        protected virtual RenderDataCollection CreateClone()
        {
            return new RenderDataCollection();
        }

        /// <summary>
        /// Copies the information in this object (RenderDataCollection) to the target clone.
        /// </summary>
        /// <param name="clone">The target to copy information to.</param>
        /// <remarks>
        /// Derived classes that introduce new public, non-inherited properties, must override this method to copy the information of that object to the target object.
        /// </remarks>
        protected virtual void CopyToClone(RenderDataCollection clone)
        {
            foreach (var data in this)
            {
                // Each item is cloned, so the copy and the source share no RenderData objects.
                clone.DataSource.Add(data.Clone());
            }

            // The color resolver is not copied; a clone starts without one.
            clone.Key = Key;
        }

        /// <summary>
        /// Create a RenderDataCollection from a NineGridDictionary.
        /// </summary>
        /// <param name="dictionary">An instance of NineGridDictionary.</param>
        public void CopyFromDictionary(NineGridDictionary dictionary)
        {
            // Items are appended to whatever the collection already holds, and the Key is
            // overwritten.
            foreach (var item in dictionary.Items)
            {
                // Sources are cloned before conversion so the resulting data does not share a
                // source object with the dictionary.
                DataSource.Add(CreateData(item.Clone()));
            }

            Key = dictionary.Key;
        }

        /// <summary>
        /// Create a NineGridDictionary from a RenderDataCollection.
        /// </summary>
        /// <returns>An instance of NineGridDictionary.</returns>
        public NineGridDictionary ToDictionary()
        {
            NineGridDictionary dictionary = new NineGridDictionary();

            foreach (var data in DataSource)
            {
                // Data built from a source gives that source back directly; only NineGridData
                // without a source is rebuilt from its properties, and other data types are
                // dropped.
                if (data.Source != null)
                {
                    dictionary.Items.Add(data.Source);
                }
                else if (data is NineGridData)
                {
                    NineGridData nineGrid = data as NineGridData;

                    // NineGridData with neither a source nor an image is left out of the
                    // dictionary.
                    if (nineGrid.ImageSource != null)
                    {
                        // ImageDataSource
                        ImageDataSource imageSource = new ImageDataSource(nineGrid.ImageSource);
                        imageSource.Width = nineGrid.Width;
                        imageSource.Height = nineGrid.Height;
                        imageSource.Stretch = (SMStretch)nineGrid.Stretch;
                        imageSource.LeftGuideline = nineGrid.LeftGuideline;
                        imageSource.RightGuideline = nineGrid.RightGuideline;
                        imageSource.TopGuideline = nineGrid.TopGuideline;
                        imageSource.BottomGuideline = nineGrid.BottomGuideline;
                        imageSource.HorizontalAlignment = nineGrid.HorizontalAlignment;
                        imageSource.VerticalAlignment = nineGrid.VerticalAlignment;

                        // Margin
                        imageSource.Margin = (SMThickness)nineGrid.Margin;
                        // Invariant culture keeps the decimal separator a dot, so the commas here
                        // only ever separate fields, for example "1.5,0,2,0" for left 1.5 and
                        // right 2.
                        imageSource.MarginString = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                            "{0},{1},{2},{3}",
                            nineGrid.Margin.Left,
                            nineGrid.Margin.Top,
                            nineGrid.Margin.Right,
                            nineGrid.Margin.Bottom);

                        imageSource.LeftPositionMode = nineGrid.LeftPositionMode;
                        imageSource.TopPositionMode = nineGrid.TopPositionMode;
                        dictionary.Items.Add(imageSource);
                    }
                }
            }

            dictionary.Key = Key;

            return dictionary;
        }

        /// <summary>
        /// Create the RenderData according to the NineGridSource type.
        /// </summary>
        /// <param name="source">An instance of NineGridSource.</param>
        /// <returns>A RenderData type object.</returns>
        public static RenderData CreateData(NineGridSource source)
        {
            // A path list goes straight into NineGridData, an image source is copied field by
            // field, and any other source is cast to TextSource, so an unknown source type throws
            // InvalidCastException.
            if (source is NineGridPathList)
            {
                return new NineGridData(source);
            }
            else if (source is ImageDataSource)
            {
                ImageDataSource imageSource = (ImageDataSource)source;

                NineGridData data = new NineGridData();
                data.Width = imageSource.Width;
                data.Height = imageSource.Height;
                data.Stretch = (System.Windows.Media.Stretch)imageSource.Stretch;
                data.ImageSource = imageSource.Image;
                data.LeftGuideline = imageSource.LeftGuideline;
                data.RightGuideline = imageSource.RightGuideline;
                data.TopGuideline = imageSource.TopGuideline;
                data.BottomGuideline = imageSource.BottomGuideline;

                // Alignments and margin are applied only when the source sets them, otherwise the
                // defaults of NineGridData remain.
                if (imageSource.HorizontalAlignmentSpecified)
                {
                    data.HorizontalAlignment = imageSource.HorizontalAlignment;
                }

                if (imageSource.VerticalAlignmentSpecified)
                {
                    data.VerticalAlignment = imageSource.VerticalAlignment;
                }

                if (imageSource.Margin.HasValue)
                {
                    data.Margin = (System.Windows.Thickness)imageSource.Margin.Value;
                }

                data.LeftPositionMode = imageSource.LeftPositionMode;
                data.TopPositionMode = imageSource.TopPositionMode;

                return data;
            }
            else
            {
                return new TextData((TextSource)source);
            }
        }

        /// <summary>
        /// Get the maximum desired bounds size in this RenderDataCollection.
        /// </summary>
        /// <value>The maximum bounds size in this RenderDataCollection.</value>
        public SMSize DesiredSize
        {
            get
            {
                // Width and height are maximized separately, so items of 10x40 and 30x20 give
                // 30x40; an empty collection gives 0x0.
                SMSize size = new SMSize(0, 0);

                foreach (var data in this)
                {
                    size.Width = Math.Max(size.Width, data.DesiredSize.Width);
                    size.Height = Math.Max(size.Height, data.DesiredSize.Height);
                }

                return size;
            }
        }

        /// <summary>
        /// Get the HorizontalAlignment setting in this RenderDataCollection.
        /// </summary>
        /// <value>HorizontalAlignment setting in this RenderDataCollection. Default value is left.</value>
        public System.Windows.HorizontalAlignment HorizontalAlignment
        {
            get
            {
                // The first item whose alignment is not Left wins; Left is returned only when
                // every item is Left or the collection is empty.
                foreach (var data in this)
                {
                    if (data.HorizontalAlignment != System.Windows.HorizontalAlignment.Left)
                    {
                        return data.HorizontalAlignment;
                    }
                }

                return System.Windows.HorizontalAlignment.Left;
            }
        }

        /// <summary>
        /// Get the VerticalAlignment setting in this RenderDataCollection.
        /// </summary>
        /// <value>VerticalAlignment setting in this RenderDataCollection. Default value is top.</value>
        public System.Windows.VerticalAlignment VerticalAlignment
        {
            get
            {
                // Same rule as HorizontalAlignment: the first item whose alignment is not Top
                // wins.
                foreach (var data in this)
                {
                    if (data.VerticalAlignment != System.Windows.VerticalAlignment.Top)
                    {
                        return data.VerticalAlignment;
                    }
                }

                return System.Windows.VerticalAlignment.Top;
            }
        }

        /// <summary>
        /// Draw the graphic according to this RenderDataCollection.
        /// </summary>
        /// <param name="forWho">Who wants to draw the graphics.</param>
        /// <param name="context">Draw Geometry Context.</param>
        /// <param name="withinBounds">the drawing size.</param>
        public void Render(PlatformVisual forWho, System.Windows.Media.DrawingContext context, SMRect withinBounds)
        {
            // Items draw in collection order, so later items paint over earlier ones within the
            // same bounds.
            foreach (var data in DataSource)
            {
                data.Render(forWho, context, withinBounds);
            }
        }

        /// <summary>
        /// Draw the graphic according to this RenderDataCollection.
        /// </summary>
        /// <param name="forWho">Who wants to draw the graphics.</param>
        /// <param name="context">Draw Geometry Context.</param>
        /// <param name="renderSize">Graphic render size.</param>
        public void Render(PlatformVisual forWho, System.Windows.Media.DrawingContext context, SMSize renderSize)
        {
            // Without host guidelines the layout is computed from the render size only.
            Render(forWho, context, null, null, renderSize);
        }

        /// <summary>
        /// Draw the graphic according to this RenderDataCollection.
        /// </summary>
        /// <param name="forWho">Who wants to draw the graphics.</param>
        /// <param name="context">Draw Geometry Context.</param>
        /// <param name="horizontalGuidelines">the horizontal guidelines which have used by the host control.</param>
        /// <param name="verticalGuidelines">the vertical guidelines which have used by the host control.</param>
        /// <param name="renderSize">Graphic render size.</param>
        public void Render(PlatformVisual forWho, System.Windows.Media.DrawingContext context, GuidelineCollection horizontalGuidelines, GuidelineCollection verticalGuidelines, SMSize renderSize)
        {
            var layout = GuidelineLayout.BeginLayout(this, horizontalGuidelines, verticalGuidelines, renderSize);
            layout.RenderAll(forWho, context);
        }

        /// <summary>
        /// Creates copies of all the <see cref="RenderData" /> in the object collection.
        /// </summary>
        public IEnumerable<RenderData> CloneItems()
        {
            // Deferred: clones are made as the sequence is enumerated, reflecting the collection
            // at that time.
            foreach (var data in DataSource)
            {
                yield return data.Clone();
            }
        }

        /// <summary>
        /// Compatible with compass property.
        /// </summary>
        public RenderDataCollection Source
        {
            get
            {
                return this;
            }

            set
            {
                // Clearing first means assigning the collection to itself empties it before
                // AddRange reads it, leaving it empty.
                Clear();
                if (value != null)
                {
                    this.AddRange(value);
                }
            }
        }

        /// <summary>
        /// Compatible with compass property.
        /// Refer it is too troublesome. Set it to the same value as this RenderDataCollection.
        /// </summary>
        public Collection<RenderData> DataSource
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Get or set the color resolver for this object.
        /// </summary>
        /// <value>The current color resolver.</value>
        public IColorResolver ColorResolver
        {
            get
            {
                IColorResolver resolver;
                return _colorResolver != null && _colorResolver.TryGetTarget(out resolver) ? resolver : null;
            }

            set
            {
                // The new resolver is also pushed to every NineGridData currently held; items
                // added later do not receive it.
                _colorResolver = new WeakReference<IColorResolver>(value);
                foreach (var data in DataSource)
                {
                    var ge = data as NineGridData;

                    if (ge != null)
                    {
                        ge.ColorResolver = value;
                    }
                }
            }
        }

        /// <summary>
        /// Load one RenderDataCollection instance from the defined resources.
        /// </summary>
        /// <param name="location">The file package relative path. The XML file is read from this location.</param>
        /// <returns>The RenderDataCollection object.</returns>
        public static RenderDataCollection LoadFrom(Uri location)
        {
            return LoadFrom(location, string.Empty);
        }

        /// <summary>
        /// Load one RenderDataCollection instance from the defined resources.
        /// </summary>
        /// <param name="location">The file package relative path. The XML file is read from this location.</param>
        /// <param name="keyName">A string that identifies an instance of a render element.</param>
        /// <returns>The RenderDataCollection object.</returns>
        public static RenderDataCollection LoadFrom(Uri location, string keyName)
        {
            RenderDataCollection renderDataCollection = new RenderDataCollection();
            NineGridDictionary dictionary = NineGridParsing.LoadDictionary(location);

            if (dictionary != null)
            {
                if (string.IsNullOrEmpty(keyName))
                {
                    renderDataCollection.CopyFromDictionary(dictionary);
                }
                else
                {
                    // First throws InvalidOperationException when no item has the key, rather than
                    // returning an empty collection.
                    renderDataCollection.DataSource.Add(CreateData(dictionary.Items.First(i => i.Key == keyName)));
                }
            }

            return renderDataCollection;
        }

        /// <summary>
        /// Load a RenderDataCollection instance from the XML text, which is set by the xmlData parameter.
        /// </summary>
        /// <param name="xmlData">The XML text</param>
        /// <param name="keyName">A string that identifies an instance of a render element.</param>
        /// <returns>A RenderDataCollection instance.</returns>
        public static RenderDataCollection LoadFromXml(string xmlData, string keyName)
        {
            // The XML text is encoded as UTF-8 to match what the stream loader reads.
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(xmlData)))
            {
                return LoadFrom(ms, keyName);
            }
        }

        /// <summary>
        /// Load a RenderDataCollection instance from a stream, which is set by the dataStream parameter.
        /// The function first assumes the incoming stream is NineGridDictionary schema, if not found, try NineGridSourceList schema.
        /// </summary>
        /// <param name="dataStream">The stream with the definition of the NineGridSource object.</param>
        /// <param name="keyName">A string that identifies an instance of a render element.</param>
        /// <returns>A RenderDataCollection instance.</returns>
        public static RenderDataCollection LoadFrom(System.IO.Stream dataStream, string keyName)
        {
            RenderDataCollection renderDataCollection = new RenderDataCollection();
            NineGridDictionary dictionary = NineGridParsing.LoadDictionary(dataStream, string.Empty);

            // An empty or unparsable dictionary falls back to reading a single source, so both
            // formats are accepted.
            if (dictionary == null || dictionary.Items.Count == 0)
            {
                // The stream is rewound because the dictionary attempt consumed it; this requires
                // a seekable stream.
                dataStream.Seek(0, System.IO.SeekOrigin.Begin);
                NineGridSource source = NineGridParsing.LoadNineGridSource(dataStream, string.Empty);

                if (source != null)
                {
                    renderDataCollection.DataSource.Add(CreateData(source));
                }
            }
            else if (string.IsNullOrEmpty(keyName))
            {
                renderDataCollection.CopyFromDictionary(dictionary);
            }
            else
            {
                // As in the Uri overload, a missing key throws from First.
                renderDataCollection.DataSource.Add(CreateData(dictionary.Items.First(i => i.Key == keyName)));
            }
            
            return renderDataCollection;
        }

        /// <summary>
        /// Populates a System.Runtime.Serialization.SerializationInfo with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with data.</param>
        /// <param name="context">The destination (see System.Runtime.Serialization.StreamingContext) for this serialization.</param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }
}
