namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Base for template layout control types: creates the layout control and hands it the layout
    /// data of the derived type (written new, as SimpleControlType for simple controls; the control
    /// satisfies its own imports once it is loaded).
    /// </summary>
    /// <typeparam name="T">The layout control.</typeparam>
    public abstract class TemplateLayoutControlType<T> : ITemplateLayoutControlType where T : ITemplateLayoutControl, new()
    {
        /// <summary>
        /// Gets the layout data given to every control this type creates.
        /// </summary>
        protected abstract TemplateGridLayoutData TemplateGridLayoutData { get; }

        /// <inheritdoc />
        public ITemplateLayoutControl CreateControl()
        {
            return new T { TemplateGridLayoutData = TemplateGridLayoutData };
        }
    }
}
