namespace NationalInstruments.VSDesigner.AddInFramework
{
#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;

#endregion

[Serializable]
[CLSCompliant(false)]
public class MStudioCommandBarItemCollection : IList
{
#region Private Fields

private ArrayList availableCommandBarItems;

#endregion

#region Constructors
/// <summary>
/// Constructs a collection for MStudioCommandBarItems
/// </summary>
public MStudioCommandBarItemCollection() : base()
{
    this.availableCommandBarItems = new ArrayList();
}

/// <summary>
/// Creates an MStudioCommandBarItemCollection that is initialized with MStudio CommandBar Items
/// from an existing MStudioCommandBarItemCollection.
/// </summary>
/// <param name="item">
/// A MStudioCommandBarItemCollection from which the MStudio Command Bar Items are copied elements to
/// this MStudioCommandBarItemCollection.
/// </param>
/// <exception cref="ArgumentNullException">
///     <para>
///         <i>item</i> is a null reference (Nothing in Visual Basic).
///     </para>
/// </exception>
public MStudioCommandBarItemCollection(MStudioCommandBarItemCollection item) : this()
{
    if(null == item)
    {
        throw new ArgumentNullException(StringDecoder.Decode("3.?7"));
    }
    this.AddRange(item);
}


/// <summary>
/// Creates an MStudioCommandBarItemCollection that is initialized with an array of MStudioCommandBarItem.
/// </summary>
/// <param name="item">
/// A MStudioCommandBarItemCollection from which the MStudio Command Bar Items are copied elements to
/// this MStudioCommandBarItemCollection.
/// </param>
/// <exception cref="ArgumentNullException">
///     <para>
///         <i>item</i> is a null reference (Nothing in Visual Basic).
///     </para>
/// </exception>
public MStudioCommandBarItemCollection(MStudioCommandBarItem[] item) : this()
{
    if(null == item)
    {
        throw new ArgumentNullException(StringDecoder.Decode("3.?7"));
    }
    this.AddRange(item);
}
#endregion

#region Public Methods
	public override string ToString()
	{
        return String.Format(StringDecoder.Decode(""), this.GetType().Name, this.Count);
	}
#endregion

#region IList implementation
/// <summary>
/// Represents the MStudioCommandBarItem at the specified index.
/// </summary>
/// <exception cref="ArgumentOutOfRangeException">
/// <i>index</i> is less than zero.
/// <para>-or-</para>
/// <i>index</i> is equal to or greater than <see cref="Count"/>.
/// </exception>   
public MStudioCommandBarItem this[int index]
    {
        get
        {
            return (MStudioCommandBarItem) this.availableCommandBarItems[index];
        }
        set
        {  
            this.availableCommandBarItems[index] = value;
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
        }
    }
    object IList.this[int index]
        {
            get
            {
                return this.availableCommandBarItems[index];
            }
            set
            {      
                if(false == (value is MStudioCommandBarItem))
                {
                    throw this.CreateSetTypeException(value);
                }
                this.availableCommandBarItems[index] = value;
                this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
            }
        }
       /// <summary>
        /// Adds a MStudio CommandBar Item to the end of the CommandBarItems.
        /// </summary>
        /// <param name="item">
        /// The Element to be added to the end of the CommandBars. The value can be a null referenece (Nothing in Visual Basic).
        /// </param>
        /// <value>
        ///The CommandBarItems position into which the new element was inserted.
        /// </value>
        public int Add(MStudioCommandBarItem item)
        {
            int tempVar = this.availableCommandBarItems.Add(item); 
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, tempVar));
            return tempVar;       
        }

        int IList.Add(object item)
        {
            if (false == (item is MStudioCommandBarItem))
            {
                throw this.CreateSetTypeException(item);
            }
            int tempVar2 = this.availableCommandBarItems.Add(item);
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, tempVar2));
            return tempVar2;
        }

        

        /// <summary>
        /// Adds the elements of an array of MStudioCommandBarItem to the end of this CommandBarItems.
        /// </summary>
        /// <param name="item">
        /// An array of type MStudioCommandBarItem containing the elements to be added to the end of the CommandBarItems.
        /// The array itself can not be a null references (Nothing in Visual Basic),
        /// but it can contained a null references (Nothing in Visual Basic).
        /// 
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     <para>
        ///         <i>item</i> is a null reference (Nothing in Visual Basic).
        ///     </para>
        /// </exception>
        public void AddRange(params MStudioCommandBarItem[] item)
        {
            if(null == item)
            {
                throw new ArgumentNullException(StringDecoder.Decode("3.?7"));
            }
            foreach(MStudioCommandBarItem  it in item)
                {
                    this.availableCommandBarItems.Add(it);
                }
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
        }

        /// <summary>
        /// Adds the elements of another MStudioCommandStudioItemCollection to the end of this CommandBarItems.
        /// </summary>
        /// <param name="item">
        /// The MStudioCommandBarItemCollection whose elements should be added to the end of the CommandsBarItems.
        /// </param>       
        /// <exception cref="ArgumentNullException">
        ///     <para>
        ///         <i>item</i> is a null reference (Nothing in Visual Basic).
        ///     </para>
        /// </exception>
        public void AddRange(MStudioCommandBarItemCollection item)
        {
            if(null== item)
            {
                throw new ArgumentNullException(StringDecoder.Decode("3.?7"));
            }
            foreach(MStudioCommandBarItem para in item)
            {
                this.availableCommandBarItems.Add(para);
            }
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
        }   


        /// <summary>
        /// Removes all the Elements from the CommandBarItems.
        /// </summary>
        public void Clear()
        {
            this.availableCommandBarItems.Clear();
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
        }


        /// <summary>
        /// Represents the CommandBarItems.
        /// </summary>
        /// <value>
        /// The number of Command Bar Items contained in the CommandBarItems.
        /// </value>
        public int Count
        {
            get
            {
                return this.availableCommandBarItems.Count;
            }
        }

                 
        /// <summary>
        /// Determines whether the specified Command Bar Item is in the Collection.
        /// </summary>
        /// <param name="item">
        /// Specifies the Command Bar Item to be located in the Command Bar Items.
        /// </param>
        /// <value> true if the Command Bar Item is found in the Command Bar Item, otherwise false.
        /// </value>
        public bool Contains(MStudioCommandBarItem item)
        {
            return this.availableCommandBarItems.Contains(item);
        }
        bool IList.Contains(object item)
        {
            if (false == (item is MStudioCommandBarItem))
            {
                throw this.CreateSetTypeException(item);
            }
            return this.availableCommandBarItems.Contains(item);
        }



        /// <summary>
        /// Copies the entire CommandBarItems to a one dimensional array of common Systems type starting at the specified index of the target array.
        /// </summary>
        /// <param name="array">
        /// <para> A one dimensional array of common Systems type that is the destination of the elements copied.
        /// The Array must have zero based indexing.
        /// </para>
        /// </param>
        /// <param name="index">
        ///<para> The zero based index of the array at which copying begins.
        /// </para>
        /// </param>
        public void CopyTo(MStudioCommandBarItem[] array, int index)
        {
            availableCommandBarItems.CopyTo(array, index);
        }
        void ICollection.CopyTo(Array array, int index)
        {
            availableCommandBarItems.CopyTo(array, index);
        }



        /// <summary>
        /// Returns the zero-based index of the first occurrence of a specified CommandBarItems within the CommandBarItems.
        /// </summary>
        /// <param name="item">
        /// The CommandBarItems to locate in the CommandBarItems.The value can be a null reference (Nothing in Visual Basic).
        /// </param>
        /// <value>
        /// The zero-based index of the first occurrence of value within the CommandBarItems, if found; otherwise, -1.
        /// </value>
        public int IndexOf(MStudioCommandBarItem item)
        {
            return this.availableCommandBarItems.IndexOf(item);
        }
        int IList.IndexOf(object item)
        {
            if (false == (item is MStudioCommandBarItem))
            {
                throw this.CreateSetTypeException(item);
            }
            return this.availableCommandBarItems.IndexOf(item);
        }

        



        /// <summary>
        /// Inserts an element to the CommandBarItems at the specified index.
        /// </summary>
        /// <param name="index">
        /// The zero-based index at which the element should be inserted.
        /// </param>
        /// <param name="item">
        /// The element to insert to the CommandBarItems. The value can be a null reference (Nothing in Visual Basic).
        /// </param>   
        /// <exception cref="ArgumentOutOfRangeException">
        ///     <para>
        ///         <i>index</i> is less than zero.
        ///     </para>
        ///     <para>-or-</para>
        ///     <para>
        ///         <i>index</i> is greater than <see cref="Count"/>.
        ///     </para>
        /// </exception>     
        public void Insert(int index, MStudioCommandBarItem item)
        {
            this.availableCommandBarItems.Insert(index, item);
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
        }
        void IList.Insert(int index, object item)
        {
            if (false == (item is MStudioCommandBarItem))
            {
                throw this.CreateSetTypeException(item);
            }
            this.availableCommandBarItems.Insert(index, item);
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
        }
        	

        		

        /// <summary>
        /// Returns a value indicating whether access to the CommandBarItems is synchronized (thread safe).
        /// </summary>
        /// <value>
        /// A value indicating whether access to the CommandBarItems is synchronized (thread safe).
        /// </value>
        bool ICollection.IsSynchronized
        {
            get
            {
                return this.availableCommandBarItems.IsSynchronized;
            }
        }
        bool IList.IsFixedSize
        {
            get
            {
                return this.availableCommandBarItems.IsFixedSize;
            }
        }
        bool IList.IsReadOnly
        {
            get
            {
                return this.availableCommandBarItems.IsReadOnly;
            }
        }

        object ICollection.SyncRoot
        {
            get
            {
                return this.availableCommandBarItems.SyncRoot;
            }
        }	



    /// <summary>
    /// Returns an enumerator that iterates through a CommandBarItems.
    /// </summary>
    /// <value>
    /// An IEnumerator for the entire CommandBarItems
    /// </value>
    public IMStudioCommandBarItemEnumerator GetEnumerator()
    {
        return new IMStudioCommandBarItemEnumerator(availableCommandBarItems);
    }
    IEnumerator IEnumerable.GetEnumerator()
    {
        return new IMStudioCommandBarItemEnumerator(availableCommandBarItems);
    }



    /// <summary>
	/// Removes the first occurrence of a specific object from the CommandBarItems.
	/// <param name="item">
	/// The Command Bar Items to remove from the CommandBarItems. The value can be a null reference (Nothing in Visual Basic).
	/// </param>
    /// </summary>
    public void Remove(MStudioCommandBarItem item)
    {
        int index = this.IndexOf(item);
        if(index >= 0)
        {
            this.RemoveAt(index);
        }
    }
    void IList.Remove(object item)
    {
        if (false == (item is MStudioCommandBarItem))
        {
            throw this.CreateSetTypeException(item);
        }
        int index = ((IList)this).IndexOf(item);
        if(index >= 0)
        {
            this.RemoveAt(index);
        }
    }
    


    /// <summary>
    /// Removes the CommandBarItems Item at the specified index.
    /// </summary>
    /// <param name="index">
    /// The zero-based index of the element to remove.
    /// </param>
    /// <exception cref="ArgumentOutOfRangeException">
    ///     <para>
    ///         <i>index</i> is less than zero.
    ///     </para>
    ///     <para>-or-</para>
    ///     <para>
    ///         <i>index</i> is equal to or greater than <see cref="Count"/>.
    ///     </para>
    /// </exception>
    public void RemoveAt(int index)
    {
        this.availableCommandBarItems.RemoveAt(index);
        this.OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
    }
        
    #endregion

#region Event Executions and Exception Creations

    /// <summary>
    /// Fires the ListChanged event.
    /// </summary>
    /// <param name="e">
    /// ListChangedEventArgs that contains the event data.
    /// </param>
    protected virtual void OnListChanged(ListChangedEventArgs e)
    {
    }
    

    /// <summary>
    /// Creates a <see cref="NotSupportedException"/> to be thrown when an attempt is
    /// made to set an element in the <see cref="MStudioCommandBarItemCollection"/>
    /// to a value that is not a <see cref="MStudioCommandBarItem"/>.
    /// </summary>
    /// <param name="value">
    /// The value that the caller attempted to set as an element in the <see cref="MStudioCommandBarItemCollection"/>
    ///</param>
    /// <returns>
    /// A new <see cref="NotSupportedException"/> that can be thrown.
    /// </returns>
    private Exception CreateSetTypeException(object value)
    {
        return new NotSupportedException(String.Format(StringDecoder.Decode(""), 
            value == null ? StringDecoder.Decode("r\u000F4145-4s") : value.GetType().Name));
    }
#endregion

#region CommandBarItemsEnumerator
	/// <summary>
	/// An IEnumerator for a <see cref="MStudioCommandBarItemCollection"/>
	/// </summary>
	public class IMStudioCommandBarItemEnumerator : IEnumerator
	{
		private IEnumerator baseEnumerator;
		private IEnumerable temp;

		internal IMStudioCommandBarItemEnumerator(IEnumerable source)
		{
			this.temp = source;
			this.baseEnumerator = temp.GetEnumerator();
		}

		/// <summary>
		/// Returns the Current value of the Enumerator. Current must be checked against the 
		///  Parent Collection to make sure it has not been deleted.
		/// </summary>
		/// <value> 
		/// returns the current MStudioCommandBarItem 
		/// </value>
		public MStudioCommandBarItem Current
		{
			get	{return (MStudioCommandBarItem)baseEnumerator.Current;}
		}
		object IEnumerator.Current
		{
			get
			{
				return baseEnumerator.Current;
			}
		}		

		/// <summary>
		/// Moves the Enumerator to the Next Collection Member
		/// </summary>
		/// <returns> 
		/// returns true if next member is found, false if at end of array
		/// </returns>
		public bool MoveNext()
		{
			return baseEnumerator.MoveNext();
		}
		bool IEnumerator.MoveNext()
		{
			return baseEnumerator.MoveNext();
		}
		
		/// <summary>
		/// Resets the enumerator back to the first member of the Array
		/// </summary>
		public void Reset()
		{
			baseEnumerator.Reset();
		}
		void IEnumerator.Reset()
		{
			baseEnumerator.Reset();
		}
		
	}

#endregion
}
}
