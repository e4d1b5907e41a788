/*
 * Keeps one shared list of block definitions: the blocks published by the core block collection,
 * plus My Blocks parsed from the active project's .mbxml files. After MEF imports are set, each
 * change to the core collection is mirrored into the list. Each switch of the active project
 * rebuilds the My Blocks and starts listening to that project's transactions. From those
 * transactions, renaming or removing an .ev3p or .vix program renames or deletes its .mbxml
 * companion and updates the matching block. Further helpers filter blocks by target, edition and
 * developer mode, and look up poly groups, with My Block groups checked before core groups.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using NationalInstruments.ExternalFileSupport;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Parsing;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Shared;
using NationalInstruments.X3.Base;

namespace NationalInstruments.X3.Model.Block
{
    public class CategoryInfo
    {
        public CategoryInfo(string name, string displayName) { Name = name; DisplayName = displayName; }
        public string Name { get; private set; }
        public string DisplayName { get; private set; }
    }

    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(BlockCollectionModel))]
    public class BlockCollectionModel : IPartImportsSatisfiedNotification, System.Windows.IWeakEventListener
    {
        /// <summary>
        /// Module name given both to the local PolyGroupManager and to the parser, so that groups
        /// parsed from .mbxml files are registered under the My Blocks module.
        /// </summary>
        public const string MyBlockModuleName = "MyBlockModuleName_C9740221-A4CD-4EB7-9EEB-E033EC89089A";

        #region MEF Imports
        [Import]
        public IDocumentManager DocumentManager { get; set; }

        [Import]
        public ArbitraryFileHelper ArbitraryFileHelper { get; set; }

        [Import]
        public BlockCollectionModelCore BlockCollectionModelCore { get; set; }

        [Import]
        public BlockCollectionParser BlockCollectionParser { get; set; }

        [Import]
        public SourceModel.Common.IApplicationFeatureSet ApplicationFeatureSet { get; set; }

        [Import]
        public Base.ConfigTokens ConfigTokens { get; set; }

        [Import]
        public IClient Client { get; set; }
        #endregion // MEF Imports

        #region Properties
        /// <summary>
        /// Holds the core blocks followed by any My Blocks parsed later; core entries are kept in
        /// step by CoreBlocks_CollectionChanged.
        /// </summary>
        private ObservableCollection<BlockDefinition> _blocks = new ObservableCollection<BlockDefinition>();  
        public ObservableCollection<BlockDefinition> Blocks
        {
            get { return _blocks; }
        }

        private List<string> _displayBlockResourcePaths = new List<string>();
        public List<string> DisplayBlockResourcePaths
        {
            get
            {
                // Filled lazily on first access; if the directory has no files the list stays
                // empty, so the directory is listed again on every access.
                if (!_displayBlockResourcePaths.Any())
                {
                    _displayBlockResourcePaths = Directory.EnumerateFiles(Path.Combine(Client.AbsolutizePath(Pseudopaths.BrickResourcesDirectory), "Images", "files"), "*", SearchOption.TopDirectoryOnly).ToList();
                }
                return _displayBlockResourcePaths;
            }
        }

        private List<string> _soundBlockResourcePaths = new List<string>();
        public List<string> SoundBlockResourcePaths
        {
            get
            {
                if (!_soundBlockResourcePaths.Any())
                {
                    // Same lazy scan as the display list, but over the Sounds files folder of the
                    // brick resources directory.
                    _soundBlockResourcePaths = Directory.EnumerateFiles(Path.Combine(Client.AbsolutizePath(Pseudopaths.BrickResourcesDirectory), "Sounds", "files"), "*", SearchOption.TopDirectoryOnly).ToList();
                }
                return _soundBlockResourcePaths;
            }
        }

        private PolyGroupManager PolyGroupManager { get; set; }
        #endregion // Properties

        #region Constructors
        public BlockCollectionModel()
        {
            // The manager is created here and owns only the My Blocks module rooted at the
            // MyBlocks pseudopath; core poly groups live in BlockCollectionModelCore.
            PolyGroupManager = new PolyGroupManager();
            PolyGroupManager.CreateNewModule(MyBlockModuleName, Pseudopaths.MyBlocksDirectory);
        }
        #endregion // Constructors

        #region Methods
        public void OnImportsSatisfied()
        {
            // On every active project change, a weak listener is added for the new project's
            // transaction manager, and My Blocks are rebuilt from that project's files.
            DocumentManager.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "ActiveProject")
                {
                    WeakEventManagerBase<ITransactionManager, TransactionStateChangedEventManager>.AddListener(DocumentManager.ActiveProject.TransactionManager, this);
                    RefreshMyBlocks();
                }
            };

            // The handler is attached before the current core blocks are copied, so blocks the
            // core adds later are appended after this first batch.
            this.BlockCollectionModelCore.Blocks.CollectionChanged += new NotifyCollectionChangedEventHandler(CoreBlocks_CollectionChanged);
            _blocks.AddRange(BlockCollectionModelCore.Blocks);
        }

        public PolyGroup GetPolyGroup(string name)
        {
            //note that we check the MyBlock poly group first
            PolyGroup ret = PolyGroupManager.GetPolyGroup(name);
            // A My Block group with the same name as a core group takes precedence.
            if (ret != null)
            {
                return ret;
            }
            
            return this.BlockCollectionModelCore.GetPolyGroup(name);
        }

        void CoreBlocks_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are mirrored; Replace, Move and Reset throw, so the core
            // collection must change one add or remove at a time.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    _blocks.AddRange(e.NewItems.Cast<BlockDefinition>());
                    break;
                case NotifyCollectionChangedAction.Remove:
                    e.OldItems.Cast<BlockDefinition>().ForEach(t => _blocks.Remove(t));
                    break;
                default:
                    throw new InvalidOperationException("Unsupported CollectionChange in BlockCollectionModel");
            }
        }

        /// <summary>
        /// Appends the My Block extension to the full program name, so "Foo.ev3p" becomes
        /// "Foo.ev3p.mbxml"; null stays null.
        /// </summary>
        public static string GetBlockDefinitionNameFromProgramName(string programName)
        {
            if (programName == null)
            {
                return null;
            }
            else
            {
                return programName + ".mbxml";
            }
        }

        /// <summary>
        /// Reverse of the method above: "Foo.ev3p.MBXML" gives "Foo.ev3p" (extension matched
        /// case-insensitively); any other extension throws ArgumentException.
        /// </summary>
        public static string GetProgramNameFromBlockDefinitionName(string blockDefinitionName)
        {
            if (Path.GetExtension(blockDefinitionName).Equals(".mbxml", StringComparison.OrdinalIgnoreCase))
            {
                return Path.GetFileNameWithoutExtension(blockDefinitionName);
            }
            else
            {
                throw new ArgumentException("not a blockdefinition file extension");
            }
        }

        /// <summary>
        /// Checked in priority order, so a set holding both OneOutputPort and InputPort yields
        /// OutputPort; a set with none of the three yields None.
        /// </summary>
        public static PortType GetPortTypeFromDirectives(IEnumerable<X3TerminalCompilerDirective> x3TerminalCompilerDirectives)
        {
            if (x3TerminalCompilerDirectives.Contains(X3TerminalCompilerDirective.OneOutputPort))
            {
                return PortType.OutputPort;
            }
            else if (x3TerminalCompilerDirectives.Contains(X3TerminalCompilerDirective.InputPort))
            {
                return PortType.InputPort;
            }
            else if (x3TerminalCompilerDirectives.Contains(X3TerminalCompilerDirective.TwoOutputPorts))
            {
                return PortType.DualOutputPort;
            }
            else
            {
                return PortType.None;
            }
        }

        #region MyBlock Methods
        public BlockDefinition GetMyBlock(string blockName)
        {
            // Matches on the long display name and on the family of the block's poly group, and
            // returns null when no My Block has that name.
            return Blocks.FirstOrDefault(t => t.LongDisplayName == blockName && t.PolyGroup.BlockFamily == BlockFamily.My);
        }

        public void RemoveMyBlock(BlockDefinition blockDefinition)
        {
            // Only My Blocks are taken out of both the list and the poly group manager; any other
            // block is left in place and only a debug assert is raised.
            if (blockDefinition.BlockFamily == BlockFamily.My)
            {
                Blocks.Remove(blockDefinition);
                this.PolyGroupManager.RemoveMyBlock(blockDefinition);
            }
            else
            {
                X3Log.DebugLog.Assert(false, " Can't remove block that isn't a MyBlock: " + blockDefinition.ReferenceName);
            }
        }

        public void RefreshMyBlocks()
        {
            //cache this off since we'll be modifying the collection
            var myBlocks = Blocks.Where(t => t.BlockFamily == BlockFamily.My).ToList();
            myBlocks.ForEach(t => RemoveMyBlock(t));

            // Every project file with an .mbxml extension, in any letter case, is parsed again and
            // its blocks are appended.
            var possibleMyBlocks = ArbitraryFileHelper.GetFileNamesInProject().Where(t => Path.GetExtension(t).Equals(".mbxml", StringComparison.OrdinalIgnoreCase));
            possibleMyBlocks.ForEach(t => MyBlockReadAndParseEditorDefinitions(t));
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only events from the current project's transaction manager are handled; true is
            // returned in every case to mark the event as received.
            if (sender == DocumentManager.ActiveProject.TransactionManager)
            {
                HandleProjectTransactions((TransactionEventArgs)e);
            }
            return true;
        }

        static bool HasVIExtension(string name)
        {
            // Null or empty names count as non-programs; only .ev3p and .vix match, ignoring case.
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            string extension = Path.GetExtension(name);
            return extension.Equals(".ev3p", StringComparison.OrdinalIgnoreCase)
                   || extension.Equals(".vix", StringComparison.OrdinalIgnoreCase);
        }

        private void HandleProjectTransactions(TransactionEventArgs transactionEventArgs)
        {
            // Selects changes to the Name property of program file references; the old and new
            // values are the qualified names before and after the rename.
            List<TransactionItem> VINameChanges = transactionEventArgs.Transactions.Where(t => t.TargetElement is SourceFileReference && HasVIExtension(((SourceFileReference)t.TargetElement).Name.Leaf)
                && t is TypedPropertyTransactionItem<NationalInstruments.SourceModel.Naming.QualifiedName> && ((TypedPropertyTransactionItem<NationalInstruments.SourceModel.Naming.QualifiedName>)t).PropertyName == "Name").ToList();
            // A parent-child item whose new parent is null is a program file reference being
            // removed from the project.
            List<TransactionItem> VIDeletes = transactionEventArgs.Transactions.Where(t => t.TargetElement is SourceFileReference && HasVIExtension(((SourceFileReference)t.TargetElement).Name.Leaf)
                && t is ParentChildTransactionItem && ((ParentChildTransactionItem)t).NewParent == null).ToList();

            foreach (TypedPropertyTransactionItem<NationalInstruments.SourceModel.Naming.QualifiedName> change in VINameChanges)
            {
                string oldVIName = ((NationalInstruments.SourceModel.Naming.QualifiedName)change.OldValue).Leaf;
                string oldBlockDefName = GetBlockDefinitionNameFromProgramName(oldVIName);

                string newVIName = ((NationalInstruments.SourceModel.Naming.QualifiedName)change.NewValue).Leaf;
                string newBlockDefName = GetBlockDefinitionNameFromProgramName(newVIName);

                // Renames are only followed when the old program has an .mbxml companion, so
                // programs that are not My Blocks are ignored here.
                if (ArbitraryFileHelper.DoesFileExistInProject(oldBlockDefName))
                {
                    using (var oldFileStream = ArbitraryFileHelper.ReadFileFromProject(oldBlockDefName))
                    {
                        MemoryStream newFileStream = new MemoryStream();
                        // The companion's content is copied into memory so that it is added under
                        // the new name before the old file is deleted.
                        oldFileStream.CopyTo(newFileStream);

                        ArbitraryFileHelper.AddFileToProject(newBlockDefName, newFileStream);
                        ArbitraryFileHelper.DeleteFileFromProject(oldBlockDefName);
                    }

                    // The block is located by its old reference name, and only its ReferenceName
                    // is changed, so it stays in the list under the new program name.
                    var myMatchingBlockDefinition = Blocks.Where(t => BlockDefinitionMatch(t, oldVIName, false)).FirstOrDefault();
                    if (myMatchingBlockDefinition != null)
                    {
                        myMatchingBlockDefinition.ReferenceName = newVIName;
                    }
                    else
                    {
                        X3Log.DebugLog.Assert(false, " Can't find block definition on VI rename from \"" + oldVIName + "\" to \"" + newVIName + "\"");
                    }
                }
            }

            foreach (ParentChildTransactionItem x in VIDeletes)
            {
                string removedVIName = ((SourceFileReference)x.TargetElement).Name.Leaf;
                string blockDefinitionName = GetBlockDefinitionNameFromProgramName(removedVIName);
                // The companion .mbxml is deleted for every removed program, whether or not a
                // matching block is in the list.
                ArbitraryFileHelper.DeleteFileFromProject(blockDefinitionName);

                var myMatchingBlockDefinition = Blocks.Where(t => BlockDefinitionMatch(t, removedVIName, false)).FirstOrDefault();
                // Only a My Block is removed; a core block with the same reference name stays.
                if (myMatchingBlockDefinition != null && myMatchingBlockDefinition.BlockFamily == BlockFamily.My)
                {
                    RemoveMyBlock(myMatchingBlockDefinition);
                }
            }
        }

        public bool BlockDefinitionMatch(BlockDefinition t, ConfigurableMethodCall model)
        {
            // The call's NameForBlockDefinition string is compared with the block's reference
            // name, without the edition check.
            return BlockDefinitionMatch(t, model.NameForBlockDefinition.ToString(), false);
        }

        private bool BlockDefinitionMatch(BlockDefinition t, string name, bool requireEduRetailMatch)
        {
            // A match needs the same reference name, a VILib reference type, and a block not
            // flagged as hardware-page-only; the edition filter applies only when requested.
            return t.ReferenceName == name.ToString()
                && (!requireEduRetailMatch || IsAvailableInThisEduRetailVersion(t))
                && t.HardwarePageTreatment != HardwarePageTreatment.Only
                && t.ReferenceType == ReferenceType.VILib;
        }

        public void MyBlockReadAndParseEditorDefinitions(string filename)
        {
            List<BlockDefinition> blockList;
            List<HardwareDefinition> hardwareList;
            // The shared PolyGroupManager is passed so that new poly groups are registered in the
            // My Blocks module that GetPolyGroup searches first.
            this.BlockCollectionParser.MyBlockParseEditorDefinitions(filename, this.PolyGroupManager, out blockList, out hardwareList);
            foreach (BlockDefinition x in blockList)
            {
                // Parsed blocks go straight into the local list, not the core collection, which is
                // why RefreshMyBlocks can remove them by family.
                _blocks.Add(x);
            }
            if (hardwareList.Any())
            {
                // Hardware definitions from an .mbxml file are not added anywhere; they only raise
                // a debug assert.
                X3Log.DebugLog.Assert(false, "You can't put hardware in a mbxml file");
            }
        }
        #endregion // MyBlock Methods

        public bool IsCorrectTarget(BlockDefinition block)
        {
            // The feature set is cast to the X3 type to read the target; a feature set of another
            // type makes the cast throw.
            string targetMachine = ((App.X3ApplicationFeatureSet)ApplicationFeatureSet).TargetType;
            // NXTOnly is checked before PBROnly; a block with neither flag suits every target.
            if (block.Flags.Contains("NXTOnly"))
            {
                return targetMachine == "NXT";
            }
            else if (block.Flags.Contains("PBROnly"))
            {
                return targetMachine == "PBR";
            }
            return true;
        }

        public bool IsAvailableInThisEduRetailVersion(BlockDefinition block)
        {
            // An education build hides RetailOnly blocks and a retail build hides EducationOnly
            // blocks; the block's poly group must also pass its own check.
            bool filteredByBlock = !(ConfigTokens.EducationVersion && block.Flags.Contains("RetailOnly"))
                    && !(!ConfigTokens.EducationVersion && block.Flags.Contains("EducationOnly"));
            return filteredByBlock && IsAvailableInThisEduRetailVersion(block.PolyGroup);
        }

        public bool IsAvailableInThisEduRetailVersion(PolyGroup polyGroup)
        {
            // Filter out polygroups that are not available in this edition
            return !(ConfigTokens.EducationVersion && polyGroup.Flags.Contains("RetailOnly")) &&
                   !(!ConfigTokens.EducationVersion && polyGroup.Flags.Contains("EducationOnly")) &&
                   !(!ConfigTokens.DataloggingVersion && polyGroup.Name == "Datalogging");
        }

        public bool IsAvailableRespectingDeveloperOnly(BlockDefinition block)
        {
            // DeveloperOnly blocks are shown only in developer mode; all other blocks are always
            // shown.
            return ConfigTokens.DeveloperMode || !block.Flags.Contains("DeveloperOnly");
        }
        public BlockDefinition GetBlockDefinition(ConfigurableMethodCall configurableMethodCall)
        {
            // Returns the first block matching the call's block definition name, or null when none
            // matches.
            return _blocks.Where(t => BlockDefinitionMatch(t, configurableMethodCall)).FirstOrDefault();
        }
        #endregion
    }
}
