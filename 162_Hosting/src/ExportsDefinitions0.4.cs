/*
 * Supplies export descriptions to the composition library. Each static method takes the
 * ComposablePartDefinition @as and returns a one-element ExportDefinition array built by
 * CachingStub0.CreateExportDefinition from @as and a list of contract and metadata pairs. There
 * are three shapes. Eight methods describe catalog items, twenty-four describe kinds with a base
 * kind and an abstract flag, and acm describes a namespace schema. The methods read no fields and
 * never call one another, so they can run in any order. What links them is the kind names their
 * strings share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;


internal static partial class ExportsDefinitions0
{

    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aca(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // The outer list alternates keys and values: ContractName with the contract string,
        // Metadata with the nested list, and Accessors with an integer. Inside, ExportTypeIdentity
        // repeats the contract string word for word, as it does in every method here. ErrorMessage
        // is passed as an explicit null typed as string.
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", (object) global::NationalInstruments.SourceModel.CatalogAccessModifier.Friend, "ExpandedItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}PeerToPeerReaderFifo", "ExpandedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.PeerToPeerFifo", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", (int) 33554641))};
    }
    /// <summary>
    /// acb differs from aca only in its item name (PeerToPeerWriterFifo against
    /// PeerToPeerReaderFifo) and its Accessors integer. Both items name the kind
    /// Process.PeerToPeerFifo, so two catalog entries point at one kind.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> acb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", (object) global::NationalInstruments.SourceModel.CatalogAccessModifier.Friend, "ExpandedItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}PeerToPeerWriterFifo", "ExpandedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.PeerToPeerFifo", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", (int) 33554642))};
    }
    /// <summary>
    /// acc registers the Handshake item. Like every catalog method here, it sets AccessModifier to
    /// CatalogAccessModifier.Friend, so the eight items share one access level and differ only in
    /// their names and Accessors values.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> acc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", (object) global::NationalInstruments.SourceModel.CatalogAccessModifier.Friend, "ExpandedItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Handshake", "ExpandedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.Handshake", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", (int) 33554643))};
    }
    /// <summary>
    /// acd's ExpandedKindName, Process.UserClip, is the exact text that acx declares as a
    /// FullyQualifiedKindName. Renaming either string means renaming the other, or the two will no
    /// longer match.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> acd(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", (object) global::NationalInstruments.SourceModel.CatalogAccessModifier.Friend, "ExpandedItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}UserClip", "ExpandedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.UserClip", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", (int) 33554644))};
    }
    /// <summary>
    /// ace and acf give two items, UserClipWrapperIoInput and UserClipWrapperIoOutput. Both name
    /// the kind Process.UserClipIoWrapper, which ade declares with Process.SharedResource as its
    /// base.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ace(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", (object) global::NationalInstruments.SourceModel.CatalogAccessModifier.Friend, "ExpandedItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}UserClipWrapperIoInput", "ExpandedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.UserClipIoWrapper", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", (int) 33554645))};
    }
    /// <summary>
    /// acf is the output-side twin of ace. Its Accessors value is one above ace's (33554646 against
    /// 33554645), the same step of one seen between neighbouring catalog methods from aca's
    /// 33554641 up to ach's 33554648.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> acf(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", (object) global::NationalInstruments.SourceModel.CatalogAccessModifier.Friend, "ExpandedItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}UserClipWrapperIoOutput", "ExpandedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.UserClipIoWrapper", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", (int) 33554646))};
    }
    /// <summary>
    /// acg's item ToUserClipClock points at the kind Process.ToClipClock, which adf declares. The
    /// item name says UserClip while the kind name says Clip, so neither string can be derived from
    /// the other by a fixed rule and each must be edited by hand.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> acg(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", (object) global::NationalInstruments.SourceModel.CatalogAccessModifier.Friend, "ExpandedItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}ToUserClipClock", "ExpandedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.ToClipClock", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", (int) 33554647))};
    }
    /// <summary>
    /// ach mirrors acg for the other clock direction: the item is FromUserClipClock and the kind is
    /// Process.FromClipClock, as declared by adg. adf and adg give these two clock kinds different
    /// bases, the core Process and Process.SharedResource.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ach(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", (object) global::NationalInstruments.SourceModel.CatalogAccessModifier.Friend, "ExpandedItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}FromUserClipClock", "ExpandedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.FromClipClock", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", (int) 33554648))};
    }
    /// <summary>
    /// aci starts the kind descriptions. The contract becomes Kind, and the metadata carries
    /// FullyQualifiedKindName, FullyQualifiedBaseKindName and IsAbstract instead of item names and
    /// an access modifier. Process.Fpga derives from Process.Target, whose namespace differs from
    /// the one in its own name, so a base kind can sit in another schema namespace.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aci(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // Here FullyQualifiedKindName comes first and IsAbstract third, while the other kind
        // methods put IsAbstract first. The keys and their count are the same; only the order
        // differs. IsAbstract is boxed to object as false, as in every kind method here.
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.Fpga", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Target", "IsAbstract", (object) false, "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554650))};
    }
    /// <summary>
    /// acj, ack and acl declare three subtarget kinds that all derive from the same
    /// Process.Subtarget base. Between them, only the FullyQualifiedKindName and the Accessors
    /// integer change.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> acj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.FpgaHardwareSubtarget", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Subtarget", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554651))};
    }
    /// <summary>
    /// ack's Accessors value, 33554652, is one above acj's 33554651. Every method in the class uses
    /// its own value, so a method copied as a template needs a new integer as well as new names.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ack(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.FpgaSclSubtarget", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Subtarget", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554652))};
    }
    /// <summary>
    /// acl closes the subtarget group. Like acj and ack it passes IsAbstract as false, so none of
    /// the three is flagged abstract in its metadata.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> acl(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.OptimizedFpgaVISubtarget", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Subtarget", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554653))};
    }
    /// <summary>
    /// acm is the only method that builds its metadata with StandardDictionaryGeneratorStub.e, and
    /// the only one without IsAbstract, ErrorMessage or any kind name. Its NamespaceName is the
    /// same URI that appears in braces at the front of every expanded and fully qualified kind name
    /// declared in this class.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> acm(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // The last metadata pair uses the composition library's own CreationPolicy key with
        // CreationPolicy.Shared, the library's setting for one instance shared within a container
        // instead of a new instance per import. SchemaVersion is passed as a plain string and is
        // not parsed here.
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel", "SchemaVersion", "6.2.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (object) global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (int) 33554667))};
    }
    /// <summary>
    /// acn's FpgaBitfile kind derives from Process.ExternalReferenceFile, which no other method
    /// here uses as a base. Each kind method lists exactly one FullyQualifiedBaseKindName.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> acn(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.FpgaBitfile", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.ExternalReferenceFile", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554676))};
    }
    /// <summary>
    /// aco declares FpgaPlatform over Process.Platform. The Accessors integer jumps from acn's
    /// 33554676 to 33554678, so the values in this class are all distinct but not contiguous.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aco(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.FpgaPlatform", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Platform", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554678))};
    }
    /// <summary>
    /// acp begins the port kinds, whose local names start with Port. instead of Process. Its base,
    /// Port.DigitalInputAndOutputIntTristate, comes from a namespace string that differs both from
    /// the one in its own name and from the one in aci's base.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> acp(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Port.DramDigitalInputAndOutputIntTristate", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.DigitalInputAndOutputIntTristate", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554679))};
    }
    /// <summary>
    /// acq and acr split acp's tristate port by direction: DramDigitalInput over Port.DigitalInput
    /// and DramDigitalOutput over Port.DigitalOutput. Both bases use the same namespace as acp's
    /// base.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> acq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Port.DramDigitalInput", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.DigitalInput", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554680))};
    }
    /// <summary>
    /// Port.DigitalOutput is also the base of acv's UserClipOutputIO, so two port kinds here share
    /// it, just as acq and acu share Port.DigitalInput.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> acr(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Port.DramDigitalOutput", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.DigitalOutput", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554681))};
    }
    /// <summary>
    /// acs puts Port.ToClipClock directly over the core Port kind, while act puts
    /// Port.FromClipClock over Port.Clock. The two clock directions therefore do not share a clock
    /// base.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> acs(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Port.ToClipClock", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Port", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554682))};
    }
    /// <summary>
    /// Port.FromClipClock here and Process.FromClipClock in adg differ only in their Port or
    /// Process prefix. That prefix is all that keeps the two full strings apart.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> act(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Port.FromClipClock", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.Clock", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554683))};
    }
    /// <summary>
    /// acu and acv declare the user clip's input and output port kinds over the generic digital
    /// input and output ports. Their names end in IO, while the catalog items in ace and acf spell
    /// it Io, so the two spellings are different text.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> acu(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Port.UserClipInputIO", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.DigitalInput", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554684))};
    }
    /// <summary>
    /// acv's Accessors value, 33554685, is one above acu's, and the two kinds differ otherwise only
    /// in direction word and base kind.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> acv(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Port.UserClipOutputIO", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.DigitalOutput", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554685))};
    }
    /// <summary>
    /// acw's Process.Clip is the base of acy's Process.SocketedClip, giving the chain Io, then
    /// Clip, then SocketedClip across acw and acy. Renaming Clip here requires the same change in
    /// acy's FullyQualifiedBaseKindName.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> acw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.Clip", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.Io", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554686))};
    }
    /// <summary>
    /// acx declares the kind that acd's catalog item names. Its base, Process.SharedResource, is
    /// shared with adb's TargetRegister, ade's UserClipIoWrapper and adg's FromClipClock.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> acx(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.UserClip", "FullyQualifiedBaseKindName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResource", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554687))};
    }
    /// <summary>
    /// acy's base uses the same namespace as its own name, because Process.Clip is declared by acw
    /// in this class.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> acy(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.SocketedClip", "FullyQualifiedBaseKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.Clip", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554688))};
    }
    /// <summary>
    /// acz puts Process.ClipSocket directly over the core Process kind. It is in turn the base of
    /// ada's SocketedClipSocket, mirroring the Clip and SocketedClip pair.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> acz(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.ClipSocket", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554689))};
    }
    /// <summary>
    /// Together with acy, ada is one of two kinds here whose base kind is also declared in this
    /// class. Its base text must match acz's FullyQualifiedKindName exactly.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ada(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.SocketedClipSocket", "FullyQualifiedBaseKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.ClipSocket", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554690))};
    }
    /// <summary>
    /// adb's TargetRegister is the fourth kind here over Process.SharedResource. No catalog method
    /// from aca to ach names it as an ExpandedKindName.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.TargetRegister", "FullyQualifiedBaseKindName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResource", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554691))};
    }
    /// <summary>
    /// adc's FamIo and acw's Clip both derive from the common Process.Io, which makes them
    /// siblings. The socket-side FamSocketIo is declared separately in adh over Process.SocketIo.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.FamIo", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.Io", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554692))};
    }
    /// <summary>
    /// ade declares the kind that both ace and acf name as their ExpandedKindName, so its
    /// FullyQualifiedKindName text must stay identical to theirs.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ade(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.UserClipIoWrapper", "FullyQualifiedBaseKindName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResource", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554693))};
    }
    /// <summary>
    /// adf declares the kind that acg names. It sits directly over the core Process kind, which acz
    /// also uses as a base.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adf(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.ToClipClock", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554694))};
    }
    /// <summary>
    /// adg declares the kind that ach names. Together with act's port kind of the same local name,
    /// the from-direction clock has both a process kind and a port kind, as adf and acs give the
    /// to-direction clock.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adg(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.FromClipClock", "FullyQualifiedBaseKindName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResource", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554695))};
    }
    /// <summary>
    /// adh declares FamSocketIo over Process.SocketIo, whose braced namespace is the one used for
    /// the kind names here. Its Accessors value, 33554696, is the highest in the class.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> adh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new ExportDefinition [] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.FamSocketIo", "FullyQualifiedBaseKindName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.SocketIo", "ErrorMessage", (global::System.String) null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (int) 33554696))};
    }
}
