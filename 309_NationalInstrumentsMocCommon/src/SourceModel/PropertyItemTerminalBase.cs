using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// A base class for PropertyItemTerminals.
    /// </summary>
    public abstract class PropertyItemTerminalBase : NodeTerminal, ICreateControls, ICreateLiteral
    {
        #region Constructors

        /// <summary>
        /// Parameterless constructor for property terminals.
        /// </summary>
        protected PropertyItemTerminalBase()
        {
        }

        /// <summary>
        /// Constructor for property terminals.
        /// </summary>
        /// <param name="direction">Terminal direction.</param>
        /// <param name="dataType">Terminal datatype.</param>
        /// <param name="identifier">Stable identifier of the terminal that uniquely
        /// identifies it within the parent node.</param>
        protected PropertyItemTerminalBase(Direction direction, ValriTor dataType, string identifier)
            : base(direction, dataType, identifier)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="PropertyItemTerminalBase"/> class.
        /// </summary>
        /// <param name="identifier">The identifier of the terminal that uniquely
        /// identifies it within the parent node.</param>
        /// <param name="hotspot">The hotspot of the terminal.</param>
        protected PropertyItemTerminalBase(string identifier, NationalInstruments.Core.SMPoint hotspot)
            : base(Direction.Unknown, SolvaNia.Void, identifier, hotspot)
        {
        }
        #endregion

        /// <inheritdoc />
        public virtual Task<IEnumerable<MergeScriptBuildResult>> CreateControlAsync(ICreateControlContext context)
        {
            // Only a null script counts as absent; an empty string from the subclass is still
            // wrapped and returned as a result.
            string panelScript = GetMergeScript("Panel");
            if (panelScript != null)
            {
                // The panel request always produces at most one build result, wrapping the single
                // script with no parse tables.
                return Task.FromResult(Enumerable.Repeat(new MergeScriptBuildResult(panelScript, Enumerable.Empty<IParseTable>()), 1));
            }

            // A missing panel script yields an empty sequence, never null, so callers can
            // enumerate the result without a null check.
            return Task.FromResult(Enumerable.Empty<MergeScriptBuildResult>());
        }

        /// <inheritdoc />
        public bool UseValuesFromUIModel => true;

        /// <inheritdoc />
        public virtual Task<MergeScriptBuildResult> CreateLiteralAsync(ICreateLiteralContext context)
        {
            // The "Diagram" identifier requests the constant's script, while control creation
            // passes "Panel"; subclasses must recognize both.
            string script = GetMergeScript("Diagram");
            if (script != null)
            {
                return Task.FromResult(new MergeScriptBuildResult(script, Enumerable.Empty<IParseTable>()));
            }

            // A missing diagram script yields a completed task holding null rather than a faulted
            // task, so callers must check the result for null.
            return Task.FromResult<MergeScriptBuildResult>(null);
        }

        /// <summary>
        /// Method to get merge script used to create the property item.
        /// </summary>
        /// <param name="paletteIdentifier">The palette that is context is requesting the script for.</param>
        /// <returns>Merge script.</returns>
        protected abstract string GetMergeScript(string paletteIdentifier);
    }
}
