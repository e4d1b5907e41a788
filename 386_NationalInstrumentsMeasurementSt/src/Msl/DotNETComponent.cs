using System;
using System.Collections;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace NationalInstruments.MeasurementStudio.Msl
{
    /// <summary>
    /// Defines a .NET Measurement Studio component.
    /// </summary>
    [Serializable]
    public class DotNETComponent
    {
        #region Data Members

        private const string ObsoleteMessage = "This item should not be used";

        private bool _isVisible;
        private bool _isSelectedByDefault;
        private bool _isLicensed;
        private string _name;
        private string _name2013;
        private string _name2012;
        private string _name2010;
        private string _title;
        private string _description;
        private AssemblyFile _assembly;
        private AspHttpHandler _httpHandler;
        private AspControl _control;
        private DotNETAssemblyList _dependencies;
        private StringCollection _thirdPartyDependencies;
        private StringCollection _namespaces;
        private StringCollection _supportedProjectTypes;
        private StringCollection _licensedEditions;
        private StringCollection _projectTypesWithLibraryUnchecked;
        [NonSerialized]
        private string _mslPath;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETComponent"/> class.
        /// </summary>
        public DotNETComponent()
        {
            _isVisible = false;
            _isSelectedByDefault = false;
            _name = string.Empty;
            _name = string.Empty;
            _name2013 = string.Empty;
            _name2012 = string.Empty;
            _name2010 = string.Empty;
            _title = string.Empty;
            _description = string.Empty;
            _assembly = new AssemblyFile();
            _isLicensed = false;
            _dependencies = new DotNETAssemblyList();
            _thirdPartyDependencies = new StringCollection();
            _namespaces = new StringCollection();
            _supportedProjectTypes = new StringCollection();
            _licensedEditions = new StringCollection();
            _projectTypesWithLibraryUnchecked = new StringCollection();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets whether the item has to be visible in the wizard.
        /// </summary>
        /// <remarks>
        /// This is set to true only if the component is a primary component that needs to appear in 
        /// the install directory page or a platform component, say a library, that needs to be included 
        /// but does not need to appear in the install page. Library components that do not need to appear 
        /// on the install page are usually those that are not a primary component for a project, like logos, 
        /// extensions to other libraries, components that are derived from other library types, 
        /// for example, a <b>ScaledFont</b> or an <b>HspTypeMap</b>.
        /// </remarks>
        public bool Visible
        {
            get { return _isVisible; }
            set { _isVisible = value; }
        }

        /// <summary>
        /// Gets or sets whether the item must be selected to be installed by default.
        /// </summary>
        public bool SelectedByDefault
        {
            get { return _isSelectedByDefault; }
            set { _isSelectedByDefault = value; }
        }

        /// <summary>
        /// Gets or sets the current .NET component title.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        /// <summary>
        /// Gets or sets the current .NET component description.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Gets or sets the simple name of the current .NET component.
        /// </summary>
        /// <remarks>
        /// If the general name is empty, the first non-empty name out of Name2010, Name2012 and Name2013
        /// is returned and stored as the general name.
        /// </remarks>
        public string Name
        {
            get
            {
                var result = string.Empty;

                if (!string.IsNullOrWhiteSpace(_name))
                {
                    result = _name;
                }
                else if (!string.IsNullOrWhiteSpace(_name2010))
                {
                    result = (_name = _name2010);
                }
                else if (!string.IsNullOrWhiteSpace(_name2012))
                {
                    result = (_name = _name2012);
                }
                else if (!string.IsNullOrWhiteSpace(_name2013))
                {
                    result = (_name = _name2013);
                }

                return result;
            }
            set
            {
                _name = value;

                if (!string.IsNullOrWhiteSpace(_name))
                {
                    _assembly.Name = _name;
                }
            }
        }
        /// <summary>
        /// Gets or sets the simple name of the current .NET component for .NET Framework 4.5.
        /// It will overwrite the assembly name.
        /// </summary>
        public string Name2013
        {
            get
            {
                return _name2013;
            }
            set
            {
                _name2013 = value;
                if (!string.IsNullOrWhiteSpace(_name2013))
                {
                    _assembly.Name = _name2013;
                }
            }
        }

        /// <summary>
        /// Gets or sets the simple name of the current .NET component for .NET Framework 4.0.
        /// It will overwrite the assembly name.
        /// </summary>
        public string Name2012
        {
            get
            {
                return _name2012;
            }
            set
            {
                _name2012 = value;
                if (!string.IsNullOrWhiteSpace(_name2012))
                {
                    _assembly.Name = _name2012;
                }
            }
        }

        /// <summary>
        /// Gets or sets the simple name of the current .NET component for .NET Framework 3.5.
        /// It will overwrite the assembly name.
        /// </summary>
        public string Name2010
        {
            get
            {
                return _name2010;
            }
            set
            {
                _name2010 = value;
                if (!string.IsNullOrWhiteSpace(_name2010))
                {
                    _assembly.Name = _name2010;
                }
            }
        }

        /// <summary>
        /// Gets or sets the ASP HTTP information.
        /// </summary>
        public AspHttpHandler HttpHandler
        {
            get { return _httpHandler; }
            set { _httpHandler = value; }
        }
        /// <summary>
        /// Gets or sets the ASP control information.
        /// </summary>
        public AspControl Control
        {
            get { return _control; }
            set { _control = value; }
        }

        //==============================================================================
        // Data Members that should not be exposed to library creators for the sake
        // of forward and backward compatibility.

        /// <summary>
        /// Gets or sets the current .NET component assembly.
        /// </summary>
        [XmlIgnore]
        public AssemblyFile Assembly
        {
            get { return _assembly; }
            set { _assembly = value; }
        }

        /// <summary>
        /// Gets or sets the current assembly version.
        /// </summary>
        [XmlIgnore]
        [Obsolete(ObsoleteMessage, true)]
        public string Version
        {
            get { return _assembly.Version; }
            set { _assembly.Version = value; }
        }

        /// <summary>
        /// Gets or sets the current assembly culture.
        /// </summary>
        [XmlIgnore]
        [Obsolete(ObsoleteMessage, true)]
        public string Culture
        {
            get { return _assembly.Culture; }
            set { _assembly.Culture = value; }
        }

        /// <summary>
        /// Gets or sets the current assembly public key token.
        /// </summary>
        [XmlIgnore]
        [Obsolete(ObsoleteMessage, true)]
        public string PublicKeyToken
        {
            get { return _assembly.PublicKeyToken; }
            set { _assembly.PublicKeyToken = value; }
        }

        /// <summary>
        /// Gets the constructed assembly full name.
        /// </summary>
        [XmlIgnore]
        [Obsolete(ObsoleteMessage, true)]
        public string FullName
        {
            get { return _assembly.FullName; }
        }

        /// <summary>
        /// Gets the MSL file path.
        /// </summary>
        [XmlIgnore]
        public string MslPath
        { 
            get{ return _mslPath; }
            set { _mslPath = value; }
        }

        //==============================================================================
        /// <summary>
        /// Gets or sets whether the current MSL is licensed.
        /// </summary>
        public bool Licensed
        {
            get { return _isLicensed; }
            set { _isLicensed = value; }
        }


        /// <summary>
        /// Gets or sets the list of the .NET assembly Dependencies.
        /// </summary>
        public DotNETAssemblyList Dependencies
        {
            get { return _dependencies; }
            set { _dependencies = value; }
        }

        /// <summary>
        /// Gets or sets the list of the ThirdParty assembly Dependencies.
        /// </summary>
        public StringCollection ThirdPartyDependencies
        {
            get { return _thirdPartyDependencies; }
            set { _thirdPartyDependencies = value; }
        }
        /// <summary>
        /// Gets or sets the base namespaces for the assembly.
        /// This is used to distinguish items that reside in the same library.
        /// </summary>
        public StringCollection Namespaces
        {
            get { return _namespaces; }
            set { _namespaces = value; }
        }

        /// <summary>
        /// Gets or sets a list of ProjectTypes that should not have the library checked by default.
        /// </summary>
        public StringCollection ProjectTypesWithLibraryUnchecked
        {
            get { return _projectTypesWithLibraryUnchecked; }
            set { _projectTypesWithLibraryUnchecked = value; }
        }

        /// <summary>
        /// Gets or sets the list of the supported Project types.
        /// </summary>
        public StringCollection SupportedProjectTypes
        {
            get { return _supportedProjectTypes; }
            set { _supportedProjectTypes = value; }
        }

        /// <summary>
        /// Gets or sets the list of the licensed editions for the assembly.
        /// </summary>
        public StringCollection LicensedEditions
        {
            get { return _licensedEditions; }
            set { _licensedEditions = value; }
        }
        #endregion

        #region Utility Classes

        /// <summary>
        /// Defines information needed to write an HTTP Handler into a web.config.
        /// </summary>
        [Serializable]
        public class AspHttpHandler
        {
            private string _verb = string.Empty;
            private string _path = string.Empty;
            private string _typeName = string.Empty;

            /// <summary>
            /// Initializes a new instance of the <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETComponent.AspHttpHandler"/> class.
            /// </summary>
            public AspHttpHandler()
            {
            }

            /// <summary>
            /// Gets or sets the verb.
            /// </summary>
            public string Verb
            {
                get { return _verb; }
                set { _verb = value; }
            }
            /// <summary>
            /// Gets or sets the path.
            /// </summary>
            public string Path
            {
                get { return _path; }
                set { _path = value; }
            }

            /// <summary>
            /// Gets or sets the name of the type.
            /// </summary>
            public string TypeName
            {
                get { return _typeName; }
                set { _typeName = value; }
            }
        }

        /// <summary>
        /// Defines information needed to write an ASP page control into a web.config.
        /// </summary>
        [Serializable]
        public class AspControl
        {
            private string _tagPrefix = string.Empty;

            /// <summary>
            /// Initializes a new instance of the <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETComponent.AspControl"/> class.
            /// </summary>
            public AspControl()
            {
            }

            /// <summary>
            /// Gets or sets the tag prefix.
            /// </summary>
            public string TagPrefix
            {
                get { return _tagPrefix; }
                set { _tagPrefix = value; }
            }
        }
        #endregion
    }
    #region MSL XML Serialization Classes

    /// <summary>
    /// Defines a .NET assembly list.
    /// </summary>
    [Serializable]
    public class DotNETAssemblyList : IList
    {
        #region Data Members

        private const string ArgumentName = "item";
        private const string ToStringFormat = "{0}: Count={1}";
        private const string InvalidType = "(Unknown)";
        private const string InvalidTypeError = "This collection does not support objects of type {0}.";

        private ArrayList _list;

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETAssemblyList"/> class.
        /// </summary>
        public DotNETAssemblyList()
        {
            _list = new ArrayList();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETAssemblyList"/> class with the specified list.
        /// </summary>
        /// <param name="item">specified list</param>
        public DotNETAssemblyList(DotNETAssemblyList item) : this()
        {
            if (item == null)
            {
                throw new ArgumentNullException(ArgumentName);
            }

            AddRange(item);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETAssemblyList"/> class with the specified assemblies.
        /// </summary>
        /// <param name="item"></param>
		public DotNETAssemblyList(AssemblyFile[] item)
			: this()
        {
            if (item == null)
            {
                throw new ArgumentNullException(ArgumentName);
            }

            AddRange(item);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the number of elements contained in the <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETAssemblyList"/>.
        /// </summary>
        public int Count
        {
            get { return _list.Count; }
        }

        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index">zero-based index of the element to treat</param>
        /// <returns>represents the element at the specified index. </returns>
        public AssemblyFile this[int index]
        {
            get { return (AssemblyFile)_list[index]; }
            set { _list[index] = value; }
        }

        /// <summary>
        /// Gets or sets the element at the specified index
        /// </summary>
        /// <param name="index">zero-based index of the element to treat</param>
        /// <returns>represents the element at the specified index. </returns>
        object IList.this[int index]
        {
            get { return _list[index]; }
            set
            {
                if (!(value is AssemblyFile))
                {
                    throw GetInvalidTypeException(value);
                }

                _list[index] = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether access to the collection is synchronized (thread-safe).
        /// </summary>
        /// <returns>
        /// true if access to the collection is synchronized (thread-safe); otherwise, false.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        bool ICollection.IsSynchronized
        {
            get { return _list.IsSynchronized; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="T:System.Collections.IList"/> has a fixed size.
        /// </summary>
        /// <returns>
        /// true if the <see cref="T:System.Collections.IList"/> has a fixed size; otherwise, false.
        /// </returns>
        bool IList.IsFixedSize
        {
            get { return _list.IsFixedSize; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="T:System.Collections.IList"/> is read-only.
        /// </summary>
        /// <returns>
        /// true if the <see cref="T:System.Collections.IList"/> is read-only; otherwise, false.
        /// </returns>
        bool IList.IsReadOnly
        {
            get { return _list.IsReadOnly; }
        }

        /// <summary>
        /// Gets an object that can be used to synchronize access to the <see cref="T:System.Collections.ICollection"/>.
        /// </summary>
        /// <returns>
        /// An object that can be used to synchronize access to the <see cref="T:System.Collections.ICollection"/>.
        /// </returns>
        object ICollection.SyncRoot
        {
            get { return _list.SyncRoot; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return string.Format(ToStringFormat, GetType().Name, Count);
        }

        /// <summary>
        /// Adds an object to the <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETAssemblyList"/>.
        /// </summary>
        /// <param name="item">object to add</param>
        /// <returns>The index at which the value has been added.</returns>
        public int Add(AssemblyFile item)
        {
            return _list.Add(item);
        }

        /// <summary>
        /// Adds an object to the <see cref="T:System.Collections.IList"/>.
        /// </summary>
        /// <param name="item">The object to add to the <see cref="T:System.Collections.IList"/>.</param>
        /// <returns>
        /// The index at which the value has been added.
        /// </returns>
        /// <exception cref="T:System.NotSupportedException">
        /// The <see cref="T:System.Collections.IList"/> is read-only.
        /// -or-
        /// The <see cref="T:System.Collections.IList"/> has a fixed size.
        /// </exception>
        int IList.Add(object item)
        {
            if (!(item is AssemblyFile))
            {
                throw GetInvalidTypeException(item);
            }

            return _list.Add(item);
        }

        /// <summary>
        /// Adds the elements of the specified array to the end of the <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETAssemblyList"/>.
        /// </summary>
        /// <param name="item">array to add</param>
        public void AddRange(params AssemblyFile[] item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(ArgumentName);
            }

            foreach (AssemblyFile i in item)
            {
                _list.Add(i);
            }
        }

        /// <summary>
        /// Adds the elements of the specified list to the end of the <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETAssemblyList"/>.
        /// </summary>
        /// <param name="item">list to add</param>
        public void AddRange(DotNETAssemblyList item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(ArgumentName);
            }

            foreach (AssemblyFile i in item)
            {
                _list.Add(i);
            }
        }

        /// <summary>
        /// Removes all the elements from the <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETAssemblyList"/>.
        /// </summary>
        public void Clear()
        {
            _list.Clear();
        }

        /// <summary>
        /// Determines whether an element with the given name is in the <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETAssemblyList"/>.
        /// </summary>
        /// <param name="name">name of element to locate</param>
        /// <returns>
        /// Whether <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETAssemblyList"/> contains item with the specified name
        /// </returns>
        public bool Contains(string name)
        {
            for (int index = 0; index < _list.Count; index++)
            {
                AssemblyFile asm = _list[index] as AssemblyFile;

                if (asm != null
                    && Text.StringUtility.CompareNoCase(asm.Name, name))
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Determines whether an element is in the <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETAssemblyList"/>.
        /// </summary>
        /// <param name="item">object to locate</param>
        /// <returns>Whether <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETAssemblyList"/> contains item</returns>
        public bool Contains(AssemblyFile item)
        {
            return _list.Contains(item);
        }

        /// <summary>
        /// Determines whether the <see cref="T:System.Collections.IList"/> contains a specific value.
        /// </summary>
        /// <param name="item">The object to locate in the <see cref="T:System.Collections.IList"/>.</param>
        /// <returns>
        /// true if the <see cref="T:System.Object"/> is found in the <see cref="T:System.Collections.IList"/>; otherwise, false.
        /// </returns>
        bool IList.Contains(object item)
        {
            if (!(item is AssemblyFile))
            {
                throw GetInvalidTypeException(item);
            }

            return _list.Contains(item);
        }

        /// <summary>
        /// Copies the elements of the <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETAssemblyList"/> to an array, starting at a particular index.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        public void CopyTo(AssemblyFile[] array, int index)
        {
            _list.CopyTo(array, index);
        }

        /// <summary>
        /// Copies the elements of the <see cref="T:System.Collections.ICollection"/> to an <see cref="T:System.Array"/>, starting at a particular <see cref="T:System.Array"/> index.
        /// </summary>
        /// <param name="array">The one-dimensional <see cref="T:System.Array"/> that is the destination of the elements copied from <see cref="T:System.Collections.ICollection"/>. The <see cref="T:System.Array"/> must have zero-based indexing.</param>
        /// <param name="index">The zero-based index in <paramref name="array"/> at which copying begins.</param>
        /// <exception cref="T:System.ArgumentNullException">
        /// <paramref name="array"/> is null.
        /// </exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// <paramref name="index"/> is less than zero.
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        /// <paramref name="array"/> is multidimensional.
        /// -or-
        /// <paramref name="index"/> is equal to or greater than the length of <paramref name="array"/>.
        /// -or-
        /// The number of elements in the source <see cref="T:System.Collections.ICollection"/> is greater than the available space from <paramref name="index"/> to the end of the destination <paramref name="array"/>.
        /// -or-
        /// The type of the source <see cref="T:System.Collections.ICollection"/> cannot be cast automatically to the type of the destination <paramref name="array"/>.
        /// </exception>
        void ICollection.CopyTo(Array array, int index)
        {
            _list.CopyTo(array, index);
        }

        /// <summary>
        /// Determines the index of a specific element in the <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETAssemblyList"/>.
        /// </summary>
        /// <param name="item">object to locate</param>
        /// <returns>The index of item.  -1 if the item cannot be found</returns>
        public int IndexOf(AssemblyFile item)
        {
            return _list.IndexOf(item);
        }

        /// <summary>
        /// Determines the index of a specific item in the <see cref="T:System.Collections.IList"/>.
        /// </summary>
        /// <param name="item">The object to locate in the <see cref="T:System.Collections.IList"/>.</param>
        /// <returns>
        /// The index of <paramref name="item"/> if found in the list; otherwise, -1.
        /// </returns>
        int IList.IndexOf(object item)
        {
            if (!(item is AssemblyFile))
            {
                throw GetInvalidTypeException(item);
            }

            return _list.IndexOf(item);
        }

        /// <summary>
        /// Inserts an element into the <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETAssemblyList"/> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted</param>
        /// <param name="item">The object to insert</param>
        public void Insert(int index, AssemblyFile item)
        {
            _list.Insert(index, item);
        }

        /// <summary>
        /// Inserts an item to the <see cref="T:System.Collections.IList"/> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which <paramref name="item"/> should be inserted.</param>
        /// <param name="item">The object to insert into the <see cref="T:System.Collections.IList"/>.</param>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// <paramref name="index"/> is not a valid index in the <see cref="T:System.Collections.IList"/>.
        /// </exception>
        /// <exception cref="T:System.NotSupportedException">
        /// The <see cref="T:System.Collections.IList"/> is read-only.
        /// -or-
        /// The <see cref="T:System.Collections.IList"/> has a fixed size.
        /// </exception>
        void IList.Insert(int index, object item)
        {
            if (!(item is AssemblyFile))
            {
                throw GetInvalidTypeException(item);
            }

            _list.Insert(index, item);
        }

        /// <summary>
        /// Returns an enumerator that iterates through the <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETAssemblyList"/>.
        /// </summary>
        /// <returns>
        /// IEnumerator
        /// </returns>
        public DotNETAssemblyEnumerator GetEnumerator()
        {
            return new DotNETAssemblyEnumerator(_list);
        }

        /// <summary>
        /// Returns an enumerator that iterates through the <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETAssemblyList"/>.
        /// </summary>
        /// <returns>
        /// IEnumerator
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new DotNETAssemblyEnumerator(_list);
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETAssemblyList"/>.
        /// </summary>
        /// <param name="item">object to remove</param>
        public void Remove(AssemblyFile item)
        {
            int index = IndexOf(item);

            if (index >= 0)
            {
                RemoveAt(index);
            }
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the <see cref="T:System.Collections.IList"/>.
        /// </summary>
        /// <param name="item">The object to remove from the <see cref="T:System.Collections.IList"/>.</param>
        /// <exception cref="T:System.NotSupportedException">
        /// The <see cref="T:System.Collections.IList"/> is read-only.
        /// -or-
        /// The <see cref="T:System.Collections.IList"/> has a fixed size.
        /// </exception>
        void IList.Remove(object item)
        {
            if (!(item is AssemblyFile))
            {
                throw GetInvalidTypeException(item);
            }

            int index = ((IList)this).IndexOf(item);

            if (index >= 0)
            {
                RemoveAt(index);
            }
        }

        /// <summary>
        /// Removes the element at the specified index from the <see cref="T:NationalInstruments.MeasurementStudio.Msl.DotNETAssemblyList"/>.
        /// </summary>
        /// <param name="index">zero-based index of element to remove</param>
        public void RemoveAt(int index)
        {
            _list.RemoveAt(index);
        }

        /// <summary>
        /// Returns a NotSupportedException exception.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>general NotSupportedException.</returns>
        private Exception GetInvalidTypeException(object obj)
        {
            return new NotSupportedException(
                string.Format(
                    InvalidTypeError,
                    obj == null ? InvalidType : obj.GetType().Name));
        }
        #endregion

        #region DotNETAssemblyEnumerator Class

        /// <summary>
        /// Defines a .NET assembly list enumerator.
        /// </summary>
        public class DotNETAssemblyEnumerator : IEnumerator
        {
            private IEnumerator _enumerator;
            private IEnumerable _source;

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="T:DotNETAssemblyEnumerator"/> class.
            /// </summary>
            /// <param name="source">enum source</param>
            internal DotNETAssemblyEnumerator(IEnumerable source)
            {
                _source = source;
                _enumerator = _source.GetEnumerator();
            }
            #endregion

            #region Methods

            /// <summary>
            /// Gets the <see cref="T:System.Object"/> currently referenced by the enumerator.
            /// </summary>
            /// <value></value>
            /// <returns>
            /// The object currently referenced by the enumerator.
            /// </returns>
            object IEnumerator.Current
            {
                get { return _enumerator.Current; }
            }


            /// <summary>
            /// Gets the current AssemblyFile object.
            /// </summary>
            /// <value></value>
            /// <returns>
            /// The AssemblyFile currently referenced by the enumerator.
            /// </returns>
            public AssemblyFile Current
            {
                get { return (AssemblyFile)_enumerator.Current; }
            }

            /// <summary>
            /// Moves to the next object in the list.
            /// </summary>
            /// <returns>
            /// boolean indicating if there is a next element.
            /// </returns>
            public bool MoveNext()
            {
                return _enumerator.MoveNext();
            }

            /// <summary>
            /// Moves the enumerator to the next element of the collection.
            /// </summary>
            /// <returns>
            /// true if the enumerator was successfully advanced to the next element; false if the enumerator has passed the end of the collection.
            /// </returns>
            /// <exception cref="T:System.InvalidOperationException">The collection was modified after the enumerator was created.</exception>
            bool IEnumerator.MoveNext()
            {
                return _enumerator.MoveNext();
            }

            /// <summary>
            /// Sets the enumerator to the beginning of the list.
            /// </summary>
            public void Reset()
            {
                _enumerator.Reset();
            }
            /// <summary>
            /// Sets the enumerator to its initial position, which is before the first element in the collection.
            /// </summary>
            /// <exception cref="T:System.InvalidOperationException">The collection was modified after the enumerator was created.</exception>
            void IEnumerator.Reset()
            {
                _enumerator.Reset();
            }

            #endregion
        }
        #endregion
    }
    #endregion
}
