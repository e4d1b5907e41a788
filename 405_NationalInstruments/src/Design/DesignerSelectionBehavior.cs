namespace NationalInstruments.Design
{
    /// <summary>
    /// A behavior that a root view model offers through <c>QueryService</c> to take over the designer's "Select All"
    /// (written new: the first commit's web VI panel offers one and no file declares it).
    /// </summary>
    public interface IDesignerSelectionBehavior
    {
        /// <summary>Selects what "Select All" selects in the given context.</summary>
        /// <param name="context">The designer's selection tool and root view model.</param>
        void SelectAll(ISelectAllContext context);
    }

    /// <summary>What a <see cref="IDesignerSelectionBehavior"/> selects with and from.</summary>
    public interface ISelectAllContext
    {
        /// <summary>Gets the designer's selection tool.</summary>
        SelectionToolViewModel SelectionTool { get; }

        /// <summary>Gets the view model of the designer's root element.</summary>
        ViewElementParentViewModel RootViewModel { get; }
    }

    /// <summary>The base of the selection behaviors.</summary>
    public abstract class DesignerSelectionBehavior : IDesignerSelectionBehavior
    {
        /// <inheritdoc />
        public abstract void SelectAll(ISelectAllContext context);
    }
}
