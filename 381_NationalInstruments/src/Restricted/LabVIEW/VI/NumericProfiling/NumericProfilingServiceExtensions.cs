using System;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.FloatToFixed;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// This class provides extension methods to query and edit numeric profiling information.
    /// </summary>
    public static class NumericProfilingServiceExtensions
    {
        /// <summary>
        /// Name of the folder that numeric profiling data files are saved in.
        /// The folder is created when a project with data profiling data is saved.
        /// </summary>
        public static readonly string NumericProfilingFolderName = LocalizationHelpers.NotLocalized("NumericProfileData");

        #region Function Definitions

        /// <summary>
        /// Gets <see cref="INumericProfilingService"/> instance of the given function definition.
        /// </summary>
        /// <param name="functionDefinition">The function definition from which the service should be retrieved.</param>
        /// <returns>The <see cref="INumericProfilingService"/> instance. May be <see langword="null"/>.</returns>
        public static INumericProfilingService GetNumericProfilingService(
            this FunctionDefinition functionDefinition)
        {
            // An envoy that has no owner is treated like a missing one, and null is returned
            // instead of querying services.
            Envoy envoy = Envoy.GetEnvoy(functionDefinition);
            if (envoy != null && envoy.HasOwner)
            {
                // Only the first matching service is used; any further services of the same type
                // are ignored.
                return (envoy.QueryService<INumericProfilingService>()).FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Gets <see cref="INumericProfilingService"/> instance of the given envoy.
        /// </summary>
        /// <param name="envoy">The envoy from which the service should be retrieved.</param>
        /// <returns>The <see cref="INumericProfilingService"/> instance. May be <see langword="null"/>.</returns>
        public static INumericProfilingService GetNumericProfilingService(
            this Envoy envoy)
        {
            // Null or ownerless envoys give null, so every caller below must handle a missing
            // service.
            if (envoy != null && envoy.HasOwner)
            {
                return (envoy.QueryService<INumericProfilingService>()).FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Check if the given VI is included in data profiling.
        /// </summary>
        /// <param name="functionDefinition">The function representing the VI to check if it is included.</param>
        /// <returns><see langword="true"/> if the VI is included. Otherwise, <see langword="false"/>.</returns>
        public static bool IsIncludedInNumericProfiling(this FunctionDefinition functionDefinition)
        {
            // A missing service counts as not included.
            INumericProfilingService service = functionDefinition.GetNumericProfilingService();
            return service != null && service.Included;
        }

        /// <summary>
        /// Include the given VI in data profiling.
        /// </summary>
        /// <param name="functionDefinition">The function representing the VI to include or exclude.</param>
        /// <param name="include"><see langword="true"/> to include. <see langword="false"/> to exclude.</param>
        public static void IncludeInNumericProfiling(this FunctionDefinition functionDefinition, bool include)
        {
            INumericProfilingService service = functionDefinition.GetNumericProfilingService();
            if (service != null)
            {
                // Included is set before the service is switched, so the service sees the new
                // state when it turns on or off.
                service.Included = include;
                service.TurnOnOrTurnoffService(include);
            }
            // Semantic analysis is enlisted even when no service was found, so the VI is
            // re-analyzed after every call.
            functionDefinition.TransactionRecruiter.EnlistToTriggerSemanticAnalysis(functionDefinition, "IncludeInNumericProfiling");
        }

        /// <summary>
        /// In simulated mode get the total number of times that the VI has run while being included in data profiling
        /// since the last time the service was `Cleared`. Cleared includes closing LabVIEW, close VI, 
        /// clearing the execution history. Also clears on quit LabVIEW, close LabVIEW.
        /// </summary>
        /// <param name="envoy">The Envoy of the VI we want to get the profiling analysis for.</param>
        /// <returns>The number of times that the VI has run while being included in data profiling since the last time the service was Cleared.
        /// If the Envoy is not a VI or is not supported in the current product license, returns 0.</returns>
        public static uint GetNumericProfilingRunCount(this Envoy envoy)
        {
            uint runCount = 0;
            // The run count lives only on the concrete NumericProfilingService. Any other
            // implementation of the interface, or a missing service, gives 0.
            NumericProfilingService service = GetNumericProfilingService(envoy) as NumericProfilingService;
            if (service != null)
            {
                runCount = service.RunCountAfterProfile;
            }
            return runCount;
        }

        /// <summary>
        /// Gets the type of profiling being done currently on the given VI.
        /// </summary>
        /// <param name="functionDefinition">The function representing the VI to get the type of profiling for.</param>
        /// <returns>The <see cref="NumericProfilingMode"/> describing the current profiling type.</returns>
        public static NumericProfilingMode GetNumericProfilingMode(this FunctionDefinition functionDefinition)
        {
            // With no service the mode is None, not an error.
            NumericProfilingMode currentMode = NumericProfilingMode.None;
            INumericProfilingService service = functionDefinition.GetNumericProfilingService();
            if (service != null)
            {
                currentMode = service.Mode;
            }
            return currentMode;
        }

        /// <summary>
        /// Gets the <see cref="INumericProfileDataSet"/> for the floating point VI (that has fixed point data) 
        /// from which the given VI was generated.
        /// </summary>
        /// <param name="functionDefinition">The function representing the VI to get the data set for.</param>
        /// <returns>The <see cref="INumericProfileDataSet"/> from which the given VI was generated. 
        /// If the VI was not generated from a floating point VI and no <see cref="INumericProfileDataSet"/> can be found,
        /// returns an empty <see cref="INumericProfileDataSet"/>.
        /// </returns>
        public static INumericProfileDataSet GetNumericProfileDataSet(this FunctionDefinition functionDefinition)
        {
            // The empty data set is returned instead of null, so callers can use the result
            // without a null check when no service exists.
            INumericProfileDataSet dataSet = NumericProfileDataStore.EmptyDataSet;
            INumericProfilingService service = functionDefinition.GetNumericProfilingService();
            if (service != null)
            {
                dataSet = service.DataSet;
            }
            return dataSet;
        }

        /// <summary>
        /// Gets the <see cref="INumericProfileDataSet"/> from profiling after the last run of the source code (floating point) VI.
        /// </summary>
        /// <param name="functionDefinition">The function representing the VI to get <see cref="INumericProfileDataSet"/> for.
        /// Must be the source code VI (floating point VI).</param>
        /// <returns>The <see cref="INumericProfileDataSet"/> from profiling after the very last run of the VI.
        /// If the VI passed in is not the floating point VI, returns an empty <see cref="INumericProfileDataSet"/>.
        /// </returns>
        public static INumericProfileDataSet GetNumericProfileDataSetAfterRun(this FunctionDefinition functionDefinition)
        {
            // The empty data set is returned when there is no service, as in the other data set
            // getters.
            INumericProfileDataSet dataSet = NumericProfileDataStore.EmptyDataSet;
            INumericProfilingService service = functionDefinition.GetNumericProfilingService();
            if (service != null)
            {
                dataSet = service.DataSetAfterRun;
            }
            return dataSet;
        }

        /// <summary>
        /// Gets the <see cref="INumericProfileDataSet"/> containing the golden data information.
        /// </summary>
        /// <param name="functionDefinition">The function representing the VI to get <see cref="INumericProfileDataSet"/> for.
        /// Must be the source code VI (floating point VI).</param>
        /// <returns>The <see cref="INumericProfileDataSet"/> containing the golden data information.
        /// If the VI passed in is not the floating point VI, returns an empty <see cref="INumericProfileDataSet"/>.
        /// </returns>
        public static INumericProfileDataSet GetNumericProfileDataSetGolden(this FunctionDefinition functionDefinition)
        {
            // The empty data set is returned when there is no service, as in the other data set
            // getters.
            INumericProfileDataSet dataSet = NumericProfileDataStore.EmptyDataSet;
            INumericProfilingService service = functionDefinition.GetNumericProfilingService();
            if (service != null)
            {
                dataSet = service.DataSetGolden;
            }
            return dataSet;
        }

        /// <summary>
        /// Gets the <see cref="INumericAnalysis{BitwiseErrors}"/> containing the analysis of bitwise errors from the last profiling run.
        /// </summary>
        /// <param name="functionDefinition">The function representing the VI to get the analysis for.
        /// Must be the source code VI (floating point VI)</param>
        /// <returns>The <see cref="INumericAnalysis{BitwiseErrors}"/> containing the bitwise error analysis after the specific 
        /// run being compared to. May return empty <see cref="INumericAnalysis{BitwiseErrors}"/> if the given VI passed in is
        /// not the floating point VI.</returns>
        public static INumericAnalysis<BitwiseErrors> GetErrorAnalysisAfterRun(
            this FunctionDefinition functionDefinition)
        {
            // The fallback is an analysis over the empty data set rather than null, so Contains
            // can still be called on it. Whatever the service holds replaces it as it is.
            INumericAnalysis<BitwiseErrors> errorAnalysis
                = new SummaryAnalysis<BitwiseErrors>(NumericProfileDataStore.EmptyDataSet);
            INumericProfilingService service = functionDefinition.GetNumericProfilingService();
            if (service != null)
            {
                errorAnalysis = service.ErrorAnalysisAfterRun;
            }
            return errorAnalysis;
        }

        /// <summary>
        /// Gets the <see cref="INumericAnalysis{OverflowCounts}"/> containing the analysis of overflow and saturation counts
        /// from the last profiling run.
        /// </summary>
        /// <param name="functionDefinition">The function representing the VI to get the analysis for.
        /// Must be the source code VI (floating point VI)</param>
        /// <returns>The <see cref="INumericAnalysis{OverflowCounts}"/> containing the overflow and saturation count
        /// analysis after the specific run being compared to. May return empty <see cref="INumericAnalysis{OverflowCounts}"/>
        /// if the given VI passed in is not the floating point VI.</returns>
        public static INumericAnalysis<OverflowCounts> GetOverflowAnalysisAfterRun(
            this FunctionDefinition functionDefinition)
        {
            // The fallback is an analysis over the empty data set, so a lookup on it finds no
            // terminal.
            INumericAnalysis<OverflowCounts> overflowAnalysis
                = new SummaryAnalysis<OverflowCounts>(NumericProfileDataStore.EmptyDataSet);
            INumericProfilingService service = functionDefinition.GetNumericProfilingService();
            if (service != null)
            {
                overflowAnalysis = service.OverflowAnalysisAfterRun;
            }
            return overflowAnalysis;
        }

        /// <summary>
        /// Gets the <see cref="INumericAnalysis{DualChannelAnalysis}"/> described the analysis for the given VI's
        /// fixed point conversion, including overflow and error analysis, excess bit analysis.
        /// </summary>
        /// <param name="functionDefinition">The function representing the VI to get the analysis for.
        /// Must be the source code VI (floating point VI)</param>
        /// <returns><see cref="INumericAnalysis{DualChannelAnalysis}"/> containing the fixed point analysis 
        /// after the last run being compared to. May return empty <see cref="INumericAnalysis{DualChannelAnalysis}"/>
        /// if the given VI passed in is not the floating point VI.</returns>
        public static INumericAnalysis<DualChannelAnalysis> GetDualChannelAnalysisAfterRun(
            this FunctionDefinition functionDefinition)
        {
            // The dual-channel fallback needs two data sets, and both are empty here.
            INumericAnalysis<DualChannelAnalysis> dualChannelAnalysis
                = new DualChannelSummaryAnalysis<DualChannelAnalysis>(
                    NumericProfileDataStore.EmptyDataSet, 
                    NumericProfileDataStore.EmptyDataSet);
            INumericProfilingService service = functionDefinition.GetNumericProfilingService();
            if (service != null)
            {
                dualChannelAnalysis = service.DualChannelAnalysisAfterRun;
            }
            return dualChannelAnalysis;
        }
        #endregion

        #region Terminals

        /// <summary>
        /// In simulated mode get the total number of times that the VI has run while being included in data profiling
        /// since the last time the service was `Cleared`. Cleared includes closing LabVIEW, close VI, 
        /// clearing the execution history. Also clears on quit LabVIEW, close LabVIEW.
        /// </summary>
        /// <param name="terminal">The terminal we want to get the profiling analysis for.</param>
        /// <returns>The number of times that the VI has run while being included in data profiling since the last time the service was Cleared.
        /// If the terminals owning definition is not a function definition or not supported in the current product license, returns 0.</returns>
        public static uint GetNumericProfilingRunCount(this Terminal terminal)
        {
            // A null terminal gives a run count of 0 rather than an exception.
            if (terminal == null)
            {
                return 0;
            }
            // Terminals owned by anything other than a function definition have no profiling run
            // count and give 0.
            FunctionDefinition functionDefinition = terminal.Definition as FunctionDefinition;
            if (functionDefinition == null)
            {
                return 0;
            }
            return GetNumericProfilingRunCount(Envoy.GetEnvoy(functionDefinition));
        }

        /// <summary>
        /// Gets the `Local Data` <see cref="BitwiseErrors"/> from the last profiling run for the specified terminal.
        /// </summary>
        /// <param name="terminal">The terminal to get the error data for. Must be on a floating point VI.</param>
        /// <returns>The <see cref="BitwiseErrors"/> for the locally calculated data. If data was loaded from the fixed point VI, returns the loaded data.
        /// May be <see langword="null"/> if there is no data for the given terminal or the terminal passed in is not on the floating point VI. </returns>
        public static BitwiseErrors GetBitwiseErrorsAfterRun(
            this Terminal terminal)
        {
            // Without an explicit choice, the default data is used, not the accumulator data.
            return terminal.GetBitwiseErrorsAfterRun(false);
        }

        /// <summary>
        /// Gets the `Local Data` <see cref="BitwiseErrors"/> from the last profiling run for the specified terminal.
        /// </summary>
        /// <param name="terminal">The terminal to get the error data for. Must be on a floating point VI.</param>
        /// <param name="useAccumulatorData">Set to true to use the accumulator data instead of the default data.</param>
        /// <returns>The <see cref="BitwiseErrors"/> for the locally calculated data. If data was loaded from the fixed point VI, returns the loaded data.
        /// May be <see langword="null"/> if there is no data for the given terminal or the terminal passed in is not on the floating point VI. </returns>
        public static BitwiseErrors GetBitwiseErrorsAfterRun(
            this Terminal terminal, bool useAccumulatorData)
        {
            // A null terminal, or one whose definition is not a function definition, gives null.
            if (terminal == null)
            {
                return null;
            }
            FunctionDefinition functionDefinition = terminal.Definition as FunctionDefinition;
            if (functionDefinition == null)
            {
                return null;
            }
            // The accumulator flag becomes part of the lookup key. Default and accumulator data
            // for the same terminal are therefore found separately.
            TerminalInformation terminalInformation = TerminalInformationHelpers.ConstructTerminalInformation(terminal, useAccumulatorData);
            INumericAnalysis<BitwiseErrors> errorAnalysis = functionDefinition.GetErrorAnalysisAfterRun();
            // Contains is checked before GetFor, so a terminal with no recorded data gives null
            // instead of going to GetFor.
            if (errorAnalysis != null && errorAnalysis.Contains(terminalInformation))
            {
                return errorAnalysis.GetFor(terminalInformation);
            }
            return null;
        }

        /// <summary>
        /// Gets the `Local Data` <see cref="OverflowCounts"/> from the last profiling run for the specified terminal. 
        /// </summary>
        /// <param name="terminal">The terminal to get the overflow and saturation count data for, must be on a floating point VI.</param>
        /// <returns>The <see cref="OverflowCounts"/> for the locally calculated data. If data was loaded from the fixed point VI, returns the loaded data.
        /// May be <see langword="null"/> if there is no data for the given terminal or the terminal passed in is not on the floating point source code VI.</returns>
        public static OverflowCounts GetOverflowCountsAfterRun(
            this Terminal terminal)
        {
            // The default data is used, not the accumulator data.
            return terminal.GetOverflowCountsAfterRun(false);
        }

        /// <summary>
        /// Gets the `Local Data` <see cref="OverflowCounts"/> from the last profiling run for the specified terminal. 
        /// </summary>
        /// <param name="terminal">The terminal to get the overflow and saturation count data for, must be on a floating point VI.</param>
        /// <param name="useAccumulatorData">Set to true to use the accumulator data instead of the default data.</param>
        /// <returns>The <see cref="OverflowCounts"/> for the locally calculated data. If data was loaded from the fixed point VI, returns the loaded data.
        /// May be <see langword="null"/> if there is no data for the given terminal or the terminal passed in is not on the floating point source code VI.</returns>
        public static OverflowCounts GetOverflowCountsAfterRun(
            this Terminal terminal, bool useAccumulatorData)
        {
            if (terminal == null)
            {
                return null;
            }
            FunctionDefinition functionDefinition = terminal.Definition as FunctionDefinition;
            if (functionDefinition == null)
            {
                return null;
            }
            // The accumulator flag is part of the key, so the same terminal can have two separate
            // overflow entries.
            TerminalInformation terminalInformation = TerminalInformationHelpers.ConstructTerminalInformation(terminal, useAccumulatorData);
            INumericAnalysis<OverflowCounts> overflowAnalysis = functionDefinition.GetOverflowAnalysisAfterRun();
            // A terminal with no recorded counts gives null.
            if (overflowAnalysis != null && overflowAnalysis.Contains(terminalInformation))
            {
                return overflowAnalysis.GetFor(terminalInformation);
            }
            return null;
        }

        /// <summary>
        /// Gets the `Local Data` <see cref="DualChannelAnalysis"/> from the last profiling run for the specified terminal. 
        /// </summary>
        /// <param name="terminal">The terminal to get the fixed point analysis for, must be on a floating point VI.</param>
        /// <returns>The `Local Data` <see cref="DualChannelAnalysis"/> after the last run.
        /// Will return <see langword="null"/> if there is not a relevant <see cref="DualChannelAnalysis"/> for the specified terminal.</returns>
        public static DualChannelAnalysis GetDualChannelAnalysisAfterRun(
            this Terminal terminal)
        {
            // The default data is used, not the accumulator data.
            return terminal.GetDualChannelAnalysisAfterRun(false);
        }

        /// <summary>
        /// Gets the `Local Data` <see cref="DualChannelAnalysis"/> from the last profiling run for the specified terminal. 
        /// </summary>
        /// <param name="terminal">The terminal to get the fixed point analysis for, must be on a floating point VI.</param>
        /// <param name="useAccumulatorData">Set to true to use the accumulator data instead of the default data.</param>
        /// <returns>The `Local Data` <see cref="DualChannelAnalysis"/> after the last run.
        /// Will return <see langword="null"/> if there is not a relevant <see cref="DualChannelAnalysis"/> for the specified terminal.</returns>
        public static DualChannelAnalysis GetDualChannelAnalysisAfterRun(
            this Terminal terminal, bool useAccumulatorData)
        {
            if (terminal == null)
            {
                return null;
            }
            FunctionDefinition functionDefinition = terminal.Definition as FunctionDefinition;
            if (functionDefinition == null)
            {
                return null;
            }
            // The key carries the accumulator flag, as in the other terminal lookups.
            TerminalInformation terminalInformation = TerminalInformationHelpers.ConstructTerminalInformation(terminal, useAccumulatorData);
            INumericAnalysis<DualChannelAnalysis> dualChannelAnalysis = functionDefinition.GetDualChannelAnalysisAfterRun();
            // A terminal with no dual-channel result gives null.
            if (dualChannelAnalysis != null && dualChannelAnalysis.Contains(terminalInformation))
            {
                return dualChannelAnalysis.GetFor(terminalInformation);
            }
            return null;
        }

        /// <summary>
        /// Gets the `Local Data` <see cref="DualChannelAnalysis"/> from the last profiling run for the terminal 
        /// composed of the given <see cref="TerminalInformation"/>, generated from the given <see cref="Envoy"/>. 
        /// </summary>
        /// <param name="terminalInformation">The <see cref="TerminalInformation"/> of the terminal to get the 
        /// fixed point analysis for from the accompanying envoy.</param>
        /// <param name="envoy">The Envoy of the floating point VI to get the fixed point analysis for.</param>
        /// <returns>The `Local Data` <see cref="DualChannelAnalysis"/> after the last run for the terminal 
        /// composed of the given <see cref="TerminalInformation"/>. Will return <see langword="null"/> if 
        /// there is not a relevant <see cref="DualChannelAnalysis"/> for the specified inputs.</returns>
        public static DualChannelAnalysis GetDualChannelAnalysisAfterRun(
            TerminalInformation terminalInformation, Envoy envoy)
        {
            // This overload takes a ready-made key and an envoy instead of a terminal, so no
            // function definition is needed.
            INumericAnalysis<DualChannelAnalysis> dualChannelAnalysis = GetDualChannelAnalysisAfterRun(envoy);
            if (dualChannelAnalysis != null && dualChannelAnalysis.Contains(terminalInformation))
            {
                return dualChannelAnalysis.GetFor(terminalInformation);
            }
            return null;
        }

        /// <summary>
        /// Gets the `Local Data` <see cref="OverflowCounts"/> from the last profiling run for the terminal 
        /// composed of the given <see cref="TerminalInformation"/>, generated from the given <see cref="Envoy"/>. 
        /// </summary>
        /// <param name="terminalInformation">The <see cref="TerminalInformation"/> of the terminal to get the 
        /// overflow count analysis for from the accompanying envoy.</param>
        /// <param name="envoy">The Envoy of the floating point VI to get the overflow count analysis for.</param>
        /// <returns>The `Local Data` <see cref="OverflowCounts"/> after the last run for the terminal 
        /// composed of the given <see cref="TerminalInformation"/>. Will return <see langword="null"/> if 
        /// there is not a relevant <see cref="OverflowCounts"/> for the specified inputs.</returns>
        public static OverflowCounts GetOverflowCountsAfterRun(
            TerminalInformation terminalInformation, Envoy envoy)
        {
            // A key the analysis does not hold gives null.
            INumericAnalysis<OverflowCounts> overflowAnalysis = GetOverflowAnalysisAfterRun(envoy);
            if (overflowAnalysis != null && overflowAnalysis.Contains(terminalInformation))
            {
                return overflowAnalysis.GetFor(terminalInformation);
            }
            return null;
        }

        /// <summary>
        /// Gets the `Local Data` <see cref="BitwiseErrors"/> from the last profiling run for the terminal 
        /// composed of the given <see cref="TerminalInformation"/>, generated from the given <see cref="Envoy"/>. 
        /// </summary>
        /// <param name="terminalInformation">The <see cref="TerminalInformation"/> of the terminal to get the 
        /// bitwise error analysis for from the accompanying envoy.</param>
        /// <param name="envoy">The Envoy of the floating point VI to get the bitwise error analysis for.</param>
        /// <returns>The `Local Data` <see cref="BitwiseErrors"/> after the last run for the terminal 
        /// composed of the given <see cref="TerminalInformation"/>. Will return <see langword="null"/> if 
        /// there is not a relevant <see cref="BitwiseErrors"/> for the specified inputs.</returns>
        public static BitwiseErrors GetBitwiseErrorsAfterRun(
            TerminalInformation terminalInformation, Envoy envoy)
        {
            // A key the analysis does not hold gives null.
            INumericAnalysis<BitwiseErrors> analysis = GetErrorAnalysisAfterRun(envoy);
            if (analysis != null && analysis.Contains(terminalInformation))
            {
                return analysis.GetFor(terminalInformation);
            }
            return null;
        }

        /// <summary>
        /// Gets the `Local Data` <see cref="INumericAnalysis{BitwiseErrors}"/> containing the analysis of bitwise errors from the last profiling run.
        /// </summary>
        /// <param name="envoy">The Envoy of the VI to get the analysis for.
        /// Must be the source code VI (floating point VI)</param>
        /// <returns>The <see cref="INumericAnalysis{BitwiseErrors}"/> containing the bitwise error analysis after the specific 
        /// run being compared to. May return empty <see cref="INumericAnalysis{BitwiseErrors}"/> if the given envoy passed in is
        /// not the floating point VI.</returns>
        public static INumericAnalysis<BitwiseErrors> GetErrorAnalysisAfterRun(
            Envoy envoy)
        {
            // This overload is not an extension method, so it is called with the envoy as a plain
            // argument. A null or ownerless envoy gives the empty analysis.
            INumericAnalysis<BitwiseErrors> errorAnalysis
                = new SummaryAnalysis<BitwiseErrors>(NumericProfileDataStore.EmptyDataSet);
            INumericProfilingService service = envoy.GetNumericProfilingService();
            if (service != null)
            {
                errorAnalysis = service.ErrorAnalysisAfterRun;
            }
            return errorAnalysis;
        }

        /// <summary>
        /// Gets the `Local Data` <see cref="INumericAnalysis{OverflowCounts}"/> containing the analysis of overflow and saturation counts
        /// from the last profiling run.
        /// </summary>
        /// <param name="envoy">The Envoy of the VI to get the analysis for.
        /// Must be the source code VI (floating point VI)</param>
        /// <returns>The <see cref="INumericAnalysis{OverflowCounts}"/> containing the overflow and saturation count
        /// analysis after the specific run being compared to. May return empty <see cref="INumericAnalysis{OverflowCounts}"/>
        /// if the given envoy passed in is not the floating point VI.</returns>
        public static INumericAnalysis<OverflowCounts> GetOverflowAnalysisAfterRun(
            Envoy envoy)
        {
            // A null or ownerless envoy gives the empty overflow analysis.
            INumericAnalysis<OverflowCounts> overflowAnalysis
                = new SummaryAnalysis<OverflowCounts>(NumericProfileDataStore.EmptyDataSet);
            INumericProfilingService service = envoy.GetNumericProfilingService();
            if (service != null)
            {
                overflowAnalysis = service.OverflowAnalysisAfterRun;
            }
            return overflowAnalysis;
        }

        /// <summary>
        /// Gets the `Local Data` <see cref="INumericAnalysis{DualChannelAnalysis}"/> described the analysis for the given VI's
        /// fixed point conversion, including overflow and error analysis, excess bit analysis.
        /// </summary>
        /// <param name="envoy">The Envoy of the VI to get the analysis for.
        /// Must be the source code VI (floating point VI)</param>
        /// <returns><see cref="INumericAnalysis{DualChannelAnalysis}"/> containing the fixed point analysis 
        /// after the last run being compared to. May return empty <see cref="INumericAnalysis{DualChannelAnalysis}"/>
        /// if the given envoy passed in is not the floating point VI.</returns>
        public static INumericAnalysis<DualChannelAnalysis> GetDualChannelAnalysisAfterRun(
            Envoy envoy)
        {
            // A null or ownerless envoy gives a dual-channel analysis over two empty data sets.
            INumericAnalysis<DualChannelAnalysis> dualChannelAnalysis
                = new DualChannelSummaryAnalysis<DualChannelAnalysis>(
                    NumericProfileDataStore.EmptyDataSet,
                    NumericProfileDataStore.EmptyDataSet);
            INumericProfilingService service = envoy.GetNumericProfilingService();
            if (service != null)
            {
                dualChannelAnalysis = service.DualChannelAnalysisAfterRun;
            }
            return dualChannelAnalysis;
        }
        #endregion

        /// <summary>
        /// Creates the numeric profiling data folder under the project root if it doesn't exist.
        /// </summary>
        /// <param name="project">The project that will own the folder.</param>
        /// <returns>The name of the folder. May be empty if creating the folder failed.</returns>
        public static string CreateProfileFolder(this Project project)
        {
            // An unsaved project has no storage path, so its folder goes under a new random
            // subfolder of the temp directory. Each call then gives a different path, such as
            // <temp>\<random>\NumericProfileData, and data for an unsaved project is not found
            // again by a later call. A saved project always uses <project
            // root>\NumericProfileData.
            string folderName = LongPath.Combine(project.StoragePath.IsEmpty()
                                                     ? LongPath.Combine(LongPath.GetTempPath(), LongPath.GetRandomFileName())
                                                     : project.RootDirectoryPath, NumericProfilingFolderName);

            // An existing folder is returned as it is, so repeated saves reuse it and keep any
            // files already in it.
            if (LongPathDirectory.Exists(folderName))
            {
                return folderName;
            }

            // Only I/O and access failures are turned into an empty string. Any other exception,
            // such as one for a malformed path, still reaches the caller.
            try
            {
                LongPathDirectory.CreateDirectory(folderName);
            }
            catch (System.IO.IOException)
            {
                return string.Empty;
            }
            catch (System.UnauthorizedAccessException)
            {
                return string.Empty;
            }

            return folderName;
        }

        /// <summary>
        /// Builds &lt;profile folder&gt;\&lt;VI name with dots as underscores&gt;[_&lt;manager
        /// update time&gt;], or returns empty when the folder could not be made.
        /// </summary>
        private static string CreateFileName(Project project, string viName)
        {
            string folderName = CreateProfileFolder(project);
            // An empty folder name means creation failed. Going on would combine the VI name into
            // a relative path in the current directory.
            if (string.IsNullOrWhiteSpace(folderName))
            {
                return string.Empty;
            }
            // Dots are replaced so the VI name cannot add an extension-like part. For example
            // "Filter.vi" becomes "Filter_vi".
            string fileName = LongPath.Combine(folderName, viName.Replace('.', '_'));
            // Without a float-to-fixed manager the file name gets no time suffix. Repeated calls
            // then give the same name and overwrite the same file.
            FloatToFixedManager manager = FloatToFixedManager.GetFloatToFixedManager(project);
            if (manager != null)
            {
                // The manager time is refreshed before it is read, so the suffix reflects this
                // call. For example "Filter_vi" becomes "Filter_vi_" followed by the new
                // UpdateTime.
                manager.UpdateManagerTime();
                fileName = fileName + "_" + manager.UpdateTime;
            }

            return fileName;
        }

        /// <summary>
        /// Creates a file name for the given VI's numeric profiling data file. 
        /// </summary>
        /// <param name="envoy">The envoy representing the VI you would like to create a numeric profiling data file for.</param>
        /// <returns>The file name of where the Numeric Profiling data should be generated too. May be empty if creating the profile folder failed.</returns>
        public static string CreateNumericProfilingFileName(this Envoy envoy)
        {
            // Only the first part of the envoy's name is used as the VI name for the file.
            return CreateFileName(envoy.Project, envoy.Name.First);
        }
    
        /// <summary>
        /// Report the given message to the front panel, block diagram, or other location of the VI.
        /// </summary>
        /// <param name="severity">The severity of the message to report.</param>
        /// <param name="functionDefinition">The functionDefinition representing the VI to report the message for.</param>
        /// <param name="message">The message to report.</param>
        public static void ReportMessage(MessageSeverity severity, FunctionDefinition functionDefinition,
            string message)
        {
            // Prepend VI name to the message so that user can voew the errors according to VIs that
            // generate them in error list window
            string vi = string.Format(CultureInfo.CurrentCulture,
                "{0}: {1}", functionDefinition.Name, message);
            // Every message is filed under the "Numeric Profiling" category with an empty
            // descriptor. The text already carries the VI name, as in "<VI name>: <message>".
            functionDefinition.ReportMessage(severity, "Numeric Profiling", functionDefinition, MessageDescriptor.Empty, vi);
        }
    }
}
