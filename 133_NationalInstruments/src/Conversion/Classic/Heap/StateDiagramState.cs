/*
 * Describes the transition and state objects of a state diagram as read from the heap. Neither
 * type has any conversion logic. StateDiagramState derives from StateDiagramTransition, so a state
 * carries every transition field, such as the angles, stiffness, label position and pin corner. On
 * top of these it adds its own enum, case, tunnel, bounds, terminal flag, selector node and list
 * of transitions.
 */
using System.Collections.Generic;
using System.Drawing;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.Transition)]
    public class StateDiagramTransition : BasicObject
    {
        [HeapTagName(HeapTagName.Name)]
        [TagDataType(TagDataType.String)]
        public string Name { get; set; }

        [HeapTagName(HeapTagName.StateConst)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject StateConst { get; set; }

        /// <summary>
        /// Both angles are 16-bit signed values, so they hold only the range -32768 to 32767.
        /// </summary>
        [HeapTagName(HeapTagName.ExitAngle)]
        [TagDataType(TagDataType.Int16)]
        public short ExitAngle { get; set; }

        [HeapTagName(HeapTagName.EntranceAngle)]
        [TagDataType(TagDataType.Int16)]
        public short EntranceAngle { get; set; }

        [HeapTagName(HeapTagName.Stiffness)]
        [TagDataType(TagDataType.Float32)]
        public float Stiffness { get; set; }

        [HeapTagName(HeapTagName.LabelPos)]
        [TagDataType(TagDataType.Float32)]
        public float LabelPos { get; set; }

        [HeapTagName(HeapTagName.PinCorner)]
        [TagDataType(TagDataType.Int16)]
        public short PinCorner { get; set; }
    }

    [ClassID(ClassID.State)]
    public class StateDiagramState : StateDiagramTransition
    {
        /// <summary>
        /// The new modifier hides the inherited Name rather than overriding it. Code that holds the
        /// object as a StateDiagramTransition reads the base property, which stays a separate value
        /// even though both properties bind the same Name tag.
        /// </summary>
        [HeapTagName(HeapTagName.Name)]
        [TagDataType(TagDataType.String)]
        public new string Name { get; set; }

        [HeapTagName(HeapTagName.TransitionEnum)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject TransitionEnum { get; set; }

        [HeapTagName(HeapTagName.TransitionCase)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject TransitionCase { get; set; }

        [HeapTagName(HeapTagName.TransCaseOutputTunnel)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject TransCaseOutputTunnel { get; set; }

        /// <summary>
        /// The bounds use System.Drawing.Rectangle, which has integer coordinates.
        /// </summary>
        [HeapTagName(HeapTagName.StateBounds)]
        [TagDataType(TagDataType.Rectangle)]
        public Rectangle StateBounds { get; set; }

        [HeapTagName(HeapTagName.Terminal)]
        [TagDataType(TagDataType.FirstType)]
        public bool Terminal { get; set; }

        [HeapTagName(HeapTagName.SelectorXNode)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject SelectorXNode { get; set; }

        /// <summary>
        /// The list is created with the object and has no setter, so read entries are added to this
        /// instance. When no transitions are read, it is empty rather than null.
        /// </summary>
        [HeapTagName(HeapTagName.TransitionList)]
        [TagDataType(TagDataType.List)]
        public List<BasicObject> TransitionList { get; } = new List<BasicObject>();
    }
}
