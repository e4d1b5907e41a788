using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Base class for converting ExpressVIs to outlined VIs.
    /// </summary>
    /// <remarks>
    /// When a new ExpressVI is being added, it should become a derived class of this class.
    /// </remarks>
    public abstract class OutliningExpressVITransformBase : ExpressVITransform
    {
        /// <summary>
        /// Converts an Express VI instance to a call to the outlined instance VI
        /// </summary>
        /// <param name="instanceVI">Express VI instance</param>
        /// <param name="instanceVICall">InstrumentUse for the Express VI</param>
        /// <param name="context">Basic object conversion context</param>
        /// <returns>Returns task when the ExpressVI instance has been converted to a method call</returns>
        protected override async Task ConvertInstanceVIAsync(VirtualInstrumentBase instanceVI, InstrumentUse instanceVICall, BasicObjectConversionContext context)
        {
            var compilationContext = context.ClassicConverter.ConversionEntry;
            // The sub-VI behavior depends on the dependency MOC, so ObjectDependencies must report
            // the same MOC value for FindEntry to locate the matching entry.
            var compilationBehavior = compilationContext
                                        .ConversionBehavior
                                        .GetSubVIBehavior(GetDependencyMoc(instanceVICall));
            var targetEntry = compilationContext
                            .ConversionEntryManager
                            .FindEntry(instanceVI.Path,
                                       compilationBehavior);
            var resolution = new ConversionEntryMethodCallResolution(context, instanceVICall, targetEntry);
            // The callback resolves the target file only to its converted signature, which is
            // enough to build the method call.
            await resolution.CreateMethodCallAsync(
                () => context.ClassicConverter.ResolveConversionEntryFileAsync(targetEntry.Converter, ConversionPhase.ConvertedSignature));
        }

        /// <summary>
        /// Gets the object dependencies. Returns the path to the instance VI 
        /// specified by the link ref of the sub VI.
        /// </summary>
        /// <param name="obj">Basic object to be converted</param>
        /// <returns>Returns the dependency on the instance VI, if it is found.</returns>
        public override IEnumerable<FileDependency> ObjectDependencies(BasicObject obj)
        {
            // The cast throws for any object that is not an InstrumentUse, so only InstrumentUse
            // objects may be routed to this transform.
            var instanceVICall = (InstrumentUse)obj;
            var linkRef = instanceVICall.Linkref;
            VirtualInstrumentBase instanceVI;
            if (TryFindInstanceVI(instanceVICall, out instanceVI))
            {
                if (instanceVI is Classic.VI.VirtualInstrument virtualInstrument)
                {
                    // This links the instance VI back to this transform, so
                    // ModifyConvertedInstanceVI can later be called on it.
                    virtualInstrument.InstanceVITransform = this;
                }

                // No dependency is produced when the instance VI cannot be found.
                yield return new TargetedDependency(
                                    linkRef.Path,
                                    linkRef.QualifiedName,
                                    DependencyType.Compile,
                                    this.GetDependencyMoc(instanceVICall));
            }
        }

        /// <summary>
        /// Gets whether or not dependent files need to be forced to CDL
        /// </summary>
        /// <param name="instanceVICall">Instance VI call being converted</param>
        /// <returns>Whether or not dependent files need to be forced to CDL</returns>
        protected virtual DependencyMoc GetDependencyMoc(InstrumentUse instanceVICall)
        {
            // By default the dependency follows the MOC of the sub-VI call.
            return instanceVICall.GetSubVIMoc();
        }

        /// <summary>
        /// Allows derived transforms to modify the converted instance VI after its block diagram has been converted.
        /// </summary>
        /// <param name="convertedInstanceVI">The instance VI that resulted after converting the instance VI's block
        /// diagram.</param>
        public void ModifyConvertedInstanceVI(VirtualInstrument convertedInstanceVI)
        {
            var conversionBatchRule = ClassicConversionHelpers.GetConversionBatchRuleForCleaningConversionMessages(convertedInstanceVI);
            // Clearing is switched on only around the derived modification, so messages within
            // that scope are cleared only for changes made by it.
            conversionBatchRule.ShouldExecuteBatchRuleForClearingConversionMessage = true;
            conversionBatchRule.ScopeToClearConversionMessage = ConversionBatchRules.ConversionMessageContentScope.SelfAndDescendantNodes;
            this.ModifyConvertedInstanceVIInternal(convertedInstanceVI);
            // The flag is not reset if the derived modification throws.
            conversionBatchRule.ShouldExecuteBatchRuleForClearingConversionMessage = false;
        }

        /// <summary>
        /// This method allows derived classes to modify the instance VI after conversion. This method
        /// is typically used to do VI resize or to move objects around on the block diagram.
        /// </summary>
        /// <param name="convertedInstanceVI">The instance VI representing the conversion output.</param>
        protected virtual void ModifyConvertedInstanceVIInternal(VirtualInstrument convertedInstanceVI)
        {
        }
    }
}
