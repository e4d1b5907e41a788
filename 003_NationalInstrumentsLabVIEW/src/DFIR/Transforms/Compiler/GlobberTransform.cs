using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.Compiler;

namespace NationalInstruments.LabVIEW.DFIR.Transforms.Compiler
{
    /// <summary>
    /// Transform that performs the SIL Globber analysis on the DFIR object model.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Globber", Justification = "TODO")]
    public class GlobberTransform : IDFIRTransform
    {
        #region Private fields/properties
        /// <summary>
        /// Passed unchanged to Globber.Glob on every Execute.
        /// </summary>
        private IAssignClumpsToGlobs ClumpAssigner { get; set; }
        #endregion

        #region Construction
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="clumpAssigner">Object that will assign clumps to globs.</param>
        public GlobberTransform (IAssignClumpsToGlobs clumpAssigner)
        {
            Verifier.VerifyArgumentIsNotNull(clumpAssigner, "clumpAssigner");
            ClumpAssigner = clumpAssigner;
        }
        #endregion

        #region Public properties
        /// <summary>
        /// This transform requires that `ClumperTransform` be run on the DFIR VI before this
        /// transform can be run, because it has a dependency on the results found by that transform.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Clumper", Justification = "TODO")]
        public ClumperTransform ClumperTransform { get; set; }
        #endregion

        #region Public methods
        /// <summary>
        /// Runs the Globber analysis on the provided DFIR VI.
        /// </summary>
        /// <param name="dfirVI">A DFIR VI, which has clumpered first.</param>
        public void Execute(VirtualInstrument dfirVI)
        {
            Verifier.VerifyArgumentIsNotNull(dfirVI, "dfirVI");
            // ClumperTransform is set through the property, not the constructor, so it is checked
            // on each run.
            Verifier.VerifyArgumentIsNotNull(ClumperTransform, "ClumperTransform");

            // The Globber reads the Clumper held by ClumperTransform, so that transform must
            // already have run Execute on this VI.
            var transform = new Globber(ClumperTransform.Clumper);
            transform.Glob(ClumpAssigner);

            // Add the globs as a VI-level attribute so that they are discoverable by
            // downstream transforms that need them.
            var attr = dfirVI.GetOrCreateNamedSparseAttributeToken<System.Collections.Generic.List<Glob>>("Globber:ListOfGlobs");
            // The attribute name matches Globber.ListOfGlobsAttributeName.
            dfirVI.SetAttribute(attr, transform.Globs);
        }
        #endregion
    }
}
