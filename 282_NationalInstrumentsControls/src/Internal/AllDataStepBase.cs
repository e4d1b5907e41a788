/*
 * Base for pipeline steps that work on the whole data set at once. The constructor checks the
 * owner and declares a single contract built from inputCount. The explicit IPipelineStep.Invoke
 * wraps the subclass's Invoke with verbose log entries before and after it. GetInputIndices is a
 * helper for subclasses that reads each dimension's input index.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Collections.Generic;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal abstract class AllDataStepBase : IPipelineStep
    {
        public IRenderableGraph Owner { get; }
        public PipelineContractCollection Contracts { get; }

        protected abstract void Invoke(PipelineDataSet data);

        protected AllDataStepBase(IRenderableGraph owner, int inputCount)
        {
            owner.GuardParam(nameof(owner)).NotNull();
            Owner = owner;
            // Both arguments of the single contract are inputCount.
            Contracts = PipelineContractCollection.ForSingleContract(new PipelineContract(inputCount, inputCount), false);
        }
        
        public override string ToString()
        {
            return $"{GetType().GetDisplayName()}: {Contracts.Summary}";
        }

        void IPipelineStep.Invoke(PipelineDataSet data)
        {
            // The flag is read once so that the before and after log calls stay paired even if
            // verbose logging is switched during Invoke.
            bool isLogEnabled = Log.IsVerboseEnabled;
            if (isLogEnabled)
            {
                data.LogInvoke(this, true);
            }

            Invoke(data);

            if (isLogEnabled)
            {
                data.LogInvoke(this, false);
            }
        }

        /// <summary>
        /// Position i of the result holds the InputIndex of dimension i. An empty list gives an
        /// empty array.
        /// </summary>
        protected static int[] GetInputIndices(IReadOnlyList<PipelineDataDimensionInfo> dimensionInfo)
        {
            var inputIndices = new int[dimensionInfo.Count];
            for (int tileDimension = 0; tileDimension < dimensionInfo.Count; tileDimension++)
            {
                PipelineDataDimensionInfo info = dimensionInfo[tileDimension];
                inputIndices[tileDimension] = info.InputIndex;
            }

            return inputIndices;
        }
    }
}
