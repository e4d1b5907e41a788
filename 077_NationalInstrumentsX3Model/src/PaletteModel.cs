/*
 * Keeps the block palette in step with a shared block collection, and builds the XML merge scripts
 * that place a block, loop, case structure or comment onto a diagram. The composition container
 * fills the imports first. OnImportsSatisfied then hooks the collection's change event and fills
 * the six root categories. After that, adds and removes patch those categories and raise
 * PaletteModelUpdated once per batch. The merge script builders are static: CreateMergeScript
 * picks a builder by reference type, the loop and case builders wrap a selector or stop-condition
 * call built by CreateMergeScriptCore, and fixed node Ids such as n0, n1 and n2 tie the parts of
 * one script together.
 */
namespace NationalInstruments.X3.Model
{
    using NationalInstruments.SourceModel.Common;
    using NationalInstruments.SourceModel.Designer;
    using NationalInstruments.SourceModel.Shell;
    using NationalInstruments.X3.ClientInterfaces;
    using NationalInstruments.X3.Localization;
    using NationalInstruments.X3.Model.Block;
    using NationalInstruments.X3.Shared;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    [Export(typeof(PaletteModel)), PartCreationPolicy(CreationPolicy.Shared)]
    public partial class PaletteModel : IPartImportsSatisfiedNotification, IGoToPalette
    {
        private const string SubCallIdPrefix = "n";

        [Import]
        public IClient Client { get; set; }

        /// <summary>
        /// Read only in OnImportsSatisfied to pull the IUserInterface export, so the container must
        /// fill it before that call.
        /// </summary>
        [Import]
        public NationalInstruments.Composition.ICompositionHost Host { get; set; }

        /// <summary>
        /// Source of every palette leaf; RefreshPalettes reads its Blocks collection in full, and
        /// OnImportsSatisfied subscribes to that collection's adds and removes.
        /// </summary>
        [Import]
        public BlockCollectionModel BlocksModel { get; set; }

        [Import]
        public IApplicationFeatureSet ApplicationFeatureSet { get; set; }

        /// <summary>
        /// A fixed list built in the constructor. Each category's UniqueId is compared with the
        /// text of a BlockFamily value to decide where a block's leaf goes.
        /// </summary>
        public List<PaletteElementCategory> RootCategories { get; private set; }

        /// <summary>
        /// Filled from the composition container in OnImportsSatisfied rather than by an import
        /// attribute, so it stays null until that call.
        /// </summary>
        public IUserInterface UI { get; set; }

        /// <summary>
        /// Raised with null event arguments after each batch of adds or removes, including a full
        /// refresh, even when the batch changed no leaf.
        /// </summary>
        public event EventHandler<EventArgs> PaletteModelUpdated;

        public PaletteModel()
        {
            // The first argument of each category is its UniqueId, and leaves are placed and
            // removed by matching it against BlockFamily names, so it must equal the name of the
            // matching family value or that family's blocks get no leaf.
            this.RootCategories = new List<PaletteElementCategory>();
            this.RootCategories.Add(new PaletteElementCategory("Action", string.Empty, MessagesWarningsErrors.PaletteNameAction, "Action", 0.5));
            this.RootCategories.Add(new PaletteElementCategory("Flow", string.Empty, MessagesWarningsErrors.PaletteNameFlow, "FlowControl", 0.5));
            this.RootCategories.Add(new PaletteElementCategory("Sensor", string.Empty, MessagesWarningsErrors.PaletteNameSensor, "Sensor", 0.5));
            this.RootCategories.Add(new PaletteElementCategory("Data", string.Empty, MessagesWarningsErrors.PaletteNameData, "DataOperations", 0.5));
            this.RootCategories.Add(new PaletteElementCategory("Advanced", string.Empty, MessagesWarningsErrors.PaletteNameAdvanced, "Advanced", 0.5));
            this.RootCategories.Add(new PaletteElementCategory("My Blocks", string.Empty, MessagesWarningsErrors.PaletteNameMyBlocks, "My", 0.5));
        }

        /// <summary>
        /// Clears the leaves of every category before re-adding all blocks, so calling it more than
        /// once does not duplicate leaves; the categories themselves stay in place.
        /// </summary>
        public void RefreshPalettes()
        {
            foreach (PaletteElementCategory category in this.RootCategories)
            {
                category.Elements.Clear();
            }
            this.UpdatePaletteModel(this.BlocksModel.Blocks);
        }

        /// <summary>
        /// Order matters here: the handler is attached before the first refresh, so blocks added
        /// after this point arrive through Blocks_CollectionChanged while the refresh covers the
        /// blocks already present.
        /// </summary>
        public void OnImportsSatisfied()
        {
            this.UI = this.Host.CompositionContainer.GetExportedValue<IUserInterface>();
            this.BlocksModel.Blocks.CollectionChanged += new NotifyCollectionChangedEventHandler(this.Blocks_CollectionChanged);
            this.RefreshPalettes();
        }

        private void Blocks_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove change the palette. Replace, Move and Reset pass through with no
            // update and no PaletteModelUpdated event; RefreshPalettes rebuilds everything from
            // the collection when needed.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                this.UpdatePaletteModel(e.NewItems);
            }
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                this.RemoveItemsFromPalette(e.OldItems);
            }
        }

        private void UpdatePaletteModel(IList blocks)
        {
            // The foreach casts each item to BlockDefinition, so a list holding any other type
            // throws an InvalidCastException partway through the batch.
            foreach (BlockDefinition definition in blocks)
            {
                // Blocks whose family is Undefined get no leaf, but the update event below still
                // fires for the batch.
                if (definition.BlockFamily != BlockFamily.Undefined)
                {
                    this.CreateAndInsertPaletteItem(definition);
                }
            }
            // The null check skips raising the event when nobody has subscribed.
            if (this.PaletteModelUpdated != null)
            {
                this.PaletteModelUpdated(this, null);
            }
        }

        /// <summary>
        /// Written new (called above, declared nowhere): the block's palette leaf, put under the root category of its family.
        /// </summary>
        private void CreateAndInsertPaletteItem(BlockDefinition definition)
        {
            this.AddLeafToCorrectRootCategory(definition.BlockFamily, new X3PaletteElementLeaf(definition));
        }

        /// <summary>
        /// Scans the categories in constructor order and adds the leaf to the first whose UniqueId
        /// equals the family's enum name, returning true. With no match it returns false and the
        /// leaf is dropped; CreateAndInsertPaletteItem does not read the result.
        /// </summary>
        private bool AddLeafToCorrectRootCategory(BlockFamily blockFamily, PaletteElementLeaf leaf)
        {
            foreach (PaletteElementCategory category in this.RootCategories)
            {
                if (category.UniqueId == blockFamily.ToString())
                {
                    category.Elements.Add(leaf);
                    return true;
                }
            }
            return false;
        }

        private void RemoveItemsFromPalette(IList blocks)
        {
            // Each removed item is cast to BlockDefinition like the add path; the event fires once
            // after the whole batch.
            foreach (BlockDefinition definition in blocks)
            {
                this.RemoveItemFromPalette(definition);
            }
            if (this.PaletteModelUpdated != null)
            {
                this.PaletteModelUpdated(this, null);
            }
        }

        private void RemoveItemFromPalette(BlockDefinition block)
        {
            // The category is found by family name, the same way leaves were placed; if the family
            // has no category, nothing is removed.
            PaletteElementCategory category = Enumerable.FirstOrDefault<PaletteElementCategory>(Enumerable.Where<PaletteElementCategory>(this.RootCategories, t => t.UniqueId == block.BlockFamily.ToString()));
            if (category != null)
            {
                // Only the first leaf whose BlockDefinition matches the removed block under == is
                // taken out, so if the same definition had been added twice, one leaf stays
                // behind.
                PaletteElement leaf = Enumerable.FirstOrDefault<PaletteElement>(Enumerable.Where<PaletteElement>(category.Elements, t => (t is X3PaletteElementLeaf) && (((X3PaletteElementLeaf) t).BlockDefinition == block)));
                if (leaf != null)
                {
                    category.Elements.Remove(leaf);
                }
            }
        }

        /// <summary>
        /// Builds a while-loop merge script in which the built-in LoopIndex call has Id n0, the
        /// stop-condition call has Id n1 and the loop node has Id n2. A null stopCondition uses a
        /// preset call whose Result is configured False; otherwise CreateMergeScriptCore builds the
        /// block's own call.
        /// </summary>
        internal static string CreateMergeScriptForLoop(BlockDefinition stopCondition)
        {
            string stopConditionScript;
            if (stopCondition == null)
            {
                stopConditionScript =
                    "\r\n            <ConfigurableMethodCall Id=\"n1\" Bounds=\"109 41 73 91\" Target=\"StopNever\\.vix\">\r\n            <ConfigurableMethodTerminal ConfiguredValue=\"False\">\r\n                <Terminal Id=\"Result\" Direction=\"Output\" DataType=\"Boolean\" Hotspot=\"0.5 1\" Bounds=\"0 0 0 0\" />\r\n            </ConfigurableMethodTerminal>\r\n            <Terminal Id=\"SequenceIn\" Direction=\"Input\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"0 0.5\" Bounds=\"0 33 19 19\" />\r\n            <Terminal Id=\"SequenceOut\" Direction=\"Output\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"1 0.5\" Bounds=\"0 0 0 0\" />\r\n            </ConfigurableMethodCall>\r\n" +
                    "";
            }
            else
            {
                // The Id n1 is fixed because the loop's other nodes already use n0 and n2. If the
                // block has no ReferenceName, the core returns an empty string and the
                // StopCondition section is left empty.
                stopConditionScript = CreateMergeScriptCore(stopCondition, "n1", null, null);
            }
            // The stop-condition text is spliced between the opening and closing of the
            // StopCondition built-in method element, so it must be one complete element or
            // nothing.
            return ("<sdk:MergeScript xmlns:sdk=\"http://www.vendor.example/SourceModel.xsd\">\r\n    <vi:ConfigurableWhileLoop Id=\"n2\" Bounds=\"507 603 216 176\" DiagramId=\"d0\" InterruptName=\"01\" xmlns:vi=\"http://www.vendor.example/VirtualInstrument.xsd\">\r\n        <Terminal Id=\"SequenceIn\" Direction=\"Input\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"0 0.5\" Bounds=\"0 84 19 19\" />\r\n        <Terminal Id=\"SequenceOut\" Direction=\"Output\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"1 0.5\" Bounds=\"197 84 19 19\" />\r\n        <ConfigurableWhileLoop.BuiltInMethod CallType=\"LoopIndex\">\r\n            <ConfigurableMethodCall Id=\"n0\" Bounds=\"0 41 50 91\" Target=\"LoopIndex\\.vix\">\r\n            <ConfigurableMethodTerminal ConfiguredValue=\"0\">\r\n                <Terminal Id=\"LoopIterationCount\" Direction=\"Input\" DataType=\"Int32\" Hotspot=\"0.5 1\" Bounds=\"0 0 0 0\" />\r\n            </ConfigurableMethodTerminal>\r\n            <ConfigurableMethodTerminal>\r\n                <Terminal Id=\"Loop\\ Index\" Direction=\"Output\" DataType=\"Single\" Hotspot=\"0.5 1\" Bounds=\"1 56 30 27\" />\r\n            </ConfigurableMethodTerminal>\r\n            <Terminal Id=\"SequenceIn\" Direction=\"Input\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"0 0.5\" Bounds=\"0 33 0 0\" />\r\n            <Terminal Id=\"SequenceOut\" Direction=\"Output\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"1 0.5\" Bounds=\"31 33 19 19\" />\r\n            </ConfigurableMethodCall>\r\n        </ConfigurableWhileLoop.BuiltInMethod>\r\n        <ConfigurableWhileLoop.BuiltInMethod CallType=\"StopCondition\">\r\n" + stopConditionScript) + "\r\n\r\n        </ConfigurableWhileLoop.BuiltInMethod>\r\n    </vi:ConfigurableWhileLoop>\r\n</sdk:MergeScript>";
        }

        /// <summary>
        /// Builds a two-item merge script: a selector call with Id n1 and a Boolean case structure
        /// with Id n0, each naming the other through PairedStructure and
        /// PairedConfigurableMethodCall. The True and False cases each hold only the sequence wire
        /// w3, which joins that case's output and input nodes.
        /// </summary>
        internal static string CreateMergeScriptForCase(BlockDefinition caseSelector)
        {
            string selectorScript;
            if (caseSelector == null)
            {
                selectorScript =
                    "\r\n            <vi:PairedConfigurableMethodCall Id=\"n1\" Bounds=\"439 615 84 91\" Target=\"TouchCompare\\.vix\" PairedStructure=\"n0\" xmlns:vi=\"http://www.vendor.example/VirtualInstrument.xsd\">\r\n                <ConfigurableMethodTerminal ConfiguredValue=\"1\">\r\n                    <Terminal Id=\"Port\" Direction=\"Input\" DataType=\"Single\" Hotspot=\"0.5 1\" Bounds=\"0 0 0 0\" />\r\n                </ConfigurableMethodTerminal>\r\n                <ConfigurableMethodTerminal ConfiguredValue=\"1\">\r\n                    <Terminal Id=\"Pressed\\,\\ Released\\ or\\ Bumped\" Direction=\"Input\" DataType=\"Single\" Hotspot=\"0.5 1\" Bounds=\"54 56 30 27\" />\r\n                </ConfigurableMethodTerminal>\r\n                <ConfigurableMethodTerminal ConfiguredValue=\"False\">\r\n                    <Terminal Id=\"Result\" Direction=\"Output\" DataType=\"Boolean\" Hotspot=\"0.5 1\" Bounds=\"0 0 0 0\" />\r\n                </ConfigurableMethodTerminal>\r\n                <ConfigurableMethodTerminal>\r\n                    <Terminal Id=\"Value\" Direction=\"Output\" DataType=\"Single\" Hotspot=\"0.5 1\" Bounds=\"0 0 0 0\" />\r\n                </ConfigurableMethodTerminal>\r\n                <Terminal Id=\"SequenceIn\" Direction=\"Input\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"0 0.5\" Bounds=\"0 33 19 19\" />\r\n                <Terminal Id=\"SequenceOut\" Direction=\"Output\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"1 0.5\" Bounds=\"0 0 0 0\" />\r\n            </vi:PairedConfigurableMethodCall>\r\n" +
                    "";
            }
            else
            {
                // Built as a PairedConfigurableMethodCall with Id n1. If the block has no
                // ReferenceName the result is empty, and the parse below throws an XmlException.
                selectorScript = CreateMergeScriptCore(caseSelector, "n1", null, "PairedConfigurableMethodCall");
            }
            // Parsing needs the selector text to be one well-formed element; CreateMergeScriptCore
            // declares the vi prefix on its root for that reason. ToString re-serializes the
            // element with that declaration.
            XDocument document = XDocument.Parse(selectorScript);
            // Points the selector at the case structure's Id n0. The preset text already carries
            // this value, so in the null case setting it again changes nothing.
            document.Root.SetAttributeValue("PairedStructure", "n0");
            string selectorCall = document.ToString();
            return ("\r\n<sdk:MergeScript xmlns:sdk=\"http://www.vendor.example/SourceModel.xsd\" xmlns:vi=\"http://www.vendor.example/VirtualInstrument.xsd\">\r\n    <MergeGroup Path=\".\">\r\n        <MergeItem Path=\".\" IsPrimary=\"True\">\r\n" + selectorCall) + "\r\n        </MergeItem>\r\n        <MergeItem Path=\".\" IsPrimary=\"True\">\r\n            <vi:ConfigurableCaseStructure Id=\"n0\" Bounds=\"997 478 220 173\" DataType=\"Boolean\" UserSelectorBounds=\"0 0 0 0\" Selected=\"D11\" Default=\"D11\" PairedConfigurableMethodCall=\"n1\" xmlns:vi=\"http://www.vendor.example/VirtualInstrument.xsd\">\r\n                <Terminal Id=\"SequenceOut\" Direction=\"Output\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"1 0.5\" Bounds=\"112 80 18 18\" />\r\n                <ConfigurableCaseStructure.Case Id=\"D11\" Bounds=\"10 4 200 165\" Pattern=\"True\">\r\n                    <SequenceNode Id=\"Output\" Bounds=\"0 76 18 18\">\r\n                        <Terminal Id=\"SequenceTerminal\" Direction=\"Output\" Wire=\"w3\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"1 0.5\" Bounds=\"0 0 18 18\" />\r\n                    </SequenceNode>\r\n                    <SequenceNode Id=\"Input\" Bounds=\"173 76 18 18\">\r\n                        <Terminal Id=\"SequenceTerminal\" Direction=\"Input\" Wire=\"w3\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"0 0.5\" Bounds=\"0 0 18 18\" />\r\n                    </SequenceNode>\r\n                    <Wire Id=\"w3\" Joints=\"N(Output:SequenceTerminal) N(Input:SequenceTerminal)\" />\r\n                </ConfigurableCaseStructure.Case>\r\n                <ConfigurableCaseStructure.Case Id=\"D12\" Bounds=\"10 4 110 165\" Pattern=\"False\">\r\n                    <SequenceNode Id=\"Output\" Bounds=\"0 76 18 18\">\r\n                        <Terminal Id=\"SequenceTerminal\" Direction=\"Output\" Wire=\"w3\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"1 0.5\" Bounds=\"0 0 18 18\" />\r\n                    </SequenceNode>\r\n                    <SequenceNode Id=\"Input\" Bounds=\"173 76 18 18\">\r\n                        <Terminal Id=\"SequenceTerminal\" Direction=\"Input\" Wire=\"w3\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"0 0.5\" Bounds=\"0 0 18 18\" />\r\n                    </SequenceNode>\r\n                    <Wire Id=\"w3\" Joints=\"N(Output:SequenceTerminal) N(Input:SequenceTerminal)\" />\r\n                </ConfigurableCaseStructure.Case>\r\n            </vi:ConfigurableCaseStructure>\r\n        </MergeItem>\r\n    </MergeGroup>\r\n</sdk:MergeScript>";
        }

        /// <summary>
        /// Same shape as CreateMergeScriptForCase, but it places a flat case structure with cases
        /// D5 and d1, the False case's bounds lying below the True case's. In this preset selector
        /// the Result terminal has no ConfiguredValue.
        /// </summary>
        internal static string CreateMergeScriptForFlatCase(BlockDefinition caseSelector)
        {
            string selectorScript;
            if (caseSelector == null)
            {
                selectorScript =
                    "\r\n            <vi:PairedConfigurableMethodCall Id=\"n1\" Bounds=\"448 624 84 91\" Target=\"TouchCompare\\.vix\" PairedStructure=\"n0\" xmlns:vi=\"http://www.vendor.example/VirtualInstrument.xsd\">\r\n                <ConfigurableMethodTerminal ConfiguredValue=\"1\">\r\n                    <Terminal Id=\"Port\" Direction=\"Input\" DataType=\"Single\" Hotspot=\"0.5 1\" Bounds=\"0 0 0 0\" />\r\n                </ConfigurableMethodTerminal>\r\n                <ConfigurableMethodTerminal ConfiguredValue=\"1\">\r\n                    <Terminal Id=\"Pressed\\,\\ Released\\ or\\ Bumped\" Direction=\"Input\" DataType=\"Single\" Hotspot=\"0.5 1\" Bounds=\"54 56 30 27\" />\r\n                </ConfigurableMethodTerminal>\r\n                <ConfigurableMethodTerminal>\r\n                    <Terminal Id=\"Result\" Direction=\"Output\" DataType=\"Boolean\" Hotspot=\"0.5 1\" Bounds=\"0 0 0 0\" />\r\n                </ConfigurableMethodTerminal>\r\n                <ConfigurableMethodTerminal>\r\n                    <Terminal Id=\"Value\" Direction=\"Output\" DataType=\"Single\" Hotspot=\"0.5 1\" Bounds=\"0 0 0 0\" />\r\n                </ConfigurableMethodTerminal>\r\n                <Terminal Id=\"SequenceIn\" Direction=\"Input\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"0 0.5\" Bounds=\"0 33 19 19\" />\r\n                <Terminal Id=\"SequenceOut\" Direction=\"Output\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"1 0.5\" Bounds=\"0 0 0 0\" />\r\n            </vi:PairedConfigurableMethodCall>\r\n" +
                    "";
            }
            else
            {
                selectorScript = CreateMergeScriptCore(caseSelector, "n1", null, "PairedConfigurableMethodCall");
            }
            // As in the case builder, the parse requires a non-empty single element, and the
            // attribute ties the selector to the structure with Id n0.
            XDocument document = XDocument.Parse(selectorScript);
            document.Root.SetAttributeValue("PairedStructure", "n0");
            string selectorCall = document.ToString();
            return ("\r\n<sdk:MergeScript xmlns:sdk=\"http://www.vendor.example/SourceModel.xsd\" xmlns:vi=\"http://www.vendor.example/VirtualInstrument.xsd\">\r\n    <MergeGroup Path=\".\">\r\n        <MergeItem Path=\".\" IsPrimary=\"True\">\r\n" + selectorCall) + "\r\n        </MergeItem>\r\n        <MergeItem Path=\".\" IsPrimary=\"True\">\r\n            <vi:ConfigurableFlatCaseStructure Id=\"n0\" Bounds=\"996 157 223 348\" DataType=\"Boolean\" UserSelectorBounds=\"0 0 0 0\" Default=\"D5\" PairedConfigurableMethodCall=\"n1\" xmlns:vi=\"http://www.vendor.example/VirtualInstrument.xsd\">\r\n                <Terminal Id=\"SequenceOut\" Direction=\"Output\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"1 0.5\" Bounds=\"205 162 18 18\" />\r\n                <ConfigurableFlatCaseStructure.Case Id=\"D5\" Bounds=\"10 4 103 164\" Pattern=\"True\">\r\n                    <SequenceNode Id=\"Output\" Bounds=\"0 73 18 18\">\r\n                        <Terminal Id=\"SequenceTerminal\" Direction=\"Output\" Wire=\"w3\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"1 0.5\" Bounds=\"0 0 18 18\" />\r\n                    </SequenceNode>\r\n                    <SequenceNode Id=\"Input\" Bounds=\"184 73 18 18\">\r\n                        <Terminal Id=\"SequenceTerminal\" Direction=\"Input\" Wire=\"w3\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"0 0.5\" Bounds=\"0 0 18 18\" />\r\n                    </SequenceNode>\r\n                    <Wire Id=\"w3\" Joints=\"N(Output:SequenceTerminal) N(Input:SequenceTerminal)\" />\r\n                </ConfigurableFlatCaseStructure.Case>\r\n                <ConfigurableFlatCaseStructure.Case Id=\"d1\" Bounds=\"10 175 103 169\" Pattern=\"False\">\r\n                    <SequenceNode Id=\"Output\" Bounds=\"0 75 18 18\">\r\n                        <Terminal Id=\"SequenceTerminal\" Direction=\"Output\" Wire=\"w3\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"1 0.5\" Bounds=\"0 0 18 18\" />\r\n                    </SequenceNode>\r\n                    <SequenceNode Id=\"Input\" Bounds=\"184 75 18 18\">\r\n                        <Terminal Id=\"SequenceTerminal\" Direction=\"Input\" Wire=\"w3\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"0 0.5\" Bounds=\"0 0 18 18\" />\r\n                    </SequenceNode>\r\n                    <Wire Id=\"w3\" Joints=\"N(Output:SequenceTerminal) N(Input:SequenceTerminal)\" />\r\n                </ConfigurableFlatCaseStructure.Case>\r\n            </vi:ConfigurableFlatCaseStructure>\r\n        </MergeItem>\r\n    </MergeGroup>\r\n</sdk:MergeScript>";
        }

        /// <summary>
        /// Splits the target at every colon and encodes the parts as one qualified name; a target
        /// with no colon becomes a single-part name. A null argument throws, and
        /// CreateMergeScriptCore checks its target before calling this.
        /// </summary>
        public static string EscapedTargetStringForMergescript(string toEscape)
        {
            return new NationalInstruments.SourceModel.Naming.QualifiedName(toEscape.Split(new char[] { ':' })).ToEncodedString();
        }

        /// <summary>
        /// Builds one node element. Its tag is nodeString, its Id is the encoded identifier and its
        /// Target is the block's escaped ReferenceName. It then holds one configurable terminal per
        /// usable parameter and whichever sequence terminals the block's flags allow. Returns an
        /// empty string when the block has no ReferenceName.
        /// </summary>
        private static string CreateMergeScriptCore(BlockDefinition block, string identifier, IEnumerable<BlockDefinition> subDefinitions, string nodeString)
        {
            string script = string.Empty;
            string target = block.ReferenceName;
            // A null nodeString lets the block's ReferenceSubType choose the tag. A subtype of
            // None fires a debug assertion and falls back to ConfigurableMethodCall.
            if (nodeString == null)
            {
                ReferenceSubType referenceSubType = block.ReferenceSubType;
                if (referenceSubType != ReferenceSubType.None)
                {
                    nodeString = referenceSubType.ToString();
                }
                else
                {
                    X3Log.DebugLog.Assert(false, " ReferenceSubType is None?");
                    nodeString = ReferenceSubType.ConfigurableMethodCall.ToString();
                }
            }
            // This check comes after the tag is resolved, so a block with no ReferenceName and
            // subtype None still trips the assertion before returning empty.
            if (string.IsNullOrEmpty(target))
            {
                return script;
            }
            // An empty Id is replaced by a fresh GUID so that the node still has a unique Id; the
            // GUID is then encoded like any other identifier.
            if (string.IsNullOrEmpty(identifier))
            {
                X3Log.DebugLog.Assert(false, " Identifier for node not specified... constructing a GUID");
                identifier = Guid.NewGuid().ToString();
            }
            // The vi prefix is declared on this element itself, so the returned text is
            // well-formed on its own. The case builders rely on this when they parse it.
            script = script + "<vi:" + nodeString + " Id=\"" + NationalInstruments.SourceModel.Naming.QualifiedName.EncodeIdentifier(identifier) + "\" Target=\"" + EscapedTargetStringForMergescript(target) + "\" xmlns:vi=\"http://www.vendor.example/VirtualInstrument.xsd\">\r\n";
            // Data-log nodes carry nested child calls. There is one child per supplied
            // sub-definition, or, when none are supplied, a single preset child call with Id n2.
            if (target.Contains("X3Placeholder_2A058539-ED76-4476-93FE-CCE8AA559C5A_DataLogMaster"))
            {
                int index;
                if ((subDefinitions != null) && subDefinitions.Any<BlockDefinition>())
                {
                    index = 1;
                    foreach (BlockDefinition definition in subDefinitions)
                    {
                        // Child Ids are numbered from n1 in the order of subDefinitions, and any
                        // number whose "n" form equals the parent identifier is skipped. With three
                        // children and no clash, the Ids are n1, n2 and n3.
                        while (("n" + index) == identifier)
                        {
                            index++;
                        }
                        // Children are built with null sub-definitions and a null tag, so each
                        // takes its tag from its own ReferenceSubType and nesting stops at one
                        // level.
                        script = script + CreateMergeScriptCore(definition, "n" + index, null, null);
                        index++;
                    }
                }
                else
                {
                    // This preset child's Id n2 does not clash with n1, the Id that the data-log
                    // builders give the parent node.
                    script = script + "<ConfigurableMethodCall Id=\"n2\" Bounds=\"112 34 101 91\" Target=\"GyroRate\\.vix\" xmlns=\"http://www.vendor.example/VirtualInstrument.xsd\">\r\n                    <ConfigurableMethodTerminal ConfiguredValue=\"2\"><Terminal Id=\"Port\" Direction=\"Input\" DataType=\"Single\" Hotspot=\"0.5 1\" Bounds=\"0 0 0 0\" /></ConfigurableMethodTerminal>\r\n                    <ConfigurableMethodTerminal><Terminal Id=\"Rate\" Direction=\"Output\" DataType=\"Single\" Hotspot=\"0.5 1\" Bounds=\"54 56 30 27\" /></ConfigurableMethodTerminal>\r\n                    <Terminal Id=\"SequenceIn\" Direction=\"Input\" Wire=\"w3\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"0 0.5\" Bounds=\"0 33 18 18\" />\r\n                    <Terminal Id=\"SequenceOut\" Direction=\"Output\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"1 0.5\" Bounds=\"83 33 18 18\" />\r\n                    </ConfigurableMethodCall>";
                }
            }
            // A parameter becomes a terminal when its direction is known, its DataType is
            // non-empty, and it is either not an input or has a DefaultValue. For example, an
            // input with DataType Single and DefaultValue 1 gives a ConfigurableMethodTerminal
            // with ConfiguredValue 1 wrapping an Input Terminal. The same input with no
            // DefaultValue is skipped after a debug assertion.
            foreach (ParamInfo info in block.ParamInfoList)
            {
                if (((info.Direction != TerminalDirection.Input) || (info.DefaultValue != null)) && ((info.Direction != TerminalDirection.Unknown) && !string.IsNullOrEmpty(info.DataType)))
                {
                    XElement content = new XElement("ConfigurableMethodTerminal");
                    if (info.DefaultValue != null)
                    {
                        // Outputs without a default get no ConfiguredValue attribute, only the
                        // inner Terminal.
                        content.Add(new XAttribute("ConfiguredValue", info.DefaultValue));
                    }
                    XElement element = new XElement("Terminal");
                    content.Add(element);
                    element.Add(new XAttribute[] { new XAttribute("Id", NationalInstruments.SourceModel.Naming.QualifiedName.EncodeIdentifier(info.Name)), new XAttribute("Direction", info.Direction.ToString()), new XAttribute("DataType", info.DataType) });
                    script = script + content.ToString();
                    // The continue skips the assertion below, which is reached only for parameters
                    // that failed the check.
                    continue;
                }
                X3Log.DebugLog.Assert(false, " Every parameter must supply Direction and DataType in xml file; every input parameter must also supply DefaultValue");
            }
            // NoSequenceIn and NoSequenceOut are checked independently, so a block can lack either
            // sequence terminal or both.
            if (!block.Flags.Contains("NoSequenceIn"))
            {
                script = script + "    <Terminal Id=\"SequenceIn\" Direction=\"Input\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"0 0.5\"/>\r\n";
            }
            if (!block.Flags.Contains("NoSequenceOut"))
            {
                script = script + "    <Terminal Id=\"SequenceOut\" Direction=\"Output\" DataType=\"NationalInstruments:SourceModel:DataTypes:X3SequenceWireDataType\" Hotspot=\"1 0.5\"/>\r\n";
            }
            // The closing tag reuses the resolved nodeString, so it always matches the opening
            // tag.
            return (script + "</vi:" + nodeString + ">\r\n");
        }

        /// <summary>
        /// Accepts only a VILib definition whose ReferenceName contains the data-log placeholder
        /// marker, and throws ArgumentException otherwise. The null check comes before Contains, so
        /// a missing name also ends in that ArgumentException.
        /// </summary>
        internal static string CreateMergeScriptForDatalogBlock(BlockDefinition datalogDefinition, IEnumerable<BlockDefinition> subDefinitions)
        {
            if (((datalogDefinition.ReferenceType == ReferenceType.VILib) && (datalogDefinition.ReferenceName != null)) && datalogDefinition.ReferenceName.Contains("X3Placeholder_2A058539-ED76-4476-93FE-CCE8AA559C5A_DataLogMaster"))
            {
                // The parent gets Id n1, and children are numbered from n1 while skipping the
                // parent's Id, so three sub-definitions get n2, n3 and n4.
                return ("<sdk:MergeScript xmlns:sdk=\"http://www.vendor.example/SourceModel.xsd\">\r\n" + CreateMergeScriptCore(datalogDefinition, "n1", subDefinitions, null)) + "</sdk:MergeScript>";
            }
            throw new ArgumentException("Incorrect block definitions for Datalog block");
        }

        /// <summary>
        /// Chooses the script by the block's ReferenceType. VILib blocks get one node from
        /// CreateMergeScriptCore. The three structure types use their preset builders with null, so
        /// the block is not read further. Comment gets an empty free-standing comment, and any
        /// other type yields an empty string.
        /// </summary>
        internal static string CreateMergeScript(BlockDefinition block, ReferenceSubType? referenceSubType)
        {
            string script = string.Empty;
            ReferenceType referenceType = block.ReferenceType;
            if (referenceType == ReferenceType.VILib)
            {
                script = script + "<sdk:MergeScript xmlns:sdk=\"http://www.vendor.example/SourceModel.xsd\">\r\n";
                // A supplied referenceSubType overrides the block's own subtype as the tag name;
                // null lets CreateMergeScriptCore derive the tag from the block.
                string nodeString = !referenceSubType.HasValue ? null : referenceSubType.ToString();
                // If the block has no ReferenceName, the core returns empty and the result is a
                // MergeScript wrapper with nothing inside.
                script = script + CreateMergeScriptCore(block, "n1", null, nodeString) + "</sdk:MergeScript>";
            }
            else if (referenceType == ReferenceType.ConfigurableWhileLoop)
            {
                script = CreateMergeScriptForLoop(null);
            }
            else if (referenceType == ReferenceType.ConfigurableCaseStructure)
            {
                script = CreateMergeScriptForCase(null);
            }
            else if (referenceType == ReferenceType.ConfigurableFlatCaseStructure)
            {
                script = CreateMergeScriptForFlatCase(null);
            }
            else if (referenceType == ReferenceType.Comment)
            {
                script = script + "<sdk:MergeScript xmlns:sdk=\"http://www.vendor.example/SourceModel.xsd\" xmlns:vi=\"http://www.vendor.example/VirtualInstrument.xsd\">\r\n    <MergeGroup Path=\".\">\r\n        <MergeItem Path=\".\" IsPrimary=\"True\"><Comment Bounds=\"189 79 203 91\" SizeMode=\"User\"  AttachStyle=\"Free\" xmlns=\"http://www.vendor.example/VirtualInstrument.xsd\"><Content></Content></Comment></MergeItem>\r\n    </MergeGroup>\r\n</sdk:MergeScript>";
            }
            return script;
        }

        public void OnGoToPaletteEvent(string paletteItemName)
        {
            // A null item name raises no event.
            if (paletteItemName != null)
            {
                // The handler is copied to a local before the null check, so an unsubscribe
                // between the check and the call cannot leave a null delegate to invoke.
                EventHandler<GoToPaletteEventArgs> goToPalette = this.GoToPalette;
                if (goToPalette != null)
                {
                    goToPalette(this, new GoToPaletteEventArgs(paletteItemName));
                }
            }
        }

        public event EventHandler<GoToPaletteEventArgs> GoToPalette;
    }
}
