using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Context object for <see cref="ICreateControlDefinitionMergeScript.GetMergeScripts"/>.
    /// </summary>
    public class CreateControlDefinitionMergeScriptContext
    {
        /// <summary>
        /// Private so instances come only from the three factories, which fix every combination of
        /// checksum flag, direction and label inclusion.
        /// </summary>
        private CreateControlDefinitionMergeScriptContext()
        {
        }

        /// <summary>
        /// Creates a control definition merge script context for computing checksums.
        /// </summary>
        public static CreateControlDefinitionMergeScriptContext CreateForChecksum()
        {
            // Checksums always use Control direction and include labels, so the result does not
            // depend on the direction the caller will build.
            return new CreateControlDefinitionMergeScriptContext
            {
                ForChecksum = true,
                Direction = Directionality.Control,
                IncludeLabel = true
            };
        }

        /// <summary>
        /// Creates a control definition merge script context for creating a VI used to create a panel.
        /// </summary>
        public static CreateControlDefinitionMergeScriptContext CreateForControlFactory(Directionality direction)
        {
            // Same as the merge-script variant except labels are left out. Only IncludeLabel tells
            // the two apart.
            return new CreateControlDefinitionMergeScriptContext
            {
                ForChecksum = false,
                Direction = direction,
                IncludeLabel = false
            };
        }

        /// <summary>
        /// Creates a control definition merge script context for creating a VI used to display a panel.
        /// </summary>
        public static CreateControlDefinitionMergeScriptContext CreateForMergeScript(Directionality direction)
        {
            return new CreateControlDefinitionMergeScriptContext
            {
                ForChecksum = false,
                Direction = direction,
                IncludeLabel = true
            };
        }

        /// <summary>
        /// True if GetMergeScripts is being called for checksum purposes; false otherwise.
        /// </summary>
        public bool ForChecksum { get; private set; }

        /// <summary>
        /// The directionality to build. This may be an indicator, control, or combined type.
        /// </summary>
        public Directionality Direction { get; private set; }

        /// <summary>
        /// Whether the control labels should be included in the script.
        /// </summary>
        public bool IncludeLabel { get; private set; }

        /// <summary>
        /// The dictionary is created on first access, so contexts that never add checksum data do
        /// not allocate one. The same instance is returned every time and callers mutate it in
        /// place.
        /// </summary>
        private readonly Lazy<Dictionary<string, string>> _additionalChecksumData = new Lazy<Dictionary<string, string>>(() => new Dictionary<string, string>());

        /// <summary>
        /// Any additional data that should be used to compute the checksum data.
        ///
        /// This is used to account for the export format requiring compile time dependency information vs other export formats ignoring or resolving such dependencies.
        /// </summary>
        public Dictionary<string, string> AdditionalChecksumData => _additionalChecksumData.Value;
    }
}
