using System.Collections.Generic;

namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a request to deliver X3 Menu, which contains the initial window size, maximized or not, on startup, Silverlight Visual Tree Property,
    /// and Window title text, and the Editor About dialog date string to the QtLauncherApp.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class DeliverInitialSilverlightSuppliedInfoRequest : LauncherRequest
    {
        /// <summary>
        /// Gets or sets the X3MenuType that contains the fully supplied Menu Items from Silverlight
        /// </summary>
        /// <value>
        /// The X3 Menu.
        /// </value>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<X3MenuItem> Menus { get; set; }

        /// <summary>
        /// Gets or sets a writable collection containing the Mac Application Menu Tags and their corresponding untranslated titles.
        /// </summary>
        /// <value>
        /// A writable collection containing the Mac Application Menu Tags3.
        /// </value>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "NO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "NO")]
        public List<XmlSerializableKeyValuePair> MacApplicationMenuTagsToTitles { get; set; }

        /// <summary>
        /// Gets or sets the Window title String
        /// </summary>
        /// <value>
        /// The Title of the window, derived from the project.
        /// </value>
        public string WindowTitle { get; set; }

        /// <summary>
        /// Gets or sets the localized editor crashed string.
        /// </summary>
        /// <value>
        /// The localized editor crashed string.
        /// </value>
        public string LocalizedEditorHasCrashedString { get; set; }
        
        /// <summary>
        /// Gets or sets the initial language from querystring (if supplied)
        /// </summary>
        /// <value>
        /// The application language string.
        /// </value>
        public string ApplicationLanguageString { get; set; }
    }
}
