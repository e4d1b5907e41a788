using System;
using System.Collections.Generic;
using NationalInstruments.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using System.Windows.Media;

namespace NationalInstruments.TestPanel.Design
{
    /// <summary>
    /// Defines a terminal for the TestPanel DataPort.
    /// </summary>
    public class DataTerminalInfo : IDataTerminalInfo
    {
        /// <summary>
        /// Creates a new DataTerminalInfo
        /// </summary>
        /// <param name="terminalName">The terminal name. </param>
        /// <param name="supportedTypes">Supported data types.</param>
        /// <param name="setData">The setter for <see cref="IDataElement"/>.</param>
        /// <param name="getData">The getter for <see cref="IDataElement"/>.</param>
        public DataTerminalInfo(string terminalName, IEnumerable<ValriTor> supportedTypes,
            Action<IDataElement> setData, Func<IDataElement> getData)
        {
            // The list is created before anything else so that SampleDataSets is never null, even
            // when no sample data set is ever added.
            _sampleDataSets = new List<IDataElement>();
            // The arguments are stored as given, without copying or null checks; callers own the
            // supported types sequence and the delegates.
            TerminalName = terminalName;
            SupportedDataTypes = supportedTypes;
            SetData = setData;
            GetData = getData;
        }

        #region IDataTerminalInfo Members
        
        /// <summary>
        /// Gets the sample data sets.
        /// </summary>
        public IEnumerable<IDataElement> SampleDataSets
        {
            // Returns the live list typed as IEnumerable, so sets added later through
            // AddSampleDataSet are visible to anyone who already holds this sequence.
            get { return _sampleDataSets; }
        }

        /// <summary>
        /// Gets the Terminal name.
        /// </summary>
        public string TerminalName { get; private set; }

        /// <summary>
        /// Gets the supported data types.
        /// </summary>
        public IEnumerable<ValriTor> SupportedDataTypes { get; private set; }

        #endregion

        /// <inheritdoc/>
        public Action<IDataElement> SetData { get; private set; }

        /// <inheritdoc/>
        public Func<IDataElement> GetData { get; private set; }

        /// <summary>
        /// Adds the sample data set.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="imageSource">The image source.</param>
        /// <param name="valueFunction">The function to call required to get to value.</param>
        public void AddSampleDataSet(string name,
            ValriTor dataType,
            ImageSource imageSource,
            Func<object> valueFunction)
        {
            // Adding is cheap: valueFunction is not called here but only when the element's Value
            // is first read. Duplicate names are kept as separate entries, in the order they were
            // added.
            _sampleDataSets.Add(new TestPanelDataElement(name,
                dataType,
                imageSource,
                valueFunction));
        }
        #region Data members
        /// <summary>
        /// Only AddSampleDataSet appends to this list; nothing in this class removes entries.
        /// </summary>
        private readonly List<IDataElement> _sampleDataSets;
        #endregion
    }
}
