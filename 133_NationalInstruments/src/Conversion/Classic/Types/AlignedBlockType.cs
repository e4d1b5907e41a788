using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
#pragma warning disable 618

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// The aligned block type is a way to express a block with alignment goals in patch files, which
    /// is distinct from size which are goals internal to the compiler. The alignment is often not
    /// the same as the size. For example:
    /// ((C Default alignment 4) ((NumBlocks 1L) (BlockSize 2L) (DataSpace 2L) (DataID 2L) (FuncID 2L) (ArgSpace 0L) (CodeString SequencerString_3)))
    /// typedef CPF 0 ((C Default alignment 4) ((NumBlocks 1) (Block "(blockSize 2 alignment 4 data "2001)" BlockType (refType 2001)))) VISA Handle,POINTER-SIZE,1 !!vtbl $\
    /// (jump FuncID) !!vtbl @((SequencerStringIndex 3)) \lf   return  (run->buffer)[0]; \n!!vtbl -@
    /// </summary>
    public class AlignedBlockType : SizedBlockType
    {
        /// <summary>
        /// Held as a short, unlike the int alignment of AlignmentMarkerType; values outside the
        /// short range cannot be stored here.
        /// </summary>
        private short alignment;

        /// <summary>
        /// Gets or sets the alignment.
        /// </summary>
        /// <value>
        /// The alignment.
        /// </value>
        public short Alignment
        {
            get
            {
                return this.alignment;
            }

            set
            {
                // No validation: zero, negative or non-power-of-two alignments are stored as
                // given.
                this.alignment = value;
            }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Dispatches to the aligned-block visit method rather than the SizedBlockType one, so
            // visitors can read Alignment.
            visitor.VisitAlignedBlockType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitAlignedBlockType(this);
        }
    }
}
#pragma warning restore 618
