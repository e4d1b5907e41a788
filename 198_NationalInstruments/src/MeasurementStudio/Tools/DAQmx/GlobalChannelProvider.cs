using System.Collections;
using System.ComponentModel;
using NationalInstruments.MeasurementStudio.ParameterAssistant;
using NationalInstruments.DAQmxUtil;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.MeasurementStudio.Tools.DAQmx
{
    /// <summary>
    /// Provides a set of <see cref="GlobalChannelProvider"/> objects that parameter
    /// assistant uses to determine HelpProviders available when using a channel name.
    /// </summary>
    public class DAQmxGlobalChannelProvider : ExpandableProvider
    {
        #region Local Members

        private GlobalChannelProvider _aiProvider;

        private GlobalChannelProvider _aoProvider;

        private GlobalChannelProvider _ciProvider;

        private GlobalChannelProvider _coProvider;

        private GlobalChannelProvider _diProvider;

        private GlobalChannelProvider _doProvider;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DAQmxGlobalChannelProvider"/> class.
        /// </summary>
        public DAQmxGlobalChannelProvider()
        {
            // There is one child provider per channel category. The filter passed in decides which
            // virtual channels each child lists.
            _aiProvider = new GlobalChannelProvider("AI Channels", "an analog input", VirtualChannelFilters.AI);
            _aoProvider = new GlobalChannelProvider("AO Channels", "an analog output", VirtualChannelFilters.AO);
            _ciProvider = new GlobalChannelProvider("CI Channels", "a counter input", VirtualChannelFilters.CI);
            _coProvider = new GlobalChannelProvider("CO Channels", "a counter output", VirtualChannelFilters.CO);
            _diProvider = new GlobalChannelProvider("DI Channels", "a digital input", VirtualChannelFilters.DI);
            _doProvider = new GlobalChannelProvider("DO Channels", "a digital output", VirtualChannelFilters.DO);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Retrieves a collection of PropertyDescriptors that describe the properties for this class.
        /// </summary>
        /// <returns>A collection of PropertyDescriptors that describe this class.</returns>
        /// <remarks>
        /// <note type="implementnotes">
        /// Users of the provider should call <see cref="Provider.Descriptor"/> 
        /// instead of <see cref="GetProperties()"/> directly.
        /// </note>
        /// </remarks>
        public override PropertyDescriptorCollection GetProperties()
        {
            // Descriptors are added in the fixed order AI, AO, CI, CO, DI, DO, and that order is
            // what the assistant shows. A child left null is skipped instead of added.
            PropertyDescriptorCollection list = new PropertyDescriptorCollection(null);

            if (_aiProvider != null)
            {
                list.Add(_aiProvider.Descriptor);
            }

            if (_aoProvider != null)
            {
                list.Add(_aoProvider.Descriptor);
            }

            if (_ciProvider != null)
            {
                list.Add(_ciProvider.Descriptor);
            }

            if (_coProvider != null)
            {
                list.Add(_coProvider.Descriptor);
            }

            if (_diProvider != null)
            {
                list.Add(_diProvider.Descriptor);
            }

            if (_doProvider != null)
            {
                list.Add(_doProvider.Descriptor);
            }

            return list;
        }

        #endregion

        // Provides an list of parameter assistant providers, generated from a global
        // list of virtual channels.
        class GlobalChannelProvider : ItemListProvider
        {
            #region Local Members

			private string _channel = string.Empty;

            private VirtualChannelFilters _filter;

            #endregion

            #region Constructor

			public GlobalChannelProvider(string name, string description, VirtualChannelFilters filter)
			{
				Name = name;
				// The resource string is a format with one placeholder, which takes the phrase
				// passed in, such as "an analog input".
				Description = string.Format(Resources.GlobalChannelProvider_IndividualDescription, description);

                // The filter must be stored before Values is read below, because Values queries by
                // _filter. Reading it earlier would query with the default filter value.
                _filter = filter;

				// Values runs a fresh query on each read, so this check and the next line query
				// twice. With no channels, the selection stays empty.
				if (Values.Count > 0)
				{
					// The cast relies on GetNames returning a string array.
					_channel = ((string[])Values)[0];
				}

                // Init runs last, after Name, Description and the initial selection are all set.
                Init();
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Gets the C++ representation of the selected Global Channel 
            /// type and selected channel.
            /// </summary>
            public override string CppExpression
	        {
		        get
		        {
			        return CreateExpression();
		        }
	        }
    
	        /// <summary>
	        /// Gets the C# representation of the selected Global Channel 
	        /// type and selected channel.
	        /// </summary>
	        public override string CSharpExpression
	        {
		        get
		        {
			        return CreateExpression();
		        }
	        }
    
	        /// <summary>
	        /// Gets and sets thecurrent selected channel.
	        /// </summary>
	        public override object Value
	        {
		        get
		        {
			        return _channel;
		        }
		        set
		        {
			        // A null assignment keeps the current channel. Other values are stored as text
			        // without checking them against Values.
			        if (value != null)
			        {
				        _channel = value.ToString();
			        }
		        }
	        }

			/// <summary>
			/// Gets the list of channels for the specified type of virtual channel.
			/// </summary>
			public override ICollection Values
			{
				get
				{
					// This is re-queried on every access, so the list follows the current global
					// channels without any caching.
					return QueryList.GetVirtualChannelQuery(_filter).GetNames();
				}
			}

			/// <summary>
			/// Gets the Visual Basic representation of the selected Global Channel 
			/// type and selected channel.
			/// </summary>
			public override string VisualBasicExpression
			{
				get
				{
					return CreateExpression();
				}
			}

	        /// <summary>
	        /// Gets a value indicating if the list of values is considered exclusive - that is only
	        /// the values supplied in the <see cref="Values"/> collection can be used.
	        /// </summary>
	        public override bool ValuesExclusive
	        {
		        get
		        {
			        return true;
		        }
	        }

	        #endregion

            #region Local Methods

            // Creates the expression based off the current selection
		    private string CreateExpression()
		    {
			    return string.Format(Config.ExpFormat, _channel);
		    }

            #endregion
        }
    }
}
