namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using NationalInstruments.Composition;
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Conversion.Classic.Reporting;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;

    /// <summary>
    /// A class representing the common part of LVLinkRefs
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/linker/linker.cpp#27", Symbol="BasicLinkSaveInfo")]
    internal abstract class BasicLinkSaveInfo
    {
        /// <summary>
        /// Gets or sets QualifiedName.
        /// </summary>
        public QualifiedName QualifiedName { get; set; }

        /// <summary>
        /// Gets or sets the path from the root of the project to the file containing the VI
        /// </summary>
        public LVPath Path { get; set; }

        /// <summary>
        /// Gets or sets RelativeNameEncoding.
        /// </summary>
        public uint RelativeNameEncoding { get; set; }

        /// <summary>
        /// Gets the error log
        /// </summary>
        public IMessageLog ErrorLog { get; private set; }

        /// <summary>
        /// Gets the composition host
        /// </summary>
        public ICompositionHost Host { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicLinkSaveInfo"/> class.
        /// </summary>
        protected BasicLinkSaveInfo(IMessageLog errorLog)
        {
            // Host is never assigned here, so it stays null unless set elsewhere.
            this.ErrorLog = errorLog;    
        }
        
        /// <summary>
        /// The equality comparer for a link ref.
        /// </summary>
        public virtual bool Equals(ILinkRef other)
        {
            // Paths compare equal when both are null; if only this Path is null and other's is
            // not, the result is false rather than an exception.
            return 
            this.QualifiedName.Equals(other.QualifiedName)
            && ((other.Path == null && this.Path == null) || (other.Path != null && other.Path.Equals(this.Path)))
            && (this.RelativeNameEncoding == other.RelativeNameEncoding);
        }

        /// <summary>
        /// This function unflattens the linkref
        /// </summary>
        [ClassicSource("//labview/branches/Orion/dev/source/linker/linker.cpp#81", Symbol="ConvertRelativeLinkRefNameToAbsolute")]
        public virtual int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // The qualified name starts on a 4-byte boundary, so any padding left by the previous
            // field is skipped first.
            reader.Align(4);
            this.QualifiedName = reader.ReadQualifiedName();
            // The path record is 2-byte aligned, unlike the name before it.
            reader.Align(2);
            var path = PathParser.Parse(reader);
            this.Path = LVPathHelper.CreateLVPath(path);
            this.RelativeNameEncoding = reader.ReadUInt32();
            // Zero means the stored name is already absolute and is kept as read.
            if (this.RelativeNameEncoding > 0)
            {
                // Keeps the first (count - encoding + 1) identifiers of the referring name.
                // Example: referName has 3 identifiers and encoding is 2, so 3 - 2 + 1 = 2
                // identifiers are kept and the stored identifiers are appended after them.
                int trimIndex = referName.Identifiers.Count() - (int)this.RelativeNameEncoding + 1;
                // Take clamps to the list length, so an encoding of 1 keeps all of referName; a
                // trimIndex of zero or below keeps none.
                var adjustedList = new List<string>(referName.Identifiers.Take(trimIndex));
                adjustedList.AddRange(this.QualifiedName.Identifiers);
                this.QualifiedName = new QualifiedName((IReadOnlyList<string>)adjustedList);
            }

            // Always returns 0; errors surface through exceptions from the reader or through the
            // log, not through this value.
            return 0;
        }
    }
}
