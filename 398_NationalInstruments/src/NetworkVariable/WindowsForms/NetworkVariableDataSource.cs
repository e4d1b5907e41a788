using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

using NationalInstruments.NetworkVariable.Internal;
using NationalInstruments.NetworkVariable.Internal.Design.WindowsForms;
using NationalInstruments.NetworkVariable.Internal.WindowsForms;

namespace NationalInstruments.NetworkVariable.WindowsForms
{
    /// <summary>
    /// Exposes the values of network variables to Windows Forms data binding: each binding is a property of the
    /// source's single row, named after the binding, which controls bind to and which follows the variable.
    /// </summary>
    [LicenseProvider(typeof(NetworkVariableLicenseProvider))]
    [Designer(typeof(NetworkVariableDataSourceDesigner))]
    public class NetworkVariableDataSource : ComponentBase, IListSource, INetworkVariableBindingBaseContext
    {
        private const string DefaultTimeoutText = "00:00:10";
        private static readonly TimeSpan DefaultTimeout = TimeSpan.Parse(DefaultTimeoutText);

        private readonly NetworkVariableBindingCollection bindings;
        private readonly BindingValueList valueList;
        private TimeSpan connectionTimeout = DefaultTimeout;
        private TimeSpan writeTimeout = DefaultTimeout;

        /// <summary>
        /// Initializes a new instance of the NetworkVariableDataSource class.
        /// </summary>
        public NetworkVariableDataSource()
        {
            LicenseManager.Validate(typeof(NetworkVariableDataSource), this).Dispose();
            bindings = new NetworkVariableBindingCollection(this);
            valueList = new BindingValueList(this);
        }

        /// <summary>
        /// Initializes a new instance of the NetworkVariableDataSource class in a container.
        /// </summary>
        /// <param name="container">The container of the component.</param>
        public NetworkVariableDataSource(IContainer container)
            : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        /// <summary>
        /// Gets the bindings of the data source.
        /// </summary>
        [Category("Data")]
        [Description("The network variables that the data source binds.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor(typeof(NetworkVariableBindingCollectionEditor), typeof(UITypeEditor))]
        public NetworkVariableBindingCollection Bindings
        {
            get { return bindings; }
        }

        /// <summary>
        /// Gets or sets the time that each binding is allowed to connect.
        /// </summary>
        [Category("Behavior")]
        [Description("The time that each binding is allowed to connect.")]
        [DefaultValue(typeof(TimeSpan), DefaultTimeoutText)]
        public TimeSpan ConnectionTimeout
        {
            get { return connectionTimeout; }
            set { connectionTimeout = value; }
        }

        /// <summary>
        /// Gets or sets the time that each write is allowed.
        /// </summary>
        [Category("Behavior")]
        [Description("The time that each write is allowed.")]
        [DefaultValue(typeof(TimeSpan), DefaultTimeoutText)]
        public TimeSpan WriteTimeout
        {
            get { return writeTimeout; }
            set { writeTimeout = value; }
        }

        /// <summary>
        /// Connects every binding, in order.
        /// </summary>
        public void Connect()
        {
            ThrowExceptionIfDisposed();
            foreach (NetworkVariableBinding binding in bindings)
            {
                binding.Connect(connectionTimeout);
            }
        }

        /// <summary>
        /// Disconnects every binding.
        /// </summary>
        public void Disconnect()
        {
            foreach (NetworkVariableBinding binding in bindings)
            {
                binding.Disconnect();
            }
        }

        TimeSpan INetworkVariableBindingBaseContext.AmbientConnectionTimeout
        {
            get { return connectionTimeout; }
        }

        TimeSpan INetworkVariableBindingBaseContext.AmbientWriteTimeout
        {
            get { return writeTimeout; }
        }

        bool IListSource.ContainsListCollection
        {
            get { return false; }
        }

        IList IListSource.GetList()
        {
            return valueList;
        }

        /// <summary>
        /// Refreshes the controls bound to the binding that received a value.
        /// </summary>
        internal void OnBindingDataUpdated(object sender, DataUpdatedEventArgs<object> e)
        {
            BindingDataUpdatedEventArgs<object> args = e as BindingDataUpdatedEventArgs<object>;
            if (args != null && bindings.Contains(args.Binding))
            {
                valueList.ResetItem(0);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disconnect();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The one-row list that Windows Forms data binding reads: its row is the data source and its properties are
        /// the bindings.
        /// </summary>
        private sealed class BindingValueList : BindingList<NetworkVariableDataSource>, ITypedList
        {
            public BindingValueList(NetworkVariableDataSource source)
            {
                Add(source);
                AllowNew = false;
                AllowRemove = false;
            }

            public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
            {
                List<PropertyDescriptor> properties = new List<PropertyDescriptor>();
                foreach (NetworkVariableBinding binding in this[0].Bindings)
                {
                    properties.Add(new BindingValueDescriptor(binding));
                }
                return new PropertyDescriptorCollection(properties.ToArray());
            }

            public string GetListName(PropertyDescriptor[] listAccessors)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// A binding's value as a property of the row: reading gives the value last received (null before the first),
        /// writing writes the network variable.
        /// </summary>
        private sealed class BindingValueDescriptor : PropertyDescriptor
        {
            private readonly NetworkVariableBinding binding;

            public BindingValueDescriptor(NetworkVariableBinding binding)
                : base(binding.Name, null)
            {
                this.binding = binding;
            }

            public override Type ComponentType
            {
                get { return typeof(NetworkVariableDataSource); }
            }

            public override bool IsReadOnly
            {
                get { return binding.BindingMode == NetworkVariableBindingMode.Read; }
            }

            public override Type PropertyType
            {
                get { return typeof(object); }
            }

            public override object GetValue(object component)
            {
                NetworkVariableData<object> data = binding.GetData();
                return data.HasValue ? data.GetValue() : null;
            }

            public override void SetValue(object component, object value)
            {
                binding.SetValue(value);
                OnValueChanged(component, EventArgs.Empty);
            }

            public override bool CanResetValue(object component)
            {
                return false;
            }

            public override void ResetValue(object component)
            {
            }

            public override bool ShouldSerializeValue(object component)
            {
                return false;
            }
        }
    }
}
