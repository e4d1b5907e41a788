namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Why a model is being generated to XML.
    /// </summary>
    public enum GenerationReason
    {
        /// <summary>The model is saved to its file.</summary>
        Save,

        /// <summary>The model is copied in place (copy and paste, duplicate).</summary>
        InPlaceCopy,

        /// <summary>The model is propagated to the linked copies of its content.</summary>
        LinkedContextPropagation,

        /// <summary>The model is copied to the clipboard.</summary>
        Clipboard,

        /// <summary>The model is copied.</summary>
        Copy,

        /// <summary>The edit content of a diagram is applied.</summary>
        ApplyDiagramEditContent,

        /// <summary>The model is generated for a binding.</summary>
        Binding,

        /// <summary>The model is generated to compute its checksum.</summary>
        Checksum,

        /// <summary>The model is generated for a merge script.</summary>
        MergeScript,

        /// <summary>The model is generated for overload resolution.</summary>
        OverloadResolution,

        /// <summary>The model is generated to rebuild it.</summary>
        Rebuild,

        /// <summary>The model is saved under a new name (371's property models drop their per-file values, as in a copy).</summary>
        SaveAs,

        /// <summary>A non-factory element is written (223's C node library takes a fresh id, so pasted copies don't share one).</summary>
        NonFactoryElementSerialization,

        /// <summary>The create step before a non-factory element is written.</summary>
        PreNonFactoryElementSerializeCreate
    }
}
