namespace NationalInstruments.SystemDiagram.Design
{
    using NationalInstruments.MetaDiagram.Design;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;
    using NationalInstruments.SystemModel;

    /// <summary>
    /// Represents a palette element corresponding to an IO item rather than a module.
    /// </summary>
    public class IoProcessPaletteElementLeaf : SystemDocumentProcessPaletteElementLeaf
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IoProcessPaletteElementLeaf"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="tooltip">The tooltip.</param>
        /// <param name="target">The target.</param>
        /// <param name="uniqueId">The unique id.</param>
        /// <param name="weight">The weight.</param>
        /// <param name="content">The content.</param>
        /// <param name="propertyMapperService">The property mapper service.</param>
        /// <param name="paletteManager">The palette manager.</param>
        public IoProcessPaletteElementLeaf(string name, string tooltip, string target, string uniqueId, double weight, ISystemModelContent content, IPropertyMapperService propertyMapperService, IFacadeBackedPaletteManager paletteManager)
            : base(name, tooltip, target, uniqueId, weight, content, propertyMapperService, paletteManager)
        {
        }

        /// <inheritdoc cref="SystemDocumentProcessPaletteElementLeaf.CreateInfoTipProvider"/>
        public override NationalInstruments.ContextualHelp.InfoTipProvider CreateInfoTipProvider(string title, System.Windows.Media.ImageSource image, System.Func<string> helpId)
        {
            // Reads the wrapped model content once so the null check and the title use the same
            // instance.
            ISystemModelContent innerContent = SystemModelContent;
            // With no model content the caller's title is kept unchanged, so a leaf without
            // content still gets a plain info tip.
            if (innerContent == null)
            {
                return base.CreateInfoTipProvider(title, image, helpId);
            }
            // The caller's title is replaced, not extended; for Name "AI" and AliasName "ai0" the
            // tip reads "AI (ai0)".
            title = innerContent.Name + " (" + innerContent.AliasName + ")";
            return base.CreateInfoTipProvider(title, image, helpId);
        }
    }
}
