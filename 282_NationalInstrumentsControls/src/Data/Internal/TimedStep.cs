// Written new: SequenceCoordinator wraps each step of a timed sequence in it and no part declares it.
namespace NationalInstruments.Controls.Data.Internal
{
    using System.Diagnostics;

    /// <summary>
    /// A <see cref="IPipelineStep"/> that runs another step and adds the time it takes to a stopwatch.
    /// </summary>
    internal sealed class TimedStep : IPipelineStep
    {
        private readonly Stopwatch _timer;
        private readonly IPipelineStep _step;

        public TimedStep(Stopwatch timer, IPipelineStep step)
        {
            _timer = timer;
            _step = step;
        }

        public PipelineContractCollection Contracts => _step.Contracts;

        public void Invoke(PipelineDataSet data)
        {
            _timer.Start();
            try
            {
                _step.Invoke(data);
            }
            finally
            {
                _timer.Stop();
            }
        }

        public override string ToString()
        {
            return "⏱ " + _step;
        }
    }
}
