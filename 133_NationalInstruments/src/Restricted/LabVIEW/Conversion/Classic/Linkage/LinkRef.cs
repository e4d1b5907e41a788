using System.Diagnostics;
using System;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage
{
    /// <summary>
    /// Implements a link reference in LabVIEW.
    /// </summary>
    [DebuggerDisplay("{GetType().Name}: {Path}")]
    internal abstract class LinkRef : ILinkRef
    {
        /// <summary>
        /// Gets or sets the qualified name.
        /// </summary>
        public QualifiedName QualifiedName { get; set; }
        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        public LVPath Path { get; set; }
        /// <summary>
        /// Gets or sets the relative name encoding.
        /// </summary>
        public uint RelativeNameEncoding { get; set; }
        /// <summary>
        /// Gets or sets the error log.
        /// </summary>
        public IMessageLog ErrorLog { get; set; }
        /// <summary>
        /// Gets or sets the host.
        /// </summary>
        public ICompositionHost Host { get; set; }
        /// <summary>
        /// Gets the type of dependency that a LinkRef is.
        /// </summary>
        public virtual DependencyType DependencyType { get { return DependencyType.Compile; } }

        /// <summary>
        /// Type of linkref
        /// </summary>
        public LinkRefType LinkRefType
        {
            get;
            set;
        }

        /// <summary>
        /// Determines equality between classes.
        /// </summary>
        public virtual bool Equals(ILinkRef other)
        {
            if (other != this)
            {
                if (other == null || other.GetType() != GetType())
                {
                    return false;
                }
                if (QualifiedName.Equals(other.QualifiedName))
                {
                    if (!((other.Path == null && Path == null) || (other.Path != null && other.Path.Equals(Path))))
                    {
                        return false;
                    }
                    if (RelativeNameEncoding != other.RelativeNameEncoding)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Convert relative link refname to absolute link ref name
        /// </summary>
        /// <param name="reader">Reader</param>
        /// <param name="vi">Reference to vi</param>
        /// <param name="referName">Diagram name this link ref is on</param>
        [ClassicSource("//labview/branches/Orion/dev/source/linker/linker.cpp#81", Symbol = "ConvertRelativeLinkRefNameToAbsolute")]
        public virtual LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            reader.Align(4);
            QualifiedName = reader.ReadQualifiedName();
            reader.Align(2);
            Path = LVPathHelper.CreateLVPath(PathParser.Parse(reader));
            RelativeNameEncoding = reader.ReadUInt32();

            // Take the encoding and make it into an absolute link ref
            if (RelativeNameEncoding > 0)
            {
                // Take everything off of the back of the identifier and figure our the number of elements
                var number_elements = referName.Identifiers.Count() - (int)RelativeNameEncoding + 1;
                // Take everything up to the elements we are supposed to take.
                var newIdentifier = new List<string>(referName.Identifiers.Take(number_elements));

                // Now add in everything from the QualifiedName
                newIdentifier.AddRange(QualifiedName.Identifiers);
                // Check if there are any items inside, if so make the new name include it.
                QualifiedName = (newIdentifier.Any()) ? new QualifiedName(newIdentifier) : QualifiedName.Empty;
            }
            return this;
        }
    }
}
