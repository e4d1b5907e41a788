/*
 * Converts classic LabVIEW analysis Express VI instances into calls to NextGen .gvi Express VIs,
 * with one exported transformer per analysis block, plus one XNode-based transformer. The abstract
 * base recognizes an instance VI by its wizard's pseudopath and adds a call to the replacement VI
 * on the diagram. It then maps the old node's terminals to the new ones and rebuilds the user's
 * configuration as constants wired to the new call. Each subclass supplies only four fixed tables:
 * the wizard path to match, the replacement's qualified name, a positional terminal mapper, and a
 * table from wizard control name or constant label to a new terminal identifier.
 */
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Conversion
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Threading.Tasks;
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.Converters;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Conversion.Classic.Heap;
    using NationalInstruments.Conversion.Classic.Reporting;
    using NationalInstruments.Conversion.Classic.Runner;
    using NationalInstruments.Conversion.Classic.Types;
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel;
    
    /// <summary>
    /// Transform Analysis Expresss to NextGen Express VIs
    /// </summary>
    public abstract class AnalysisExpressVITransform : ExpressVITransform
    {
        /// <summary>
        /// Gets the path to the wizard VI in LabVIEW's PseudoPath format
        /// </summary>
        protected abstract string WizardPath { get; }

        /// <summary>
        /// Gets the Qualified Name of the express VI or XNode equivalent
        /// </summary>
        protected abstract QualifiedName NewQualifiedName { get; }

        /// <summary>
        /// Gets an analysis specific terminal mapper
        /// </summary>
        protected abstract PersistedNameTerminalMapper TerminalMapper { get; }

        /// <summary>
        /// Gets a mapper of wizard control name to wizard connector pane terminal
        /// </summary>
        protected abstract Dictionary<string, string> ConfigurationMapper { get; }

        /// <summary>
        /// This method returns dependencies for an VI.
        /// </summary>
        /// <param name="obj">VI</param>
        /// <returns>Sequence of project AppModel objects</returns>
        public override IEnumerable<FileDependency> ObjectDependencies(BasicObject obj)
        {
            // Each analysis transform declares the same three analysis library sources as
            // dependencies, whatever object is passed; obj is not read, and the values are yielded
            // lazily as the caller enumerates.
            yield return new NextGenFileDependency("ref://NI/Analysis/Advanced-src/1.0.0.1", QualifiedName.Empty);
            yield return new NextGenFileDependency("ref://NI/Analysis/Standard-src/1.0.0.1", QualifiedName.Empty);
            yield return new NextGenFileDependency("ref://NI/Analysis/Basic-src/1.0.0.1", QualifiedName.Empty);
        }
        
        /// <summary>
        /// Determines if this instance VI can be converted.
        /// </summary>
        /// <param name="instanceVI">The instance VI.</param>
        /// <returns>
        /// True if the instance VI should be converted, false if
        /// it should not.
        /// </returns>
        protected override bool CanConvertInstanceVI(VirtualInstrumentBase instanceVI)
        {
            // TryGetWizardPath is inherited; a VI for which it fails falls through to the final
            // return false.
            LVPath path;
            if (this.TryGetWizardPath(instanceVI, out path))
            {
                // Both checks must pass: the path must be a pseudopath, rooted symbolically like
                // the <vilib> paths in the subclasses, and its string form must equal WizardPath
                // exactly, since string == in C# is an ordinal, case-sensitive comparison.
                if (LVPathHelper.IsPseudopath(path) && (LVPathHelper.LVPathToString(path) == this.WizardPath))
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Converts the instance with the wizard back to a clean express vi.
        /// </summary>
        /// <param name="instanceVI">The instance VI that has the wizard.</param>
        /// <param name="instanceVICall">The instance VI call on the diagram that has the wizard.</param>
        /// <param name="context">The conversion context.</param>
        /// <returns>A task for asynchronous execution</returns>
        protected override async Task ConvertInstanceVIAsync(VirtualInstrumentBase instanceVI, InstrumentUse instanceVICall, BasicObjectConversionContext context)
        {
            // The call to NewQualifiedName is added using instanceVICall as the reference node; a
            // null result ends the conversion here without loading the instance VI or mapping
            // anything, and nothing is logged at this level.
            var newMethodCall = await ClassicConversionHelpers.AddVIMethodCallToDiagramAsync(context, instanceVICall, this.NewQualifiedName);
            if (newMethodCall != null)
            {
                // Loading must come before mapping, because the mapping step reads the instance
                // VI's front panel, connector pane and block diagram.
                await this.LoadInstanceVIAsync(instanceVI);
                await this.MapTerminalsAndConnectConstantsAsync(newMethodCall, instanceVI, instanceVICall, context);
            }
        }

        /// <summary>
        /// Works in three passes on the same newMethodCall. It registers the node-to-node terminal
        /// mapping, then turns front panel control defaults into constants, then turns labelled
        /// block diagram constants into constants. Every constant goes through
        /// CreateConstantToTerminalAsync, so a failed type conversion or an unknown terminal drops
        /// only that one value while the rest continue.
        /// </summary>
        private async Task MapTerminalsAndConnectConstantsAsync(MethodCall newMethodCall, VirtualInstrumentBase instanceVI, InstrumentUse instanceVICall, BasicObjectConversionContext context)
        {
            // map the terminals
            context.TerminalMapping.CreateTerminalMappingForNode(instanceVICall, newMethodCall, this.TerminalMapper);

            // we want to map the values from the classic wizard to the current diagram terminals
            // so that no wires are dropped and data is preserved.  We are going to process
            // the defaults that are on the wizard's connector pane.  If its name corresponds
            // to the value of the TerminalMapper array, it means its not hooked up, so we do
            // the mapping and create the constant and wire it.  If did not have a connector
            // pane name in the TerminalMapper, we just check for the configuration that the
            // user setup and create the corresponding constant.  The majority of the cases
            // would use the constant to configure, but certain cases just use the default.
            // Then we have the case of we did not make a terminal on connector pane for some
            // values, and in that case we get those the hard way through the classic block
            // diagram constants
            var terminalsNotConnected = instanceVICall.InputTerminals.Where(e => e.TerminalName != null && e.OwnerSignal == null).Select(e => e.TerminalName).ToArray();
            // Only FrontPanelController children of the first Pane inside the first SuperCluster
            // on the front panel are examined; controls placed elsewhere on the panel are not
            // visited by this loop.
            var controllers = instanceVI.FrontPanel.GetChildren().OfType<SuperCluster>().FirstOrDefault().GetChildren().OfType<Pane>().FirstOrDefault().GetChildren().OfType<FrontPanelController>();
            // Connector pane element names, kept in pane order; the index of a name here is the
            // position later used to pick the target pair from TerminalMapper.
            var terminals = instanceVI.ConnectorPaneType.Elements.Select(e => e.Name).ToArray();
            // For each control, an unwired old input takes precedence over ConfigurationMapper: a
            // control that matches both is handled by the first branch only.
            foreach (var controller in controllers)
            {
                // terminalsNotConnected holds the names of the old node's input terminals that
                // have a name but no wire. Only values the diagram did not supply are recreated
                // here; wired inputs keep their data through the terminal mapping made above.
                if (terminalsNotConnected.Contains(controller.Name))
                {
                    // IndexOf returns the first match, so a duplicated pane name maps by its first
                    // position. A result of -1 means the control is named like an unwired terminal
                    // but has no connector pane element; then nothing is created, not even through
                    // ConfigurationMapper.
                    var terminalIndex = terminals.IndexOf(controller.Name);
                    if (terminalIndex != -1)
                    {
                        // Positions line up: the pair at the same index as the connector pane
                        // element supplies the NextGen terminal identifier. For example, an
                        // unwired control at pane index 3 selects the fourth pair. ElementAt
                        // throws if the mapper yields fewer pairs than that index needs, so each
                        // subclass's array must reach every pane position that can be unwired. The
                        // subclasses build a new mapper on every access of this property.
                        var nextGenTerminalName = this.TerminalMapper.GetTerminalPairs().ElementAt(terminalIndex).Value;
                        // The control's stored default becomes the constant's value, and the
                        // control's classic type is what gets converted into the constant's
                        // NextGen type.
                        await this.CreateConstantToTerminalAsync(newMethodCall, controller.Type, controller.DefaultValue.GetValueOrDefault(), nextGenTerminalName, context);
                    }
                }
                else if (this.ConfigurationMapper.ContainsKey(controller.Name))
                {
                    // Reached when the control is not an unwired input: it is either wired on the
                    // old node or not among its terminals at all. A control listed in
                    // ConfigurationMapper gets its default as a constant on the mapped identifier;
                    // for example, in FilterExpressTransform a control named "Order" goes to "L3".
                    // The getter builds a new dictionary for ContainsKey and again for the
                    // indexer.
                    await this.CreateConstantToTerminalAsync(newMethodCall, controller.Type, controller.DefaultValue.GetValueOrDefault(), this.ConfigurationMapper[controller.Name], context);
                }
            }

            // hard-coded ones are a bit harder, search the block diagram for the label text
            var constants = instanceVI.BlockDiagram.GetChildren().OfType<NationalInstruments.Conversion.Classic.Heap.Diagram>().FirstOrDefault().GetChildren().OfType<BlockDiagramConstant>();
            // Only BlockDiagramConstant children of the first Diagram under the instance VI's
            // block diagram are visited.
            foreach (var constant in constants)
            {
                // The label text is the lookup key, so a constant whose label differs from every
                // key, even by case or spacing, is not carried over.
                var label = constant.DataDisplay.Label.Text.Value;
                if (this.ConfigurationMapper.ContainsKey(label))
                {
                    // Unlike the front panel pass, the constant's own value is used here. This
                    // pass does not skip names already handled above, so a name found both as a
                    // control and as a labelled constant produces a constant from each pass on the
                    // same identifier.
                    await this.CreateConstantToTerminalAsync(newMethodCall, constant.Type, constant.ConstantValue, this.ConfigurationMapper[label], context);
                }
            }
        }

        /// <summary>
        /// Turns one classic type and value into a NextGen constant attached to one terminal of
        /// newMethodCall. It is called by both passes of the mapping method, so its early returns
        /// affect only the single value being processed.
        /// </summary>
        private async Task CreateConstantToTerminalAsync(MethodCall newMethodCall, BaseType type, ClassicValue value, string terminalIdentifier, BasicObjectConversionContext context)
        {
            // create a constant, wire to terminal
            var typeConversionResult = ClassicConversionHelpers.TryConvertType(context, type);
            // An unsupported classic type is written to the conversion error log together with the
            // replacement VI's name, and the value is dropped; the caller continues with the next
            // value.
            if (!typeConversionResult.Success)
            {
                // Only the first conversion error string is reported, paired with the qualified
                // name of the replacement VI.
                context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(typeConversionResult.FirstErrorString, this.NewQualifiedName.ToString()));
                return;
            }

            // terminalIdentifier is a mapper value such as "L3"; if the new call has no terminal
            // by that identifier, no constant is created and nothing is logged.
            var terminal = newMethodCall.GetTerminal(terminalIdentifier);
            if (terminal != null)
            {
                object objectValue;
                // The Boolean result is not checked, so whatever TryGetValue assigns to
                // objectValue is passed on as the constant's value.
                value.TryGetValue(out objectValue);
                // A default, empty Rectangle is passed as the bounds, so the caller chooses no
                // position for the constant, and the converted NextGen type from the check above
                // sets the constant's type.
                await ClassicConversionHelpers.CreateAndWireOrDockConstantToTerminalAsync(context, typeConversionResult.ConvertedType, default(System.Drawing.Rectangle), terminal, true, objectValue);
            }
        }
    }
    
    /// <summary>
    /// MEF exports each concrete transformer under the IBasicObjectConversionTransformer contract,
    /// so imports of that contract discover it; a subclass without this attribute would not be
    /// found that way.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    public class FilterExpressTransform : AnalysisExpressVITransform
    {
        protected override string WizardPath
        {
            get
            {
                // This string is compared exactly against the instance VI's pseudopath in
                // CanConvertInstanceVI, so its case, spaces and backslash separators must match
                // character for character.
                return "<vilib>:\\express\\express analysis\\FilterConfig.llb\\Configure Filter.vi";
            }
        }        
        
        protected override QualifiedName NewQualifiedName
        {
            get
            {
                // Four-part qualified name of the replacement VI, passed to
                // AddVIMethodCallToDiagramAsync and quoted in type conversion error messages.
                return new QualifiedName("NI", "Analysis", "Filtering", "Filter Express.gvi");
            }            
        }

        protected override PersistedNameTerminalMapper TerminalMapper
        {
            get
            {
                // Twelve entries read by connector pane position, so reordering them retargets
                // values to other terminals. A new mapper is created on every access.
                return new PersistedNameTerminalMapper(new[] { "R4", string.Empty, string.Empty, "R0", string.Empty, string.Empty, string.Empty, string.Empty, "L4", "L1", "L2", "L0" });
            }
        }

        protected override Dictionary<string, string> ConfigurationMapper
        {
            get
            {
                // Keys are wizard control names or block diagram constant labels, matched exactly;
                // values are terminal identifiers on the replacement VI. A new dictionary is built
                // on every access.
                return new Dictionary<string, string>
                {
                    { "Filter Type", "T0" },
                    { "IIR/FIR", "T1" },
                    { "Order", "L3" },
                    { "#Taps", "B0" },
                    { "Filter Topology", "B1" },
                    { "output cluster", "B2" }
                };
            }
        }
    }
    
    /// <summary>
    /// Handles the scaling and mapping wizard, which sits under the arith-compare express folder
    /// rather than the analysis one.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    public class ScalingAndMappingExpressTransform : AnalysisExpressVITransform
    {
        protected override string WizardPath
        {
            get
            {
                return "<vilib>:\\express\\express arith-compare\\ScaleandMapConfig.llb\\Configure Scaling and Mapping.vi";
            }
        }        
        
        protected override QualifiedName NewQualifiedName
        {
            get
            {
                return new QualifiedName("NI", "Analysis", "Conditioning", "Scaling and Mapping Express.gvi");
            }            
        }

        protected override PersistedNameTerminalMapper TerminalMapper
        {
            get
            {
                // Same twelve-position shape as the filter mapper, but with non-empty targets only
                // at positions 0, 3, 8 and 11 (R4, R0, L4, L0).
                return new PersistedNameTerminalMapper(new[] { "R4", string.Empty, string.Empty, "R0", string.Empty, string.Empty, string.Empty, string.Empty, "L4", string.Empty, string.Empty, "L0" });
            }
        }

        protected override Dictionary<string, string> ConfigurationMapper
        {
            get
            {
                // Single-letter keys "b" and "m" must match the control or constant name exactly,
                // case included.
                return new Dictionary<string, string>
                {
                    { "Scaling Type", "L3" },
                    { "b", "L2" },
                    { "m", "L1" },
                    { "dB Reference", "T0" },
                    { "Lowest Peak", "B0" },
                    { "Highest Peak", "B1" },
                    { "Interpolation Points", "T1" }
                };
            }
        }
    }
    
    /// <summary>
    /// Handles the arbitrary signal wizard from the express input folder; its replacement is placed
    /// in the same Generation category as SimulateSignalExpressTransform.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    public class SimulateArbitrarySignalExpressTransform : AnalysisExpressVITransform
    {
        protected override string WizardPath
        {
            get
            {
                return "<vilib>:\\express\\express input\\SimulateArbSignalConfig.llb\\Configure Simulate Arbitrary Signal.vi";
            }
        }        
        
        protected override QualifiedName NewQualifiedName
        {
            get
            {
                return new QualifiedName("NI", "Analysis", "Generation", "Simulate Arbitrary Signal Express.gvi");
            }            
        }

        protected override PersistedNameTerminalMapper TerminalMapper
        {
            get
            {
                // Twelve positions; unlike the filter mapper, positions 2, 9 and 10 carry R1, T0
                // and B2.
                return new PersistedNameTerminalMapper(new[] { "R4", string.Empty, "R1", "R0", string.Empty, string.Empty, string.Empty, string.Empty, "L4", "T0", "B2", string.Empty });
            }
        }

        protected override Dictionary<string, string> ConfigurationMapper
        {
            get
            {
                // Seven entries. A control that is an unwired connector pane input is resolved
                // positionally instead, so its entry here is not used for that instance.
                return new Dictionary<string, string>
                {
                    { "t0", "L0" },
                    { "dt", "L1" },
                    { "Signal Name", "L3" },
                    { "Cycle through Values", "B0" },
                    { "Data", "T1" },
                    { "Mode", "L2" },
                    { "Repeat", "B1" }
                };
            }
        }
    }
    
    /// <summary>
    /// Handles the simulate signal wizard; this class has the only sixteen-position terminal mapper
    /// in the document.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    public class SimulateSignalExpressTransform : AnalysisExpressVITransform
    {
        protected override string WizardPath
        {
            get
            {
                return "<vilib>:\\express\\express input\\SimulateSignalConfig.llb\\Configure Simulate Signal.vi";
            }
        }        
        
        protected override QualifiedName NewQualifiedName
        {
            get
            {
                return new QualifiedName("NI", "Analysis", "Generation", "Simulate Signal Express.gvi");
            }            
        }

        protected override PersistedNameTerminalMapper TerminalMapper
        {
            get
            {
                // Sixteen entries, so this wizard's connector pane is read through positions 0 to
                // 15 in exactly this order.
                return new PersistedNameTerminalMapper(new[] { "T1", "L3", "T0", string.Empty, "R0", "L1", string.Empty, "L0", string.Empty, "L2", string.Empty, "L7", "L5", "L6", "B2", "R7" });
            }
        }

        protected override Dictionary<string, string> ConfigurationMapper
        {
            get
            {
                // Nine entries; keys such as "relative time?" and "# of Samples" include
                // punctuation that must match the wizard's names exactly.
                return new Dictionary<string, string>
                {
                    { "Sampling Rate (Hz)", "B0" },
                    { "relative time?", "B4" },
                    { "Signal Name", "T4" },
                    { "Generate Data in Real Time", "B5" },
                    { "Generate", "T2" },
                    { "# of Samples", "B1" },
                    { "Noise", "L4" },
                    { "Noise Ring", "T3" },
                    { "Integer Number of Cycles", "B3" }
                };
            }
        }
    }
    
    /// <summary>
    /// Unlike the other transforms, this one derives from XNodeOutlineDiagramTransformer and names
    /// its source by an XNode rather than a wizard path, so it has no terminal or configuration
    /// tables.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    public class SpectralMeasurementsXNodeTransform : XNodeOutlineDiagramTransformer
    {
        protected override string XNodeName
        { 
            // Library-qualified XNode name, written in lvlib:item form.
            get { return "NI_ExpressFull.lvlib:ExpressSpectralMeasurementsBlockNode.xnode"; }
        }

        /// <summary>
        /// Yields the base transformer's dependencies first, then the same three analysis library
        /// dependencies declared by AnalysisExpressVITransform; a dependency present in both is
        /// yielded twice.
        /// </summary>
        public override IEnumerable<FileDependency> ObjectDependencies(BasicObject obj)
        {
            foreach (var dependency in base.ObjectDependencies(obj))
            {
                yield return dependency;
            }

            yield return new NextGenFileDependency("ref://NI/Analysis/Advanced-src/1.0.0.1", QualifiedName.Empty);
            yield return new NextGenFileDependency("ref://NI/Analysis/Standard-src/1.0.0.1", QualifiedName.Empty);
            yield return new NextGenFileDependency("ref://NI/Analysis/Basic-src/1.0.0.1", QualifiedName.Empty);
        }
    }
    
    /// <summary>
    /// Handles the statistics wizard, which has the longest positional mapper in the document.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    public class StatisticsExpressTransform : AnalysisExpressVITransform
    {
        protected override string WizardPath
        {
            get
            {
                return "<vilib>:\\express\\express analysis\\StatisticsConfig.llb\\Configure Statistics.vi";
            }
        }        
        
        protected override QualifiedName NewQualifiedName
        {
            get
            {
                return new QualifiedName("NI", "Analysis", "Statistics", "Statistics Express.gvi");
            }            
        }

        protected override PersistedNameTerminalMapper TerminalMapper
        {
            get
            {
                // Twenty-eight entries; positions 18 to 26 run R8 down to R0 and position 27 is
                // R9, so the list must follow the wizard's connector pane order exactly.
                return new PersistedNameTerminalMapper(new[]
                {
                    "L0",
                    string.Empty,
                    string.Empty,
                    "T1",
                    "B1",
                    "T0",
                    "B2",
                    "L9",
                    "T2",
                    "B3",
                    "B4",
                    "T3",
                    "B5",
                    "T4",
                    "B6",
                    "T5",
                    "T6",
                    string.Empty,
                    "R8",
                    "R7",
                    "R6",
                    "R5",
                    "R4",
                    "R3",
                    "R2",
                    "R1",
                    "R0",
                    "R9"
                });
            }
        }

        protected override Dictionary<string, string> ConfigurationMapper
        {
            get
            {
                // Only "Parameters" is configured by name; every other value of this node goes
                // through the positional mapper.
                return new Dictionary<string, string>
                {
                    { "Parameters", "L1" }
                };
            }
        }
    }
    
    /// <summary>
    /// Handles the time domain math wizard from the arith-compare express folder.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    public class TimeDomainMathExpressTransform : AnalysisExpressVITransform
    {
        protected override string WizardPath
        {
            get
            {
                return "<vilib>:\\express\\express arith-compare\\TimeDomainMathConfig.llb\\Configure Time Domain Math.vi";
            }
        }        
        
        protected override QualifiedName NewQualifiedName
        {
            get
            {
                // The file name lacks the "Express" suffix used by most other replacements and is
                // used exactly as written.
                return new QualifiedName("NI", "Analysis", "IntegralDifferentiation", "Time Domain Math.gvi");
            }            
        }

        protected override PersistedNameTerminalMapper TerminalMapper
        {
            get
            {
                // Only eight entries, so ElementAt can resolve pane positions 0 to 7 for this
                // wizard.
                return new PersistedNameTerminalMapper(new[] { "R4", string.Empty, string.Empty, "R0", "L4", string.Empty, string.Empty, "L0" });
            }
        }

        protected override Dictionary<string, string> ConfigurationMapper
        {
            get
            {
                // Three entries; a control or labelled constant named otherwise is not carried
                // over.
                return new Dictionary<string, string>
                {
                    { "Operation", "L1" },
                    { "Reset", "T0" },
                    { "Per Block", "T1" }
                };
            }
        }
    }
    
    /// <summary>
    /// Handles the timing and transition measurements wizard.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    public class TimingAndTransitionMeasurementsExpressTransform : AnalysisExpressVITransform
    {
        protected override string WizardPath
        {
            get
            {
                return "<vilib>:\\express\\express analysis\\Timing-TransConfig.llb\\Configure Timing and Transition Measurements.vi";
            }
        }        
        
        protected override QualifiedName NewQualifiedName
        {
            get
            {
                return new QualifiedName("NI", "Analysis", "Measurement", "Timing and Transition Measurements Express.gvi");
            }            
        }

        protected override PersistedNameTerminalMapper TerminalMapper
        {
            get
            {
                // The first nine positions all have targets (R4, R3, R0, R1, R2, T2, B2, T1, L4),
                // then positions 9 and 10 are empty and 11 is L0.
                return new PersistedNameTerminalMapper(new[] { "R4", "R3", "R0", "R1", "R2", "T2", "B2", "T1", "L4", string.Empty, string.Empty, "L0" });
            }
        }

        protected override Dictionary<string, string> ConfigurationMapper
        {
            get
            {
                // "Selected Measurements" also appears in the distortion table but maps to "L1"
                // here; each table is read only by its own transformer.
                return new Dictionary<string, string>
                {
                    { "Selected Measurements", "L1" }
                };
            }
        }
    }
    
    /// <summary>
    /// Handles the tone measurements wizard.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    public class ToneMeasurementsExpressTransform : AnalysisExpressVITransform
    {
        protected override string WizardPath
        {
            get
            {
                return "<vilib>:\\express\\express analysis\\ToneConfig.llb\\Configure Tone Measurements.vi";
            }
        }        
        
        protected override QualifiedName NewQualifiedName
        {
            get
            {
                return new QualifiedName("NI", "Analysis", "Measurement", "Tone Measurements Express.gvi");
            }            
        }

        protected override PersistedNameTerminalMapper TerminalMapper
        {
            get
            {
                // Positions 0 to 3 map to R4, R2, R1 and R0; 8 and 11 map to L4 and L0.
                return new PersistedNameTerminalMapper(new[] { "R4", "R2", "R1", "R0", string.Empty, string.Empty, string.Empty, string.Empty, "L4", string.Empty, string.Empty, "L0" });
            }
        }

        protected override Dictionary<string, string> ConfigurationMapper
        {
            get
            {
                // The percent-search key contains spaces, slashes and periods that must match the
                // wizard name exactly.
                return new Dictionary<string, string>
                {
                    { "Search Freq", "L1" },
                    { "Search (+/- % of Approx.Freq.)", "L2" }
                };
            }
        }
    }
    
    /// <summary>
    /// Handles the dual channel spectral wizard.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    public class DualChannelSpectralMeasurementExpressTransform : AnalysisExpressVITransform
    {
        protected override string WizardPath
        {
            get
            {
                return "<vilib>:\\express\\express analysis\\DualChannelSpectralConfig.llb\\Configure Dual Channel Spectral Measurements.vi";
            }
        }        
        
        protected override QualifiedName NewQualifiedName
        {
            get
            {
                return new QualifiedName("NI", "Analysis", "Measurement", "Dual Channel Spectral Measurement Express.gvi");
            }            
        }

        protected override PersistedNameTerminalMapper TerminalMapper
        {
            get
            {
                // Twelve positions; only position 7 is empty, and position 1 targets a B terminal
                // (B3).
                return new PersistedNameTerminalMapper(new[]
                {
                    "R5",
                    "B3",
                    "R1",
                    "R0",
                    "R4",
                    "R3",
                    "R2",
                    string.Empty,
                    "L5",
                    "T0",
                    "L1",
                    "L0"
                });
            }
        }

        protected override Dictionary<string, string> ConfigurationMapper
        {
            get
            {
                // Keys mix case ("view", "Window", "FRF Mode"), and lookups are case sensitive.
                return new Dictionary<string, string>
                {
                    { "view", "L2" },
                    { "averaging parameters", "L3" },
                    { "Window", "T1" },
                    { "Every iteration", "T2" },
                    { "X-Y pairing", "B0" },
                    { "FRF Mode", "B1" }
                };
            }
        }
    }
    
    /// <summary>
    /// Handles the convolution and correlation wizard.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    public class ConvolutionAndCorrelationExpressTransform : AnalysisExpressVITransform
    {
        protected override string WizardPath
        {
            get
            {
                return "<vilib>:\\express\\express analysis\\Convolution-CorrConfig.llb\\Configure Convolution and Correlation.vi";
            }
        }        
        
        protected override QualifiedName NewQualifiedName
        {
            get
            {
                return new QualifiedName("NI", "Analysis", "Operations", "Convolution and Correlation Express.gvi");
            }            
        }

        protected override PersistedNameTerminalMapper TerminalMapper
        {
            get
            {
                // Targets appear only at positions 0, 3, 8, 10 and 11.
                return new PersistedNameTerminalMapper(new[] { "R4", string.Empty, string.Empty, "R0", string.Empty, string.Empty, string.Empty, string.Empty, "L4", string.Empty, "L1", "L0" });
            }
        }

        protected override Dictionary<string, string> ConfigurationMapper
        {
            get
            {
                // The "ignore timestamp?" key includes its question mark, so the control or label
                // must carry it too.
                return new Dictionary<string, string>
                {
                    { "function", "L2" },
                    { "ignore timestamp?", "L3" }
                };
            }
        }
    }
    
    /// <summary>
    /// Handles the curve fitting wizard.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    public class CurveFittingExpressTransform : AnalysisExpressVITransform
    {
        protected override string WizardPath
        {
            get
            {
                return "<vilib>:\\express\\express analysis\\CurveFittingConfig.llb\\Configure Curve Fitting.vi";
            }
        }        
        
        protected override QualifiedName NewQualifiedName
        {
            get
            {
                return new QualifiedName("NI", "Analysis", "Fitting", "Curve Fitting Express.gvi");
            }            
        }

        protected override PersistedNameTerminalMapper TerminalMapper
        {
            get
            {
                // Positions 1 and 2 map to B2 and B1, in that order, and 4 to 6 map to R1, R2 and
                // R3.
                return new PersistedNameTerminalMapper(new[] { "R4", "B2", "B1", "R0", "R1", "R2", "R3", string.Empty, "L4", string.Empty, "L1", "L0" });
            }
        }

        protected override Dictionary<string, string> ConfigurationMapper
        {
            get
            {
                // "model" and "model description" are separate keys; matching is exact, so one
                // never selects the other.
                return new Dictionary<string, string>
                {
                    { "polynomial order", "T1" },
                    { "maximum iterations", "T2" },
                    { "initial guess coefficients", "L3" },
                    { "linear models", "B0" },
                    { "model description", "T0" },
                    { "model", "L2" }
                };
            }
        }
    }

    /// <summary>
    /// Handles the distortion measurements wizard.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    public class DistortionMeasurementsExpressTransform : AnalysisExpressVITransform
    {
        protected override string WizardPath
        {
            get
            {
                return "<vilib>:\\express\\express analysis\\DistortionConfig.llb\\Configure Distortion Measurements.vi";
            }
        }        
        
        protected override QualifiedName NewQualifiedName
        {
            get
            {
                return new QualifiedName("NI", "Analysis", "Measurement", "Distortion Measurements Express.gvi");
            }            
        }

        protected override PersistedNameTerminalMapper TerminalMapper
        {
            get
            {
                // Same target positions as the tone measurements mapper: 0 to 3, 8 and 11.
                return new PersistedNameTerminalMapper(new[] { "R4", "R2", "R1", "R0", string.Empty, string.Empty, string.Empty, string.Empty, "L4", string.Empty, string.Empty, "L0" });
            }
        }

        protected override Dictionary<string, string> ConfigurationMapper
        {
            get
            {
                // The last key contains a newline, so it matches only a name with the line break
                // in the same place.
                return new Dictionary<string, string>
                {
                    { "Highest Harmonic", "L3" },
                    { "Approximate Frequency (Optional)", "L1" },
                    { "Search (+/- % of Approx.Freq.)", "L2" },
                    { "Selected Measurements", "B1" },
                    { "Stop Search at Nyquist", "B0" },
                    { "Specific Harmonic Number \n(Fundamental = 1)", "T0" }
                };
            }
        }
    }
    
    /// <summary>
    /// Handles the mask and limit testing wizard.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    public class MaskAndLimitTestingExpressTransform : AnalysisExpressVITransform
    {
        protected override string WizardPath
        {
            get
            {
                return "<vilib>:\\express\\express analysis\\MaskLimitConfig.llb\\Configure Mask and Limit Testing.vi";
            }
        }        
        
        protected override QualifiedName NewQualifiedName
        {
            get
            {
                return new QualifiedName("NI", "Analysis", "Measurement", "Mask and Limit Testing Express.gvi");
            }            
        }

        protected override PersistedNameTerminalMapper TerminalMapper
        {
            get
            {
                // Twelve positions; positions 6 and 7 map to T1 and T0, and 9 to 11 map to L2, L1
                // and L0.
                return new PersistedNameTerminalMapper(new[] { "R4", "R2", "R0", "R1", string.Empty, string.Empty, "T1", "T0", "L4", "L2", "L1", "L0" });
            }
        }

        protected override Dictionary<string, string> ConfigurationMapper
        {
            get
            {
                // Keys carry "UL:" or "LL:" prefixes that are part of the exact name being
                // matched.
                return new Dictionary<string, string>
                {
                    { "UL:Button", "B0" },
                    { "LL:Button", "B1" },
                    { "UL:Inclusive", "T2" },
                    { "LL:Inclusive", "B2" }
                };
            }
        }
    }
    
    /// <summary>
    /// Handles the histogram wizard; its replacement sits in the same Statistics category as
    /// StatisticsExpressTransform.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    public class HistogramExpressTransform : AnalysisExpressVITransform
    {
        protected override string WizardPath
        {
            get
            {
                return "<vilib>:\\express\\express analysis\\HistogramConfig.llb\\Configure Histogram.vi";
            }
        }        
        
        protected override QualifiedName NewQualifiedName
        {
            get
            {
                return new QualifiedName("NI", "Analysis", "Statistics", "Histogram Express.gvi");
            }            
        }

        protected override PersistedNameTerminalMapper TerminalMapper
        {
            get
            {
                // Twelve positions; 9 and 10 map to T0 and B0, and 0, 3, 8 and 11 map to R4, R0,
                // L4 and L0.
                return new PersistedNameTerminalMapper(new[] { "R4", string.Empty, string.Empty, "R0", string.Empty, string.Empty, string.Empty, string.Empty, "L4", "T0", "B0", "L0" });
            }
        }

        protected override Dictionary<string, string> ConfigurationMapper
        {
            get
            {
                // Four entries; the bin count and the value range each come from their own control
                // or labelled constant.
                return new Dictionary<string, string>
                {
                    { "Number of Bins", "L1" },
                    { "Maximum Value", "L2" },
                    { "Minimum Value", "L3" },
                    { "Percent of Total", "T1" }
                };
            }
        }
    }
}
