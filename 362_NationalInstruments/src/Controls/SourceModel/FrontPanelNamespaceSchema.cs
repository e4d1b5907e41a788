/*
 * Defines the persisted XML namespace for front panel controls, publishes its name, version and
 * localized feature set name, and supplies the mutations that rewrite older saved documents into
 * the current form. The class is exported as a single shared composition part, and the same
 * constants feed both its attributes and its property overrides, so the registered namespace and
 * version always match what the instance reports. The mutation list is built only in
 * OnImportsSatisfied. Until that callback has run, Mutations yields the field's default null
 * value. After it runs, every mutation object is created once and then reused for the life of the
 * shared instance.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Reflection;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using Foundation;
using NationalInstruments.SourceModel.Mutation;
using System.Xml.Linq;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Restricted.SourceModel.Mutation;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.SourceModel.Mutation;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// FrontPanelNamespaceSchema defines the source model namespace for the front panel element and it's attributes.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class FrontPanelNamespaceSchema : NamespaceSchema, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// The parsable namespace name for the FrontPanelNamespaceSchema class.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Controls.LabVIEW.Design";

        /// <summary>
        /// The current version of the NamespaceSchema.
        /// </summary>
        public const string CurrentVersion = "6.2.0f0";
        /// <summary>
        /// Holds the mutations in the order they are declared in OnImportsSatisfied. This is the
        /// only place the field is assigned, so it stays null until composition calls that method.
        /// </summary>
        private IXmlMutation[] _mutations;

        /// <summary>
        /// Constructs a new instance of the FrontPanelNamespaceSchema class.
        /// </summary>
        public FrontPanelNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // The schema version is parsed from the same CurrentVersion constant that the
            // ParsableNamespaceSchema attribute on the class uses, so editing that one constant
            // moves both values together.
            Version = VersionExtensions.Parse(CurrentVersion);
            // The oldest compatible version is parsed from the same constant as Version, so here
            // both values are always equal. A new CurrentVersion therefore also raises the oldest
            // compatible version, unless this line is changed to parse a separate value.
            OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
        }

        /// <summary>
        /// Gets the name of the Namespace.
        /// </summary>
        public override string FeatureSetName
        {
            // The name is read on every call rather than cached, so it follows whatever culture
            // the resource lookup uses at that moment.
            get
            {
                // The text comes from the localized resources and differs by UI culture. The
                // namespace URI from NamespaceName is fixed, so code that compares namespaces
                // should use that value instead.
                return LocalizedStrings.FrontPanelNamespaceSchema_FeatureSetName;
            }
        }

        /// <summary>
        /// Gets the parseable namespace name.
        /// </summary>
        public override string NamespaceName
        {
            // The getter returns the constant that is also passed to the ParsableNamespaceSchema
            // attribute, which keeps the attribute's namespace and this override identical.
            get
            {
                // Element names in the mutation list below are built from this same constant,
                // apart from the CPFrontPanel entry, which uses its own namespace URI.
                return ParsableNamespaceName;
            }
        }

        /// <summary>
        /// Gets the mutations for the NamespaceSchema.
        /// </summary>
        public override IEnumerable<IXmlMutation> Mutations => _mutations;

        /// <summary>
        /// Executes when the imports of the namespace are satisfied.
        /// </summary>
        public override void OnImportsSatisfied()
        {
            // The base implementation runs first, so its import handling is complete before Host
            // is read and passed to RemoveTabIndexPropertyMutation in the array below.
            base.OnImportsSatisfied();

            // The entries are listed by ascending version argument. Some mutations take no version
            // argument at all, and a few versions appear more than once. For example, 4.0.0d8 is
            // used by four font conversions, and 5.2.0d1 by three dependency mutations. Version
            // arguments are passed either as parsed values or as raw strings, depending on the
            // mutation type's constructor. Each entry that names an element does so with XName.Get
            // and this schema's namespace, so it matches only elements in that namespace. The
            // array is rebuilt, and the field replaced, each time this method is called.
            _mutations = new IXmlMutation[]
            {
                new ConvertFontPropertyToComponentMutation(XName.Get("NumericText",ParsableNamespaceName),VersionExtensions.Parse("4.0.0d2"),new DateTime(2015,6,30)),
                new ConvertFontPropertyToComponentMutation(XName.Get("LVHyperlinkControl",ParsableNamespaceName),VersionExtensions.Parse("4.0.0d3"),new DateTime(2015,6,30)),
                new ConvertFontPropertyToComponentMutation(XName.Get("RingSelector",ParsableNamespaceName),VersionExtensions.Parse("4.0.0d4"),new DateTime(2015,6,30)),
                new ConvertFontPropertyToComponentMutation(XName.Get("Switch",ParsableNamespaceName),VersionExtensions.Parse("4.0.0d5"),new DateTime(2015,6,30)),
                new ConvertFontPropertyToComponentMutation(XName.Get("Button",ParsableNamespaceName),VersionExtensions.Parse("4.0.0d6"),new DateTime(2015,6,30)),
                new ConvertFontPropertyToComponentMutation(XName.Get("EnumSelector",ParsableNamespaceName),VersionExtensions.Parse("4.0.0d7"),new DateTime(2015,6,30)),
                new ConvertFontPropertyToComponentMutation(XName.Get("LED",ParsableNamespaceName),VersionExtensions.Parse("4.0.0d8"),new DateTime(2015,6,30)),
                new ConvertFontPropertyToComponentMutation(XName.Get("LVCheckBox",ParsableNamespaceName),VersionExtensions.Parse("4.0.0d8"),new DateTime(2015,6,30)),
                new ConvertFontPropertyToComponentMutation(XName.Get("HtmlNumericText",ParsableNamespaceName),VersionExtensions.Parse("4.0.0d8"),new DateTime(2015,6,30)),
                new ConvertFontPropertyToComponentMutation(XName.Get("ComboboxSelector",ParsableNamespaceName),VersionExtensions.Parse("4.0.0d8"),new DateTime(2015,6,30)),
                new FpgaNameControlMutation(VersionExtensions.Parse("4.0.0d10"),new DateTime(2015,12,17),VersionExtensions.Parse("4.0.0d8")),
                new AddScaleLegendToGraphMutation(VersionExtensions.Parse("4.0.0d11"),new DateTime(2016,1,11)),
                new FpgaNameControlMutation(VersionExtensions.Parse("4.5.0d0"),new DateTime(2016,2,1),VersionExtensions.Parse("4.5.0d0")),
                new AddScaleLegendToGraphMutation(VersionExtensions.Parse("4.5.0d0"),new DateTime(2016,2,1)),
                new ModifyNumericTextBoxValueFormatterMutation(VersionExtensions.Parse("4.5.0f0"),new DateTime(2016,2,23)),
                new AddTabIndexPropertyMutation(XName.Get("CPFrontPanel", "http://www.ni.com/LabVIEW.VI"), VersionExtensions.Parse("4.5.0f1"), new DateTime(2016, 6, 30)),
                new AddTabIndexForChildrenOfTabItemMutation(XName.Get("TabItem", ParsableNamespaceName), VersionExtensions.Parse("4.5.0f1"), new DateTime(2016, 6, 30)),
                new AddTabIndexForChildrenOfTabControlMutation(XName.Get("TabControl", ParsableNamespaceName), VersionExtensions.Parse("4.7.0d0"), new DateTime(2016, 6, 30)),
                new CursorModelForMultiplotMutation(VersionExtensions.Parse("4.7.0f0"), new DateTime(2016, 7, 29)),
                new DataGridRowHeightsMutation(VersionExtensions.Parse("4.8.0d0"), new DateTime(2016, 9, 16)),
                new PolarAngularAxisLabelPresenterMutation(VersionExtensions.Parse("4.8.0f0"), new DateTime(2016, 11, 3)),
                new RemoveLatchPropertyMutation(),
                new NameControlMultipleSelectionMutation(VersionExtensions.Parse("4.9.0d1")),
                new CursorLegendWidthMutation(VersionExtensions.Parse("4.9.0d2"), new DateTime(2017, 1, 9)),
                new FrontPanelControlsMinHeightMutation(),
                new RemoveAttributeMutation(XName.Get("LED", ParsableNamespaceName), "FalseContentVisibility", VersionExtensions.Parse("5.0.0d0"), new DateTime(2017, 3, 6)),
                new RemoveAttributeMutation(XName.Get("LVDataGrid", ParsableNamespaceName), "MinRowHeight", VersionExtensions.Parse("5.0.0f0"), new DateTime(2017, 5, 30)),
                new RemoveAttributeMutation(XName.Get("NIListBox", ParsableNamespaceName), "MinRowHeight", VersionExtensions.Parse("5.0.0f0"), new DateTime(2017, 5, 30)),
                new NumericDefaultDisplayFormatMutation(),
                new HtmlNumericDefaultDisplayFormatMutation(),
                new RangeLabelDivisionsPresenterMutation(),
                new RemoveAttributeMutation(XName.Get("HtmlDataGrid", ParsableNamespaceName), "MinRowHeight", VersionExtensions.Parse("5.1.0d1"), new DateTime(2017, 6, 19)),
                new RemoveAttributeMutation(XName.Get("MultiColumnListBox", ParsableNamespaceName), "MinRowHeight", VersionExtensions.Parse("5.1.0d1"), new DateTime(2017, 6, 19)),
                new NumericFormatterMutation(),
                new AddControlDefinitionDependencyToControlMutation(XName.Get("IONameControl", ParsableNamespaceName), XName.Get("DataType"), "5.2.0d1", new DateTime(2017, 7, 24)), 
                new AddControlDefinitionDependencyToControlMutation(XName.Get("OpaqueRefnum", ParsableNamespaceName), XName.Get("RefnumType"), "5.2.0d1", new DateTime(2017, 7, 24)),
                new AddControlDefinitionDependencyToControlMutation(XName.Get("RingSelector", ParsableNamespaceName), XName.Get("ValueType"), "5.2.0d1", new DateTime(2017, 7, 24)),
                new FrontPanelControlsUIModelTagPropertyMutation("5.2.0d2", new DateTime(2017, 8, 8)),
                new RemoveAttributeMutation(XName.Get("DigitalAxis", ParsableNamespaceName), "SignalHeight", VersionExtensions.Parse("5.2.0d3"), new DateTime(2017, 8, 8)),
                new RemoveAttributeMutation(XName.Get("DigitalAxis", ParsableNamespaceName), "GroupHeight", VersionExtensions.Parse("5.2.0d3"), new DateTime(2017, 8, 8)),
                new DuplicateRangeLabeledDivisionsMutation(@"5.2.0f0", new DateTime(2017, 9, 25)),
                new AttributeRenameMutation(XName.Get("HtmlBooleanLED", ParsableNamespaceName), "Highlight","TrueBackground", VersionExtensions.Parse("5.2.0f1"), new DateTime(2018, 1, 31)),
                new LexicalClassEnumControlMutation(@"6.0.0f0", new DateTime(2018, 3, 10)),
                new RemoveTabIndexPropertyMutation(Host,@"6.1.0d0",new DateTime(2018,3,21)),
                new RemoveAttributeMutation(XName.Get("HtmlDataGrid", ParsableNamespaceName), "AlternatingRowStart", VersionExtensions.Parse("6.1.0d1"), new DateTime(2018, 4, 18)),
                new RemoveAttributeMutation(XName.Get("HtmlDataGrid", ParsableNamespaceName), "AlternatingRowStep", VersionExtensions.Parse("6.1.0d1"), new DateTime(2018, 4, 18)),
                new AttributeRenameMutation(XName.Get("HtmlDataGrid", ParsableNamespaceName), "AlternatingRowColors","AlternatingRowBackgrounds", VersionExtensions.Parse("6.1.0d1"), new DateTime(2018, 4, 18)),
                new AddFalseForegroundPropertyToStopButtonMutation("6.1.0d2",new DateTime(2018,5,21)),
                new NumericTextBoxDecimalRadixValueFormatterMutation()
            };

        }
    }
}
