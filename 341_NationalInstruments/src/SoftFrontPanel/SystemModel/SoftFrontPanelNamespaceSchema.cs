/*
 * Declares the persistence schema for the soft front panel system model namespace, with its
 * current and oldest compatible versions, and adds one forward mutation to the inherited list.
 * RemoveLocalizedNameFromProcess rewrites project files, renaming old Process.SoftFrontPanel type
 * names to NationalInstruments.InstrumentFramework names. It touches only one attribute on each of
 * three element kinds. It works by plain string replacement on the attribute values, without
 * parsing them, and reports whether anything changed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SoftFrontPanel.SystemModel
{
    /// <summary>
    /// NamespaceSchema implementation for SoftFrontPanel.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class SoftFrontPanelSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Parsable namespace name.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SoftFrontPanel/SystemModel";

        /// <summary>
        /// The current version of the IProperties system
        /// </summary>
        private const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// Feature set name.
        /// </summary>
        public override string FeatureSetName
        {
            // The feature set name comes from localized resources, so unlike NamespaceName it
            // varies with the UI culture.
            get { return LocalizedStrings.SFPSystemModelFeatureSetName; }
        }

        /// <summary>
        /// Namespace name.
        /// </summary>
        public override string NamespaceName
        {
            // Returns the same constant that is passed to ParsableNamespaceSchema and used for
            // XmlNamespace and in the mutation's search strings, so all of these must stay
            // identical.
            get { return ParsableNamespaceName; }
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SoftFrontPanelSystemModelNamespaceSchema"/> class.
        /// </summary>
        public SoftFrontPanelSystemModelNamespaceSchema()
            : base(typeof(SoftFrontPanelSystemModelNamespaceSchema).Assembly)
        {
            // Both versions are parsed from strings. OldestCompatibleVersion has the same value as
            // the version given to RemoveLocalizedNameFromProcess.
            this.Version = VersionExtensions.Parse(CurrentVersion);
            this.OldestCompatibleVersion = VersionExtensions.Parse("4.5.0d0");
        }

        #endregion

        /// <summary>
        /// Schema namespace string
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        /// <summary>
        /// New Mutation List
        /// </summary>
        public override IEnumerable<IXmlMutation> Mutations
        {
            get
            {
                // A new list is built on every read, with the inherited mutations first and this
                // schema's mutation appended last.
                var mutations = base.Mutations.ToList();
                // The mutation is given the version 4.5.0d0 and an added date. Its forward step is
                // RemoveLocalizedNameFromProcess.MutateForward below.
                mutations.Add(new RemoveLocalizedNameFromProcess("4.5.0d0", dateAdded: new System.DateTime(2015, 12, 22)));
                return mutations;
            }
        }
    }

    /// <summary>
    /// This mutation addresses a bug introduced in 4.5.0b0 where the 2014 versions of the SFP were overwriting the .iprops of the
    /// 2015 versions, which aren't compatible.  Because the mutations for the .systemprocesses are not order dependent, it is guaranteed
    /// to resolve any assets that are currently on disk.
    /// </summary>
    internal sealed class RemoveLocalizedNameFromProcess : ForwardMutation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveLocalizedNameFromProcess" /> class.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <param name="dateAdded">The date added.</param>
        public RemoveLocalizedNameFromProcess(string version, System.DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        /// <summary>
        /// Mutates to next version.
        /// </summary>
        /// <param name="rootElement">The root element.</param>
        /// <param name="addedNamespaces">The added namespaces.</param>
        /// <returns>true if mutated, false otherwise.</returns>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, System.Version> addedNamespaces)
        {
            // The out parameter must be assigned before any return, and this mutation never adds
            // namespaces.
            addedNamespaces = null;

            // Since we don't know the ukv for datasocket, we can't be sure the .systemproccesses changed.
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                // Anything that is not a project file is left untouched and reported as unchanged.
                return false;
            }

            // Order matters here, and the bracketed forms come first. Each bracketed old string
            // contains its plain form. Running the plain pair first would turn
            // [{ns}Process.X]Process.X into [{ns}New]Process.X, after which the bracketed pair no
            // longer matches and the trailing old name stays.
            var searchReplaceList = new List<System.Tuple<string, string>>
            {
                new System.Tuple<string, string>("[{http://www.ni.com/SoftFrontPanel/SystemModel}Process.SoftFrontPanelSensorMeasurement]Process.SoftFrontPanelSensorMeasurement", "[{http://www.ni.com/SoftFrontPanel/SystemModel}NationalInstruments.InstrumentFramework.Sensor]NationalInstruments.InstrumentFramework.Sensor"),
                new System.Tuple<string, string>("[{http://www.ni.com/SoftFrontPanel/SystemModel}Process.SoftFrontPanelDCOutput]Process.SoftFrontPanelDCOutput", "[{http://www.ni.com/SoftFrontPanel/SystemModel}NationalInstruments.InstrumentFramework.StaticAo]NationalInstruments.InstrumentFramework.StaticAo"),
                new System.Tuple<string, string>("[{http://www.ni.com/SoftFrontPanel/SystemModel}Process.SoftFrontPanelFunctionGenerator]Process.SoftFrontPanelFunctionGenerator", "[{http://www.ni.com/SoftFrontPanel/SystemModel}NationalInstruments.InstrumentFramework.Fgen]NationalInstruments.InstrumentFramework.Fgen"),
                new System.Tuple<string, string>("[{http://www.ni.com/SoftFrontPanel/SystemModel}Process.SoftFrontPanelEventCounter]Process.SoftFrontPanelEventCounter", "[{http://www.ni.com/SoftFrontPanel/SystemModel}NationalInstruments.InstrumentFramework.EventCounter]NationalInstruments.InstrumentFramework.EventCounter"),
                new System.Tuple<string, string>("[{http://www.ni.com/SoftFrontPanel/SystemModel}Process.SoftFrontPanelFrequencyCounter]Process.SoftFrontPanelFrequencyCounter", "[{http://www.ni.com/SoftFrontPanel/SystemModel}NationalInstruments.InstrumentFramework.FrequencyCounter]NationalInstruments.InstrumentFramework.FrequencyCounter"),
                new System.Tuple<string, string>("[{http://www.ni.com/SoftFrontPanel/SystemModel}Process.SoftFrontPanelPulseGenerator]Process.SoftFrontPanelPulseGenerator", "[{http://www.ni.com/SoftFrontPanel/SystemModel}NationalInstruments.InstrumentFramework.PulseGenerator]NationalInstruments.InstrumentFramework.PulseGenerator"),
                new System.Tuple<string, string>("[{http://www.ni.com/SoftFrontPanel/SystemModel}Process.SoftFrontPanelDigitalReader]Process.SoftFrontPanelDigitalReader", "[{http://www.ni.com/SoftFrontPanel/SystemModel}NationalInstruments.InstrumentFramework.DigitalReader]NationalInstruments.InstrumentFramework.DigitalReader"),
                new System.Tuple<string, string>("[{http://www.ni.com/SoftFrontPanel/SystemModel}Process.SoftFrontPanelDigitalWriter]Process.SoftFrontPanelDigitalWriter", "[{http://www.ni.com/SoftFrontPanel/SystemModel}NationalInstruments.InstrumentFramework.DigitalWriter]NationalInstruments.InstrumentFramework.DigitalWriter"),

                new System.Tuple<string, string>("{http://www.ni.com/SoftFrontPanel/SystemModel}Process.SoftFrontPanelSensorMeasurement", "{http://www.ni.com/SoftFrontPanel/SystemModel}NationalInstruments.InstrumentFramework.Sensor"),
                new System.Tuple<string, string>("{http://www.ni.com/SoftFrontPanel/SystemModel}Process.SoftFrontPanelDCOutput", "{http://www.ni.com/SoftFrontPanel/SystemModel}NationalInstruments.InstrumentFramework.StaticAo"),
                new System.Tuple<string, string>("{http://www.ni.com/SoftFrontPanel/SystemModel}Process.SoftFrontPanelFunctionGenerator", "{http://www.ni.com/SoftFrontPanel/SystemModel}NationalInstruments.InstrumentFramework.Fgen"),
                new System.Tuple<string, string>("{http://www.ni.com/SoftFrontPanel/SystemModel}Process.SoftFrontPanelEventCounter", "{http://www.ni.com/SoftFrontPanel/SystemModel}NationalInstruments.InstrumentFramework.EventCounter"),
                new System.Tuple<string, string>("{http://www.ni.com/SoftFrontPanel/SystemModel}Process.SoftFrontPanelFrequencyCounter", "{http://www.ni.com/SoftFrontPanel/SystemModel}NationalInstruments.InstrumentFramework.FrequencyCounter"),
                new System.Tuple<string, string>("{http://www.ni.com/SoftFrontPanel/SystemModel}Process.SoftFrontPanelPulseGenerator", "{http://www.ni.com/SoftFrontPanel/SystemModel}NationalInstruments.InstrumentFramework.PulseGenerator"),
                new System.Tuple<string, string>("{http://www.ni.com/SoftFrontPanel/SystemModel}Process.SoftFrontPanelDigitalReader", "{http://www.ni.com/SoftFrontPanel/SystemModel}NationalInstruments.InstrumentFramework.DigitalReader"),
                new System.Tuple<string, string>("{http://www.ni.com/SoftFrontPanel/SystemModel}Process.SoftFrontPanelDigitalWriter", "{http://www.ni.com/SoftFrontPanel/SystemModel}NationalInstruments.InstrumentFramework.DigitalWriter")
            };
            // Maps each element name to the single attribute to rewrite. Instance uses an
            // unqualified Source, Symbols uses Path in the Core Proxy namespace, and
            // SystemHardware uses an unqualified SystemModelContent.
            var xAttributesToConsider = new Dictionary<XName, XName>();
            xAttributesToConsider.Add(XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore"), XName.Get("Source"));
            xAttributesToConsider.Add(XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore"), XName.Get("Path", "http://www.ni.com/Core/Proxy"));
            xAttributesToConsider.Add(XName.Get("SystemHardware", "http://www.ni.com/SystemDesigner/SystemDiagram"), XName.Get("SystemModelContent"));

            var changed = false;
            // Descendants excludes rootElement itself, so attributes on the root are never
            // rewritten. The tree is edited in place and the ref argument is not replaced.
            foreach (XElement element in rootElement.Descendants())
            {
                XName targetAttribute;
                // TryGetValue filters elements by exact XName, namespace included, and also yields
                // the attribute name to inspect. Elements with any other name are skipped.
                if (xAttributesToConsider.TryGetValue(element.Name, out targetAttribute))
                {
                    XAttribute attribute = element.Attribute(targetAttribute);
                    // A matching element that lacks its target attribute is skipped.
                    if (attribute != null)
                    {
                        string original = attribute.Value;
                        var modified = original;
                        foreach (System.Tuple<string, string> entry in searchReplaceList)
                        {
                            // Each pair is applied in list order to the already modified string.
                            // string.Replace is ordinal, case-sensitive and replaces every
                            // occurrence, so a value holding several references has all of them
                            // renamed.
                            modified = modified.Replace(entry.Item1, entry.Item2);
                        }

                        // The attribute is written, and the result flagged, only when some
                        // replacement actually matched, so a second run on content already
                        // converted returns false.
                        if (modified != original)
                        {
                            attribute.SetValue(modified);
                            changed = true;
                        }
                    }
                }
            }

            // True when at least one attribute in the document was rewritten.
            return changed;
        }
    }
}
