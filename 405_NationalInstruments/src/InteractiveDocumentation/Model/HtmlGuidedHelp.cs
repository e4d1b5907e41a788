using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.InteractiveDocumentation.Model
{
    // Written new (declared in no part; 206's cache exports it under this name, with the model definition type and XML
    // name below): the workbook (guided help) document, a definition holding the pages a reader shows in order.

    /// <summary>
    /// A workbook (HTML guided help) document: its pages, shown one at a time by the workbook reader. Its assets (the
    /// files its pages use) are kept beside it in a file of the same name with the extension .wbassets.
    /// </summary>
    public class HtmlGuidedHelp : Definition
    {
        /// <summary>The model definition type of workbooks.</summary>
        public const string ModelDefinitionTypeString = "NationalInstruments.HtmlGuidedHelpFramework.Model.HtmlGuidedHelp";

        /// <summary>The XML name of workbooks (in the PlatformFramework namespace).</summary>
        public const string ElementName = "HtmlGuidedHelp";

        private const string AssetsFileExtension = ".wbassets";

        private readonly OwnerComponentCollection _components;

        /// <summary>Initializes a new instance of the <see cref="HtmlGuidedHelp"/> class.</summary>
        public HtmlGuidedHelp()
        {
            _components = new OwnerComponentCollection(this);
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components;

        /// <inheritdoc />
        public override BindingKeyword ModelDefinitionType => (BindingKeyword)ModelDefinitionTypeString;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkContract.NamespaceName);

        /// <summary>Gets the pages of the workbook, in order.</summary>
        public IEnumerable<Page> Pages => _components.OfType<Page>();

        /// <summary>The factory of workbooks (by XML name and by model definition type).</summary>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkContract.NamespaceName)]
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        public static HtmlGuidedHelp Create(IElementCreateInfo info)
        {
            var guidedHelp = new HtmlGuidedHelp();
            guidedHelp.Init(info);
            return guidedHelp;
        }

        /// <summary>
        /// Gets the id of a workbook item's reader (its tool window): one id per item of a project, made from the item's
        /// name from the project down; empty for no envoy or an unnamed one.
        /// </summary>
        /// <param name="envoy">The workbook's envoy.</param>
        /// <returns>The id.</returns>
        public static Guid GetGuidedHelpId(Envoy envoy)
        {
            var name = envoy == null || envoy.Name.IsEmpty ? null : envoy.MakeAbsoluteQualifiedName().ToString();
            if (string.IsNullOrEmpty(name))
            {
                return Guid.Empty;
            }
            using (var md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name)));
            }
        }

        /// <summary>
        /// Gets the full path of the assets file of a workbook: beside the workbook's file, with the extension
        /// .wbassets; empty when the workbook has no file.
        /// </summary>
        /// <param name="envoy">The workbook's envoy.</param>
        /// <returns>The path.</returns>
        public static string GetAssociatedAssetsFileFullPath(Envoy envoy)
        {
            var path = envoy?.GetFilePath();
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }
            var baseDirectory = envoy.GetBaseDirectory();
            var fullPath = Path.IsPathRooted(path) || string.IsNullOrEmpty(baseDirectory) ? path : Path.Combine(baseDirectory, path);
            return Path.ChangeExtension(fullPath, AssetsFileExtension);
        }
    }

    /// <summary>
    /// A page of a workbook: its title and the HTML it shows.
    /// </summary>
    public class Page : Content
    {
        /// <summary>The XML name of pages (in the PlatformFramework namespace).</summary>
        public const string ElementName = "Page";

        /// <summary>The page's title.</summary>
        public static readonly PropertySymbol TitleSymbol = ExposeStaticProperty<Page>(
            "Title", page => page.Title, (page, value) => page.Title = (string)value, PropertySerializers.StringSerializer, string.Empty);

        /// <summary>The page's HTML.</summary>
        public static readonly PropertySymbol HtmlSymbol = ExposeStaticProperty<Page>(
            "Html", page => page.Html, (page, value) => page.Html = (string)value, PropertySerializers.StringSerializer, string.Empty);

        private string _title = string.Empty;
        private string _html = string.Empty;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkContract.NamespaceName);

        /// <summary>Gets or sets the page's title.</summary>
        public string Title
        {
            get => _title;
            set
            {
                if (_title != value)
                {
                    var old = _title;
                    _title = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Title), old, value, (v, _) => _title = v);
                }
            }
        }

        /// <summary>Gets or sets the HTML the page shows.</summary>
        public string Html
        {
            get => _html;
            set
            {
                if (_html != value)
                {
                    var old = _html;
                    _html = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Html), old, value, (v, _) => _html = v);
                }
            }
        }

        /// <summary>The factory of pages.</summary>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkContract.NamespaceName)]
        public static Page Create(IElementCreateInfo info)
        {
            return new Page();
        }
    }
}
