
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Specifies when <see cref="ElementVisitor.DoVisit(ElementVisitorArgs)"/> should be called
    /// so that derived visitor implementations can do a final phase of work (e.g. resource disposal) when
    /// traversal is complete.
    /// </summary>
    public enum ElementVisitorBaseCalling
    {
        /// <summary>
        /// Specifies that <see cref="ElementVisitor.DoVisit(ElementVisitorArgs)"/>
        /// should not be called before or after traversal is complete. 
        /// </summary>
        None,

        /// <summary>
        /// Specifies that <see cref="ElementVisitor.DoVisit(ElementVisitorArgs)"/>
        /// should be called (with <see cref="TypeAlias.ElementVisitorType"/> <see cref="PredefinedElementVisitorTypes.Pre"/>)
        /// before the traversal will start.
        /// </summary>
        Before,

        /// <summary>
        /// Specifies that <see cref="ElementVisitor.DoVisit(ElementVisitorArgs)"/>
        /// should be called (with <see cref="TypeAlias.ElementVisitorType"/> <see cref="PredefinedElementVisitorTypes.Post"/>)
        /// after the traversal is completed.
        /// </summary>
        After,
    }
}
