using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// A base class that converts an express VI at an instrument use object
    /// </summary>
    public abstract class ExpressVITransform : SingleTypeConversionTransformer<InstrumentUse>
    {
        /// <summary>
        /// This is the tag key on the instance VI that holds the path to the express VI wizard.
        /// </summary>
        private const string WizardTag = "_Wizard";

        /// <summary>
        /// Determines whether this converter is intersted in converting an InstanceVI
        /// </summary>
        protected abstract bool CanConvertInstanceVI(VirtualInstrumentBase instanceVI);

        /// <summary>
        /// Converts an InstanceVI
        /// </summary>
        protected abstract Task ConvertInstanceVIAsync(VirtualInstrumentBase instanceVI, InstrumentUse instanceVICall, BasicObjectConversionContext context);

        /// <summary>
        /// Attempts to find the instance VI using the provided InstrumentUse
        /// </summary>
        protected static bool TryFindInstanceVI(InstrumentUse instrumentUse, out VirtualInstrumentBase instanceVI)
        {
            // Only the first block-diagram link ref is used; when there is none, the lookup falls
            // back to an empty path key.
            IUseToVILinkRef linkRef = instrumentUse.FindLinkRefs<IUseToVILinkRef>(LinkObjType.BlockDiagramLinkObj).FirstOrDefault();
            string instanceVIPath = linkRef != null ? LVPathHelper.LVPathToString(linkRef.Path) : string.Empty;

            return instrumentUse.VI.InstanceVIs.TryGetValue(instanceVIPath, out instanceVI);
        }

        /// <inheritdoc />
        protected override bool ShouldTransformOfT(InstrumentUse obj)
        {
            VirtualInstrumentBase instanceVI;
            // ShouldTransform runs before Transform, so the lookup repeated in TransformOfTAsync
            // is expected to succeed.
            return TryFindInstanceVI(obj, out instanceVI) && CanConvertInstanceVI(instanceVI);
        }

        /// <inheritdoc />
        protected override Task TransformOfTAsync(InstrumentUse obj, BasicObjectConversionContext context)
        {
            VirtualInstrumentBase instanceVI;
            TryFindInstanceVI(obj, out instanceVI);

            return ConvertInstanceVIAsync(instanceVI, obj, context);
        }

        /// <inheritdoc/>
        protected override void SkippedOfT(InstrumentUse obj, BasicObjectConversionContext context, TransformSkipReason reason)
        {
            // A skip here means a second transformer also claimed this express VI, which is
            // treated as an error instead of being ignored.
            throw new System.InvalidOperationException("There should not be two different converters for this express VI.");
        }

        /// <summary>
        /// Attempts to find the Express VI wizard, which is where its node settings reside.
        /// </summary>
        /// <returns>True if VI has associated wizard</returns>
        protected bool TryGetWizardPath(VirtualInstrumentBase instanceVI, out LVPath wizardPath)
        {
            NationalInstruments.DataValues.NIVariant wizardTag;

            if (instanceVI.Tags.TryGetValue(WizardTag, out wizardTag))
            {
                // The tag data is assumed to be an NIPath; any other data type makes this cast
                // throw.
                string path = ((NationalInstruments.DataValues.NIPath)wizardTag.Data).ToWindowsPath();

                // An absolute path is turned into a pseudopath when possible, so the stored wizard
                // path does not depend on the machine's install location; otherwise the Windows
                // path is kept as it is.
                if (!path.IsPseudopath() && path.TryConvertToPseudopath(out var pseudopath))
                {
                    path = pseudopath;
                }

                wizardPath = LVPathHelper.CreateLVPath(path);
                return true;
            }

            wizardPath = null;
            return false;
        }

        /// <summary>
        /// Asynchronously loads an instance VI
        /// </summary>
        protected Task LoadInstanceVIAsync(VirtualInstrumentBase instanceVI)
        {
            return instanceVI.LoadAsync();
        }
    }
}
