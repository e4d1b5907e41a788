using System;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Why a model is being parsed from XML.
    /// </summary>
    [Flags]
    public enum ParseReason
    {
        /// <summary>No reason given.</summary>
        None = 0,

        /// <summary>A file is loaded.</summary>
        Load = 1,

        /// <summary>A file is loaded (the same as <see cref="Load"/>).</summary>
        Loading = Load,

        /// <summary>A file is opened in an editor.</summary>
        Open = 2,

        /// <summary>Content is copied into a model (paste).</summary>
        Copy = 4,

        /// <summary>A copy of the content is created.</summary>
        CreateCopy = 8,

        /// <summary>Content is copied in place (duplicate).</summary>
        InPlaceCopy = 16,

        /// <summary>Content is merged into a model; its identifiers may be remapped.</summary>
        Merge = 32,

        /// <summary>Changes are propagated to a linked copy of the content.</summary>
        LinkedContextPropagation = 64,

        /// <summary>Identifiers are resolved in place.</summary>
        IdResolveInPlace = 128,

        /// <summary>Identifiers are remapped.</summary>
        IdentifierRemapping = 256,

        /// <summary>Content is parsed only to preview it.</summary>
        DeserializationPreview = 512,

        /// <summary>Content is parsed to print it.</summary>
        PrettyPrint = 1024,

        /// <summary>A property is cut and parsed back.</summary>
        PropertyCut = 2048,

        /// <summary>A model is reconciled with its saved form.</summary>
        Reconcile = 4096,

        /// <summary>Content is parsed into an existing model; the identifiers it refers to may be remapped.</summary>
        Content = 8192,
        /// <summary>Content is parsed to run an event (362's IO name control then keeps its resource dependencies as they
        /// are).</summary>
        EventExecution = 16384,
        // The name 390 uses for a file the user opens.
        UserAction = Open,
    }
}
