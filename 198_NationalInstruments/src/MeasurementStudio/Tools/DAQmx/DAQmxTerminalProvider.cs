using System.Collections;
using System.ComponentModel;
using NationalInstruments.MeasurementStudio.ParameterAssistant;
using NationalInstruments.DAQmxUtil;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.MeasurementStudio.Tools.DAQmx
{
    /// <summary>
    /// Provides a set of <see cref="TerminalProvider"/> objects that parameter
    /// assistant uses to determine HelpProviders available when using a terminal name.
    /// </summary>
    public class DAQmxTerminalProvider : ExpandableProvider
    {
        #region Local Members

        private TerminalProvider _advancedProvider;

        private TerminalProvider _basicProvider;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DAQmxTerminalProvider"/> class.
        /// </summary>
        public DAQmxTerminalProvider()
        {
            // There are two child providers, one for each terminal filter. Each lists only the
            // terminals its filter matches.
            _advancedProvider = new TerminalProvider("Advanced", "an advanced", TerminalFilters.Advanced);
            _basicProvider = new TerminalProvider("Basic", "a basic", TerminalFilters.Basic);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Retrieves a collection of PropertyDescriptors that describe 
        /// the properties for this class.
        /// </summary>
        /// <returns>
        /// A collection of PropertyDescriptors that describe this class.
        /// </returns>
        /// <remarks>
        /// <note type="implementnotes">
        /// Users of the provider should call 
        /// <see cref="Provider.Descriptor"/> instead of 
        /// <see cref="GetProperties()"/> directly.
        /// </note>
        /// </remarks>
        public override PropertyDescriptorCollection GetProperties()
        {
            // Advanced is added before Basic, and that sets the order shown. A null child is
            // skipped.
            PropertyDescriptorCollection list = new PropertyDescriptorCollection(null);

            if (_advancedProvider != null)
            {
                list.Add(_advancedProvider.Descriptor);
            }

            if (_basicProvider != null)
            {
                list.Add(_basicProvider.Descriptor);
            }

            return list;
        }

        #endregion

        // Provides an list of parameter assistant providers, generated from the
        // list of terminals.
        class TerminalProvider : ItemListProvider
        {
            #region Local Members

		    private string _channel = string.Empty;

            private TerminalFilters _filter;

            #endregion

            #region Constructor
            
            public TerminalProvider(string name, string description, TerminalFilters filter)
		    {
			    Name = name;
			    // The resource format takes one placeholder, filled with "an advanced" or "a
			    // basic".
			    Description = string.Format(Resources.TerminalProvider_IndividualDescription, description);

                // This must be set before Values is read, because the terminal query depends on
                // _filter.
                _filter = filter;

			    // Values queries the driver on every read, so it runs twice here. When no
			    // terminals match, _channel stays empty.
			    if (Values.Count > 0)
			    {
				    // The cast relies on GetNames returning a string array.
				    _channel = ((string[])Values)[0];
			    }

                // Init runs only after Name, Description and the initial selection are set.
                Init();
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Gets the C++ representation of the selected Terminal type and selected
            /// channel.
            /// </summary>
            public override string CppExpression
	        {
		        get
		        {
			        return CreateExpression();
		        }
	        }
    
	        /// <summary>
	        /// Gets the C# representation of the selected Terminal type
	        /// and selected channel.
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
			        // Null is ignored and keeps the previous terminal. Other values are stored
			        // through ToString.
			        if (value != null)
			        {
				        _channel = value.ToString();
			        }
		        }
	        }

			/// <summary>
			/// Gets the list of channels for the specified type of terminal.
			/// </summary>
			public override ICollection Values
			{
				get
				{
                    // Re-queried on every access, so the list always reflects the current
                    // terminals for this filter.
                    return QueryList.GetTerminalQuery(_filter).GetNames();
				}
			}

			/// <summary>
			/// Gets the Visual Basic representation of the selected Terminal 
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
