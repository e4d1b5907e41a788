using System.Linq;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (declared in no part of this generation; 206's composition cache names its parsers, 341 clears it by
    /// its name): the user setting of an element that keeps, per editor, the zoom and scroll offset its edit control
    /// was left at (<see cref="NationalInstruments.Shell.DocumentEditControl"/> saves it when cleaned up and restores it
    /// when initialized). Written the way <see cref="SplitViewOrientationSettingCache"/> keeps its editors' settings.
    /// </summary>
    public class ScrollAndZoomSettingCache : UserSetting
    {
        /// <summary>The setting's element name, which is also its user setting name.</summary>
        public const string ElementName = "ScrollAndZoomSettingCache";

        private OwnerComponentCollection _components;

        private class ScrollAndZoomEditorSetting : UserSetting
        {
            public const string ElementName = "ScrollAndZoomEditor";

            public ScrollAndZoomEditorSetting()
            {
            }

            public ScrollAndZoomEditorSetting(string name)
            {
                EditorName = name;
            }

            public override XName XmlElementName => XName.Get(ElementName, Constants.Namespace);

            [Preserve]
            [XmlParserFactoryMethod(ElementName, Constants.Namespace)]
            public static ScrollAndZoomEditorSetting CreateScrollAndZoomEditorSetting(IElementCreateInfo elementCreateInfo)
            {
                var instance = new ScrollAndZoomEditorSetting();
                instance.Init(elementCreateInfo);
                return instance;
            }

            public string EditorName { get; set; }

            public double Zoom { get; set; } = 1.0;

            public double ScrollOffsetX { get; set; }

            public double ScrollOffsetY { get; set; }

            public static readonly PropertySymbol EditorNamePropertySymbol = ExposeStaticProperty<ScrollAndZoomEditorSetting>("EditorName",
                obj => obj.EditorName, (obj, value) => obj.EditorName = (string)value, PropertySerializers.StringSerializer, string.Empty);

            public static readonly PropertySymbol ZoomPropertySymbol = ExposeStaticProperty<ScrollAndZoomEditorSetting>("Zoom",
                obj => obj.Zoom, (obj, value) => obj.Zoom = (double)value, PropertySerializers.DoubleSerializer, 1.0);

            public static readonly PropertySymbol ScrollOffsetXPropertySymbol = ExposeStaticProperty<ScrollAndZoomEditorSetting>("ScrollOffsetX",
                obj => obj.ScrollOffsetX, (obj, value) => obj.ScrollOffsetX = (double)value, PropertySerializers.DoubleSerializer, 0.0);

            public static readonly PropertySymbol ScrollOffsetYPropertySymbol = ExposeStaticProperty<ScrollAndZoomEditorSetting>("ScrollOffsetY",
                obj => obj.ScrollOffsetY, (obj, value) => obj.ScrollOffsetY = (double)value, PropertySerializers.DoubleSerializer, 0.0);
        }

        /// <summary>Initializes a new cache (when parsed).</summary>
        public ScrollAndZoomSettingCache()
        {
        }

        /// <summary>Initializes a new cache of an element.</summary>
        /// <param name="element">The element whose editors' settings it keeps.</param>
        public ScrollAndZoomSettingCache(Element element)
            : base(element)
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, Constants.Namespace);

        /// <summary>Makes a cache from its serialized form.</summary>
        /// <param name="elementCreateInfo">What the element is created from.</param>
        /// <returns>The cache.</returns>
        [Preserve]
        [XmlParserFactoryMethod(ElementName, Constants.Namespace)]
        public static ScrollAndZoomSettingCache CreateScrollAndZoomSettingCache(IElementCreateInfo elementCreateInfo)
        {
            var instance = new ScrollAndZoomSettingCache();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <inheritdoc />
        public override System.Collections.Generic.IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>Gets whether the cache keeps a setting of an editor.</summary>
        /// <param name="editorName">The editor.</param>
        /// <returns>Whether a setting is kept.</returns>
        public bool HasSetting(string editorName) => GetSetting(editorName) != null;

        /// <summary>Gets the zoom an editor was left at (1 when none was kept).</summary>
        public double GetZoomForSetting(string editorName) => GetSetting(editorName)?.Zoom ?? 1.0;

        /// <summary>Keeps the zoom of an editor.</summary>
        public void SetZoomForSetting(string editorName, double zoom) => GetOrAddSetting(editorName).Zoom = zoom;

        /// <summary>Gets the scroll offset an editor was left at (the origin when none was kept).</summary>
        public SMPoint GetScrollOffsetForSetting(string editorName)
        {
            var setting = GetSetting(editorName);
            return setting == null ? new SMPoint(0, 0) : new SMPoint(setting.ScrollOffsetX, setting.ScrollOffsetY);
        }

        /// <summary>Keeps the scroll offset of an editor.</summary>
        public void SetScrollOffsetForSetting(string editorName, SMPoint offset)
        {
            var setting = GetOrAddSetting(editorName);
            setting.ScrollOffsetX = offset.X;
            setting.ScrollOffsetY = offset.Y;
        }

        private ScrollAndZoomEditorSetting GetSetting(string editorName)
            => Components.OfType<ScrollAndZoomEditorSetting>().FirstOrDefault(setting => setting.EditorName == editorName);

        private ScrollAndZoomEditorSetting GetOrAddSetting(string editorName)
        {
            var setting = GetSetting(editorName);
            if (setting == null)
            {
                setting = new ScrollAndZoomEditorSetting(editorName);
                AddComponent(setting);
            }
            return setting;
        }
    }
}
