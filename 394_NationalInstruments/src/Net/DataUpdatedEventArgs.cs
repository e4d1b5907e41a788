using System;
using System.Globalization;

namespace NationalInstruments.Net
{
    /// <summary>
    /// Provides data and constructors for the <see cref="DataSocket.DataUpdated"/> event.
    /// </summary>
    public class DataUpdatedEventArgs : EventArgs
    {
        private DataSocketData _data;

        #region Constructors

        /// <summary>
        /// Instantiates a <see cref="DataUpdatedEventArgs"/> object.
        /// </summary>
        public DataUpdatedEventArgs(DataSocketData data)
        {
            // A null data argument is accepted; ToString handles it, but readers of Data must
            // check for null themselves.
            _data = data;
        }

        #endregion

        /// <include file='NationalInstruments.Net.Doc/ObjectOverrides.xml' path='/Overrides/ToString/*'/>
        public override string ToString()
        {
            // A null Data prints as an empty value instead of throwing.
            return String.Format(
               CultureInfo.CurrentCulture,
               "{0}: Data={1}",
               this.GetType().Name, _data == null ? 
               String.Empty :  _data.ToString());
        }

        #region Public Properties

        /// <summary>
        /// Gets the <see cref="DataSocketData"/> associated with the object that raised the event.
        /// </summary>
        public DataSocketData Data
        {
            get { return _data; }
        }

        #endregion
    }
}
