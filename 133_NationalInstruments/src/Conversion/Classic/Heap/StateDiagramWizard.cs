/*
 * Holds the tagged references of a state diagram wizard read from the heap. These are the enums
 * for the master state, the quit state and the stop code, the loop, case and case output tunnel,
 * three flags and a list of states. It extends SubWizard and adds no behaviour of its own.
 */
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.StateDiagramWizard)]
    public class StateDiagramWizard : SubWizard
    {
        [HeapTagName(HeapTagName.MasterStateEnum)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject MasterStateEnum { get; set; }

        [HeapTagName(HeapTagName._Quit_StateEnum)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject QuitStateEnum { get; set; }

        [HeapTagName(HeapTagName.StopCodeEnum)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject StopCodeEnum { get; set; }

        [HeapTagName(HeapTagName.StateLoop)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject StateLoop { get; set; }

        [HeapTagName(HeapTagName.StateCase)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject StateCase { get; set; }

        [HeapTagName(HeapTagName.StateCaseOutputTunnel)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject StateCaseOutputTunnel { get; set; }

        [HeapTagName(HeapTagName.IsSubVICall)]
        [TagDataType(TagDataType.FirstType)]
        public bool IsSubVICall { get; set; }

        /// <summary>
        /// Unlike the FirstType booleans around it, CurrentlyScripting is tagged Ignored4, yet it
        /// is still kept as an int property.
        /// </summary>
        [HeapTagName(HeapTagName.CurrentlyScripting)]
        [TagDataType(TagDataType.Ignored4)]
        public int CurrentlyScripting { get; set; }

        [HeapTagName(HeapTagName.IsLoopCaseTransition)]
        [TagDataType(TagDataType.FirstType)]
        public bool IsLoopCaseTransition { get; set; }

        /// <summary>
        /// Like TransitionList on a state, StateList is created with the object and has no setter,
        /// so it is empty rather than null when no states are read.
        /// </summary>
        [HeapTagName(HeapTagName.StateList)]
        [TagDataType(TagDataType.List)]
        public List<BasicObject> StateList { get; } = new List<BasicObject>();
    }
    
}
