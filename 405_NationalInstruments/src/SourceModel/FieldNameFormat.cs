namespace NationalInstruments.SourceModel
{
    // Written new: which name of a type's field (property, event, event parameter, filter) is shown: its short name, its
    // long name or the name its type's metadata gives it. The VI model and its property nodes name the same three
    // kinds in several ways; each name stands for the kind its callers mean.
    public enum FieldNameFormat
    {
        /// <summary>The field's short name.</summary>
        ShortName,

        /// <summary>The field's long (display) name.</summary>
        LongName,

        /// <summary>The field's name as its type's metadata gives it (its identifier).</summary>
        Metadata,

        /// <summary>The short name.</summary>
        Short = ShortName,

        /// <summary>The long name (a filter's name path when it has none).</summary>
        LongNameOrNamePath = LongName,

        /// <summary>The long name, as read back from the type.</summary>
        Decompiled = LongName,

        /// <summary>The long display name.</summary>
        NiceName = LongName,

        /// <summary>The long display name.</summary>
        Natural = LongName,

        /// <summary>The long display name, localized.</summary>
        Localizable = LongName,

        /// <summary>The long display name.</summary>
        Format = LongName,

        /// <summary>The metadata name.</summary>
        LabVIEW = Metadata,
    }
}
