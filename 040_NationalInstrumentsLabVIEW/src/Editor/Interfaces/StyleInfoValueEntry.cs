using System;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;


namespace NationalInstruments.LabVIEW.Editor.Interfaces
{
    /// <summary>
    /// Use this class to specify a Miscellaneous StyleInfo entry, so that it can be
    /// displayed in the ribbon
    /// </summary>
    public class StyleInfoValueEntry
    {
        /// <summary>
        /// Gets or sets a value indicating a PropertyIdentifier that will identify
        /// the property to manipulate
        /// </summary>
        public PropertyIdentifier Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating a readable name for the property
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the type of the property to manipulate
        /// </summary>
        public Type ValueType { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="StyleInfoValueEntry"/> class.
        /// </summary>
        /// <param name="id">Identifies the property to manipulate</param>
        /// <param name="name">Name for the ribbon</param>
        /// <param name="type">Type of the property to manipulate</param>
        public StyleInfoValueEntry(PropertyIdentifier id, string name, Type type)
        {
            // No argument is validated. A null id, name or type is stored as given.
            Name = name;
            Id = id;
            ValueType = type;
        }
    }

    /// <summary>
    /// Use this class to specify a Bindable Visibility Miscellaneous StyleInfo entry, so that it can be
    /// displayed in the ribbon
    /// </summary>
    public class PropertyInfoAndModelValueEntry : StyleInfoValueEntry
    {
        /// <summary>
        /// This stays null until the first read of ModelCreator, or until a subclass sets it.
        /// </summary>
        private PropertyIdentifierDataModelCreator _modelCreator;

        /// <summary>
        /// Gets or sets a value indicating the model creator to use to get/set the property
        /// </summary>
        public PropertyIdentifierDataModelCreator ModelCreator
        {
            get
            {
			    // The creator is obtained lazily on first read. Once cached, the same creator is
			    // returned on every later read.
			    if (this._modelCreator == null)
				{
					this._modelCreator = PropertyIdentifierDataModel.GetCreator();
				}
                return this._modelCreator;
            }
            // Only subclasses can set this. Setting null makes the next read fetch a creator again
            // from PropertyIdentifierDataModel.
            protected set
            {
                this._modelCreator = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyInfoAndModelValueEntry"/> class.
        /// </summary>
        /// <param name="id">Identifies the property to manipulate</param>
        /// <param name="name">Name for the ribbon</param>
        /// <param name="type">Type of the property to manipulate</param>
        public PropertyInfoAndModelValueEntry(PropertyIdentifier id, string name, Type type)
            : base(id, name, type)
        {
            
        }
    }
}
