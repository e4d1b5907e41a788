/*
 * View model for a constant refnum literal on a diagram: it draws the literal in a framed literal
 * control with fixed-literal nine-grid images and chooses its icon from the facade it was created
 * with.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.ContextualHelp;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// ViewModel for <see cref="NationalInstruments.MocCommon.SourceModel.ILiteralModel"/> representing a Constant diagram refnum.
    /// </summary>
    public class ConstantGenericRefnumLiteralViewModel : GenericRefnumLiteralViewModel
    {
        /// <summary>
        /// ViewModel for <see cref="NationalInstruments.MocCommon.SourceModel.ILiteralModel"/> representing a Constant diagram refnum.
        /// </summary>
        public ConstantGenericRefnumLiteralViewModel(ILiteralModel literal) : base(literal)
        {
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            // A new control is made on each call; the parent is not used.
            return new FramedLiteralDiagramControl();
        }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData => NineGridRenderData;

        /// <inheritdoc />
        public override IEnumerable<NineGridData> NineGridRenderData => FixedLiteralViewModelImageExtensions.GetFixedLiteralRenderData(this, CreatedWithFacade);

        /// <inheritdoc />
        public override string ForegroundResourcePath => FixedLiteralForegroundResourcePath;

        /// <inheritdoc />
        protected override ResourceUri IconResourceUri
        {
            get
            {
                // The facade value is appended to the constants folder, so each facade needs a
                // resource at that path.
                string iconPath = "Resources/Diagram/Constants/" + CreatedWithFacade;
                return new ResourceUri(typeof(MocCommonResource), iconPath);
            }
        }

        /// <inheritdoc />
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            // Runs the base setup first, then sets a default context help visual service built
            // with an empty string.
            SetService<IContextHelpNodeVisualService>(new DefaultContextHelpVisualService(string.Empty, this));
        }
    }
}
