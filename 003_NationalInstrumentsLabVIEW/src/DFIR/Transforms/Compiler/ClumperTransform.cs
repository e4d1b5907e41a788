using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.Compiler;

namespace NationalInstruments.LabVIEW.DFIR.Transforms.Compiler
{
    /// <summary>
    /// Stores the clumps found by the Clumper after the Clumper executes, and
    /// provides accessor functions for the information stored in clumper class.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Clumper", Justification = "TODO")]
    public class ClumperTransform : IDFIRTransform
    {
        #region Private fields/properties
        private ISetNodeClumpStart ClumpAssigner { get; set; }
        #endregion

        #region Construction
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="clumpAssigner">Object that will assign "clump-start" nodes.</param>
        public ClumperTransform(ISetNodeClumpStart clumpAssigner)
        {
            // The name checked is "setNodeClumpStart", so a null argument is reported under that
            // name rather than "clumpAssigner".
            Verifier.VerifyArgumentIsNotNull(clumpAssigner, "setNodeClumpStart");
            ClumpAssigner = clumpAssigner;
            // Each transform owns one Clumper instance; GlobberTransform reads it back through the
            // Clumper property, so it must stay the same object between the two passes.
            Clumper = new NationalInstruments.LabVIEW.Compiler.Clumper();
        }
        #endregion

        #region Public properties
        /// <summary>
        /// The Clumper object encapsulated by this transform.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Clumper", Justification = "TODO")]
        public NationalInstruments.LabVIEW.Compiler.Clumper Clumper { get; internal set; }
        #endregion

        #region Public methods
        /// <summary>
        /// Runs the Clumper on the DFIR specified.
        /// </summary>
        /// <param name="dfirVI">The DFIR VI to be Clumpered.</param>
        public void Execute(VirtualInstrument dfirVI)
        {
            Verifier.VerifyArgumentIsNotNull(dfirVI, "dfirVI");
            // Clump must run before DiagramClumps is read, since the attribute stores whatever
            // list the Clumper holds at that moment.
            Clumper.Clump(dfirVI, ClumpAssigner);

            // Store the diagram clumps as a named attribute on the VirtualInstrument so that
            // downstream transforms can find them.
            var attr = dfirVI.GetOrCreateNamedSparseAttributeToken<System.Collections.Generic.List<Clump>>("Clumper:DiagramClumps");
            // The list itself is stored, not a copy, so later changes made by
            // SetClumpsToExecutionOrder or the Globber are seen through the attribute.
            dfirVI.SetAttribute(attr, Clumper.DiagramClumps);

            // Assign the clump execution orders.
            Clumper.SetClumpsToExecutionOrder();
        }
        #endregion
    }
}
