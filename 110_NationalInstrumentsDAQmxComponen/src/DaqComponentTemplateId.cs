/*
 * Holds template identifiers as string constants, each value spelled exactly like its constant's
 * name. The names fall into plain read and write operations and into longer sequences built from
 * Start, Read or Write, Wait, Loop and Stop parts, some with LogOnly variants ending in AI, DI or
 * CI. Because the members are const, their values are copied into every use at compile time, so a
 * changed value takes effect only where the referencing code is rebuilt.
 */
namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    internal static class DaqComponentTemplateId
    {
        /// <summary>
        /// Plain read identifiers with no Start, Wait, Loop or Stop part, running from Read1DBool
        /// to ReadWfm.
        /// </summary>
        public const string Read1DBool               = "Read1DBool";
        public const string ReadDblArray             = "ReadDblArray";
        public const string ReadDblArrayCtr          = "ReadDblArrayCtr";
        public const string ReadDbl2DArrayCtr        = "ReadDbl2DArrayCtr";
        public const string ReadDblCtr               = "ReadDblCtr";
        public const string ReadDig1DU32             = "ReadDig1DU32";
        public const string ReadDigWfm               = "ReadDigWfm";
        public const string ReadU322DArray           = "ReadU322DArray";
        public const string ReadWfm                  = "ReadWfm";
        /// <summary>
        /// StartLoopStop and its three LogOnly variants differ only in the trailing AI, DI or CI.
        /// </summary>
        public const string StartLoopStop            = "StartLoopStop";
        public const string StartLoopStopLogOnlyAI   = "StartLoopStopLogOnlyAI";
        public const string StartLoopStopLogOnlyDI   = "StartLoopStopLogOnlyDI";
        public const string StartLoopStopLogOnlyCI   = "StartLoopStopLogOnlyCI";

        /// <summary>
        /// Read sequences that begin with Start and end in LoopStop or WaitLoopStop; the part in
        /// between names the data shape read on each pass.
        /// </summary>
        public const string StartReadDblArrayCtrLoopStop             = "StartReadDblArrayCtrLoopStop";
        public const string StartReadDbl2DArrayCtrLoopStop           = "StartReadDbl2DArrayCtrLoopStop";
        public const string StartReadDblArrayWaitLoopStop            = "StartReadDblArrayWaitLoopStop";
        public const string StartReadDblArrayCtrWaitLoopStop         = "StartReadDblArrayCtrWaitLoopStop";
        public const string StartReadU32ArrayWaitLoopStop            = "StartReadU32ArrayWaitLoopStop";
        public const string StartReadDblCtrLoopStop                  = "StartReadDblCtrLoopStop";
        public const string StartReadDigWfmLoopStop                  = "StartReadDigWfmLoopStop";
        public const string StartReadDigWfmWaitLoopStop              = "StartReadDigWfmWaitLoopStop";
        public const string StartReadU32ArrayLoopStop                = "StartReadU32ArrayLoopStop";
        public const string StartReadU322DArrayLoopStop              = "StartReadU322DArrayLoopStop";
        public const string StartReadU32LoopStop                     = "StartReadU32LoopStop";
        public const string StartReadWfmLoopStop                     = "StartReadWfmLoopStop";
        /// <summary>
        /// StartWaitStop mirrors the StartLoopStop group with Wait in place of Loop, again with AI,
        /// DI and CI LogOnly variants.
        /// </summary>
        public const string StartWaitStop            = "StartWaitStop";
        public const string StartWaitStopLogOnlyAI   = "StartWaitStopLogOnlyAI";
        public const string StartWaitStopLogOnlyDI   = "StartWaitStopLogOnlyDI";
        public const string StartWaitStopLogOnlyCI   = "StartWaitStopLogOnlyCI";

        /// <summary>
        /// Write identifiers: the first four start with Start and end in WaitLoopStop, while the
        /// later Write...Start... names put the write step before Start.
        /// </summary>
        public const string StartWriteBoolArrayWaitLoopStop               = "StartWriteBoolArrayWaitLoopStop";
        public const string StartWriteU32ArrayWaitLoopStop                = "StartWriteU32ArrayWaitLoopStop";
        public const string StartWriteDblArrayWaitLoopStop                = "StartWriteDblArrayWaitLoopStop";
        public const string StartWriteDblCounterTimeWaitLoopStop          = "StartWriteDblCounterTimeWaitLoopStop";
        /// <summary>
        /// Write1DBool, WriteDblArray and WriteDig1DU32 have no Start or Stop part, like the plain
        /// read identifiers above.
        /// </summary>
        public const string Write1DBool                                   = "Write1DBool";
        public const string WriteClstrArrayCounterTimeStartLoopStop       = "WriteClstrArrayCounterTimeStartLoopStop";
        public const string WriteClstrArrayCounterTimeStartWaitStop       = "WriteClstrArrayCounterTimeStartWaitStop";
        public const string WriteDblArray                                 = "WriteDblArray";
        public const string WriteDig1DU32                                 = "WriteDig1DU32";
        public const string WriteDigWfmStartLoopStop                      = "WriteDigWfmStartLoopStop";
        public const string WriteDigWfmStartWaitStop                      = "WriteDigWfmStartWaitStop";
        public const string WriteWfmStartLoopStop                         = "WriteWfmStartLoopStop";
        public const string WriteWfmStartWaitStop                         = "WriteWfmStartWaitStop";
    }
}
