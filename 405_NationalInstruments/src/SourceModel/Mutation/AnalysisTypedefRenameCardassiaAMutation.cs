/*
 * Rewrites references to renamed Analysis typedef files inside a persisted document's XML, as a
 * forward-only platform framework mutation. AnalysisTypedefRenameCardassiaAMutation supplies the
 * Version and DateAdded that identify it and hands the actual rewrite to one shared
 * TypedefInComponentRenameMutation. That helper is built once, when the class is first
 * initialized, from the old-to-new name table that AnalysisTypedefMutationListCardassia produces.
 * Each later MutateForward call passes the root element by reference straight through that helper
 * and returns what the helper reports, without doing any XML work of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Mutation of .gtypes in controls to reflect new, more user-friendly paths and extensions for Analysis Typedefs in 4.8
    /// </summary>
    internal class AnalysisTypedefRenameCardassiaAMutation : PlatformFrameworkMutation
    {
        /// <summary>
        /// Parsed once, during type initialization, with VersionExtensions.Parse.
        /// System.Version.Parse would throw on the letter inside the third component, and a throw
        /// here would make the whole type unusable. Every read of Version returns this same
        /// instance.
        /// </summary>
        private static readonly Version _version = VersionExtensions.Parse("4.8.0d1");
        /// <summary>
        /// Fixed value built once and returned unchanged by every read of DateAdded.
        /// </summary>
        private static readonly DateTime _date = new DateTime(2016, 08, 19);

        /// <inheritdoc/>
        public override Version Version => _version;

        /// <inheritdoc/>
        public override DateTime DateAdded => _date;

        /// <summary>
        /// Built by a static field initializer, so the TypedefRenameInfo getter runs once for this
        /// field no matter how many times MutateForward is called. An exception raised while
        /// building the table surfaces as a TypeInitializationException on first use of the
        /// mutation class, and the type stays unusable afterward. One example is a key that
        /// compares equal to an earlier key. Every call to MutateForward, on any thread and for any
        /// document, goes through this one helper instance.
        /// </summary>
        private static readonly TypedefInComponentRenameMutation _typedefInComponentRenameMutation =
            new TypedefInComponentRenameMutation(AnalysisTypedefMutationListCardassia.TypedefRenameInfo);

        /// <inheritdoc/>
        public override bool MutateForward(ref XElement rootElement, string fileExtension, out IDictionary<string, Version> addedNamespaces)
        {
            // This mutation never reports namespaces of its own, so the out parameter is set to
            // null rather than to an empty dictionary. A caller that reads it must treat null as
            // meaning nothing was added.
            addedNamespaces = null;
            // The helper's result is returned unchanged, so whatever it reports as a change is
            // what this mutation reports. Because rootElement is passed by ref, a root element
            // replaced by the helper reaches the caller through its own ref argument. The
            // fileExtension argument is not passed on, so the same renames apply whatever kind of
            // file is being loaded.
            return _typedefInComponentRenameMutation.Mutate(ref rootElement);
        }
    }

    /// <summary>
    /// Definition of typedef rename for Analysis Typedefs based on info compiled from release notes
    /// </summary>
    internal static class AnalysisTypedefMutationListCardassia
    {
        /// <summary>
        /// Mapping of absolute paths of legacy Analysis Typedefs to new paths
        /// </summary>
        public static Dictionary<TargetNameForMutation, TargetNameForMutation> TypedefRenameInfo
        {
            // Builds a fresh dictionary on every read and caches nothing here. A caller that reads
            // the property twice gets two separate instances. Changing one of them changes neither
            // the other nor the instance already handed to the shared helper.
            get
            {
                // Each entry maps a legacy typedef name (the key) to its replacement (the value).
                // Each TargetNameForMutation takes a library name, a file name, and that file name
                // as a regular expression in which each space and dot is preceded by a backslash
                // so they match literally, while underscores stay as they are. For example,
                // "filter structure.gtype" is paired with filter\ structure\.gtype. In every pair
                // shown, the old and new names share a library and only the file name changes,
                // sometimes just in letter case, as with outliers.gtype becoming Outliers.gtype.
                // The collection initializer calls Add for each pair, so a key equal to an earlier
                // one throws ArgumentException.
                var renameInfo = new Dictionary<TargetNameForMutation, TargetNameForMutation>
                {
                    // NI:Analysis:Fitting
                    {
                        new TargetNameForMutation("NI:Analysis:Fitting", "outliers.gtype", @"outliers\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Fitting", "Outliers.gtype", @"Outliers\.gtype")
                    },
                    // NI:Analysis:Filtering
                    {
                        new TargetNameForMutation("NI:Analysis:Filtering", "filter structure.gtype", @"filter\ structure\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Filtering", "Filter Structure.gtype", @"Filter\ Structure\.gtype")
                    },
                    {
                        new TargetNameForMutation("NI:Analysis:Filtering", "filter.gtype", @"filter\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Filtering", "Filter.gtype", @"Filter\.gtype")
                    },
                    // NI:Analysis:Formula
                    {
                        new TargetNameForMutation("NI:Analysis:Formula", "Parser_Code.gtype", @"Parser_Code\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Formula", "Parser Code.gtype", @"Parser\ Code\.gtype")
                    },
                    {
                        new TargetNameForMutation("NI:Analysis:Formula", "Parser_Constant.gtype", @"Parser_Constant\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Formula", "Parser Constant.gtype", @"Parser\ Constant\.gtype")
                    },
                    {
                        new TargetNameForMutation("NI:Analysis:Formula", "Parser_Equation Graph.gtype", @"Parser_Equation\ Graph\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Formula", "Parser Equation Graph.gtype", @"Parser\ Equation\ Graph\.gtype")
                    },
                    {
                        new TargetNameForMutation("NI:Analysis:Formula", "Parser_Formula Tree.gtype", @"Parser_Formula\ Tree\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Formula", "Parser Formula Tree.gtype", @"Parser\ Formula\ Tree\.gtype")
                    },
                    {
                        new TargetNameForMutation("NI:Analysis:Formula", "Parser_Operator.gtype", @"Parser_Operator\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Formula", "Parser Operator.gtype", @"Parser\ Operator\.gtype")
                    },
                    {
                        new TargetNameForMutation("NI:Analysis:Formula", "Parser_Token Type.gtype", @"Parser_Token\ Type\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Formula", "Parser Token Type.gtype", @"Parser\ Token\ Type\.gtype")
                    },
                    {
                        new TargetNameForMutation("NI:Analysis:Formula", "Parser_Token.gtype", @"Parser_Token\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Formula", "Parser Token.gtype", @"Parser\ Token\.gtype")
                    },
                    {
                        new TargetNameForMutation("NI:Analysis:Formula", @"Zero Finder_Parameters.gtype", @"Zero\ Finder_Parameters\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Formula", @"Zero Finder Parameters.gtype", @"Zero\ Finder\ Parameters\.gtype")
                    },
                    // NI:Analysis:Generation
                    {
                        new TargetNameForMutation("NI:Analysis:Generation", "RNGState.gtype", @"RNGState\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Generation", "Random Generator State.gtype", @"Random\ Generator\ State\.gtype")
                    },
                    // NI:Analysis:Geometry
                    {
                        new TargetNameForMutation("NI:Analysis:Geometry", "DT_Find Next Triangulation_Data.gtype", @"DT_Find\ Next\ Triangulation_Data\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Geometry", "Find Next Triangulation Data.gtype", @"Find\ Next\ Triangulation\ Data\.gtype")
                    },
                    {
                        new TargetNameForMutation("NI:Analysis:Geometry", "DT_Merge_Find Next Triangulation_Data.gtype", @"DT_Merge_Find\ Next\ Triangulation_Data\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Geometry", "Merge Find Next Triangulation Data.gtype", @"Merge\ Find\ Next\ Triangulation\ Data\.gtype")
                    },
                    {
                        new TargetNameForMutation("NI:Analysis:Geometry", "DT_Output Option.gtype", @"DT_Output\ Option\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Geometry", "Output Option.gtype", @"Output\ Option\.gtype")
                    },
                    // NI:Analysis:Interpolation
                    {
                        new TargetNameForMutation("NI:Analysis:Interpolation", "in_piecewise interp poly control.gtype", @"in_piecewise\ interp\ poly\ control\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Interpolation", "Piecewise Interpolation Polynomial Control.gtype", @"Piecewise\ Interpolation\ Polynomial\ Control\.gtype")
                    },
                    // NI:Analysis:Measurement
                    {
                        new TargetNameForMutation("NI:Analysis:Measurement", "AC DC and RMS_Averaging Control.gtype", @"AC\ DC\ and\ RMS_Averaging\ Control\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Measurement", "AC DC and RMS Averaging Control.gtype", @"AC\ DC\ and\ RMS\ Averaging\ Control\.gtype")
                    },
                    {
                        new TargetNameForMutation("NI:Analysis:Measurement", "AC DC and RMS_State Info.gtype", @"AC\ DC\ and\ RMS_State\ Info\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Measurement", "AC DC and RMS State.gtype", @"AC\ DC\ and\ RMS\ State\.gtype")
                    },
                    {
                        new TargetNameForMutation("NI:Analysis:Measurement", "PeakApp.gtype", @"PeakApp\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Measurement", "Peak Detector Settings.gtype", @"Peak\ Detector\ Settings\.gtype")
                    },
                    {
                        new TargetNameForMutation("NI:Analysis:Measurement", "PeakINT.gtype", @"PeakINT\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Measurement", "Peak Detector State.gtype", @"Peak\ Detector\ State\.gtype")
                    },
                    {
                        new TargetNameForMutation("NI:Analysis:Measurement", "Pulse Signal_Reference Levels Settings.gtype", @"Pulse\ Signal_Reference\ Levels\ Settings\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Measurement", "Pulse Signal Reference Levels Settings.gtype", @"Pulse\ Signal\ Reference\ Levels\ Settings\.gtype")
                    },
                    {
                        new TargetNameForMutation("NI:Analysis:Measurement", "Pulse Signal_State Levels Settings.gtype", @"Pulse\ Signal_State\ Levels\ Settings\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Measurement", "Pulse Signal State Levels Settings.gtype", @"Pulse\ Signal\ State\ Levels\ Settings\.gtype")
                    },
                    // NI:Analysis:Operations
                    {
                        new TargetNameForMutation("NI:Analysis:Operations", "AutoCorrelation Matrix Method.gtype", @"AutoCorrelation\ Matrix\ Method\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Operations", "Auto Correlation Matrix Method.gtype", @"Auto\ Correlation\ Matrix\ Method\.gtype")
                    },
                    // NI:Analysis:Probability
                    {
                        new TargetNameForMutation("NI:Analysis:Probability", "st_error_code.gtype", @"st_error_code\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Probability", "Statistics Error Code.gtype", @"Statistics\ Error\ Code\.gtype")
                    },
                    // NI:Analysis:SML
                    {
                        new TargetNameForMutation("NI:Analysis:SML", "ma_sml_Spectral Info.gtype", @"ma_sml_Spectral\ Info\.gtype"),
                        new TargetNameForMutation("NI:Analysis:SML", "SML Spectral Information.gtype", @"SML\ Spectral\ Information\.gtype")
                    },
                    // NI:Analysis:Statistics
                    {
                        new TargetNameForMutation("NI:Analysis:Statistics", "histogram bins.gtype", @"histogram\ bins\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Statistics", "Histogram Bins.gtype", @"Histogram\ Bins\.gtype")
                    },
                    {
                        new TargetNameForMutation("NI:Analysis:Statistics", "histogram count.gtype", @"histogram\ count\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Statistics", "Histogram Count.gtype", @"Histogram\ Count\.gtype")
                    },
                    {
                        new TargetNameForMutation("NI:Analysis:Statistics", "StatisticsType.gtype", @"StatisticsType\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Statistics", "Statistics Type.gtype", @"Statistics\ Type\.gtype")
                    },
                    // NI:Analysis:Windows
                    {
                        new TargetNameForMutation("NI:Analysis:Windows", "winPropTd.gtype", @"winPropTd\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Windows", "Window Properties.gtype", @"Window\ Properties\.gtype")
                    },
                    {
                        new TargetNameForMutation("NI:Analysis:Windows", "windowTd.gtype", @"windowTd\.gtype"),
                        new TargetNameForMutation("NI:Analysis:Windows", "Window Type.gtype", @"Window\ Type\.gtype")
                    },
                };

                // Handed to the caller as is, so the caller may modify it freely; the next read
                // rebuilds the table from the literals above. Adding a rename means adding another
                // key and value pair to the initializer, keeping the regular-expression form in
                // step with the plain file name.
                return renameInfo;
            }
        }
    }
}
