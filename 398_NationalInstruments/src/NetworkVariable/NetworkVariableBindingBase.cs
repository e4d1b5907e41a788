using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;

using NationalInstruments.NetworkVariable.Internal;
using NationalInstruments.NetworkVariable.Internal.Design;

namespace NationalInstruments.NetworkVariable
{
    /// <summary>
    /// Base class of the bindings of a network variable data source: the name under which the data source exposes
    /// the variable, the variable's location and whether the binding only reads or also writes.
    /// </summary>
    public abstract class NetworkVariableBindingBase
    {
        private const string NameKey = "Name";
        private const string LocationKey = "Location";
        private const string BindingModeKey = "BindingMode";
        private const NetworkVariableBindingMode DefaultBindingMode = NetworkVariableBindingMode.Read;

        private IDictionary viewState;
        private INetworkVariableBindingBaseContext context;

        internal NetworkVariableBindingBase()
        {
        }

        /// <summary>
        /// Gets or sets the name that identifies the binding in its data source.
        /// </summary>
        [Category("Behavior")]
        [Description("The name that identifies the binding in its data source.")]
        [DefaultValue("")]
        public string Name
        {
            get { return ControlUtility.GetProperty(ViewState, NameKey, string.Empty); }
            set { ControlUtility.SetProperty(ViewState, NameKey, value ?? string.Empty, string.Empty); }
        }

        /// <summary>
        /// Gets or sets the location of the network variable, for example "\\machine\process\variable".
        /// </summary>
        [Category("Behavior")]
        [Description("The location of the network variable.")]
        [DefaultValue("")]
        [Editor(typeof(NetworkVariableLocationEditor), typeof(UITypeEditor))]
        public string Location
        {
            get { return ControlUtility.GetProperty(ViewState, LocationKey, string.Empty); }
            set { ControlUtility.SetProperty(ViewState, LocationKey, value ?? string.Empty, string.Empty); }
        }

        /// <summary>
        /// Gets or sets whether the binding only reads the network variable or also writes it.
        /// </summary>
        [Category("Behavior")]
        [Description("Whether the binding only reads the network variable or also writes it.")]
        [DefaultValue(DefaultBindingMode)]
        public NetworkVariableBindingMode BindingMode
        {
            get { return ControlUtility.GetProperty(ViewState, BindingModeKey, DefaultBindingMode); }
            set { ControlUtility.SetProperty(ViewState, BindingModeKey, value, DefaultBindingMode); }
        }

        /// <summary>
        /// Gets the status of the binding's connection.
        /// </summary>
        /// <exception cref="InvalidOperationException">The binding is in no binding collection.</exception>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ConnectionStatus ConnectionStatus
        {
            get
            {
                if (context == null)
                {
                    throw ExceptionBuilder.NoBindingOwner("ConnectionStatus");
                }
                return GetConnectionStatus(context);
            }
        }

        /// <summary>
        /// Returns the name of the binding.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Gets or sets the data source whose binding collection holds the binding; null outside a collection.
        /// </summary>
        internal INetworkVariableBindingBaseContext Context
        {
            get { return context; }
            set { context = value; }
        }

        /// <summary>
        /// Gets the store of the binding's properties.
        /// </summary>
        internal IDictionary ViewState
        {
            get
            {
                if (viewState == null)
                {
                    viewState = CreateStateBag();
                }
                return viewState;
            }
        }

        internal virtual IDictionary CreateStateBag()
        {
            return new Hashtable();
        }

        internal abstract ConnectionStatus GetConnectionStatus(INetworkVariableBindingBaseContext context);
    }
}
