using System.Collections;
using System.ComponentModel;
using NationalInstruments.MeasurementStudio.ParameterAssistant;
using NationalInstruments.DAQmxUtil;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.MeasurementStudio.Tools.DAQmx
{
    /// <summary>
    /// Provides a set of <see cref="PhysicalChannelProvider"/> objects that parameter
    /// assistant uses to determine HelpProviders available when using a channel name.
    /// </summary>
    public class DAQmxPhysicalChannelProvider : ExpandableProvider
    {
        #region Local Members

        private PhysicalChannelProvider _aiProvider;

        private PhysicalChannelProvider _aoProvider;

        private PhysicalChannelProvider _ciProvider;

        private PhysicalChannelProvider _coProvider;

        private PhysicalChannelProvider _diLineProvider;

        private PhysicalChannelProvider _diPortProvider;

        private PhysicalChannelProvider _doLineProvider;

        private PhysicalChannelProvider _doPortProvider;

        private PhysicalChannelProvider _externalProvider;

        private PhysicalChannelProvider _internalProvider;

        private PhysicalChannelProvider _switchProvider;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DAQmxPhysicalChannelProvider"/> 
        /// class.
        /// </summary>
        public DAQmxPhysicalChannelProvider()
        {
            // Each physical channel category gets its own child provider, and the label and phrase
            // describe it in the assistant.
            _aiProvider = new PhysicalChannelProvider("AI Channels", "an analog input", PhysicalChannelFilters.AI);
            _aoProvider = new PhysicalChannelProvider("AO Channels", "an analog output", PhysicalChannelFilters.AO);
            _ciProvider = new PhysicalChannelProvider("CI Channels", "a counter input", PhysicalChannelFilters.CI);
            _coProvider = new PhysicalChannelProvider("CO Channels", "a counter output", PhysicalChannelFilters.CO);
            // Lines and ports are listed separately. Line entries use the DILine and DOLine filters, while
            // ports use their own port filters.
            _diLineProvider = new PhysicalChannelProvider("DILine Channels", "a digital input line", PhysicalChannelFilters.DILine);
            _diPortProvider = new PhysicalChannelProvider("DIPort Channels", "a digital input port", PhysicalChannelFilters.DIPort);
            _doLineProvider = new PhysicalChannelProvider("DOLine Channels", "a digital output line", PhysicalChannelFilters.DOLine);
            _doPortProvider = new PhysicalChannelProvider("DOPort Channels", "a digital output port", PhysicalChannelFilters.DOPort);
            _externalProvider = new PhysicalChannelProvider("External Channels", "an external", PhysicalChannelFilters.ExtCommon);
            _internalProvider = new PhysicalChannelProvider("Internal Channels", "an internal", PhysicalChannelFilters.IntCommon);
            _switchProvider = new PhysicalChannelProvider("Switch Channels", "a switch", PhysicalChannelFilters.Switch);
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
            // The order of the Add calls fixes the order of the entries: AI, AO, CI, CO, DI line,
            // DI port, DO line, DO port, external, internal, switch. A null child is left out.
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

            if (_diLineProvider != null)
            {
                list.Add(_diLineProvider.Descriptor);
            }

            if (_diPortProvider != null)
            {
                list.Add(_diPortProvider.Descriptor);
            }

            if (_doLineProvider != null)
            {
                list.Add(_doLineProvider.Descriptor);
            }

            if (_doPortProvider != null)
            {
                list.Add(_doPortProvider.Descriptor);
            }

            if (_externalProvider != null)
            {
                list.Add(_externalProvider.Descriptor);
            }

            if (_internalProvider != null)
            {
                list.Add(_internalProvider.Descriptor);
            }

            if (_switchProvider != null)
            {
                list.Add(_switchProvider.Descriptor);
            }

            return list;
        }

        #endregion

        // Provides an list of parameter assistant providers, generated from the
        // list of physical channels.
        class PhysicalChannelProvider : ItemListProvider
        {
            #region Local Members

			private string _channel = string.Empty;

            private PhysicalChannelFilters _filter;

            #endregion

            #region Constructor
            
            public PhysicalChannelProvider(string name, string description, PhysicalChannelFilters filter)
			{
				Name = name;
				// Fills the single placeholder of the resource format with a phrase such as "a
				// digital input port".
				Description = string.Format(Resources.PhysicalChannelProvider_IndividualDescription, description);

                // This must come before Values is read, since Values queries with _filter.
                _filter = filter;

				// Each Values read is a separate driver query. When the filter matches nothing,
				// the selection stays an empty string.
				if (Values.Count > 0)
				{
					// The cast assumes GetNames returns a string array.
					_channel = ((string[])Values)[0];
				}

                // Init is called only after Name, Description and the first selection are in
                // place.
                Init();
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Gets the C++ representation of the selected Physical Channel 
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
	        /// Gets the C# representation of the selected Physical Channel 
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
	        /// Gets and sets the current selected channel.
	        /// </summary>
	        public override object Value
	        {
		        get
		        {
			        return _channel;
		        }
		        set
		        {
			        // Null is ignored, so the previous channel stays selected. Any other object is
			        // stored through ToString.
			        if (value != null)
			        {
				        _channel = value.ToString();
			        }
		        }
	        }

			/// <summary>
			/// Gets the list of channels for the specified type of physical channel.
			/// </summary>
			public override ICollection Values
			{
				get
				{
                    // Queried afresh on every access, so channels that appear or disappear show up
                    // without rebuilding the provider.
                    return QueryList.GetPhysicalChannelQuery(_filter).GetNames();
				}
			}

			/// <summary>
			/// Gets the Visual Basic representation of the selected Physical Channel 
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
