namespace NationalInstruments.Core.Platform.Restricted
{
    /// <summary>
        /// Compatible with SL3/4 DataTransfer mechanisms, but WPF starts to get chunky with Type object adn DataFormat/ClipboardListenFormat efforts
        /// http://msdn.microsoft.com/en-us/library/ms742413.aspx
        /// </summary>
        public interface IDataObject
        {
            /// <summary>
            /// Get a data object in the given format. 
            /// </summary>
            object GetData(string dataType);

            /// <summary>
            /// Get a data object in the given format. 
            /// WPF wants Type objects. Any other interfaces specify that the object is requested in a given data format. 
            /// </summary>
            object GetData(System.Type dataType);

            /// <summary>
            /// Get a data object in the given format. 
            /// </summary>
            object GetData(string dataType, bool convert);

            /// <summary>
            /// Determine whether contains a data fragment in the requested format
            /// </summary>
            bool GetDataPresent(string dataType);

            /// <summary>
            /// Determine whether contains a data fragment in the requested format
            /// WPF wants Type objects. Any other interfaces specify that the object is requested in a given data format. 
            /// </summary>
            bool GetDataPresent(System.Type dataType);

            /// <summary>
            /// Determine whether contains a data fragment in the requested format
            /// </summary>
            bool GetDataPresent(string dataType, bool convert);

            /// <summary>
            /// Get a list of the data formats currently loaded into the data object
            /// </summary>
            string[] GetFormats();

            /// <summary>
            /// Get a list of the data formats currently loaded into the data object
            /// </summary>
            string[] GetFormats(bool autoConvert);

            /// <summary>
            /// Load this data object with a new set of data in the given format. 
            /// This does not really mean "data object" as defined by this interface. So instead of IDataObject, I'll say object. Always default Format.
            /// </summary>
            void SetData(object data);

            /// <summary>
            /// Load this data object with a new set of data in the given format. 
            /// </summary>
            void SetData(string dataType, object data);

            /// <summary>
            /// Load this data object with a new set of data in the given format. 
            /// </summary>
            void SetData(System.Type dataType, object data);

            /// <summary>
            /// Load this data object with a new set of data in the given format. 
            /// </summary>
            void SetData(string dataType, object data, bool convert);
        }   
}
