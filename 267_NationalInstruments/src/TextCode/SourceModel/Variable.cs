using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LVNSCLocalizationHelpers = NationalInstruments.Core.LocalizationHelpers;
using TextCodeLocalizationHelpers = NationalInstruments.TextCode.Resources.TextCodeStrings;

namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>
    /// An external variable on a node. <see cref="Name"/> allows for access to the external variable name.
    /// </summary>
    public abstract class Variable : NodeTerminal, IViewElement
    {
        private SMRect _bounds;
        private string _facade;
        /// <summary>The height of a <see cref="Variable"/> when it represents a code variable.</summary>
        public static readonly float VariableHeight = 15;
        /// <summary>The width of a <see cref="Variable"/> when it represents a code variable.</summary>
        public static readonly float VariableWidth = 20;

        /// <summary>String LocalizationHelpers.NotLocalized("NationalInstruments.TextCode.SourceModel.Variable.ListViewFacade")</summary>
        /// <remarks>This is not localized because the UI for the HotSpot and List Views are always the default WPF UI.</remarks>
        public static readonly string ListViewFacade = LVNSCLocalizationHelpers.NotLocalized("NationalInstruments.TextCode.SourceModel.Variable.ListViewFacade");

        /// <summary>Ensures that the view elements are visible and positioned correctly for the specified hints.</summary>
        public abstract void EnsureView(EnsureViewHints hints);

        private string _name = string.Empty;

        /// <summary>
        /// Retrieves the node this <see cref="Variable"/> is on.
        /// </summary>
        public TextCodeNode TextCodeNode
        {
            get { return Owner as TextCodeNode; }
        }

        /// <summary>
        /// Gets or sets the name of the external variable.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // The name is cleaned before comparing, so " a " and "a" are treated as equal and
                // no transaction is recorded for a whitespace-only change.
                value = CleanUpVariableName(value);
                if (Name != value)
                {
                    var old = Name;
                    _name = value;
                    OnVariableNameChanged();
                    // The change is enlisted after the field and the name-changed hook have run,
                    // and undo writes the field directly, so the hook and the clean-up are not
                    // re-run when the name is restored.
                    TransactionRecruiter.EnlistNonPersistedElementChange(this, "Name", old, _name, (name, _) => _name = name, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets whether a <see cref="Variable"/> can be renamed. The default is true. Subclasses where this is <c>false</c> should still
        /// implement <see cref="CleanUpVariableName"/> to prevent renaming.
        /// </summary>
        public virtual bool CanEditName
        {
            get { return true; }
        }

        /// <summary>
        /// Protected constructor for <see cref="Variable"/>.
        /// </summary>
        protected Variable()
        {
        }

        /// <summary>
        /// Cleans up a variable name before it is retrieved/set. Virtual so derived classes can call base and modify the
        /// name using additional conditional logic before it is finally set.
        /// </summary>
        protected virtual string CleanUpVariableName(string name)
        {
            // A null name throws here, so Name can never be set to null; trimming also means an
            // all-whitespace name becomes empty.
            return name.Trim();
        }

        /// <summary>Called when <see cref="Name"/> has been changed.</summary>
        protected virtual void OnVariableNameChanged()
        {
        }

        /// <summary>
        /// Computes variable hotspot location. Default is placed close to tail.
        /// </summary>
        /// <param name="bounds">Current variable bounds</param>
        protected virtual SMPoint ComputeHotspot(SMRect bounds)
        {
            // Inputs connect on the left edge and outputs on the right, matching Side.
            var x = this.Direction == Direction.Input ? bounds.Left : bounds.Right;
            // For bounds at Top 10 the raw y is 15, which is then snapped to the node grid before
            // becoming the hotspot.
            var y = bounds.Top + 5;
            // Assumes the owner is a TextCodeNode; with any other owner TextCodeNode is null and
            // this throws.
            return new SMPoint(x, TextCodeNode.ToGrid(y, true));
        }

        /// <summary>
        /// This class overrides QueryService to return a searchable service of type T.
        /// </summary>
        /// <typeparam name="T">The type of service to be retrieved.</typeparam>
        /// <returns>Query result containing the specified service.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                // An existing searchable service is reused if one is found, otherwise a default
                // one is created so the flag below always has something to apply to.
                ISearchable searchable = base.QueryService<ISearchable>().FirstOrDefault();
                if (searchable == null)
                {
                    searchable = new DefaultSearchableService(this);
                }

                // Essentially make the variables not searchable
                searchable.Searchable = false;
                // The cast is safe because T has just been checked to be ISearchable.
                return new QueryResult<T>(searchable as T);
            }
            return base.QueryService<T>();
        }

        /// <summary>
        /// Gets the side the variable is on.
        /// </summary>
        public override NationalInstruments.CommonModel.TerminalSide Side =>
            Direction == Direction.Input ? CommonModel.TerminalSide.Left : CommonModel.TerminalSide.Right;

        /// <summary>
        /// Creates documentation for the variable.
        /// </summary>
        /// <returns>An instance of <see cref="Documentation"/></returns>
        protected override IDocumentation CreateDocumentation()
        {
            // Name and instance name are the same formatted string, using the current culture,
            // built from the cleaned name.
            var instanceName = string.Format(CultureInfo.CurrentCulture, TextCodeLocalizationHelpers.VariableNameDocumentationFormat, Name);
            return new Documentation
            {
                Name = instanceName,
                Description = string.Empty, // There isn't any additional information to save other than what's already in Name
                InstanceName = instanceName
            };
        }

        /// <summary>
        /// Gets a value indicating whether <see cref="NodeTerminal"/> name display is controlled by the <see cref="ViewElement"/> template.
        /// If <c>true</c> the <see cref="ViewElement"/> template controls the name display; otherwise, the name display is always visible.
        /// </summary>
        protected bool NodeViewTemplateIsIcon
        {
            // With no node there is no template to defer to, so it is treated as an icon.
            get { return Node == null || Node.Template == ViewElementTemplate.Icon; }
        }

        /// <summary>
        /// Gets or sets <see cref="NodeTerminal"/> facade. <see cref="Facade"/> only applies to NodeViewTemplate.Icon. For other templates
        /// <see cref="Facade"/> will return <see cref="ListViewFacade"/>
        /// </summary>
        public override string Facade
        {
            // The stored facade is returned only while the node shows as an icon, or has no node;
            // in any other template the fixed list-view facade is returned, though a set value is
            // kept for when the node returns to icon view.
            get { return NodeViewTemplateIsIcon ? _facade : ListViewFacade; }
            set
            {
                if (_facade != value)
                {
                    // The old value is enlisted before the field is overwritten, so undo restores
                    // the previous facade through the setter lambda; this is a visual-only change.
                    TransactionRecruiter.EnlistPropertyItem(this, "Facade", _facade, value, (f, _) => _facade = f, TransactionHints.Visual);
                    _facade = value;
                }
            }
        }

        /// <summary>Called when a nested element property has been transacted.</summary>
        /// <remarks>Call the protected 'Enlist' extension methods in order to create a hierarchical grouping of properties that are managed by this element.</remarks>
        /// <param name="item">The transaction item.</param>
        protected override void OnNestedPropertyTransacted(TransactionItem item)
        {
            if (item.PropertyName == "Direction")
            {
                // A direction change swaps the side the variable sits on, so it must be moved and
                // laid out again.
                EnsureView(EnsureViewHints.Location | EnsureViewHints.Layout);
            }

            // Base handling runs after the view update so the base still sees the item.
            base.OnNestedPropertyTransacted(item);
        }

        #region IViewElement

        /// <summary>
        /// Gets the logical model object.
        /// </summary>
        public Element LogicalModel
        {
            get { return this; }
        }

        /// <summary>
        /// Gets the rectangle's left value. Derived from <see cref="Bounds"/>.
        /// </summary>
        public float Left
        {
            get { return Bounds.Left; }
            // Each coordinate setter builds a whole new rectangle through Bounds, so every edit is
            // transacted and recomputes the hotspot.
            set { Bounds = new SMRect(value, Top, Width, Height); }
        }

        /// <summary>
        /// Gets the rectangle's top value. Derived from <see cref="Bounds"/>.
        /// </summary>
        public float Top
        {
            get { return Bounds.Top; }
            set { Bounds = new SMRect(Left, value, Width, Height); }
        }

        /// <summary>
        /// Gets the rectangle's width value. Derived from <see cref="Bounds"/>.
        /// </summary>
        public float Width
        {
            get { return Bounds.Width; }
            set { Bounds = new SMRect(Left, Top, value, Height); }
        }

        /// <summary>
        /// Gets the rectangle's height value. Derived from <see cref="Bounds"/>.
        /// </summary>
        public float Height
        {
            get { return Bounds.Height; }
            set { Bounds = new SMRect(Left, Top, Width, value); }
        }

        /// <summary>
        /// Gets or sets the size and position of the variable. This is not used when placing the variable on a connector pane;
        /// use <see cref="NodeTerminal.Hotspot"/> instead.
        /// <seealso cref="ComputeHotspot"/>
        /// </summary>
        /// <seealso cref="Left"/>
        public override SMRect Bounds
        {
            get { return _bounds; }
            set
            {
                if (_bounds != value)
                {
                    TransactionRecruiter.EnlistNonPersistedElementChange(this, "Bounds", _bounds, value, (b, _) => _bounds = b, TransactionHints.Visual);
                    _bounds = value;
                }
                // The hotspot is recomputed on every set, even when the bounds are unchanged, so
                // assigning the same rectangle still refreshes a stale hotspot, e.g. after
                // Direction flips sides.
                Hotspot = ComputeHotspot(_bounds);
            }
        }

        /// <summary>
        /// Gets the size in the view model that the view element should not be smaller than.
        /// </summary>
        public virtual SMSize MinimumSize
        {
            get { return new SMSize(5f, 5f); }
        }

        /// <summary>
        /// Gets the size in the view model that the view element should not be larger than.
        /// </summary>
        public virtual SMSize MaximumSize
        {
            get { return StockDiagramGeometries.MaximumSize; }
        }

        /// <summary>
        /// Gets the rotation angle (in degrees) of the view element. Always 0.
        /// </summary>
        public float Angle
        {
            get { return 0f; }
        }

        /// <summary>
        /// Gets the scale factor of the view element. Always 1.
        /// </summary>
        public float Scale
        {
            get { return 1f; }
        }

        /// <summary>
        /// Gets the translation amount to offset this variable when it needs to be shifted to the right or below.
        /// </summary>
        public SMPoint Translate
        {
            get { return new SMPoint(0f, 0f); }
        }

        /// <summary>
        /// Gets the <see cref="PlatformTransform"/> that represents a matrix for the Angle, Scale, and Translate.
        /// </summary>
        public PlatformTransform Transform
        {
            // Angle 0, scale 1 and no translation give an identity matrix unless these members
            // change.
            get { return new PlatformTransform(IViewElementHelper.GetMatrix(this)); }
        }

        /// <summary>
        /// Gets or sets the <see cref="ViewElementTemplate"/> that determines the view of the view element.
        /// </summary>
        public virtual ViewElementTemplate Template
        {
            get { return ViewElementTemplate.Icon; }
            // The template is fixed to icon; setting it is not supported.
            set { throw new NotSupportedException(); }
        }

        bool IViewElement.Visible
        {
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the definition on how the view element is aligned to its parent view element.
        /// </summary>
        public ViewAlignment ViewAlignment
        {
            get { return ViewAlignment.TopLeft; }
        }
        #endregion
    }
}
