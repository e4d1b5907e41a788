/*
 * Turns a fixed-layout program binary into a scripted block diagram. ImportOnBrickProgram skips a
 * 268-byte header, reads 18 nine-byte slots and checks them with IsValidFile. It then scripts a
 * start block and a loop on the outer diagram, and chains every recognised slot inside the loop
 * body in slot order. The block type and parameter values come from a static table that
 * SetUpMapping builds once, keyed by block ID and then by the slot's parameter byte.
 * RetractAllWires is a separate static walk that follows a diagram's sequence wiring from its
 * start block and retracts the wire space of each element it reaches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Parsing;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.Model.Behavior;
using NationalInstruments.X3.Model.Wiring;

namespace NationalInstruments.X3.Model.Block
{
    /// <summary>
    /// A helper to translate on-brick program binary to X code.
    /// </summary>
    [Export]
    public class ImportOnBrickProgramHelper
    {
        /// <summary>
        /// Retracts all wires and directly wired elements in the provided diagram.
        /// </summary>
        /// <param name="diagram">the diagram</param>
        public static void RetractAllWires(BlockDiagram diagram)
        {
            // The diagram must contain exactly one StartBlock child, because Single throws on none
            // or several. The walk begins there since every other element it retracts is reached
            // from the start block through sequence wires or nesting.
            StartBlock startBlock = diagram.Children.Where(a => a is StartBlock).Select(a => (StartBlock)a).Single();
            RetractAllWiresInternal(diagram, startBlock);
        }

        /// <summary>
        /// Retracts all wires and directly wired elements in the provided diagram.
        /// </summary>
        /// <param name="diagram">the diagram</param>
        /// <param name="wireable">the current object</param>
        private static void RetractAllWiresInternal(BlockDiagram diagram, Wireable wireable)
        {
            // The wire and behavior helpers take this wrapper rather than the wireable itself. The
            // output terminal is checked first so that elements with no place in a sequence are
            // left untouched.
            SnapperWrapper wrapper = new SnapperWrapper(wireable);

            // If the wireable has no output sequence terminal, stop here
            if (X3WireHelper.GetNodeSequenceTerminal(wrapper, Direction.Output) == null)
            {
                // An element without an output sequence terminal ends this branch of the
                // recursion. Its nested diagrams and anything wired after it are not visited.
                return;
            }

            // Each element gets its own non-user transaction, committed before any recursion. So
            // an element's wire space is always retracted before anything nested in it or wired
            // after it.
            using (IActiveTransaction transaction = diagram.TransactionManager.BeginTransaction("Retracting wire space on brick program import", TransactionPurpose.NonUser))
            {
                // Retract the wire space
                X3BehaviorHelper.RetractWireSpace(wrapper);
                transaction.Commit();
            }

            // Handling all wired elements which are within the current one
            if (wireable is PairedConfigurableMethodCall)
            {
                // For a paired structure, every nested case diagram is walked, each starting from
                // its left sequence node. All of them still use the outer diagram's transaction
                // manager.
                foreach (ConfigurableCaseDiagram nestedDiagram in ((PairedConfigurableMethodCall)wireable).PairedStructure.NestedDiagrams)
                {
                    RetractAllWiresInternal(diagram, nestedDiagram.LeftSequenceNode);
                }
            }
            else if (wireable is ConfigurableWhileLoop)
            {
                // A while loop's body is walked from its built-in loop index node, which is the
                // same node the importer chains the first body block to.
                RetractAllWiresInternal(diagram, ((ConfigurableWhileLoop)wireable).BuiltInMethodLoopIndex);
            }

            // Handling all directly wired elements on the right
            Wire wire = X3WireHelper.GetNodeSequenceTerminal(new SnapperWrapper(wireable), Direction.Output).GetWireIfConnected();
            if (wire != null)
            {
                // A sequence wire can fan out, so every output-side terminal of the wire is
                // followed. Terminals with no connection are skipped.
                foreach (WireTerminal terminal in X3WireHelper.GetWireSequenceTerminals(wire, Direction.Output))
                {
                    if (terminal.ConnectedTerminal != null)
                    {
                        // The parent of the connected terminal is the next element in the
                        // sequence. The cast requires that parent to be a Wireable.
                        RetractAllWiresInternal(diagram, (Wireable)((Terminal)terminal).ConnectedTerminal.Parent);
                    }
                }
            }
        }

        /// <summary>
        /// This method imports the on brick program onto the given diagram.
        /// </summary>
        /// <param name="s">the stream of the binary</param>
        /// <param name="diagram">the diagram</param>
        public void ImportOnBrickProgram(Stream s, BlockDiagram diagram)
        {
            // The mapping is built before the transaction opens. Because the mapping field is
            // static and the method returns early once it exists, later imports reuse the same
            // table.
            SetUpMapping();

            // Every diagram edit of one import sits in this transaction. That includes clearing
            // the existing children. The transaction is cancelled on an invalid file and committed
            // only after every slot has been scripted.
            using (IActiveTransaction transaction = diagram.TransactionManager.BeginTransaction("Import On Brick Program", TransactionPurpose.NonUser))
            {
                // Removing anything on the diagram, this will eventually be replaced
                diagram.Children.Clear();

                // First reading all of the blocks, getting rid of the header
                s.Seek(HeaderLength, SeekOrigin.Begin);
                // The 162 bytes hold 18 slots of 9 bytes each (162 / 9 = 18), read as one array
                // straight after the header.
                byte[] blocks = new byte[AllBlocksLength];
                // A short read is not retried. It is treated as an invalid file by the check
                // below, so a stream shorter than 268 + 162 = 430 bytes is rejected.
                int count = s.Read(blocks, 0, AllBlocksLength);

                // If the wrong number of bytes were read or the file is invalid
                if (count != AllBlocksLength || !IsValidFile(blocks))
                {
                    // The error dialog is shown before the transaction is cancelled, and the
                    // method returns before any block is scripted.
                    MessageDialog.ShowError(MessagesWarningsErrors.OnBrickInvalidFile);
                    transaction.Cancel();
                    return;
                }

                // Placing a start block on a diagram, then scripting
                var startBlock = BlockCollectionModel.Blocks.Where(t => t.ReferenceSubType == ReferenceSubType.StartBlock).First();
                // The start block goes onto the outer diagram, not into the loop. First takes the
                // first definition whose sub type is StartBlock.
                var node = X3ScriptingSupport.ScriptBlock(startBlock, diagram);

                // Looking in the brick program for a while loop, then taking its value
                int loopVal = -1;
                // Slots are scanned in order, and the first slot whose ID byte (offset 1) equals
                // Loop wins. Any later Loop slot has no effect.
                for (int i = 0; i < AllBlocksLength; i += BlockLength)
                {
                    if (blocks[i + BlockIDPos] == (int)BlockID.Loop)
                    {
                        // loopVal records the absolute index of that slot's parameter byte rather
                        // than the slot start. Example: a loop in slot 1 gives 9 + 4 = 13, so
                        // blocks[13] selects the loop variant.
                        loopVal = i + ParameterPos;
                        break;
                    }
                }

                // Scripting in the while loop
                var loop = SetUpLoopBlock(blocks[loopVal], diagram);

                // Connecting program start to while loop
                diagram.WireWithin(node.SequenceOutTerminal, loop.SequenceInTerminal);

                // All regular blocks are scripted into the loop's body diagram, never onto the
                // outer diagram.
                NestedDiagram structureDiagram = loop.NestedDiagram;
                // previousTerminal moves forward as blocks are added. It starts at the loop index
                // node's sequence output, and after each block it becomes that block's sequence
                // output, so slot order becomes wiring order.
                NodeTerminal previousTerminal = loop.BuiltInMethodLoopIndex.SequenceOutTerminal;

                // Gets path to where imported files will go (if any)
                string realPath = Client.AbsolutizePath(Pseudopaths.BrickResourcesDirectory);

                // Now scripting in the rest of the blocks, starting after the header
                for (int i = 0; i < AllBlocksLength; i += BlockLength)
                {
                    // Getting the ID and finding the corresponding block description
                    int id = blocks[i + BlockIDPos];
                    // IDs below 5 (None, None2, Start, Loop and Empty) are skipped. This keeps the
                    // start block and loop, already scripted above, from being scripted again, and
                    // empty slots produce nothing.
                    if (id >= _regularBlocksStartPosition)
                    {
                        // Row 0 of a block's table is its group name followed by its default mode;
                        // for example, Move gives "Move" and "Unlimited". The ID byte must be a
                        // key in the mapping.
                        string[] blockDesc = _brickToX3Mapping[id][0];
                        string groupName = blockDesc[0];
                        string mode = blockDesc[1];

                        // The parameter byte at slot offset 4 directly indexes a row of the table.
                        // A Move slot with parameter 1 picks {"mode","Stop"}. Parameter 0 would
                        // pick the description row itself, whose tokens are neither "mode" nor a
                        // parameter keyword, so nothing would be overridden or set.
                        string[] paramInfo = _brickToX3Mapping[id][(int)blocks[i + ParameterPos]];
                        // If the mode needs to be changed
                        if (paramInfo[0].Equals("mode"))
                        {
                            // A "mode" row replaces the default mode, so the definition lookup
                            // below finds another variant of the same group. For example, it finds
                            // Move in mode Stop instead of Unlimited.
                            mode = paramInfo[1];
                        }

                        // Finding the definition of the block that should be placed, then placing it on the diagram and connecting
                        BlockDefinition blockToAdd = BlockCollectionModel.Blocks.Where(t => t.PolyGroupName == groupName && t.Mode == mode).Single();
                        ConfigurableMethodCall scripted = null;
                        // Following the enum order, IDs 5 to 10 (Move to BrickLights) are scripted
                        // as normal blocks. IDs 11 and up (Touch to Time) go through
                        // ScriptWaitFor.
                        if (id < _waitForBlocksStartPosition)
                        {
                            // Scripting a normal block
                            scripted = X3ScriptingSupport.ScriptBlock(blockToAdd, structureDiagram);
                        }
                        else
                        {
                            // Scripting a wait for block
                            scripted = X3ScriptingSupport.ScriptWaitFor(blockToAdd, structureDiagram);
                        }
                        // Each new block is wired after the previous one inside the loop body, and
                        // its own output then becomes the anchor for the next slot.
                        structureDiagram.WireWithin(previousTerminal, scripted.SequenceInTerminal);
                        previousTerminal = scripted.SequenceOutTerminal;

                        // Filling in the parameters
                        // The format is:
                        // * "terminal" => ConfigurableMethodTerminal, name, value, DataType
                        //      DataType is one of int32, uint16, string, boolean, singleArray, or single
                        // * "port" => PortTerminal, name, 1-letter letter corresponding to the port
                        for (int j = 0; j < paramInfo.Length; j++)
                        {
                            // Tokens are consumed left to right. A "terminal" group takes 4 tokens
                            // and a "port" group takes 3, while any other token, such as "mode"
                            // and its value, is stepped over one at a time. Example:
                            // {"mode","Stop","port","MotorPort","D"} passes over j=0 and j=1, then
                            // at j=2 sets MotorPort to D.
                            if (paramInfo[j].Equals("terminal"))
                            {
                                // The fourth token of a terminal group selects the parser for the
                                // value token. An unrecognised type leaves that terminal unset,
                                // but the group is still skipped as a whole.
                                switch (paramInfo[j + 3])
                                {
                                    case "int32":
                                        X3ScriptingSupport.SetTerminalInMemoryConfiguredValue(scripted, paramInfo[j + 1], X3Serialization.ParseInt32(paramInfo[j + 2]));
                                        break;
                                    case "uint16":
                                        // Only the sound rows use uint16, for Play Type with the
                                        // value "1".
                                        X3ScriptingSupport.SetTerminalInMemoryConfiguredValue(scripted, paramInfo[j + 1], X3Serialization.ParseUInt16(paramInfo[j + 2]));
                                        break;
                                    case "string":
                                        string f = paramInfo[j + 2];
                                        // Display filenames and sound names name resource files.
                                        // These are copied into the project before the terminal is
                                        // set, and only for these two block and terminal
                                        // combinations.
                                        if (id == (int)BlockID.Display && paramInfo[j + 1] == "Filename")
                                        {
                                            // Example: "Eyes/Neutral.rgf" is combined under the
                                            // resources directory as
                                            // Images/files/Eyes/Neutral.rgf, and that file is
                                            // imported.
                                            string pathFrom = Path.Combine(realPath, "Images", "files", f);
                                            ArbitraryFileHelper.ImportFileIntoProject(pathFrom);
                                            // The terminal receives only the bare file name,
                                            // without folder or extension, so "Eyes/Neutral.rgf"
                                            // becomes "Neutral".
                                            f = Path.GetFileNameWithoutExtension(f);
                                        }
                                        else if (id == (int)BlockID.Sound && paramInfo[j + 1] == "Name")
                                        {
                                            // Sound files come from the Sounds subtree in the same
                                            // way. "Communication/Go.rsf" is imported from
                                            // Sounds/files and the terminal gets "Go".
                                            string pathFrom = Path.Combine(realPath, "Sounds", "files", f);
                                            ArbitraryFileHelper.ImportFileIntoProject(pathFrom);
                                            f = Path.GetFileNameWithoutExtension(f);
                                        }
                                        // For any other string terminal, the table token is set
                                        // unchanged.
                                        X3ScriptingSupport.SetTerminalInMemoryConfiguredValue(scripted, paramInfo[j + 1], f);
                                        break;
                                    case "boolean":
                                        // Boolean tokens appear only in the brick light rows,
                                        // where Pulse is given "False".
                                        X3ScriptingSupport.SetTerminalInMemoryConfiguredValue(scripted, paramInfo[j + 1], X3Serialization.ParseBoolean(paramInfo[j + 2]));
                                        break;
                                    case "single":
                                        X3ScriptingSupport.SetTerminalInMemoryConfiguredValue(scripted, paramInfo[j + 1], X3Serialization.ParseSingle(paramInfo[j + 2]));
                                        break;
                                    case "singleArray":
                                        // Set-valued terminals receive a one-element array, so the
                                        // token "3" becomes an array holding 3. Every singleArray
                                        // row in the table names exactly one member.
                                        float[] d = { X3Serialization.ParseSingle(paramInfo[j + 2]) };
                                        X3ScriptingSupport.SetTerminalInMemoryConfiguredValue(scripted, paramInfo[j + 1], d);
                                        break;
                                    default:
                                        break;
                                }
                                // This skips the name, value and type tokens. The loop's own j++
                                // then moves past the group, so a Move row goes from j=0 (Speed)
                                // to j=4 (Steering) to j=8, the end.
                                j += 3;
                            }
                            else if (paramInfo[j].Equals("port"))
                            {
                                // Port values are passed as the plain letter string through
                                // SetTerminalConfiguredValue, not parsed like terminal values.
                                X3ScriptingSupport.SetTerminalConfiguredValue(scripted, paramInfo[j + 1], paramInfo[j + 2]);
                                // Together with the loop's j++, this moves past all 3 tokens of a
                                // port group.
                                j += 2;
                            }
                        }
                    }
                }

                // Committing only after every slot makes the cleared diagram, the start block, the
                // loop and all body blocks a single transaction.
                transaction.Commit();
            }
        }

        /// <summary>
        /// This method scripts in block determined by the parameter onto the provided diagram.
        /// Note that this method is specific to the implementation of this importer.
        /// </summary>
        /// <param name="parameter">the integer determining what goes in the while loop</param>
        /// <param name="diagram">the diagram</param>
        /// <returns>the configurable while loop</returns>
        private ConfigurableWhileLoop SetUpLoopBlock(int parameter, BlockDiagram diagram)
        {
            // Getting the name info for a while loop
            string[] blockInfo = _brickToX3Mapping[(int)BlockID.Loop][0];

            // Finding the corresponding block and scripting it
            string groupName = blockInfo[0];
            // This is the same description lookup as for regular blocks, fixed to the Loop entry:
            // group "LoopCondition" with default mode "Count".
            string mode = blockInfo[1];
            // The parameter byte indexes the row. Values 1 to 6 set Iterations To Run to 1, 2, 3,
            // 4, 5 and 10, and 7 switches the mode to Unlimited. Value 0 picks the description
            // row, so the mode stays Count and nothing is set.
            string[] paramInfo = _brickToX3Mapping[(int)BlockID.Loop][parameter];
            if (paramInfo[0].Equals("mode"))
            {
                mode = paramInfo[1];
            }
            // Exactly one block definition must match both group and mode, or Single throws.
            var blockToAdd = BlockCollectionModel.Blocks.Where(t => t.PolyGroupName == groupName && t.Mode == mode).Single();
            // The loop is scripted on the outer diagram, where the caller wires the start block's
            // sequence output to it.
            ConfigurableWhileLoop loop = X3ScriptingSupport.ScriptWhileLoop(blockToAdd, diagram);

            // Setting the parameter (some while loops do have filled in settings)
            if (paramInfo[0].Equals("terminal"))
            {
                // Loop rows carry no type token, so the value is always parsed as Int32. It goes
                // to the one stop-condition terminal whose Identifier equals the row's name;
                // parameter 6, for instance, writes 10 to "Iterations To Run".
                loop.BuiltInMethodStopCondition.ConfigurableMethodTerminals.Where(t => t.Identifier == paramInfo[1]).Single().InMemoryConfiguredValue = X3Serialization.ParseInt32(paramInfo[2]);
            }

            return loop;
        }

        /// <summary>
        /// This method checks if the provided binary is valid.
        /// This is a rather weak check.
        /// </summary>
        /// <param name="toCheck">the binary</param>
        /// <returns>whether the binary is valid</returns>
        private bool IsValidFile(byte[] toCheck)
        {
            if (toCheck.Length != AllBlocksLength)
            {
                return false;
            }

            bool valid = true;

            // Each of the 18 slots is checked at four fixed offsets. Byte 0 must equal the slot
            // length 9, byte 2 must equal 2, and bytes 3 and 6 must equal 130. The ID and
            // parameter bytes at offsets 1 and 4 are not checked here.
            for (int i = 0; i < AllBlocksLength; i += BlockLength)
            {
                if (toCheck[i] != BlockLength ||
                    toCheck[i + 2] != 2 ||
                    toCheck[i + 3] != 130 ||
                    toCheck[i + 6] != 130)
                {
                    // The first failing slot ends the scan, so a single bad slot rejects the whole
                    // file.
                    valid = false;
                    break;
                }
            }

            return valid;
        }

        #region mapping

        /// <summary>
        /// This method sets up the mapping for the importer.
        /// The format is list of lists corresponding to key value pairs.
        /// 
        /// The list is indexed by the block ID.
        /// The first entry in the list is the block description.
        /// Subsequent parameters describe parameters settings.
        /// </summary>
        private void SetUpMapping()
        {
            // The table lives in a static field, so it is built once per process and shared by
            // every instance. Every later call returns here.
            if (_brickToX3Mapping != null)
            {
                return;
            }
            // Keys are the integer values of BlockID, and inner arrays are indexed by the
            // parameter byte. Row 0 is always the description, so parameter values start at 1 for
            // real settings.
            _brickToX3Mapping = new Dictionary<int, string[][]>();

            // Start block
            string[][] startBlock =
            {
                new string[] { "StartBlock" }
            };
            // The start entry has only a description row. The import loop never looks up IDs below
            // 5, so this row is not read there.
            _brickToX3Mapping.Add((int)BlockID.Start, startBlock);

            // Loop
            string[][] loop =
            {
                new string[] {"LoopCondition", "Count" },
                new string[] { "terminal", "Iterations To Run", "1" },
                new string[] { "terminal", "Iterations To Run", "2" },
                new string[] { "terminal", "Iterations To Run", "3" },
                new string[] { "terminal", "Iterations To Run", "4" },
                new string[] { "terminal", "Iterations To Run", "5" },
                new string[] { "terminal", "Iterations To Run", "10" },
                new string[] { "mode", "Unlimited" }
            };
            // Row indexes here are loop parameter values. They are applied by SetUpLoopBlock
            // rather than by the general token loop.
            _brickToX3Mapping.Add((int)BlockID.Loop, loop);

            // Move
            string[][] movement =
            {
                new string[] { "Move", "Unlimited" },
                new string[] { "mode", "Stop" },
                new string[] { "terminal", "Speed", "50", "single", "terminal", "Steering", "-100", "single"},
                new string[] { "terminal", "Speed", "-50", "single", "terminal", "Steering", "45", "single"},
                new string[] { "terminal", "Speed", "50", "single", "terminal", "Steering", "-45", "single"},
                new string[] { "terminal", "Speed", "70", "single", "terminal", "Steering", "0", "single"},
                new string[] { "terminal", "Speed", "50", "single", "terminal", "Steering", "45", "single"},
                new string[] { "terminal", "Speed", "-50", "single", "terminal", "Steering", "-45", "single"},
                new string[] { "terminal", "Speed", "50", "single", "terminal", "Steering", "100", "single"},
                new string[] { "terminal", "Speed", "-70", "single", "terminal", "Steering", "0", "single"}
            };
            // Row 1 switches the block to mode Stop. Rows 2 to 9 each hold two terminal groups,
            // setting Speed and Steering together; row 5, for example, gives Speed 70 with
            // Steering 0.
            _brickToX3Mapping.Add((int)BlockID.Move, movement);

            // Large motor
            string[][] largeMotor =
            {
                new string[] { "Motor", "Unlimited" },
                new string[] { "terminal", "Speed", "-100", "single", "port", "MotorPort", "D"},
                new string[] { "terminal", "Speed", "-75", "single", "port", "MotorPort", "D"},
                new string[] { "terminal", "Speed", "-50", "single", "port", "MotorPort", "D"},
                new string[] { "terminal", "Speed", "-25", "single", "port", "MotorPort", "D"},
                new string[] { "mode", "Stop", "port", "MotorPort", "D"},
                new string[] { "terminal", "Speed", "25", "single", "port", "MotorPort", "D"},
                new string[] { "terminal", "Speed", "50", "single", "port", "MotorPort", "D"},
                new string[] { "terminal", "Speed", "75", "single", "port", "MotorPort", "D"},
                new string[] { "terminal", "Speed", "100", "single", "port", "MotorPort", "D" }
            };
            // Every row, the Stop row included, ends with a port group that sets MotorPort to D.
            // Imported large motor blocks therefore always use port D.
            _brickToX3Mapping.Add((int)BlockID.LargeMotor, largeMotor);

            // Medium motor
            string[][] mediumMotor =
            {
                new string[] { "MediumMotor", "Unlimited" },
                new string[] { "terminal", "Speed", "-100", "single" },
                new string[] { "terminal", "Speed", "-75", "single" },
                new string[] { "terminal", "Speed", "-50", "single" },
                new string[] { "terminal", "Speed", "-25", "single" },
                new string[] { "mode", "Stop" },
                new string[] { "terminal", "Speed", "25", "single" },
                new string[] { "terminal", "Speed", "50", "single" },
                new string[] { "terminal", "Speed", "75", "single" },
                new string[] { "terminal", "Speed", "100", "single" }
            };
            // Same speed rows as the large motor, but with no port group, so MotorPort is not set.
            // Row 5 switches to mode Stop.
            _brickToX3Mapping.Add((int)BlockID.MediumMotor, mediumMotor);

            // Sound block
            string[][] soundBlock =
            {
                new string[] { "Sound", "File" },
                new string[] { "mode", "Stop" },
                new string[] {"terminal", "Play Type", "1", "uint16", "terminal", "Name", "Communication/Go.rsf", "string" },
                new string[] {"terminal", "Play Type", "1", "uint16", "terminal", "Name", "Communication/Goodbye.rsf", "string" },
                new string[] {"terminal", "Play Type", "1", "uint16", "terminal", "Name", "Expressions/Fanfare.rsf", "string" },
                new string[] {"terminal", "Play Type", "1", "uint16", "terminal", "Name", "Information/Error alarm.rsf", "string" },
                new string[] {"terminal", "Play Type", "1", "uint16", "terminal", "Name", "Information/Start.rsf", "string" },
                new string[] {"terminal", "Play Type", "1", "uint16", "terminal", "Name", "Information/Stop.rsf", "string" },
                new string[] {"terminal", "Play Type", "1", "uint16", "terminal", "Name", "Information/Object.rsf", "string" },
                new string[] {"terminal", "Play Type", "1", "uint16", "terminal", "Name", "Expressions/Ouch.rsf", "string" },
                new string[] {"terminal", "Play Type", "1", "uint16", "terminal", "Name", "Mechanical/Blip 3.rsf", "string" },
                new string[] {"terminal", "Play Type", "1", "uint16", "terminal", "Name", "Movements/Servo 4.rsf", "string" },
                new string[] {"terminal", "Play Type", "1", "uint16", "terminal", "Name", "Mechanical/Airbrake.rsf", "string" },
                new string[] {"terminal", "Play Type", "1", "uint16", "terminal", "Name", "Mechanical/Laser.rsf", "string" }
            };
            // Row 1 switches to mode Stop. Rows 2 to 13 set Play Type to 1 and Name to a resource
            // path, which the import loop copies into the project and reduces to a bare name.
            _brickToX3Mapping.Add((int)BlockID.Sound, soundBlock);

            // Display block
            string[][] displayBlock =
            {
                new string[] { "Display", "File" },
                new string[] { "" },
                new string[] { "terminal", "Filename", "Eyes/Neutral.rgf", "string" },
                new string[] { "terminal", "Filename", "Eyes/Pinch right.rgf", "string" },
                new string[] { "terminal", "Filename", "Eyes/Awake.rgf", "string" },
                new string[] { "terminal", "Filename", "Eyes/Hurt.rgf", "string" },
                new string[] { "terminal", "Filename", "Information/Accept.rgf", "string" },
                new string[] { "terminal", "Filename", "Information/Decline.rgf", "string" },
                new string[] { "terminal", "Filename", "Information/Question mark.rgf", "string" },
                new string[] { "terminal", "Filename", "Information/Warning.rgf", "string" },
                new string[] { "terminal", "Filename", "Information/Stop 1.rgf", "string" },
                new string[] { "terminal", "Filename", "Objects/Pirate.rgf", "string" },
                new string[] { "terminal", "Filename", "Objects/Boom.rgf", "string" },
                new string[] { "terminal", "Filename", "LEGO/EV3 icon.rgf", "string" },
            };
            // Row 1 is a single empty token, which is neither "mode" nor a parameter keyword.
            // Parameter 1 therefore scripts a Display block in mode File with no terminal set.
            _brickToX3Mapping.Add((int)BlockID.Display, displayBlock);

            // Brick Light
            string[][] brickLights =
            {
                new string[] { "LED", "On" },
                new string[] { "mode", "Off" },
                new string[] { "terminal", "Color", "0", "int32", "terminal", "Pulse", "False", "boolean" },
                new string[] { "terminal", "Color", "1", "int32", "terminal", "Pulse", "False", "boolean" },
                new string[] { "terminal", "Color", "2", "int32", "terminal", "Pulse", "False", "boolean" },
                new string[] { "terminal", "Color", "0", "int32" },
                new string[] { "terminal", "Color", "1", "int32" },
                new string[] { "terminal", "Color", "2", "int32" }
            };
            // Row 1 switches to mode Off. Rows 2 to 4 set Color 0 to 2 with Pulse, and rows 5 to 7
            // set the same colors without touching Pulse.
            _brickToX3Mapping.Add((int)BlockID.BrickLights, brickLights);

            // Touch
            string[][] touch =
            {
                new string[] { "TouchSensor", "Compare" },
                new string[] { "terminal", "Pressed, Released or Bumped", "1", "single" },
                new string[] { "terminal", "Pressed, Released or Bumped", "0", "single" },
                new string[] { "terminal", "Pressed, Released or Bumped", "2", "single" }
            };
            // Touch is the first entry whose ID reaches 11, so it and every later entry are
            // scripted as wait-for blocks.
            _brickToX3Mapping.Add((int)BlockID.Touch, touch);

            // Light
            string[][] light =
            {
                new string[] { "ColorSensor", "CompareReflectedLight" },
                new string[] { "terminal", "Threshold", "5", "single" },
                new string[] { "terminal", "Threshold", "10", "single" },
                new string[] { "terminal", "Threshold", "25", "single" },
                new string[] { "terminal", "Threshold", "35", "single" },
                new string[] { "terminal", "Threshold", "50", "single" },
                new string[] { "terminal", "Threshold", "65", "single" },
                new string[] { "terminal", "Threshold", "75", "single" },
                new string[] { "terminal", "Threshold", "90", "single" },
                new string[] { "terminal", "Threshold", "100", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "10", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "25", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "35", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "50", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "65", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "75", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "90", "single" }
            };
            // Rows 1 to 9 set only Threshold. Rows 10 to 16 first set Comparison to 3 and then
            // Threshold; the proximity, temperature and ultrasonic tables follow the same split.
            _brickToX3Mapping.Add((int)BlockID.Light, light);

            // Color
            string[][] color =
            {
                new string[] { "ColorSensor", "CompareColor" },
                new string[] { "terminal", "Set of colors", "0", "singleArray" },
                new string[] { "terminal", "Set of colors", "1", "singleArray" },
                new string[] { "terminal", "Set of colors", "2", "singleArray" },
                new string[] { "terminal", "Set of colors", "3", "singleArray" },
                new string[] { "terminal", "Set of colors", "4", "singleArray" },
                new string[] { "terminal", "Set of colors", "5", "singleArray" },
                new string[] { "terminal", "Set of colors", "6", "singleArray" },
                new string[] { "terminal", "Set of colors", "7", "singleArray" }
            };
            // Each row sets the color set to a single value, and the row index minus one equals
            // that value, e.g. row 3 gives 2.
            _brickToX3Mapping.Add((int)BlockID.Color, color);

            // Remote
            string[][] remote =
            {
                new string[] { "InfraredSensor", "CompareRemote" },
                new string[] { "terminal", "Set of remote button IDs", "0", "singleArray" },
                new string[] { "terminal", "Set of remote button IDs", "1", "singleArray" },
                new string[] { "terminal", "Set of remote button IDs", "2", "singleArray" },
                new string[] { "terminal", "Set of remote button IDs", "3", "singleArray" },
                new string[] { "terminal", "Set of remote button IDs", "4", "singleArray" },
                new string[] { "terminal", "Set of remote button IDs", "9", "singleArray" }
            };
            // Row values are not consecutive: rows 1 to 5 hold 0 to 4, and row 6 holds 9.
            _brickToX3Mapping.Add((int)BlockID.Remote, remote);

            // Proximity
            string[][] proximity =
            {
                new string[] { "InfraredSensor", "CompareProximity" },
                new string[] { "terminal", "Threshold", "5", "single" },
                new string[] { "terminal", "Threshold", "25", "single" },
                new string[] { "terminal", "Threshold", "50", "single" },
                new string[] { "terminal", "Threshold", "75", "single" },
                new string[] { "terminal", "Threshold", "100", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "25", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "50", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "75", "single" }
            };
            // Rows 1 to 5 set only Threshold. Rows 6 to 8 also set Comparison to 3.
            _brickToX3Mapping.Add((int)BlockID.Proximity, proximity);

            // Temperature

            string[][] temperature =
            {
                new string[] { "TemperatureSensor", "CompareCelsius" },
                new string[] { "terminal", "ThresholdC", "-10", "single" },
                new string[] { "terminal", "ThresholdC", "0", "single" },
                new string[] { "terminal", "ThresholdC", "20", "single" },
                new string[] { "terminal", "ThresholdC", "40", "single" },
                new string[] { "terminal", "ThresholdC", "60", "single" },
                new string[] { "terminal", "ThresholdC", "80", "single" },
                new string[] { "terminal", "ThresholdC", "90", "single" },
                new string[] { "terminal", "ThresholdC", "100", "single" },
                new string[] { "terminal", "ThresholdC", "110", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "ThresholdC", "0", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "ThresholdC", "20", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "ThresholdC", "40", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "ThresholdC", "60", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "ThresholdC", "80", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "ThresholdC", "90", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "ThresholdC", "100", "single" }
            };
            // Temperature thresholds go through the ThresholdC terminal, and the values include
            // negatives such as -10.
            _brickToX3Mapping.Add((int)BlockID.Temperature, temperature);

            // Ultrasonic

            string[][] ultrasonic =
            {
                new string[] { "UltrasonicSensor", "CompareCentimeters" },
                new string[] { "terminal", "Threshold", "5", "single" },
                new string[] { "terminal", "Threshold", "30", "single" },
                new string[] { "terminal", "Threshold", "60", "single" },
                new string[] { "terminal", "Threshold", "90", "single" },
                new string[] { "terminal", "Threshold", "120", "single" },
                new string[] { "terminal", "Threshold", "150", "single" },
                new string[] { "terminal", "Threshold", "180", "single" },
                new string[] { "terminal", "Threshold", "210", "single" },
                new string[] { "terminal", "Threshold", "240", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "30", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "60", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "90", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "120", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "150", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "180", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "210", "single" }
            };
            // Thresholds step by 30 from 30 to 240, with 5 as the first row. The Comparison rows
            // repeat 30 to 210.
            _brickToX3Mapping.Add((int)BlockID.Ultrasonic, ultrasonic);

            // Gyro
            string[][] gyro =
            {
                new string[] { "Gyro", "CompareAngle" },
                new string[] { "terminal", "Comparison", "5", "int32", "terminal", "Threshold", "-360", "single" },
                new string[] { "terminal", "Comparison", "5", "int32", "terminal", "Threshold", "-270", "single" },
                new string[] { "terminal", "Comparison", "5", "int32", "terminal", "Threshold", "-180", "single" },
                new string[] { "terminal", "Comparison", "5", "int32", "terminal", "Threshold", "-90", "single" },
                new string[] { "terminal", "Comparison", "5", "int32", "terminal", "Threshold", "-45", "single" },
                new string[] { "terminal", "Comparison", "5", "int32", "terminal", "Threshold", "-10", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "10", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "45", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "90", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "180", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "270", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "Threshold", "360", "single" }
            };
            // Every gyro row sets Comparison: 5 for the negative thresholds -360 to -10, and 3 for
            // the positive thresholds 10 to 360.
            _brickToX3Mapping.Add((int)BlockID.Gyro, gyro);

            // Rotations
            string[][] rotations =
            {
                new string[] { "RotationSensor", "CompareDegrees" },
                new string[] { "terminal", "Comparison", "5", "int32", "terminal", "ThresholdDegrees", "-360", "single" },
                new string[] { "terminal", "Comparison", "5", "int32", "terminal", "ThresholdDegrees", "-270", "single" },
                new string[] { "terminal", "Comparison", "5", "int32", "terminal", "ThresholdDegrees", "-180", "single" },
                new string[] { "terminal", "Comparison", "5", "int32", "terminal", "ThresholdDegrees", "-90", "single" },
                new string[] { "terminal", "Comparison", "5", "int32", "terminal", "ThresholdDegrees", "-45", "single" },
                new string[] { "terminal", "Comparison", "5", "int32", "terminal", "ThresholdDegrees", "-10", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "ThresholdDegrees", "10", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "ThresholdDegrees", "45", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "ThresholdDegrees", "90", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "ThresholdDegrees", "180", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "ThresholdDegrees", "270", "single" },
                new string[] { "terminal", "Comparison", "3", "int32", "terminal", "ThresholdDegrees", "360", "single" }
            };
            // Same comparison and threshold values as the gyro table, written to ThresholdDegrees
            // instead of Threshold.
            _brickToX3Mapping.Add((int)BlockID.Rotations, rotations);

            // Brick Button
            string[][] brickButton =
            {
                new string[] { "BrickButton", "Compare" },
                new string[] { "terminal", "Buttons", "2", "singleArray" },
                new string[] { "terminal", "Buttons", "4", "singleArray" },
                new string[] { "terminal", "Buttons", "5", "singleArray" },
                new string[] { "terminal", "Buttons", "1", "singleArray" },
                new string[] { "terminal", "Buttons", "3", "singleArray" },
            };
            // Row order does not follow value order: rows 1 to 5 hold 2, 4, 5, 1 and 3.
            _brickToX3Mapping.Add((int)BlockID.BrickButton, brickButton);

            // Timer
            string[][] timer =
            {
                new string[] { "Wait", "Timer" },
                new string[] { "terminal", "How Long", "0.25", "single" },
                new string[] { "terminal", "How Long", "0.5", "single" },
                new string[] { "terminal", "How Long", "1", "single" },
                new string[] { "terminal", "How Long", "2", "single" },
                new string[] { "terminal", "How Long", "5", "single" },
                new string[] { "terminal", "How Long", "10", "single" },
                new string[] { "terminal", "How Long", "20", "single" },
                new string[] { "terminal", "How Long", "60", "single" },
            };
            // Time has the highest ID (21), so ID bytes from 22 up have no entry in the table.
            _brickToX3Mapping.Add((int)BlockID.Time, timer);
        }

        // Used to see which blocks are actually implemented in the importer
        enum BlockID
        {
            /// <summary>
            /// Member order fixes the integer IDs 0 to 21, which serve both as mapping keys and
            /// against the 5 and 11 thresholds. Inserting or reordering a member shifts every later
            /// ID. Move is 5, BrickLights 10, Touch 11 and Time 21.
            /// </summary>
            None, None2, Start, Loop, Empty, Move, LargeMotor, MediumMotor, Sound, Display, BrickLights,
            Touch, Light, Color, Remote, Proximity, Temperature, Ultrasonic,
            Gyro, Rotations, BrickButton, Time
        };

        // Mapping from brick block IDs to block descriptions and parameter settings
        private static Dictionary<int, string[][]> _brickToX3Mapping;

        #endregion mapping

        /// <summary>
        /// Block collection
        /// </summary>
        [Import]
        public BlockCollectionModel BlockCollectionModel { get; set; }

        /// <summary>
        /// X scripting support
        /// </summary>
        [Import]
        public X3ScriptingSupport X3ScriptingSupport { get; set; }

        /// <summary>
        /// Client
        /// </summary>
        [Import]
        public IClient Client { get; set; }

        /// <summary>
        /// ArbitraryFileHelper gets imported
        /// </summary>
        [Import]
        public ArbitraryFileHelper ArbitraryFileHelper { get; set; }

        #region file position constants

        // Constants for accessing the file
        private const int HeaderLength = 268;       // Position where the execution actually begins
        /// <summary>
        /// Divided by BlockLength this gives 18 slots, which both the reader and IsValidFile step
        /// through.
        /// </summary>
        private const int AllBlocksLength = 162;    // Length of all blocks
        /// <summary>
        /// Also the value each slot's byte 0 must hold to pass IsValidFile.
        /// </summary>
        private const int BlockLength = 9;          // Length of one block
        /// <summary>
        /// Offset inside a slot, so a slot starting at i has its ID at i + 1.
        /// </summary>
        private const int BlockIDPos = 1;           // Position of the ID in a block
        /// <summary>
        /// Offset inside a slot. Its byte value is used directly as a row index into the block's
        /// table.
        /// </summary>
        private const int ParameterPos = 4;         // Position of the parameter in a block
        /// <summary>
        /// Equals the value of BlockID.Move. Lower IDs are never scripted by the main import loop.
        /// </summary>
        private int _regularBlocksStartPosition = 5;// Regular blocks start at this ID
        /// <summary>
        /// Equals the value of BlockID.Touch. IDs from here up are scripted through ScriptWaitFor
        /// instead of ScriptBlock.
        /// </summary>
        private int _waitForBlocksStartPosition = 11; // Wait for blocks start at this ID

        #endregion
    }
}
