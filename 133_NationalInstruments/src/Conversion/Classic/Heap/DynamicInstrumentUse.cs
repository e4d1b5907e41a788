using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Controls;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Dfir;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Dynamic dispatch call; declares a compile dependency on the class member it targets and
    /// picks the conversion used for that member.
    /// </summary>
    [ClassID(ClassID.DynamicInstrumentUse)]
    public class DynamicInstrumentUse : DynamicInstrumentUseCore
    {
        /// <summary>
        /// No dependency is declared without a link ref, without object-oriented programming
        /// support on the host, or when the link path is null or invalid.
        /// </summary>
        internal override IEnumerable<FileDependency> Dependencies
        {
            get
            {
                if (ClassAPILinkRef != null && VI.Host.IsObjectOrientedProgrammingSupported() && !LVPathHelper.IsNullOrInvalid(ClassAPILinkRef.Path))
                {
                    // Prefers a live loaded item that references this VI over the raw link path.
                    var resolvedPath = ClassAPIResolver.FindPathToClassAPIUsage(VI, ClassAPILinkRef);
                    if (resolvedPath == null)
                    {
                        // There is no live loaded item that has a CAS reference to this VI. We should still
                        // declare our dependency on the VI at the path since we could not find a more live
                        // overall target file to resolve from.
                        return new TargetedDependency(ClassAPILinkRef.Path, ClassAPILinkRef.QualifiedName, DependencyType.Compile, this.GetSubVIMoc()).ToEnumerable();
                    }

                    // The resolved path already identifies the target, so no qualified name is
                    // passed.
                    return new TargetedDependency(resolvedPath, DependencyType.Compile, this.GetSubVIMoc()).ToEnumerable();
                }
                return Enumerable.Empty<FileDependency>();
            }
        }

        /// <summary>
        /// Path-based members convert as standard subVIs in the default domain.
        /// </summary>
        protected override InstrumentUseConversion CreateClassMemberConversion(LVPath memberPath)
        {
            // We need some kind of domain name for the standard subvi conversion, so use the default one.
            return new StandardSubVIConversion(memberPath, DefaultDomainName);
        }

        /// <summary>
        /// Name-based members convert as built-in functions in the given domain.
        /// </summary>
        protected override InstrumentUseConversion CreateClassMemberConversion(FileQualifiedNameTarget fileQualifiedNameTarget, string domainName)
        {
            // This is typically for built-ins, like class constants.
            return new BuiltInFunctionConversion(fileQualifiedNameTarget, domainName);
        }
    }
}
