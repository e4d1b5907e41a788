using System;
using System.ComponentModel;

namespace NationalInstruments.MeasurementStudio.ParameterAssistant
{
    /// <summary>
    /// A parameter-assistant provider: one named entry that the assistant shows through its <see cref="Descriptor"/>.
    /// </summary>
    public abstract class Provider
    {
        private string _name;
        private string _description;
        private PropertyDescriptor _descriptor;

        /// <summary>
        /// Gets or sets the name the assistant shows; the provider's type name until one is set.
        /// </summary>
        public virtual string Name
        {
            get { return _name ?? GetType().Name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the description the assistant shows for the entry.
        /// </summary>
        public virtual string Description
        {
            get { return _description ?? string.Empty; }
            set { _description = value; }
        }

        /// <summary>
        /// Gets the help keyword of the entry; none by default.
        /// </summary>
        public virtual string HelpKeyword
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets the category the assistant files the entry under; none by default.
        /// </summary>
        public virtual string Category
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets the assemblies a project must reference for the expressions the provider inserts; none by default.
        /// </summary>
        public virtual System.Reflection.AssemblyName[] GetSupportedAssemblies()
        {
            return new System.Reflection.AssemblyName[0];
        }

        /// <summary>
        /// Gets the editor the assistant opens for the entry's value; none by default.
        /// </summary>
        public virtual System.Drawing.Design.UITypeEditor Editor
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the descriptor through which the assistant shows this provider, made by <see cref="Init"/>
        /// or on first use.
        /// </summary>
        public PropertyDescriptor Descriptor
        {
            get
            {
                if (_descriptor == null)
                    Init();
                return _descriptor;
            }
        }

        /// <summary>
        /// Makes the descriptor from the provider's name, description and help keyword as they stand now.
        /// </summary>
        protected void Init()
        {
            _descriptor = new ProviderDescriptor(this);
        }

        // The value the descriptor shows for this provider.
        internal abstract object DescriptorValue { get; set; }

        internal abstract bool DescriptorReadOnly { get; }

        internal abstract TypeConverter DescriptorConverter { get; }
    }
}
