/*
 * Fills in values for a method call's input terminals that have no configured value, and clears
 * the file-name value of two pasted block kinds when the named file is not in the project. Mega
 * accessors get each unconfigured input's type default. Other calls take one of two paths chosen
 * by ConfigTokens.BlocksXmlForTheWin. One path reads defaults from the block definition returned
 * by BlockCollectionModel and uses them only after checking type, direction and a sanity check;
 * the other reads defaults from the selected VirtualInstrument's data items. On both paths, any
 * input still left without a value gets its data type's default, and the three imported services
 * must be composed before either method runs.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Model.Block
{
    [Export(typeof(IConfigureTerminalDefaultValuesForX3))]
    public class ConfigureDefaultTerminalValues : IConfigureTerminalDefaultValuesForX3
    {
        [Import]
        public BlockCollectionModel BlockCollectionModel
        {
            get;
            set;
        }

        [Import]
        public ConfigTokens ConfigTokens 
        {
            get; 
            set;
        }

        [Import]
        public ArbitraryFileHelper ArbitraryFileHelper
        {
            get;
            set;
        }

        /// <summary>
        /// Only input terminals whose ConfiguredValue is null are written on every path, so
        /// existing values are never overwritten and outputs are left untouched.
        /// </summary>
        public void SetDefaultsForUnconfiguredTerminals(ConfigurableMethodCall configurableMethodCall)
        {
            // Mega accessors are tested first, so they never consult a block definition or the
            // selected method.
            var configurableMegaAccessor = configurableMethodCall as ConfigurableMegaAccessor;
            if (configurableMegaAccessor != null)
            {
                // Mega accessors take a type default only where the terminal has no ConfiguredValue;
                // any existing configured value is kept.
                foreach (var terminal in configurableMegaAccessor.ConfigurableMethodTerminals.Where(t => t.Direction == Direction.Input && t.ConfiguredValue == null))
                    terminal.InMemoryConfiguredValue = terminal.DataType.CreateDefaultValue();
            }
            else
            {
                // Note: this is where we would see the effect of being handed a MethodCall that has had its definition changed. There is
                // no detection and warning mechanism for this currently, instead the result is just that we're doing somewhat bogus things
                // as the definition and the terminals don't agree.
                if (ConfigTokens.BlocksXmlForTheWin)
                {
                    // The definition may be null, and the null-conditional below then leaves
                    // paramInfo null, so each unconfigured input falls through to its type
                    // default.
                    BlockDefinition blockDefinition = BlockCollectionModel.GetBlockDefinition(configurableMethodCall);

                    foreach (var configurableMethodTerminal in configurableMethodCall.ConfigurableMethodTerminals)
                    {
                        // A terminal is paired with the first parameter whose Name equals the
                        // terminal's Identifier, not its Name.
                        var paramInfo = blockDefinition?.ParamInfoList.Where(t => t.Name == configurableMethodTerminal.Identifier).FirstOrDefault();
                        if (paramInfo != null)
                        {
                            IDataType parsedDataType;
                            // Short-circuits, so typesMatch is false without calling Equals when
                            // the definition's type string does not parse; it is also false when
                            // the parsed type differs from the terminal's.
                            bool typesMatch = BlockCollectionParserCore.TryParseDataType(paramInfo.DataType, out parsedDataType) &&
                                parsedDataType.Equals(configurableMethodTerminal.DataType);
                            // These asserts only log, so execution continues and a failed check
                            // only withholds the definition's default below.
                            X3Log.DebugLog.Assert(typesMatch, "Warning: Datatypes don't match for parameter between ConfigurableMethodCall and blocks.xml: " + paramInfo.Name + ". VI " + configurableMethodCall.FileName);

                            // Any TerminalDirection other than Input or Output leaves None, which
                            // matches only a terminal whose own Direction is None.
                            Direction direction = Direction.None;
                            if (paramInfo.Direction == TerminalDirection.Input)
                            {
                                direction = Direction.Input;
                            }
                            else if (paramInfo.Direction == TerminalDirection.Output)
                            {
                                direction = Direction.Output;
                            }

                            bool directionsMatch = configurableMethodTerminal.Direction == direction;
                            X3Log.DebugLog.Assert(directionsMatch, "Warning: Directions don't match for parameter between ConfigurableMethodCall and blocks.xml: " + paramInfo.Name + ". VI " + configurableMethodCall.FileName);

                            bool sanityCheckPassed = paramInfo.TrySanityCheck();
                            X3Log.DebugLog.Assert(sanityCheckPassed, "Warning: Sanity check failed for parameter: " + paramInfo.Name + ". VI " + configurableMethodCall.FileName);

                            if (configurableMethodTerminal.Direction == Direction.Input &&
                                configurableMethodTerminal.ConfiguredValue == null)
                            {
                                // All three checks must pass; for example, an input whose
                                // definition lists it as Output gets nothing here and picks up its
                                // type default in the fallback below.
                                if (typesMatch &&
                                    directionsMatch &&
                                    sanityCheckPassed)
                                {
                                    configurableMethodTerminal.ConfiguredValue = paramInfo.DefaultValue;
                                }
                            }
                        }

                        // This fallback also handles the case where we can't find blocks.xml, which is important.
                        if (configurableMethodTerminal.Direction == Direction.Input &&
                            configurableMethodTerminal.ConfiguredValue == null)
                        {
                            // If this fires, check to see if a settings file is missing
                            if (paramInfo == null && blockDefinition != null && !BlockInfoForDFIR.TerminalHasImplicitDirective(configurableMethodTerminal.Name, X3TerminalCompilerDirective.MustWire))
                            {
                                // Reported only when a definition exists but lacks this parameter
                                // and the terminal has no implicit MustWire directive; a wholly
                                // missing definition is reported once after the loop.
                                X3Log.DebugLog.Assert(false, " Can't find ParamInfo for parameter: " + configurableMethodTerminal.Identifier + ". VI " + configurableMethodCall.FileName);
                            }
                            // Runs whether or not the assert fires, so every unconfigured input
                            // leaves the loop with a value.
                            configurableMethodTerminal.InMemoryConfiguredValue = configurableMethodTerminal.DataType.CreateDefaultValue();
                        }
                    }

                    // By now each unconfigured input already holds a type default, so this block
                    // only reports the missing definition, skipping calls that are global but not
                    // user-visible.
                    if (blockDefinition == null)
                    {
                        bool isGlobal = configurableMethodCall.IsGlobal && !configurableMethodCall.IsUserVisibleGlobal;
                        if (!isGlobal)
                        {
                            X3Log.DebugLog.Assert(false, " Can't find definition for " + configurableMethodCall.FileName);
                            return;
                        }
                    }
                }
                else
                {
                    // Deprecated metadata provider path.
                    var vi = configurableMethodCall.SelectedMethod as VirtualInstrument;

                    // With the token off, each unconfigured input takes the matching data item's
                    // default when one exists, else its type default.
                    foreach (var terminal in configurableMethodCall.ConfigurableMethodTerminals.Where(t => t.Direction == Direction.Input && t.ConfiguredValue == null))
                    {
                        object defaultValue = null;
                        if (vi != null)
                        {
                            // Matches by the data item's name text and ignores items whose
                            // DefaultValue is null, so a null default falls back to the type
                            // default.
                            var dataItem = vi.DataItems.Where(t => t.Name.ToString() == terminal.Name && t.DefaultValue != null).FirstOrDefault();
                            if (dataItem != null)
                            {
                                defaultValue = dataItem.DefaultValue;
                            }
                        }
                        // If SelectedMethod is not a VirtualInstrument, vi is null and every
                        // unconfigured input gets its type default.
                        terminal.InMemoryConfiguredValue = defaultValue ?? terminal.DataType.CreateDefaultValue();
                    }
                }
            }
        }

        /// <summary>
        /// Changes nothing for mega accessors or for calls without a block definition; for the two
        /// block IDs below, it appends an extension to the terminal's value and, if no such file is
        /// in the project, sets the value to an empty string.
        /// </summary>
        public void FixPastedBlocksWithFileNames(ConfigurableMethodCall configurableMethodCall)
        {
            // This is an ugly special case, but these 2 blocks need to have a .rgf or .rsf extension applied to their names, otherwise
            // they'll refer to a file that doesn't exist and that block will not function
            if (configurableMethodCall is ConfigurableMegaAccessor)
                return;

            var blockDefinition = BlockCollectionModel.GetBlockDefinition(configurableMethodCall);
            if (blockDefinition != null)
            {
                if (blockDefinition.UniqueID == "PolyGroup_Display_Mode_File")
                {
                    // First throws InvalidOperationException when the call has no terminal named
                    // "Filename".
                    var islandFileName = configurableMethodCall.ConfigurableMethodTerminals
                        .Where(a => a.Name == "Filename")
                        .First();

                    // Terminals holding the WiredValue.Singleton marker are skipped; otherwise a
                    // value of "Level1" is checked as "Level1.rgf" and becomes an empty string if
                    // that file is absent.
                    if (islandFileName.InMemoryConfiguredValue != WiredValue.Singleton)
                    {
                        var dif = islandFileName.ConfiguredValue + ".rgf";
                        if (!ArbitraryFileHelper.DoesFileExistInProject(dif))
                            islandFileName.ConfiguredValue = string.Empty;
                    }
                }

                if (blockDefinition.UniqueID == "PolyGroup_Sound_Mode_File")
                {
                    var paneFileName = configurableMethodCall.ConfigurableMethodTerminals
                        .Where(a => a.Name == "Name")
                        .FirstOrDefault();

                    // Same rule for the "Name" terminal with the ".rsf" extension, for example
                    // "Theme" is checked as "Theme.rsf".
                    if (paneFileName.InMemoryConfiguredValue != WiredValue.Singleton)
                    {
                        var dif = paneFileName.ConfiguredValue + ".rsf";
                        if (!ArbitraryFileHelper.DoesFileExistInProject(dif))
                            paneFileName.ConfiguredValue = string.Empty;
                    }
                }
            }
        }
    }
}
