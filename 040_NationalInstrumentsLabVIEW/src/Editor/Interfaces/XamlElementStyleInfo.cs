using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.Editor.Interfaces
{
    /// <summary>
    /// Use this class to store style info that will be displayed in the ribbon
    /// </summary>
    public class XamlElementStyleInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XamlElementStyleInfo"/> class.
        /// </summary>
        /// <param name="brushProperties">A variable containing info on brush xamlelement properties</param>
        /// <param name="showFontInfo">Whether or not to display the Make identical font markup button</param>
        /// <param name="valueProperties">A variable containing info on miscellaneous xamlelement properties</param>
        public XamlElementStyleInfo(IList<StyleInfoBrushEntry> brushProperties, bool showFontInfo, IList<StyleInfoValueEntry> valueProperties)
        {
            // Both lists are kept by reference. IsEmpty is true only when both lists have no
            // entries and ShowFontInfo is false. A null list makes IsEmpty throw.
            BrushProperties = brushProperties;
            ValueProperties = valueProperties;
            // ShowFontInfo alone keeps the info non-empty even when both property lists are empty.
            ShowFontInfo = showFontInfo;
        }

        /// <summary>
        /// Gets a list of StyleInfoStyleBrushEntries that this info contains
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public IList<StyleInfoBrushEntry> BrushProperties { get; set; }

        /// <summary>
        /// Gets a list of StyleInfoValueEntries that this info contains
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public IList<StyleInfoValueEntry> ValueProperties { get; set; }

        /// <summary>
        /// Gets or sets whether or not to display the Make identical font markup button
        /// </summary>
        public bool ShowFontInfo { get; set; }

        /// <summary>
        /// Gets a value indicating whether or not this info contains any groups of information
        /// </summary>
        public bool IsEmpty { get { return (BrushProperties.Count == 0 && ValueProperties.Count == 0 && ShowFontInfo == false); } }
    }
}
