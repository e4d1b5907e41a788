namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Data element property names. This data is in data logging TDMS files, or in data logging projects.
    /// </summary>     
    public static class DataElementStandardPropertyNames
    {        
        /// <summary>
        /// String indicating the timestamp of the data element. The format must according to the XML Time property.
        /// </summary>
        public static readonly string Timestamp = "NI_LV_DataItem_Group_Timestamp";

        /// <summary>
        /// String indicating the source of the data element
        /// </summary>
        public static readonly string GroupSource = "NI_DataItem_Group_Source";

        /// <summary>
        /// String indicating the GroupSource type
        /// </summary>
        public static readonly string GroupSourceType = "NI_DataItem_Group_SourceType";

        /// <summary>
        /// String indicating the name of the data element
        /// </summary>
        public static readonly string Name = "NI_DataItem_Name";

        /// <summary>
        /// String good for storing control specific settings, for instance the control's index 
        /// in the Variable Settings array in the Express VI, if appropriate
        /// </summary>
        public static readonly string ControlSettings = "NI_LV_DataItem_ControlSettings";

        /// <summary>
        /// String of control's name, used as the default export display name
        /// </summary>
        public static readonly string ControlName = "NI_LV_DataItem_ControlName";
        
        /// <summary>
        /// ValriTorXml String of control's type, if appropriate
        /// </summary>
        public static readonly string ControlType = "NI_LV_DataItem_ControlType";

        /// <summary>
        /// String representing the kind of control, if it exists, if appropriate
        /// </summary>
        public static readonly string ControlKind = "NI_LV_DataItem_ControlKind";
        
        /// <summary>
        /// Boolean for wether or not the control is streaming or not.
        /// </summary>
        public static readonly string ControlIsBuffered = "NI_LV_DataItem_ControlIsBuffered";

        /// <summary>
        /// ValriTorXml String of data element's type. Used for Big Data
        /// </summary>
        public static readonly string PersistedValriTor = "NI_DataItem_ValriTor";
    }
}
