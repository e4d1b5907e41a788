/*
 * Reads and compares link references of the XNodeToXInterface kind, which carry the base
 * offset-list data followed by one GInterfaceLinkInfo record and are reported as an unneeded
 * dependency.
 */
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [LinkRefTypeAttribute(LinkRefType.XNodeToXInterface)]
    internal class XNodeToXInterfaceLinkRef : OffsetListLinkRef
    {
        public override NationalInstruments.Conversion.Classic.Runner.DependencyType DependencyType
        {
            get { return NationalInstruments.Conversion.Classic.Runner.DependencyType.Unneeded; }
        }

        public GInterfaceLinkInfo GInterfaceLinkInfo
        {
            get;
            set;
        }

        public override LinkRef Unflatten(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.EndianBinaryReader reader, NationalInstruments.Conversion.Classic.FileTypes.VI.VirtualInstrumentBase vi, NationalInstruments.Core.QualifiedName referName)
        {
            // The base fields come first in the stream, so they must be read before the interface
            // link info.
            base.Unflatten(reader, vi, referName);

            this.GInterfaceLinkInfo = new GInterfaceLinkInfo();
            this.GInterfaceLinkInfo.Unflatten(reader);

            return this;
        }

        public override bool Equals(ILinkRef other)
        {
            XNodeToXInterfaceLinkRef otherRef = other as XNodeToXInterfaceLinkRef;

            if (otherRef == null)
            {
                return false;
            }

            // Two references are equal only when both are this type, their base data match and
            // their interface link info is equal.
            return base.Equals(otherRef) && GInterfaceLinkInfo.Equals(otherRef.GInterfaceLinkInfo);
        }
    }
}
