using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using Path = System.IO.Path;
using Terminal = NationalInstruments.LabVIEW.DFIR.Terminal;
using VIVMSourceModel = NationalInstruments.LabVIEW.VI.SourceModel;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target
{
    /// <summary>
    /// This mixin class contains constants used by all the CompileTarget and IVivmCompileTargetHelper-derived classes.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries","LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "TODO")]
    internal class X3CompileTargetHelperCommon
    {
        /// <summary>
        /// These fields are static, so they are shared by all compile targets and are not safe for
        /// concurrent compiles.
        /// </summary>
        public static List<string> InlineNameList;

        public static List<Tuple<string, IDataType>> MailboxNames;

        public static List<string> LoopInterruptNames;

        public static string TopLevelVIName;

        public static VIVMSourceModel.VirtualInstrument SourceVI;

        static X3CompileTargetHelperCommon()
        {
            // Add to this list any VIs that should be inlined by this target.
            var nameList = new List<string>();
            nameList.Add(@"LoopIndex.vix");
            nameList.Add(@"MathAdvanced.vix");
            nameList.Add(@"MotorReadyWait.vix");
            nameList.Add(@"WireFit.vix");
            nameList.Add(@"CommentBlock.vix");
            InlineNameList = nameList;
        }

        /// <summary>
        /// This method takes an allocator dictionary and converts it two the appropriate symbol offset
        /// dictionary format.
        /// </summary>
        /// <param name="AllocDict">Allocation dictionary to translate</param>
        /// <returns>the symbol offset dictionary</returns>
        public static Dictionary<string, SymbolInfo>
          AllocatorDictionaryToSymbolOffsetDictionary(AllocatorDictionary AllocDict)
        {
            Dictionary<string, SymbolInfo> retDict = new Dictionary<string, SymbolInfo>();
            foreach (KeyValuePair<object, DataBuilder> entry in AllocDict)
            {
                string sourceTag = null;
                string sourceName = string.Empty;
                byte[] defaultVal = null;

                if (entry.Key is string str)
                {
                    sourceTag = str;
                    // String keys beginning with EHBegin or EHEnd are labeled as execution
                    // highlight counters; all other string keys are labeled compiler constants.
                    if (sourceTag.StartsWith("EHBegin") || sourceTag.StartsWith("EHEnd"))
                    {
                        sourceName = "ExHighlightCounter";
                    }
                    else
                    {
                        sourceName = "compiler constant";
                    }
                }
                else if (entry.Key is Terminal sourceTerminal)
                {
                    var sparseTokenName = sourceTerminal.ParentNode.VI.GetOrCreateNamedSparseAttributeToken<int>("X3SourceTerminalIndex");
                    Constant constantNode = sourceTerminal.ParentNode as Constant;
                    if (constantNode != null)
                    {
                        switch (constantNode.DataType.TypeCode)
                        {
                            case TypeCode.Double:
                                // Constants of type double are sometimes send to code generation as boxed double as read
                                // by constant node reader from .vi file. Up-casting to float. This truncates the value
                                // and could lose bits.
                                defaultVal = BitConverter.GetBytes(Convert.ToSingle((double)constantNode.Value));
                                break;
                            case TypeCode.Single:
                                defaultVal = BitConverter.GetBytes((float)constantNode.Value);
                                break;
                            case TypeCode.Boolean:
                                defaultVal = BitConverter.GetBytes((bool)constantNode.Value);
                                break;
                        }
                    }

                    sourceName = $"{sourceTerminal.ParentNode}";

                    // If the compiler has not overwritten the value terminal indexes, do not attempt to retrieve them.
                    if (sourceTerminal.ParentNode.SourceNodeId != null)
                    {
                        int terminalIndex = sourceTerminal.HasAttribute(sparseTokenName)
                                              ? sourceTerminal.GetAttribute(sparseTokenName)
                                              : sourceTerminal.Index;

                        // A terminal index recorded under X3SourceTerminalIndex takes precedence
                        // over the DFIR index, so the key lines up with the identifiers built from
                        // source wires.
                        sourceTag = CompileTarget.FormatAllocationIdentifier(sourceTerminal.ParentNode.VI.Name, sourceTerminal.ParentNode.SourceNodeId, terminalIndex);
                    }
                }

                if (sourceTag != null)
                {
                    // The first entry for a key wins; a later entry with a different offset is
                    // only logged to the console.
                    if (retDict.ContainsKey(sourceTag))
                    {
                        if (retDict[sourceTag].Offset != entry.Value.TargetOffset)
                        {
                            Console.WriteLine("same symbolOffsets different addresses???");
                        }
                    }
                    else
                    {
                        retDict.Add(sourceTag, new SymbolInfo { TargetDataType = entry.Value.BuilderType, Segment = entry.Value.TargetSegment, Offset = entry.Value.TargetOffset, Comment = sourceName, DefaultValue = defaultVal });
                    }
                }
            }

            return retDict;
        }

        /// <summary>
        /// For each method call node, check to see if we should inline code.
        /// </summary>
        /// <param name="methodCall">The MethodCall Node</param>
        /// <returns>True if we should inline the code.</returns>
        public static bool ShouldInline(MethodCall methodCall)
        {
            // Matching uses the file name with extension, for example "WireFit.vix".
            return InlineNameList.Contains(methodCall.TargetName.Leaf);
        }

        /// <summary>
        /// Takes names and types of mailboxes in order to notify the linker of the required mailboxes.
        /// </summary>
        /// <param name="nameAndType">The mailbox to handle.</param>
        /// <returns>The mailbox index.</returns>
        public static int HandleMailboxName(Tuple<string, IDataType> nameAndType)
        {
            // Tuple equality compares both name and type, so the same name with a different type
            // gets its own index.
            int index = MailboxNames.IndexOf(nameAndType);
            if (index < 0)
            {
                index = MailboxNames.Count;
                MailboxNames.Add(nameAndType);
            }

            return index;
        }

        /// <summary>
        /// Takes loop interrupt name
        /// </summary>
        /// <param name="name">The interrupt name</param>
        /// <returns>The interrupt index.</returns>
        public static int HandleLoopInterruptName(string name)
        {
            int index = LoopInterruptNames.IndexOf(name);
            if (index < 0)
            {
                index = LoopInterruptNames.Count;
                LoopInterruptNames.Add(name);
            }

            // Each interrupt name maps to its own bit: the first name is 1, the second 2, the
            // third 4. The int result is only valid for indexes 0 to 30.
            return (int)System.Math.Pow(2, index);
        }

        public static bool IsTopLevelVI(string Name)
        {
            return TopLevelVIName == Name;
        }

        /// <summary>
        /// This is called when we don't know how to handle a transform. We deposit an error
        /// on the VI, then create a Not Implemented exception.
        /// </summary>
        /// <param name="errorType">Type of error that was encountered</param>
        public static void ReportTransformError(string errorType)
        {
            // The error is attached to the source VI only when one is set; the exception is thrown
            // in either case.
            if (SourceVI != null)
            {
                SourceVI.Messages.Add(
                    new Message(
                        SourceVI,
                        MessageSeverity.Error,
                        "Type Propagation",
                        0,
                        errorType));
            }

            throw new NotImplementedException(errorType);
        }
    }
}
