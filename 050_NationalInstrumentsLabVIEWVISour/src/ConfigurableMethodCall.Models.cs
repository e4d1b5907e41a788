using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.ProjectExplorer;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    // This file contains definitions for enums that are supported by InPlaceColumns, or are used to implement
    // the markdown provider necessary for ConfigurableMethodCallTerminalMutationEntry. 

    /// <summary>
    /// Describes the two kinds of configuration state for a configurable Mega Accessor Method Call
    /// </summary>
    public enum ConfigurableMegaAccessorType 
    { 
        /// <summary>
        /// Input [Get Control] case with optional name input and value output
        /// </summary>
        Input,

        /// <summary>
        /// Output [Set Control] case indicating the accessor sets the value of the control, with input name and value
        /// </summary>
        Output 
    }

    /// <summary>
    /// Represents the legal built-in configuration types, (i.e. one source model method that uses multiple runtime methods).
    /// </summary>
    public enum BuiltInConfigurableMethodCallType
    {
        /// <summary>
        /// Describes the loop index
        /// </summary>
        LoopIndex,

        /// <summary>
        /// Describes the stop condition
        /// </summary>
        StopCondition
    }

    /// <summary>
    /// An enum representing named global configuration types
    /// </summary>
    public enum ConfigurableNamedGlobalDatumKind
    {
        /// <summary>
        /// Variable
        /// </summary>
        Variable,

        /// <summary>
        /// Constant
        /// </summary>
        Constant,
    }

    /// <summary>
    /// Marks a configurable method call terminal entry as supporting ComparisonMode. 
    /// </summary>
    public interface IComparisonModeProperty
    {
        /// <summary>
        /// The comparison mode between elements
        /// </summary>
        ComparisonMode ComparisonMode { get; set; }
    }

    /// <summary>
    /// Defines the possible comparison modes between elements.
    /// </summary>
    public enum ComparisonMode
    {
        /// <summary>
        /// Compare sources by primitive element
        /// </summary>
        CompareElements,

        /// <summary>
        /// Compare sources by aggregate
        /// </summary>
        CompareAggregates
    }

    /// <summary>
    /// Represents an entry in the mutation UI of a configurable method call terminal 
    /// </summary>
    public interface IConfigurableMethodCallMutationInfoProvider
    {
        /// <summary>
        /// Gets the configurable method call terminal editor entries that we need
        /// </summary>
        IEnumerable<ConfigurableMethodCallTerminalMutationEntry> TerminalMutationEntries { get; }
    }

    /// <summary>
    /// Interface used by configurable method calls to get the configurable data from themselves for use in generating
    /// diagram frontPanel using the create diagram tooling (CreateNodeUtilities)
    /// </summary>
    public interface IConfigurableNamedGlobalDataProvider
    {
        /// <summary>
        /// Gets the configured or inferred data
        /// </summary>
        IEnumerable<ConfigurableNamedGlobalDatum> Data { get; }
    }
}
