using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using NationalInstruments.MeasurementStudio.Interfaces80;
using NationalInstruments.MeasurementStudio.Win32;

using Microsoft.Win32;

namespace NationalInstruments.MeasurementStudio.VisualStudio.Shell
{
    /// <summary>
    /// An option held in memory under a name and category, persisted as an invariant string under
    /// the "Measurement Studio\&lt;category&gt;" subkey of the given registry key and exposed to
    /// property grids through its own property descriptor.
    /// </summary>
    public class VsOption<T> : IVsOption
    {
        private const string MeasurementStudioStoragePath = @"Measurement Studio\";

        #region Private Instance Fields

        private string _name;
        private string _category;
        private string _description;
        private T _value;
        VsOptionPropertyDescriptor _propretyDescriptor;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Constructs a new instance of the VsOption class with the specified name and category.
        /// </summary>
        /// <param name="name">The name of the option.</param>
        /// <param name="category">The category of the option.</param>
        /// <param name="description">A description of the option.</param>
        /// <param name="defaultValue">The default value of the option.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <para><paramref name="name"/> is a null reference.</para>
        /// <para>-or-</para>
        /// <para><paramref name="category"/> is a null reference.</para>
        /// <para>-or-</para>
        /// <para><paramref name="description"/> is a null reference.</para>
        /// </exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <para><paramref name="name"/> is an empty String.</para>
        /// <para>-or-</para>
        /// <para><paramref name="category"/> is an empty String.</para>
        /// <para>-or-</para>
        /// <para><paramref name="description"/> is an empty String.</para>
        /// </exception>
        public VsOption(string name, string category, string description, T defaultValue)
        {
            ParameterCheck.ValidateNotEmpty(name, "name");
            ParameterCheck.ValidateNotEmpty(category, "category");
            ParameterCheck.ValidateNotEmpty(description, "description");
            ParameterCheck.NoValidation(defaultValue, "defaultValue");

            _name = name;
            _category = category;
            _description = description;
            _value = defaultValue;

            // The descriptor copies Category and Description at construction, so these fields must
            // be set first.
            List<Attribute> attributes = new List<Attribute>();
            attributes.Add(new CategoryAttribute(Category));
            attributes.Add(new DescriptionAttribute(Description));

            _propretyDescriptor = new VsOptionPropertyDescriptor(this, attributes.ToArray());
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Loads the option from a registry key.
        /// </summary>
        /// <param name="registryStorageKey">
        /// Registry key associated with HKEY_CURRENT_USER.
        /// </param>
        public void LoadFromRegistryStorage(RegistryKey registryStorageKey)
        {
            // The category becomes the subkey name, so options sharing a category share one key,
            // e.g. category "Editor" reads from "Measurement Studio\Editor".
            string storagePath = MeasurementStudioStoragePath + Category;
            if (!RegistryUtility.KeyExists(registryStorageKey, storagePath))
            {
                return;
            }

            // A missing key or value leaves the current value in place, so the constructor's
            // default survives a first run.
            if (!RegistryUtility.ValueExists(registryStorageKey, storagePath, Name))
            {
                return;
            }

            string stringValue = RegistryUtility.GetStringValue(registryStorageKey, storagePath, Name);
            if (stringValue == null)
            {
                return;
            }

            // Conversion uses the invariant culture to match SaveToRegistryStorage, so a stored
            // number or date reads back the same whatever the user's culture is; a string the
            // converter rejects throws here and the old value is kept.
            _value = (T)PropertyDescriptor.Converter.ConvertFromInvariantString(stringValue);
        }

        /// <summary>
        ///Saves the option to a registry key.
        /// </summary>
        /// <param name="registryStorageKey">
        /// Registry key associated with HKEY_CURRENT_USER.
        /// </param>
        public void SaveToRegistryStorage(RegistryKey registryStorageKey)
        {
            string storagePath = MeasurementStudioStoragePath + Category;
            // Writes the value as text through the same converter that LoadFromRegistryStorage
            // reads with; the two must stay paired or stored values stop round-tripping.
            RegistryUtility.SetStringValue(registryStorageKey, storagePath, Name, PropertyDescriptor.Converter.ConvertToInvariantString(_value));
        }

        #endregion

        #region Public Instance Properties

        /// <summary>
        /// Gets the name of the option.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Gets the category of the option.
        /// </summary>
        public string Category
        {
            get { return _category; }
        }

        /// <summary>
        /// Gets a description of the option.
        /// </summary>
        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Gets or sets the value of the option.
        /// </summary>
        public T Value
        {
            get
            {
                return _value;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");
                _value = value;
            }
        }

        /// <summary>
        /// Gets the type of the value of the option.
        /// </summary>
        public Type Type
        {
            // This is the runtime type of the current value rather than typeof(T), so the grid
            // sees a subclass type when one is stored; a null value reports typeof(T).
            get { return _value == null ? typeof(T) : _value.GetType(); }
        }

        /// <summary>
        /// Gets or sets the value of the option. The value is represented 
        /// as an object data type.
        /// </summary>
        public object BoxedValue
        {
            get
            {
                return _value;
            }
            set
            {
                ParameterCheck.NoValidation(value, "value");
                // A value that is not a T throws InvalidCastException, and the old value is kept.
                _value = (T)value;
            }
        }

        /// <summary>
        /// Gets the PropertyDescriptor that may be used to interact as a property.
        /// </summary>
        public virtual PropertyDescriptor PropertyDescriptor
        {
            get { return _propretyDescriptor ; }
        }
        #endregion
    }
}
