using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Antlr.Runtime;

using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.VI;
using NationalInstruments.Dfir;

using DisableStructureDfir = NationalInstruments.Dfir.DisableStructure;
using NationalInstruments.MocCommon.SourceModel;
using System.IO;
using System.Text;
using NationalInstruments.Restricted;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Nested diagram for a DisableStructure
    /// </summary>
    public class DisableDiagram : StackedStructureDiagram, IDisableDiagram
    {
        //This elements name as it appears in the serialized format.
        private const string ElementName = "DisableStructure.DisableDiagram";
        private const string EnabledString = "Enabled";
        private const string DisabledString = "Disabled";

        // True is the name for both real True Constant, and disable diagram value.
        private const string FalseString = "False";
        private const string TrueString = "True";

        /// <summary>
        /// The list holds at most one condition, because AddConditionInternal clears it before
        /// every add.
        /// </summary>
        private readonly List<DisableCondition> _conditions = new List<DisableCondition>(); // single item
        /// <summary>
        /// Any condition text outside these four counts as custom, as ContainCustomCondition shows.
        /// </summary>
        private readonly string[] _basicDisableStructureConditions = new string[] { TrueString, FalseString, EnabledString, DisabledString };
        /// <summary>
        /// The raw pattern may contain double quotes. The Pattern getter strips them, while
        /// PatternWithQuotes returns the text unchanged.
        /// </summary>
        private string _pattern = string.Empty;

        /// <summary>
        /// Determines if this element should appear in the persisted element model.
        /// </summary>
        /// <param name="options">The options being used for the persistance operation.</param>
        /// <returns>True if the element is not to be persisted</returns>
        public override bool DoNotGenerateThisElement(ElementGenerationOptions options)
        {
            return false;
        }

        /// <summary>
        /// Gets the XmlElementName, this typically corresponds to the serialized format.
        /// </summary>
        /// <value>The xml element name.</value>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Creates a new instance of <see cref="DisableDiagram"/> in response to creating this element from
        /// the serialized format.
        /// </summary>
        /// <param name="elementCreateInfo">The create info for this element.</param>
        /// <returns><see cref="DisableDiagram"/></returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static DisableDiagram Create(IElementCreateInfo elementCreateInfo)
        {
            DisableDiagram disableDiagram = new DisableDiagram();
            disableDiagram.Initialize(elementCreateInfo);
            // This runs after Initialize, so every created diagram starts with one condition built
            // from an empty string. Going through the setter enlists the change in the
            // transaction.
            disableDiagram.Conditions = new List<DisableCondition> { new DisableCondition(string.Empty) };
            return disableDiagram;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        protected DisableDiagram()
        {
        }

        /// <summary>
        /// Gets the structure object. This has the same value as the base Structure property but it
        /// is already cast to the correct type.
        /// </summary>
        public DisableStructure Structure
        {
            get
            {
                return base.Structure as DisableStructure;
            }
        }

        /// <summary>
        /// Gets and sets if the diagram has been through PostParseElementFixup()
        /// </summary>
        internal bool InPostParseFixup
        {
            get;
            set;
        }

        /// <summary>
        /// Duplicates a DisableDiagram.
        /// </summary>
        public DisableDiagram DuplicateDisableDiagram()
        {
            DisableDiagram newElm = DisableDiagram.Create(ElementCreateInfo.ForNew);
            // The copy is inserted directly after this diagram within the owning structure.
            var index = this.Structure.NestedDiagrams.IndexOf(this) + 1;
            this.Structure.InsertDisableDiagram(index, newElm, false);

            // Copy our contents into the new diagram using a merge script.
            ElementSelection sel = new ElementSelection();
            // This is needed because the tunnels and the wires to them have no views, and copying
            // uses view bounds.
            sel.ForceViewElementBoundsNonRoot = true; // wires to the tunnels don't have views, and the tunnels themselves don't have views.
            // Border node terminals are left out of the selection. The border nodes are passed to
            // Copy separately as content info instead.
            sel.SelectedElements.AddRange(this.Components.Where((x) => (!(x is BorderNodeTerminal))));
            using (MemoryStream ms = new MemoryStream())
            {
                // The selection is serialized into memory, read back as a UTF-8 merge script, and
                // merged into the new diagram, which also carries over wires through the tunnels.
                sel.Copy(ms, new Dictionary<string, string>(), this.Structure.BorderNodes.Select((x) => new SelectedContentInfo(x, x.Bounds)), this.Host);
                var data = ms.ToArray();
                new MergeScriptResolver(
                    MergeScript.FromString(Encoding.UTF8.GetString(data, 0, data.Length), this.File.Host),
                    this.File.Host).Merge(newElm, new StackedStructureDiagramDuplicationWireDescriptionContent(this, newElm));
            }
            return newElm;
        }

        /// <summary>
        /// Gets and sets the pattern of this diagram. The getter returns the pattern without double quotes.
        /// </summary>
        /// <value>THe pattern as displayed.</value>
        public string Pattern
        {
            get
            {
                // Remove the double quotes
                var pattern = _pattern.Replace("\"", string.Empty);
                return pattern;
            }
            set
            {
                // The comparison uses the quote-stripped text, so a value that differs from the
                // current pattern only in double quotes stores nothing and enlists nothing.
                if (this.Pattern != value)
                {
                    string oldValue = _pattern;
                    _pattern = value;
                    // Undo and redo restore the raw string directly through the lambda, which does
                    // not re-enter this setter.
                    base.TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "Pattern",
                        oldValue,
                        _pattern,
                        (v, r) =>
                        {
                            _pattern = v;
                        },
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Get the patter with quotes. All the getter/setter operations with quotes
        /// are those that do not need to normalize the string, such as DfirBuilder, or
        /// copy/past operations.
        /// </summary>
        public string PatternWithQuotes
        {
            get { return _pattern; }
        }

        /// <summary>
        /// The condition is that the currently active diagram is this one and we are enabled as opposed to contained inside an active disabled diagram
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                // The owner type is checked before the cast. A diagram without a DisableStructure
                // owner is never enabled.
                return this.Owner is DisableStructure && ((DisableStructure)this.Owner).ActiveDiagram == this;
            }
        }

        /// <summary>
        /// Adds a condition to this diagram's condition list, replacing any existing one.
        /// </summary>
        /// <param name="condition"> The new condition. </param>
        /// <returns> Whether the addition suceeded. </returns>
        public bool AddCondition(DisableCondition condition)
        {
            if (AddConditionInternal(condition))
            {
                // The pattern is rebuilt from the condition list only when the list actually
                // changed.
                Pattern = this.NormalizedPatternString();
                return true;
            }
            return false;
        }

        private bool AddConditionInternal(DisableCondition condition)
        {
            // If the condition is already present, this returns false and nothing is enlisted.
            if (!this._conditions.Contains(condition))
            {
                // We are not dealing with a list of conditions.
                // Since we only support one condition at a time, in theory,
                // we should have always zero items in the list.
                this._conditions.Clear();
                this._conditions.Add(condition);
                // Because the list was just cleared, the insert index is always 0.
                base.TransactionRecruiter.EnlistValueListItem(this, "Conditions", o => ((DisableDiagram)o)._conditions, ListChangeType.Insert, null, condition, this._conditions.Count - 1, TransactionHints.Semantic);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets and sets the current conditions for this diagram
        /// </summary>
        /// <value>Each condition is <see cref="DisableCondition"/></value>
        public IEnumerable<DisableCondition> Conditions
        {
            get { return this._conditions; }
            set
            {
                // A snapshot is iterated because items are removed from the live list inside the
                // loop. Each removal is enlisted, together with a Pattern change on the structure.
                foreach (DisableCondition item in _conditions.ToList())
                {
                    _conditions.Remove(item);
                    base.TransactionRecruiter.EnlistValueListItem(this, "Conditions", o => ((DisableDiagram)o)._conditions, ListChangeType.Remove, item, null, 0, TransactionHints.Semantic);
                    base.TransactionRecruiter.EnlistPropertyChanged(this.Structure, "Pattern");
                }

                foreach (DisableCondition item in value)
                {
                    this.AddConditionInternal(item);
                }
                // Pattern is recomputed once after all adds, and is empty if value is empty or
                // there is no structure.
                this.Pattern = this.NormalizedPatternString();
            }
        }

        /// <summary>
        /// True if any current condition differs from the given condition.
        /// </summary>
        /// <param name="condition">Condition to be checked.</param>
        /// <returns>True if the computed conditions changed.</returns>
        public bool HasConditionsChanged(DisableCondition condition)
        {
            bool conditionsChanged = true;

            foreach (DisableCondition currentCondition in Conditions)
            {
                if (!currentCondition.Equals(condition))
                {
                    conditionsChanged = false;
                }
            }

            return !conditionsChanged;
        }

        /// <summary>
        /// True if this is the default diagram.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                return this.Structure.DefaultDiagram == this;
            }
        }

        /// <summary>
        /// True if the diagram is Active.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return this.Structure.ActiveDiagram == this;
            }
        }

        /// <summary>
        /// Property changes are enlisted
        /// </summary>
        public void IsDefaultChanged()
        {
            TransactionRecruiter.EnlistPropertyChanged(this, "IsDefault");
            TransactionRecruiter.EnlistPropertyChanged(this, "Pattern");
        }

        /// <summary>
        /// Property changes are enlisted
        /// </summary>
        public void IsActiveChanged()
        {
            TransactionRecruiter.EnlistPropertyChanged(this, "IsActive");
            TransactionRecruiter.EnlistPropertyChanged(this, "IsEnabled");
            this.Pattern = this.NormalizedPatternString();
        }

        /// <summary>
        /// A public static readonly PropertySymbol called PatternPropertySymbol for this element type.
        /// </summary>
        /// <value>PatternPropertySymbol, which is a PropertySymbol.</value>
        public static readonly PropertySymbol PatternPropertySymbol = ExposeStaticProperty<DisableDiagram>(
            "Pattern",
            obj => obj.PatternWithQuotes,
            (obj, value) => obj.Pattern = (string)value,
            VIPropertySerializers.DisableDiagramPatternSerializer,
            string.Empty);

        /// <summary>
        /// Accepts the visitor that visits the disable diagram
        /// </summary>
        /// <param name="visitor">Visitor being accepted</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor vivisitor = visitor as IVirtualInstrumentVisitor;
            if (vivisitor != null)
            {
                vivisitor.VisitDisableDiagram(this);
                return;
            }
            base.AcceptVisitor(visitor);
        }

        #region Advanced Mode code

        /// <summary>
        /// True if any current condition is not one of the basic conditions.
        /// </summary>
        public bool ContainCustomCondition
        {
            get
            {
                return Conditions.Any((x) => !_basicDisableStructureConditions.Contains(x.Condition));
            }
        }

        /// <summary>
        /// Updates the model with a new edited pattern/expression.
        /// </summary>
        /// <param name="newPattern">Expression.</param>
        /// <returns> If parsing to the new pattern was successful.</returns>
        internal bool SetAndNormalizePattern(string newPattern)
        {
            // Without an owning structure, nothing is parsed and the method reports no change.
            if (Structure == null)
            {
                return false;
            }

            newPattern = newPattern.Trim();

            bool changed = false;

            // Clean up mixed space and white spaces. We also convert them into just one single space between tokens (ignoring variables).
            try
            {
                // Tokens are re-joined with each run of whitespace collapsed to a single space.
                // For example, "A   ||  B" becomes "A || B". The whole expression is still lexed
                // this way, including variables.
                // The served ANTLR 3.5 runtime's stream reads the lexer on demand and keeps the end-of-file token.
                var tokenStream = new CommonTokenStream(new ConditionalExpressionLexer(new ANTLRStringStream(newPattern)));
                tokenStream.Fill();
                List<CommonToken> lex = tokenStream.GetTokens().OfType<CommonToken>().Where(t => t.Type != CharStreamConstants.EndOfFile).ToList();
                List<string> str = new List<string>(lex.Count);
                // We only want one space between keywords and operators
                bool needOneSpace = false;
                foreach (var tok in lex)
                {
                    // 12 is the lexer's whitespace token type
                    if (tok.Type == 12)
                    {
                        if (!needOneSpace)
                        {
                            needOneSpace = true;
                            str.Add(" ");
                        }
                    }
                    else
                    {
                        needOneSpace = false;
                        str.Add(tok.Text);
                    }
                }
                newPattern = string.Join(string.Empty, str);
            }
            catch (FormatException)
            {
            }
            changed = false;
            string expression = newPattern;
            List<DisableCondition> oldConditions = new List<DisableCondition>(_conditions);
            List<DisableCondition> newConditions = new List<DisableCondition>();
            // The entire normalized expression becomes the single condition. It is not split into
            // several conditions.
            DisableCondition disableCondition = new DisableCondition(expression);
            if (!newConditions.Contains(disableCondition))
            {
                newConditions.Add(disableCondition);
            }
            // Can remain the same
            if (oldConditions.Contains(disableCondition))
            {
                oldConditions.Remove(disableCondition);
            }
            else
            {
                changed = true;
            }
            // Any old condition left over after removing the match also counts as a change.
            changed = changed || (oldConditions.Count != 0); // really this is just checking that oldConditions is now 0

            // There are changes, then change the conditions,
            // and change event
            if (changed)
            {
                // The setter replaces the list with transaction entries, and the structure is then
                // told its advanced mode may have changed.
                this.Conditions = newConditions;

                Structure.IsAdvanceModeChanged();
            }
            // The pattern is refreshed even when no condition changed, so the stored text always
            // follows the normalized form.
            Pattern = this.NormalizedPatternString();
            return changed;
        }

        /// <summary>
        /// Formats a pattern string correctly.
        /// </summary>
        private string NormalizedPatternString()
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            // With no owning structure, the result is an empty string.
            if (this.Structure != null)
            {
                foreach (DisableCondition condition in this.Conditions)
                {
                    sb.Append(condition);
                    // A ", " separator is added between conditions, with none after the last. For
                    // example, conditions A and B give "A, B".
                    if (++i != this.Conditions.Count())
                    {
                        sb.Append(", ");
                    }
                }
            }
            return sb.ToString();
        }
        #endregion

        /// <summary>
        /// Returns the string for the specified condition, with the required quotes.
        /// </summary>
        /// <param name="condition">Condition to be rendered.</param>
        /// <returns>String for that given condition.</returns>
        public string ConditionToString(DisableCondition condition)
        {
            // With no owning structure, the result is an empty string instead of the condition
            // text.
            if (this.Structure != null)
            {
                return condition.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the string for the specified condition, without quotes.
        /// </summary>
        /// <param name="condition">Condition to be rendered.</param>
        /// <returns>String for that given condition.</returns>
        public string ConditionToStringWithoutQuotes(DisableCondition condition)
        {
            return condition.ToString().Replace("\"", string.Empty);
        }
    }
}
