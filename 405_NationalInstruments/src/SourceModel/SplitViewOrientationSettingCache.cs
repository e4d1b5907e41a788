using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    ///  Store EditSplitView Orientation Settings /.
    /// </summary>
    public class SplitViewOrientationSettingCache : UserSetting
    {
        /// <summary>
        /// Created on first read of Components and reused afterwards, so every lookup walks the
        /// same per-editor settings collection.
        /// </summary>
        OwnerComponentCollection m_components;
        /// <summary>
        /// One persisted record per editor window, keyed by EditorName; the cache holds at most one
        /// record per name because AddSetting refuses duplicates.
        /// </summary>
        private class SplitViewOrientationEditorSetting : UserSetting
        {
            /// <summary>
            /// Contains information about the owning element.
            /// </summary>
            public const string ElementName = "SplitEditOrientationEditor";

            /// <summary>
            /// Initializes a new instance of the <see cref="SplitViewOrientationEditorSetting"/> class.
            /// </summary>
            public SplitViewOrientationEditorSetting()
            {
            }

            /// <summary>
            /// Used when a window is first registered; the orientation and sizes stay at their
            /// defaults (false and 0) until the matching setters are called.
            /// </summary>
            public SplitViewOrientationEditorSetting(string name)
            {
                EditorName = name;
            }

            /// <summary>
            /// Gets the local XML element name that parents this object during composition
            /// </summary>
            public override XName XmlElementName
            {
                // The element name and namespace must match the factory attribute below, or saved
                // records are not read back on load.
                get { return XName.Get(ElementName, Constants.Namespace); }
            }

            /// <summary>
            /// Method that supports the creation of an element from a serialized representation
            /// </summary>
            /// <param name="elementCreateInfo">Contains information about the element being created</param>
            /// <returns>The newly created element</returns>
            [Preserve]
            [XmlParserFactoryMethod(ElementName, Constants.Namespace)]
            static public SplitViewOrientationEditorSetting CreateSplitViewOrientationEditorSetting(IElementCreateInfo elementCreateInfo)
            {
                var instance = new SplitViewOrientationEditorSetting();
                // Init fills the properties from the serialized element through the exposed
                // property symbols declared below.
                instance.Init(elementCreateInfo);
                return instance;
            }

            /// <summary>
            /// The name of the VI editor, including file extension
            /// </summary>
            public string EditorName { get; set; }

            /// <summary>
            /// If true, orientation in Horizontal; else orientation is Vertical
            /// </summary>
            public bool HorizontalOrientation { get; set; }

            /// <summary>
            /// Column Width0 of split view in Horizontal orientation
            /// </summary>
            public double ColumnWidth0 { get; set; }

            /// <summary>
            /// Column Width2 of split view in Horizontal orientation
            /// </summary>
            public double ColumnWidth2 { get; set; }

            /// <summary>
            /// Row Height0 of split view in Vertical orientation
            /// </summary>
            public double RowHeight0 { get; set; }

            /// <summary>
            /// Row Height2 of split view in Vertical orientation
            /// </summary>
            public double RowHeight2 { get; set; }
            /// <summary>
            /// Symbol used to identify the EditorName property
            /// </summary>
            public static readonly PropertySymbol EditorNamePropertySymbol = ExposeStaticProperty<SplitViewOrientationEditorSetting>("EditorName",
                obj => obj.EditorName, (obj, value) => obj.EditorName = (string)value,
                PropertySerializers.StringSerializer, string.Empty);

            /// <summary>
            /// Symbol used to identify the Orientation property
            /// </summary>
            public static readonly PropertySymbol HorizontalOrientationPropertySymbol = ExposeStaticProperty<SplitViewOrientationEditorSetting>("HorizontalOrientation",
                obj => obj.HorizontalOrientation, (obj, value) => obj.HorizontalOrientation = (bool)value,
                PropertySerializers.BooleanSerializer, bool.FalseString);

            /// <summary>
            /// Symbol used to identify the split view column width0 in Horizontal orientation
            /// </summary>
            public static readonly PropertySymbol ColumnWidth0Symbol = ExposeStaticProperty<SplitViewOrientationEditorSetting>("ColumnWidth0",
                obj => obj.ColumnWidth0, (obj, value) => obj.ColumnWidth0 = (double)value,
                PropertySerializers.DoubleSerializer, 0f);

            /// <summary>
            /// Symbol used to identify the split view column width2 in Horizontal orientation
            /// </summary>
            public static readonly PropertySymbol ColumnWidth2Symbol = ExposeStaticProperty<SplitViewOrientationEditorSetting>("ColumnWidth2",
                obj => obj.ColumnWidth2, (obj, value) => obj.ColumnWidth2 = (double)value,
                PropertySerializers.DoubleSerializer, 0f);

            /// <summary>
            /// Symbol used to identify the split view row height0 in Vertical orientation
            /// </summary>
            public static readonly PropertySymbol RowHeight0Symbol = ExposeStaticProperty<SplitViewOrientationEditorSetting>("RowHeight0",
                obj => obj.RowHeight0, (obj, value) => obj.RowHeight0 = (double)value,
                PropertySerializers.DoubleSerializer, 0f);

            /// <summary>
            /// Symbol used to identify the split view row  height2 in Vertical orientation
            /// </summary>
            public static readonly PropertySymbol RowHeight2Symbol = ExposeStaticProperty<SplitViewOrientationEditorSetting>("RowHeight2",
                obj => obj.RowHeight2, (obj, value) => obj.RowHeight2 = (double)value,
                PropertySerializers.DoubleSerializer, 0f);
        }

        /// <summary>
        /// Contains information about the owning element.
        /// </summary>
        public const string ElementName = "SplitViewOrientationSettingCache";

        /// <summary>
        /// Initializes a new instance of the <see cref="SplitViewOrientationSettingCache"/> class.
        /// </summary>
        public SplitViewOrientationSettingCache()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SplitViewOrientationSettingCache"/> class from the given element.
        /// </summary>
        /// <param name="element">The element passed to the base class.</param>
        public SplitViewOrientationSettingCache(Element element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the local XML element name that parents this object during composition
        /// </summary>
        public override XName XmlElementName
        {
            // This name must match the factory attribute's element name so the cache is restored
            // from the saved settings.
            get { return XName.Get(ElementName, Constants.Namespace); }
        }

        /// <summary>
        /// Method that supports the creation of an element from a serialized representation
        /// </summary>
        /// <param name="elementCreateInfo">Contains information about the element being created</param>
        /// <returns>The newly created element</returns>
        [Preserve]
        [XmlParserFactoryMethod(ElementName, Constants.Namespace)]
        static public SplitViewOrientationSettingCache CreateSplitViewOrientationSettingCache(IElementCreateInfo elementCreateInfo)
        {
            var instance = new SplitViewOrientationSettingCache();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// Gets up to date component set.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            // Built lazily, so a cache that was never read never creates its component collection.
            get { return m_components ?? (m_components = new OwnerComponentCollection(this)); }
        }

        /// <summary>
        /// Gets the identifiers for UserSettings for the VI split window / diagram split window settings
        /// </summary>
        public IEnumerable<string> SettingIdentifiers { get { return Components.OfType<SplitViewOrientationEditorSetting>().Select(setting => setting.EditorName); } }

        /// <summary>
        /// Returns a value indicating if a setting exists with the specified settingIdentifier
        /// </summary>
        /// <param name="settingIdentifier"></param>
        /// <returns></returns>
        public bool HasSetting(string settingIdentifier)
        {
            // Callers should check this before any getter or setter, because those throw when the
            // name is unknown.
            return GetSetting(settingIdentifier) != null;
        }

        /// <summary>
        /// Adds new setting if setting does not exist
        /// </summary>
        /// <param name="settingIdentifier">Identifies the persisted setting</param>
        public void AddSetting(string settingIdentifier)
        {
            // Duplicate names are rejected, not merged, so a second window with the same name must
            // reuse the existing record.
            var setting = GetSetting(settingIdentifier);
            if (setting != null)
            {
                throw new InvalidOperationException("Split View Orientation state setting already exists with the given name (" + settingIdentifier + ").");
            }
            setting = new SplitViewOrientationEditorSetting(settingIdentifier);
            // Adding the record as a component is what makes it appear in Components,
            // SettingIdentifiers and later lookups.
            AddComponent(setting);
        }

        /// <summary>
        /// Gets the column width0 of the splitview in Horizontal orientation with the specified name.
        /// </summary>
        /// <param name="settingIdentifier">The unique name of the setting.</param>
        /// <returns>The column width of the splitview in Horizontal orientation.</returns>
        public double GetColumnWidth0ForSetting(string settingIdentifier)
        {
            // An unknown identifier throws rather than returning 0, so a missing record is never
            // mistaken for a zero width.
            var setting = GetSetting(settingIdentifier);
            if (setting != null)
                return setting.ColumnWidth0;
            throw new InvalidOperationException("There is no persisted data with identifier " + settingIdentifier);
        }

        /// <summary>
        /// Sets the column width0 an existing setting with the specified name for the UI editor
        /// </summary>
        /// <param name="settingIdentifier">The unique name of the setting.</param>
        /// <param name="columnWidth0">The column width of the splitview in Horizontal orientation</param>
        public void SetColumnWidth0ForSetting(string settingIdentifier, double columnWidth0)
        {
            // Setters change only existing records; a new name must first go through AddSetting.
            var setting = GetSetting(settingIdentifier);
            if (setting != null)
                setting.ColumnWidth0 = columnWidth0;
            else
                throw new InvalidOperationException("There is no persisted data with identifier " + settingIdentifier);
        }

        /// <summary>
        /// Gets the column width2 of the splitview in Horizontal orientation with the specified name.
        /// </summary>
        /// <param name="settingIdentifier">The unique name of the setting.</param>
        /// <returns>The column width2 of the splitview in Horizontal orientation.</returns>
        public double GetColumnWidth2ForSetting(string settingIdentifier)
        {
            var setting = GetSetting(settingIdentifier);
            if (setting != null)
                return setting.ColumnWidth2;
            throw new InvalidOperationException("There is no persisted data with identifier " + settingIdentifier);
        }

        /// <summary>
        /// Sets the column width2 an existing setting with the specified name for the UI editor
        /// </summary>
        /// <param name="settingIdentifier">The unique name of the setting.</param>
        /// <param name="columnWidth2">The column width2 of the splitview in Horizontal orientation</param>
        public void SetColumnWidth2ForSetting(string settingIdentifier, double columnWidth2)
        {
            var setting = GetSetting(settingIdentifier);
            if (setting != null)
                setting.ColumnWidth2 = columnWidth2;
            else
                throw new InvalidOperationException("There is no persisted data with identifier " + settingIdentifier);
        }

        /// <summary>
        /// Gets the row height of the setting with the specified name.
        /// </summary>
        /// <param name="settingIdentifier">The unique name of the setting.</param>
        /// <returns>The row height of the splitview in Vertical orientation.</returns>
        public double GetRowHeight0ForSetting(string settingIdentifier)
        {
            var setting = GetSetting(settingIdentifier);
            if (setting != null)
                return setting.RowHeight0;
            throw new InvalidOperationException("There is no persisted data with identifier " + settingIdentifier);
        }

        /// <summary>
        /// Sets the row height0 an existing setting with the specified name for the UI editor
        /// </summary>
        /// <param name="settingIdentifier">The unique name of the setting.</param>
        /// <param name="rowHeight0">The row height0 of the splitview in Vertical orientation.</param>
        public void SetRowHeight0ForSetting(string settingIdentifier, double rowHeight0)
        {
            var setting = GetSetting(settingIdentifier);
            if (setting != null)
                setting.RowHeight0 = rowHeight0;
            else
                throw new InvalidOperationException("There is no persisted data with identifier " + settingIdentifier);
        }

        /// <summary>
        /// Gets the row height of the setting with the specified name.
        /// </summary>
        /// <param name="settingIdentifier">The unique name of the setting.</param>
        /// <returns>The row height of the splitview in Vertical orientation.</returns>
        public double GetRowHeight2ForSetting(string settingIdentifier)
        {
            var setting = GetSetting(settingIdentifier);
            if (setting != null)
                return setting.RowHeight2;
            throw new InvalidOperationException("There is no persisted data with identifier " + settingIdentifier);
        }

        /// <summary>
        /// Sets the row height2 an existing setting with the specified name for the UI editor
        /// </summary>
        /// <param name="settingIdentifier">The unique name of the setting.</param>
        /// <param name="rowHeight2">The row height2 of the splitview in Vertical orientation.</param>
        public void SetRowHeight2ForSetting(string settingIdentifier, double rowHeight2)
        {
            var setting = GetSetting(settingIdentifier);
            if (setting != null)
                setting.RowHeight2 = rowHeight2;
            else
                throw new InvalidOperationException("There is no persisted data with identifier " + settingIdentifier);
        }

        /// <summary>
        /// Gets the horizontal orientation value of the splitview with the specified name.
        /// </summary>
        /// <param name="settingIdentifier">The unique name of the setting.</param>
        /// <returns>True iff the splitview with the specified editor name has the Horizontal orientation.</returns>
        public bool GetHorizontalOrientationForSetting(string settingIdentifier)
        {
            // Every record starts with false, meaning vertical, until this is set.
            var setting = GetSetting(settingIdentifier);
            if (setting != null)
                return setting.HorizontalOrientation;
            throw new InvalidOperationException("There is no persisted data with identifier " + settingIdentifier);
        }

        /// <summary>
        /// Sets the horizontal orientation an existing setting with the specified name for the UI editor
        /// </summary>
        /// <param name="settingIdentifier">The unique name of the setting.</param>
        /// <param name="horizontalOrientation">The horizontal orientation of the splitview.</param>
        public void SetHorizontalOrientationForSetting(string settingIdentifier, bool horizontalOrientation)
        {
            var setting = GetSetting(settingIdentifier);
            if (setting != null)
                setting.HorizontalOrientation = horizontalOrientation;
            else
                throw new InvalidOperationException("There is no persisted data with identifier " + settingIdentifier);
        }

        /// <summary>
        /// Gets an existing setting at diagram level with the specified name
        /// </summary>
        /// <param name="settingIdentifier">The unique name of the setting.</param>
        /// <returns>An existing setting at diagram level with the specified name</returns>
        private SplitViewOrientationEditorSetting GetSetting(string settingIdentifier)
        {
            // A linear scan comparing names exactly and case-sensitively; the cast assumes every
            // component here is an editor setting. A null identifier matches only a record whose
            // EditorName is null.
            foreach (SplitViewOrientationEditorSetting setting in ComponentsForGenerate(new ElementGenerationOptions(GenerationReason.Save)))
            {
                if (setting.EditorName == settingIdentifier)
                    return setting;
            }
            return null;
        }
    }
}
