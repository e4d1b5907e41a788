/*
 * Concrete generator returning fixed strings for name, extension and generated text, so the base
 * Generate always writes the same non-empty output; HandleException records the failure in a field
 * instead of reporting it.
 */
using System;

using NationalInstruments.MeasurementStudio.Interfaces80;

namespace NationalInstruments.MeasurementStudio.VisualStudio.Shell
{
    internal class SingleFileGeneratorWrapper : SingleFileGenerator
    {
        private string _name = "_name";
        private string _defaultExtension = "_defaultExtension";
        private string _generatedResult = "_generatedResult";
        private string _handledExceptionResult = "_handledExceptionResult";

        public SingleFileGeneratorWrapper()
        {
        }

        protected override string Name
        {
            get
            {
                return _name;
            }
        }

        protected override string Generate()
        {
            return _generatedResult;
        }

        protected override string DefaultExtension
        {
            get
            {
                return _defaultExtension;
            }
        }

        protected override void HandleException(Exception exception, string suggestion, ErrorType errorType)
        {
            // Each call overwrites the previous record, so only the latest handled exception is
            // kept.
            _handledExceptionResult = exception.Message + suggestion + errorType.ToString();
        }
    }
}
