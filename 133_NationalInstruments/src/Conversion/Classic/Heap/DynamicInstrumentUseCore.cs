using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.Collections.Generic;
using NationalInstruments.Restricted.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Conversion.SourceMapping;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Shared base for dynamic dispatch uses; subclasses choose how a resolved member converts, and
    /// this class decides which kind of member was resolved.
    /// </summary>
    [ClassID(ClassID.DynamicInstrumentUseCore)]
    public abstract class DynamicInstrumentUseCore : InstrumentUse
    {
        /// <summary>
        /// Creates the instrument use conversion for a class member with the specified path.
        /// This is typically for a standard LabVIEW VI in a class folder.
        /// </summary>
        /// <param name="memberPath">The path to the class member to convert.</param>
        /// <returns>An InstrumentUseConversion object for converting the specified class member.</returns>
        protected abstract InstrumentUseConversion CreateClassMemberConversion(LVPath memberPath);

        /// <summary>
        /// Creates the instrument use conversion for a class member with the specified name.
        /// This is typically for a built-in VI or function, like a class constant.
        /// </summary>
        /// <param name="fileQualifiedNameTarget">The name of the class member to convert.</param>
        /// <param name="domainName">The domain that the class should be found in.</param>
        /// <returns>An InstrumentUseConversion object for converting the specified class member.</returns>
        protected abstract InstrumentUseConversion CreateClassMemberConversion(FileQualifiedNameTarget fileQualifiedNameTarget, string domainName);
        /// <summary>
        /// Gets or sets the DynamicLink
        /// </summary>
        [HeapTagName(HeapTagName.DynamicLink)]
        [TagDataType(TagDataType.ScopedObject)]
        public DynamicLink DynamicLink { get; set; }

        /// <summary>
        /// The dynamic link is a child only when present, so a missing link yields no children.
        /// </summary>
        internal override IEnumerable<BasicObject> Children
        {
            get
            {
                if (this.DynamicLink != null)
                {
                    yield return this.DynamicLink;
                }
            }
        }

        /// <summary>
        /// Returns null if DynamicLink is null, so callers that check this value for null
        /// do not need a DynamicLink.
        /// </summary>
        internal DynamicInfoToUDClassAPILinkRef ClassAPILinkRef => DynamicLink?.FindFirstOrDefaultLinkRef<DynamicInfoToUDClassAPILinkRef>(LinkObjType.BlockDiagramLinkObj);

        // Used for user feedback in the conversion summary report. Do not localize since it is vague raw data from the source file.
        public override string TargetName
        {
            get
            {
                var classAPILinkRef = this.ClassAPILinkRef;
                // Invariant culture keeps the report text identical on every machine, for example
                // "Name.vi:Part".
                return classAPILinkRef == null ? "Dynamic Dispatch VI" : string.Format(CultureInfo.InvariantCulture, "{0}:{1}", LVPathHelper.GetFileName(classAPILinkRef.Path), classAPILinkRef.Usage.APIPartName);
            }
        }

        /// <summary>
        /// Determines what type of conversion this object for.
        /// </summary>
        protected override InstrumentUseConversion DetermineConversionType(BasicObjectConversionContext context)
        {
            // Without object-oriented programming support or a class link, the call always becomes
            // a placeholder.
            if (context.Host.IsObjectOrientedProgrammingSupported() && ClassAPILinkRef != null)
            {
                LVPath targetPath;
                // The path is resolved relative to this VI; a failure yields a placeholder before
                // any class lookup is tried.
                if (!this.VI.TryResolveToPseudopathOrAbsolutePath(ClassAPILinkRef.Path, out targetPath))
                {
                    return new PlaceholderConversion(MissingVIReason.CannotResolvePath);
                }

                // This type the dynamic diagram links to is in a different file, so resolve to it.
                bool useVIMOCASCaller = ClassicFileConverter.UseVICallerMoc(context.ClassicConverter.ConversionEntry.ConversionBehavior, this.GetSubVIMoc());
                var resolvedClassAPI = ClassAPIResolver.ResolveClassAPI(context.Host, targetPath, ClassAPILinkRef.QualifiedName, ClassAPILinkRef.Usage, this.VI, useVIMOCASCaller);

                // The resolver returns one of two result kinds; any other kind falls through to a
                // placeholder.
                var qualifiedNameTargetResolutionResult = resolvedClassAPI as QualifiedNameTargetResolutionResult;
                var resolvedPathToClassMemberResolutionResult = resolvedClassAPI as ResolvedPathToClassMemberResolutionResult;
                if (qualifiedNameTargetResolutionResult != null)
                {
                    // Use build-in VI conversion class, which can create built-ins as well as class constants and class insensitive VIs
                    string domainName = !LVPathHelper.IsPseudopath(targetPath) ? DefaultDomainName : this.GetDomainName(targetPath);
                    return CreateClassMemberConversion(qualifiedNameTargetResolutionResult.QualifiedNameTarget, domainName);
                }
                else if (resolvedPathToClassMemberResolutionResult != null)
                {
                    // Use the standard VI conversion class, since this class has specified the method VI with a path.
                    return CreateClassMemberConversion(resolvedPathToClassMemberResolutionResult.ResolvedPathToClassMember);
                }
                return new PlaceholderConversion(MissingVIReason.CannotResolvePath);
            }

            return new PlaceholderConversion(MissingVIReason.CannotResolvePath);
        }
    }
}
