using System;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Corresponds to the type heapMultiSepPipe
    /// </summary>
    [ClassID(ClassID.MultiSegmentPipe)]
    public class MultiSegmentPipe : DataDisplay
    {
        /// <summary>
        /// Gets or sets the Flange1size property.
        /// </summary>
        [HeapTagName(HeapTagName.MultiSegPipeFlange1SizeCollisionIndex)]
        [TagDataType(TagDataType.Int32)]
        public int Flange1size { get; set; }

        /// <summary>
        /// Gets or sets the Flange2Size property.
        /// </summary>
        [HeapTagName(HeapTagName.MultiSegPipeFlange2SizeCollisionIndex)]
        [TagDataType(TagDataType.Int32)]
        public int Flange2Size { get; set; }

        /// <summary>
        /// Gets or sets and gets the Flange1DepthCollision property.
        /// </summary>
        [HeapTagName(HeapTagName.Decomposer)]
        [TagDataType(TagDataType.Int32)]
        public int Flange1DepthCollision { get => Flange1Depth; set =>  Flange1Depth = value; }

        /// <summary>
        /// Gets or sets and gets the Flange2DepthCollision property.
        /// </summary>
        [HeapTagName(HeapTagName.Recomposer)]
        [TagDataType(TagDataType.Int32)]
        public int Flange2DepthCollision { get => Flange2Depth; set => Flange2Depth = value; }

        /// <summary>
        /// Gets or sets and gets the Flange1SizeCollision property.
        /// </summary>
        [HeapTagName(HeapTagName.SceneGLContext)]
        [TagDataType(TagDataType.Int32)]
        public int Flange1SizeCollision { get => Flange1size; set => Flange1size = value; }

        /// <summary>
        /// Gets or sets and gets the PipeWidthCollision property.
        /// </summary>
        [HeapTagName(HeapTagName.ArrayDCO)]
        [TagDataType(TagDataType.Int32)]
        public int PipeWidthCollision { get => PipeWidth; set => PipeWidth = value; }

        /// <summary>
        /// Gets or sets and gets the Flange2SizeCollision property.
        /// </summary>
        [HeapTagName(HeapTagName.PoserList)]
        [TagDataType(TagDataType.Int32)]
        public int Flange2SizeCollision { get => Flange2Size; set => Flange2Size = value; }

        /// <summary>
        /// Gets or sets the Flange1Depth property.
        /// </summary>
        [HeapTagName(HeapTagName.MultiSegPipeFlange1DepthCollisionIndex)]
        [TagDataType(TagDataType.Int32)]
        public int Flange1Depth { get; set; }

        /// <summary>
        /// Gets or sets the Flange2Depth property.
        /// </summary>
        [HeapTagName(HeapTagName.MultiSegPipeFlange2DepthCollisionIndex)]
        [TagDataType(TagDataType.Int32)]
        public int Flange2Depth { get; set; }

        /// <summary>
        /// Gets or sets the PipeWidth property.
        /// </summary>
        [HeapTagName(HeapTagName.MultiSegPipeWidthCollisionIndex)]
        [TagDataType(TagDataType.Int32)]
        public int PipeWidth { get; set; }
        
    }
}
