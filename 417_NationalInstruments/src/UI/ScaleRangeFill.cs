/*
 * Wraps an internal RangeFill primitive in a public ScaleRangeFill: every property checks its
 * argument, then forwards to the primitive, and change notifications from the primitive are
 * re-raised as standard PropertyChanged events. ScaleRangeFillCollection is a typed IList that
 * stores the primitives in a RangeFillCollection and turns each stored element back into its
 * wrapper through the element's Object. ScaleRangeFillEventArgs carries a scale value and the
 * array of fills an action applies to. Drawing starts with internal callers, which call Draw,
 * DrawLinear or DrawRadial, and each call is handed straight to the primitive.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Permissions;
using System.Drawing.Design;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Represents a range filled with a paint style.
	/// </summary>
	[DebuggerDisplay("\\{Range={Range} Style={Style}}")]
	[TypeConverter(typeof(Converters.ScaleRangeFillConverter))]
	[Editor("NationalInstruments.UI.Internal.Design.ScaleRangeFillEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
	public class ScaleRangeFill : ICloneable, INotifyPropertyChanged
	{
		/// <summary>
		/// The primitive that holds all state for this fill. It is created once in each constructor
		/// and never replaced, so every property, draw and clone call goes through this one
		/// instance.
		/// </summary>
		private RangeFill element;
		/// <summary>
		/// Backing delegate for the public PropertyChanged event. It is kept separately so that add
		/// and remove can be wrapped in a lock.
		/// </summary>
		private System.ComponentModel.PropertyChangedEventHandler propertyChangedDelegate;

        /// <include file='Doc/ScaleRangeFill.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFill.#ctor"]/*' />
		public ScaleRangeFill()
		{
			// Passing this lets the primitive refer back to its wrapper. The collection indexer
			// depends on that link when it casts an element's Object to ScaleRangeFill.
			element = new RangeFill(this);
			// Subscribing here means that every change made inside the primitive reaches
			// OnPrimitivePropertyChanged. This includes changes made by CopyTo and ResetValue, not
			// only changes made through this class's setters.
			element.PropertyChanged += new NationalInstruments.Restricted.PropertyChangedEventHandler(OnPrimitivePropertyChanged);
		}

        /// <include file='Doc/ScaleRangeFill.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFill.#ctor(NationalInstruments.UI.Range)"]/*' />
		public ScaleRangeFill(Range range)
		{
            if (range == null)
                throw ExceptionBuilder.ArgumentNull("range");
            // A range equal to Range.Empty is refused here and in the Range setter, so a fill can
            // only get an empty range from whatever the primitive's own default is.
            if (range == Range.Empty)
                throw ExceptionBuilder.ArgumentOutOfRange("range");

			// Unlike the overload that also takes a style, this one passes no style, so the style
			// comes from the primitive's own default.
			element = new RangeFill(range, this);
			element.PropertyChanged += new NationalInstruments.Restricted.PropertyChangedEventHandler(OnPrimitivePropertyChanged);
		}

        /// <include file='Doc/ScaleRangeFill.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFill.#ctor(NationalInstruments.UI.Range,NationalInstruments.UI.ScaleRangeFillStyle)"]/*' />
		public ScaleRangeFill(Range range, ScaleRangeFillStyle style)
		{
            if (range == null)
                throw ExceptionBuilder.ArgumentNull("range");
            if (range == Range.Empty)
                throw ExceptionBuilder.ArgumentOutOfRange("range");
			// Style is checked after range, so a call with both arguments null reports the range
			// argument.
			if (style == null)
                throw ExceptionBuilder.ArgumentNull("style");

			element = new RangeFill(range, style, this);
			element.PropertyChanged += new NationalInstruments.Restricted.PropertyChangedEventHandler(OnPrimitivePropertyChanged);
		}

		/// <summary>
		/// Internal access to the primitive, used by the collection to store and look up fills and
		/// by Clone to copy state into a new wrapper.
		/// </summary>
		internal RangeFill Element
		{
			get { return element; }
		}
        
        /// <summary>
        /// Gets or sets the range over which the fill is drawn.
        /// </summary>
        [Category("Appearance")]
        [Description("The range over which the fill is drawn.")]
        public Range Range
        {
            get { return Element.Range; }
            set
            {
                // This applies the same checks as the constructors, so a null or empty range is
                // rejected whether it comes in at construction or later.
                if (value == null)
                    throw ExceptionBuilder.ArgumentNull("value");
                if (value == Range.Empty)
                    throw ExceptionBuilder.ArgumentOutOfRange("value");

                Element.Range = value;
            }
        }

        /// <summary>
        /// Following the ComponentModel naming pattern, the designer finds ShouldSerializeX and
        /// ResetX by reflection. Here both pairs delegate to the primitive's per-key serialization
        /// state, so the wrapper keeps no defaults of its own.
        /// </summary>
        private bool ShouldSerializeRange()
        {
            return Element.ShouldSerializeValue(RangeFill.PropertyRange);
        }
        
        private void ResetRange()
        {
            Element.ResetValue(RangeFill.PropertyRange);
        }

        /// <summary>
        /// Gets or sets the style used to draw the fill.
        /// </summary>
        [Category("Appearance")]
        [Description("The style used to draw the fill.")]
        public ScaleRangeFillStyle Style
        {
            get { return Element.Style; }
            set
            {
                if (value == null)
                    throw ExceptionBuilder.ArgumentNull("value");

                Element.Style = value;
            }
        }

        private bool ShouldSerializeStyle()
        {
            return Element.ShouldSerializeValue(RangeFill.PropertyStyle);
        }
        
        private void ResetStyle()
        {
            Element.ResetValue(RangeFill.PropertyStyle);
        }

        /// <summary>
        /// Gets or sets the distance of the fill from the base line of the scale.
        /// </summary>
        [Category("Appearance")]
        [Description("The distance of the fill from the base line of the scale.")]
        public float Distance
        {
            get { return Element.Distance; }
            set
            {
                // Values that MathInternal.IsSpecialValue flags are rejected with the
                // NaN-or-infinity exception. Any other value, including zero or a negative
                // distance, is passed through.
                if (MathInternal.IsSpecialValue(value))
                    throw ExceptionBuilder.ArgumentOutOfRangeNaNOrInfinity("value");

                Element.Distance = value;
            }
        }

        private bool ShouldSerializeDistance()
        {
            return Element.ShouldSerializeValue(RangeFill.PropertyDistance);
        }
        
        private void ResetDistance()
        {
            Element.ResetValue(RangeFill.PropertyDistance);
        }

        /// <summary>
        /// Gets or sets the width of the fill.
        /// </summary>
        [Category("Appearance")]
        [Description("The width of the fill.")]
        [AmbientValue(float.NaN)]
        public float Width
        {
            // The marker value for Width is NaN, set by the AmbientValue attribute.
            get { return Element.Width; }
            set
            {
                // NaN passes this check because both comparisons are false for NaN, so the ambient
                // marker can be assigned. Zero is accepted, while negative numbers and either
                // infinity throw. For example, -1 throws and float.NaN is stored.
                if (value < 0.0 || float.IsInfinity(value))
                    throw ExceptionBuilder.ArgumentOutOfRange("value");

                Element.Width = value;
            }
        }

        private bool ShouldSerializeWidth()
        {
            return Element.ShouldSerializeValue(RangeFill.PropertyWidth);
        }
        
        private void ResetWidth()
        {
            Element.ResetValue(RangeFill.PropertyWidth);
        }

        /// <summary>
        /// Gets or sets whether the fill is displayed.
        /// </summary>
        [Category("Appearance")]
        [Description("Determines whether the fill is displayed.")]
        public bool Visible
        {
            // Visible has no validation, and both true and false go straight to the primitive.
            get { return Element.Visible; }
            set { Element.Visible = value; }
        }

        private bool ShouldSerializeVisible()
        {
            return Element.ShouldSerializeValue(RangeFill.PropertyVisible);
        }

        private void ResetVisible()
        {
            Element.ResetValue(RangeFill.PropertyVisible);
        }

        /// <summary>
        /// Gets the owning control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IControlBase Owner
        {
            // The owner stored in the primitive is returned only if it is an IControlBase. Any
            // other owner type, or no owner, gives null.
            get { return Element.Owner as IControlBase; }
        }

		/// <summary>
		/// The three draw methods are thin internal entry points. Which one runs depends on the
		/// caller, which picks the general, linear or radial path and supplies the matching
		/// argument type.
		/// </summary>
		internal void Draw(ComponentDrawArgsInternal args)
		{
			Element.Draw(args);
		}

        internal void DrawLinear(ILinearRangeFillDrawInfo info)
        {
            Element.DrawLinear(info);
        }

        internal void DrawRadial(IRadialRangeFillDrawInfo info)
        {
            Element.DrawRadial(info);
        }

        /// <include file='Doc/ScaleRangeFill.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFill.Clone"]/*' />
		public virtual object Clone()
		{
			// The new wrapper is built with the parameterless constructor, so it starts on
			// defaults and gets its own primitive and subscription. CopyTo then moves the source
			// primitive's state into that primitive, and the clone's PropertyChanged subscribers
			// stay separate from the source's.
			ScaleRangeFill RangeFill = new ScaleRangeFill();
			element.CopyTo(RangeFill.Element);
			return RangeFill;
		}
        
        /// <summary>
        /// For internal use only.
        /// </summary>
        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}: Range={1}", GetType().Name, Range);
        }

		#region INotifyPropertyChanged implementation

        /// <include file='Doc/ScaleRangeFill.xml' path='//Member[@name="E:NationalInstruments.UI.ScaleRangeFill.PropertyChanged"]/*' />
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
		{
			// Add and remove lock on the instance, so concurrent subscriptions do not lose
			// handlers while the multicast delegate is being combined.
			add { lock(this) {propertyChangedDelegate += value;} }
			remove { lock(this) {propertyChangedDelegate -= value;} }
		}

		/// <include file='Doc/ScaleRangeFill.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFill.OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs)"]/*' />
		protected virtual void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
		{
            // With no subscribers the delegate is null and the notification is dropped. This
            // method is virtual, so a derived class can intercept every relayed change here.
            if (propertyChangedDelegate != null)
                propertyChangedDelegate(this, e);
		}

		/// <summary>
		/// Converts the primitive's key-based notification into a name-based one. Keys that
		/// GetPropertyName cannot map to a public property raise nothing.
		/// </summary>
		private void OnPrimitivePropertyChanged(object sender, NationalInstruments.Restricted.PropertyChangedEventArgs e)
		{
			string s = GetPropertyName(e.PropertyKey);
			if (s != null)
				OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(s));
		}

		/// <summary>
		/// The name comes from TypeDescriptor.GetProperties on the actual instance, so a derived
		/// type's properties count too. For example, a key named "Range" finds the Range property
		/// and returns "Range", while a key whose name matches no descriptor returns null and so is
		/// never seen by PropertyChanged subscribers.
		/// </summary>
		internal virtual string GetPropertyName(PropertyKey propertyKey)
		{
			PropertyDescriptorCollection collection = TypeDescriptor.GetProperties(this);
            if (collection[propertyKey.PropertyName] != null)
                return propertyKey.PropertyName;
            return null;
		}

		#endregion
	}

	/// <summary>
	/// Represents the strongly typed collection of ScaleRangeFill objects.
	/// </summary>
	[ListBindable(false)]
	[Editor("NationalInstruments.UI.Internal.Design.ScaleRangeFillCollectionEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
	public class ScaleRangeFillCollection : IList
	{
		/// <summary>
		/// Holds the primitives rather than the wrappers. Every public member translates between
		/// ScaleRangeFill and its Element on the way in, and through the element's Object on the
		/// way out.
		/// </summary>
		private RangeFillCollection collection;

        /// <include file='Doc/ScaleRangeFillCollection.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFillCollection.#ctor"]/*' />
		public ScaleRangeFillCollection()
		{
			collection = new RangeFillCollection();
		}

        /// <include file='Doc/ScaleRangeFillCollection.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFillCollection.#ctor(NationalInstruments.UI.ScaleRangeFill[])"]/*' />
		public ScaleRangeFillCollection(ScaleRangeFill[] item) : this()
		{
			// Items are added one at a time through Add, so a null element in the array throws
			// partway through and leaves the earlier items already added.
			AddRange(item);
		}

        /// <include file='Doc/ScaleRangeFillCollection.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFillCollection.#ctor(NationalInstruments.UI.ScaleRangeFillCollection)"]/*' />
		public ScaleRangeFillCollection(ScaleRangeFillCollection item) : this()
		{
			AddRange(item);
		}

		/// <summary>
		/// This constructor does not create a new RangeFillCollection. It keeps the one it is
		/// given, so this wrapper and that collection share one list, and changes through either
		/// are visible through both.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
		internal ScaleRangeFillCollection(RangeFillCollection item)
		{
			collection = item;
		}

        /// <include file='Doc/ScaleRangeFillCollection.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFillCollection.ToString"]/*' />
		public override string ToString()
		{
			return String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}: Count={1}", GetType().Name, Count);
		}

        /// <include file='Doc/ScaleRangeFillCollection.xml' path='//Member[@name="P:NationalInstruments.UI.ScaleRangeFillCollection.Item(System.Int32)"]/*' />
		public ScaleRangeFill this[int index]
		{
            // The cast depends on every stored primitive carrying its wrapper in Object, which
            // holds for primitives added through this class. An index out of range fails inside
            // the inner collection.
            get { return (ScaleRangeFill) collection[index].Object; }
			set
			{
                if (value == null)
                    throw ExceptionBuilder.ArgumentNull("value");
                // Null is rejected before the wrapper is unwrapped. Only the primitive is stored;
                // the wrapper is recovered later from it.
                collection[index] = value.Element;
			}
		}

        /// <summary>
        /// The untyped IList members accept only ScaleRangeFill instances. Null or any other type
        /// throws the typed-collection exception, then the call is handed to the typed member.
        /// </summary>
        object IList.this[int index]
        {
            get { return this[index]; }
            set
            {
                ScaleRangeFill item = value as ScaleRangeFill;
                if (item == null)
                    throw TypeNotSupported(value);
                this[index] = item;
            }
        }

        /// <include file='Doc/ScaleRangeFillCollection.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFillCollection.Add(NationalInstruments.UI.ScaleRangeFill)"]/*' />
		public int Add(ScaleRangeFill item)
        {
            if (item == null)
                throw ExceptionBuilder.ArgumentNull("item");
            
            // Returns the index the inner collection reports for the newly added primitive.
            return collection.Add(item.Element);
				
        }

        /// <summary>
        /// Because the as-cast gives null for both null and wrong-type items, both cases throw
        /// TypeNotSupported here. The typed Add, by contrast, throws ArgumentNull for null.
        /// </summary>
        int IList.Add(object item)
		{
            ScaleRangeFill realItem = item as ScaleRangeFill;
            if (realItem == null)
                throw TypeNotSupported(item);

            return Add(realItem);
		}

        /// <include file='Doc/ScaleRangeFillCollection.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFillCollection.AddRange(NationalInstruments.UI.ScaleRangeFill[])"]/*' />
		public void AddRange(ScaleRangeFill[] item)
		{
			if (item == null)
                throw ExceptionBuilder.ArgumentNull("item");
            
            // Each element goes through the typed Add, so null checks and any rules of the inner
            // collection apply to every element in turn.
            foreach(ScaleRangeFill range in item)
                Add(range);
		}

        /// <include file='Doc/ScaleRangeFillCollection.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFillCollection.AddRange(NationalInstruments.UI.ScaleRangeFillCollection)"]/*' />
		public void AddRange(ScaleRangeFillCollection item)
		{
			if (item == null)
                throw ExceptionBuilder.ArgumentNull("item");
            
            foreach(ScaleRangeFill range in item)
                Add(range);
		}

        /// <include file='Doc/ScaleRangeFillCollection.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFillCollection.Clear"]/*' />
		public void Clear()
		{
			collection.Clear();
		}

        /// <include file='Doc/ScaleRangeFillCollection.xml' path='//Member[@name="P:NationalInstruments.UI.ScaleRangeFillCollection.Count"]/*' />
		public int Count
		{
			get { return collection.Count; }
		}

        /// <include file='Doc/ScaleRangeFillCollection.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFillCollection.Contains(NationalInstruments.UI.ScaleRangeFill)"]/*' />
		public bool Contains(ScaleRangeFill item)
		{
			// A null item gives false instead of throwing, matching how IndexOf returns -1 and
			// Remove ignores null.
			if (item == null)
                return false;
            
            return collection.Contains(item.Element);
        }

        /// <summary>
        /// Unlike the typed overload, a null or non-ScaleRangeFill argument throws here instead of
        /// returning false.
        /// </summary>
        bool IList.Contains(object item)
		{
            ScaleRangeFill realItem = item as ScaleRangeFill;
            if (realItem == null)
                throw TypeNotSupported(item);

            return Contains(realItem);
		}

        /// <include file='Doc/ScaleRangeFillCollection.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFillCollection.CopyTo(NationalInstruments.UI.ScaleRangeFill[],System.Int32)"]/*' />
		public void CopyTo(ScaleRangeFill[] array, int index)
		{
			((ICollection)this).CopyTo(array, index);
		}

        /// <summary>
        /// The checks run in the order null, rank, then element type. The element-type check passes
        /// for any array whose element type can hold a ScaleRangeFill. For example, object[]
        /// passes, while string[] throws ArrayTypeMismatch.
        /// </summary>
        void ICollection.CopyTo(Array array, int index)
		{
			if (array == null)
                throw ExceptionBuilder.ArgumentNull("array");
            if (array.Rank != 1)
                throw ExceptionBuilder.InvalidArgument("array", string.Format("{0} is not a one dimensional array.", "array"));
			if (!array.GetType().GetElementType().IsAssignableFrom(typeof(ScaleRangeFill)))
				throw ExceptionBuilder.ArrayTypeMismatch("array");
            
            // Copies each element's Object, the wrapper, into the array, not the primitive itself.
            // Index bounds are left to the inner collection.
            collection.CopyObjectTo(array, index);
		}

        /// <include file='Doc/ScaleRangeFillCollection.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFillCollection.IndexOf(NationalInstruments.UI.ScaleRangeFill)"]/*' />
		public int IndexOf(ScaleRangeFill item)
		{
            // A null item gives -1, the same result as an item that is not in the list.
            if (item == null)
                return -1;
            
            return collection.IndexOf(item.Element);
		}

        int IList.IndexOf(object item)
		{
			ScaleRangeFill realItem = item as ScaleRangeFill;
            if (realItem == null)
                throw TypeNotSupported(item);
			
            return IndexOf(realItem);
		}

        /// <include file='Doc/ScaleRangeFillCollection.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFillCollection.Insert(System.Int32,NationalInstruments.UI.ScaleRangeFill)"]/*' />
		public void Insert(int index, ScaleRangeFill item)
		{
            // Null is rejected here. The bounds of index are left to the inner collection's
            // Insert.
            if (item == null)
                throw ExceptionBuilder.ArgumentNull("item");
            
            collection.Insert(index, item.Element);
		}

        void IList.Insert(int index, object item)
		{
            ScaleRangeFill realItem = item as ScaleRangeFill;
            if (realItem == null)
                throw TypeNotSupported(item);

            Insert(index, realItem);
		}

		/// <summary>
		/// The explicit interface members and their protected counterparts report the inner
		/// collection's values unchanged. A derived class reads them through the protected
		/// properties.
		/// </summary>
		bool ICollection.IsSynchronized
		{
			get { return IsSynchronized; }
		}

		/// <summary>
        /// Gets whether the collection is synchronized.
		/// </summary>
		protected bool IsSynchronized
		{
			get { return collection.IsSynchronized; }
		}

		bool IList.IsFixedSize
		{
			get { return IsFixedSize; }
		}

		/// <summary>
        /// Gets whether the collection is of a fixed size.
		/// </summary>
		protected bool IsFixedSize
		{
			get { return collection.IsFixedSize; }
		}

		bool IList.IsReadOnly
		{
			get { return IsReadOnly; }
		}

		/// <summary>
        /// Gets whether the collection is read-only.
		/// </summary>
		protected bool IsReadOnly
		{
			get { return collection.IsReadOnly; }
		}

		object ICollection.SyncRoot
		{
			get { return SyncRoot; }
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the collection.
		/// </summary>
		protected object SyncRoot
		{
			get { return collection.SyncRoot; }
		}

        /// <include file='Doc/ScaleRangeFillCollection.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFillCollection.GetEnumerator"]/*' />
		public IEnumerator GetEnumerator()
		{
			// The enumerator yields wrappers, not primitives, which is why foreach over this
			// collection can type its variable as ScaleRangeFill, as AddRange does.
			return collection.GetObjectEnumerator();
		}

        /// <include file='Doc/ScaleRangeFillCollection.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFillCollection.Remove(NationalInstruments.UI.ScaleRangeFill)"]/*' />
		public void Remove(ScaleRangeFill item)
		{
			// A null item is silently ignored. Whether removing an item that is not in the list is
			// an error is decided by the inner collection.
			if (item != null)
                collection.Remove(item.Element);
        }

        /// <summary>
        /// Here null or a wrong type throws, whereas the typed Remove ignores null.
        /// </summary>
        void IList.Remove(object item)
		{
            ScaleRangeFill realItem = item as ScaleRangeFill;
            if (realItem == null)
                throw TypeNotSupported(item);

            Remove(realItem);
		}

        /// <include file='Doc/ScaleRangeFillCollection.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFillCollection.RemoveAt(System.Int32)"]/*' />
		public void RemoveAt(int index)
		{
			collection.RemoveAt(index);
		}

		/// <summary>
		/// Every untyped IList member that gets a null or wrong-type argument builds its exception
		/// here, naming ScaleRangeFill as the only accepted type.
		/// </summary>
		private static Exception TypeNotSupported(object item)
		{
			return ExceptionBuilderBase.TypedCollectionDoesNotSupportType(typeof(ScaleRangeFill), item);
		}
	}

	/// <summary>
    /// Provides data for the event in which a range fill is clicked.
	/// </summary>
	[DebuggerDisplay("\\{Value={Value} Action={Action}}")]
	public class ScaleRangeFillEventArgs : ActionEventArgs
	{
        /// <summary>
        /// The scale value the action happened at. It is stored as given, without validation.
        /// </summary>
        private double value;
        /// <summary>
        /// The fills the action applies to. The array reference is kept without copying, and
        /// GetScaleRangeFills returns this same reference.
        /// </summary>
        private ScaleRangeFill[] rangeFills;
        
        /// <include file='Doc/ScaleRangeFillEventArgs.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFillEventArgs.#ctor(System.Double,NationalInstruments.UI.ScaleRangeFill[],NationalInstruments.UI.Action)"]/*' />
        public ScaleRangeFillEventArgs(double value, ScaleRangeFill[] rangeFills, Action action) : base(action)
        {
            // Null is rejected, but an empty array is allowed. With an empty array, ScaleRangeFill
            // returns null and IsMultipleRangeAction is false.
            if (rangeFills == null)
                throw ExceptionBuilder.ArgumentNull("rangeFills");

            this.value = value;
            this.rangeFills = rangeFills;
        }

        /// <include file='Doc/ScaleRangeFillEventArgs.xml' path='//Member[@name="P:NationalInstruments.UI.ScaleRangeFillEventArgs.Value"]/*' />
		public double Value
		{
            get { return this.value; }
		}   

        /// <include file='Doc/ScaleRangeFillEventArgs.xml' path='//Member[@name="P:NationalInstruments.UI.ScaleRangeFillEventArgs.ScaleRangeFill"]/*' />
        public ScaleRangeFill ScaleRangeFill
        {
            get
            {
                // Only the first fill is returned. For example, an array of three fills returns
                // element 0, and a caller who needs the others must use GetScaleRangeFills.
                if (rangeFills.Length == 0)
                    return null;
                else
                    return rangeFills[0];
            }
        }
        
        /// <include file='Doc/ScaleRangeFillEventArgs.xml' path='//Member[@name="P:NationalInstruments.UI.ScaleRangeFillEventArgs.IsMultipleRangeAction"]/*' />
        public bool IsMultipleRangeAction
        {
            // True only when the array holds two or more fills. One fill or none gives false.
            get { return rangeFills.Length > 1; }
        }

        /// <include file='Doc/ScaleRangeFillEventArgs.xml' path='//Member[@name="M:NationalInstruments.UI.ScaleRangeFillEventArgs.GetScaleRangeFills"]/*' />
        public ScaleRangeFill[] GetScaleRangeFills()
        {
            // Returns the stored array itself, so changes a caller makes to its elements are also
            // seen through ScaleRangeFill and by other handlers of the same event.
            return rangeFills;
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}: Value={1}", this.GetType().Name, Value);
        }
	}
}
