using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TextCode.Resources;
using NationalInstruments.TextCode.Text;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>
    /// Provides data when an execution service is added or removed from the the TextCode document.
    /// </summary>
    public class ExecutionServicesChangedEventArgs : EventArgs
    {
        /// <summary>
        /// One flag encodes both cases: true for added, false for removed, so the two properties
        /// are always opposite.
        /// </summary>
        private readonly IFunctionExecutionService _executionService;
        private readonly bool _executionServiceAdded;

        /// <summary>
        /// Initializes an instance of the <see cref="ExecutionServicesChangedEventArgs"/> class.
        /// </summary>
        /// <param name="executionService">Execution service which was added or removed.</param>
        /// <param name="executionServiceAdded">Flag indicating if the execution service is added or removed.</param>
        public ExecutionServicesChangedEventArgs(IFunctionExecutionService executionService, bool executionServiceAdded)
        {
            _executionService = executionService;
            _executionServiceAdded = executionServiceAdded;
        }

        /// <summary>
        /// Gets the execution service.
        /// </summary>
        public IFunctionExecutionService ExecutionService
        {
            get { return _executionService; }
        }

        /// <summary>
        /// Gets a value indicating whether a new execution service was added.
        /// </summary>
        public bool NewExecutionServiceAdded
        {
            get { return _executionServiceAdded; }
        }

        /// <summary>
        /// Gets a value indicating whether an execution service was removed.
        /// </summary>
        public bool ExecutionServiceRemoved
        {
            // Defined as the inverse of the added flag, so exactly one of the two properties is
            // true.
            get { return !_executionServiceAdded; }
        }
    }
}
