using System.Collections.Generic;
using System.Runtime.CompilerServices;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// View model for OpaqueRefnum literals
    /// </summary>
    public class OpaqueRefnumLiteralViewModel : LiteralViewModel, ILiteralModelXamlGeneratorHelper
    {
        private OpaqueRefnumLiteralControl _refnumControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="OpaqueRefnumLiteralViewModel"/> class.
        /// </summary>
        /// <param name="model">The refnum literal.</param>
        public OpaqueRefnumLiteralViewModel(ILiteralModel model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets Content for diagram presentation.
        /// </summary>
        public override object Content
        {
            get
            {
                // The control is created lazily on first access and reused afterwards.
                if (_refnumControl is null)
                {
                    _refnumControl = new OpaqueRefnumLiteralControl();
                    // DataType is raised once the control exists so bindings that depend on it
                    // reevaluate against the new content.
                    NotifyPropertyChanged(nameof(LiteralViewModel.DataType));
                }
                return _refnumControl;
            }
        }

        /// <summary>
        /// Returns path to toolbox icon.
        /// </summary>
        protected override ResourceUri IconResourceUri { get; } = new (typeof(MocCommonResource), "Resources/Diagram/Constants/OpaqueRefnumLiteralConstant");
        
        #region Rendering

        /// <summary>
        /// Gets the string which contains path to the foreground image data.
        /// </summary>
        public override string ForegroundResourcePath => FixedLiteralForegroundResourcePath;

        /// <summary>
        /// Gets the NineGridRenderData
        /// </summary>
        public override IEnumerable<NineGridData> NineGridRenderData
        {
            get
            {
                // The fixed literal images come first and the type definition overlay last, so the
                // overlay draws on top.
                foreach (NineGridData imageData in this.GetFixedLiteralRenderData("OpaqueRefnumLiteralConstant"))
                {
                    yield return imageData;
                }
                // The type definition image is added only when the element is connected to a type
                // definition.
                if (Element.IsConnectedToTypeDefinition())
                {
                    yield return TypeDefinitionImageData;
                }
            }
        }
        #endregion
        #region Pre-QG code generation

        /// <summary>
        /// Generates the xaml element for the literal valueBinding
        /// </summary>
        /// <param name="valueBinding">The binding generated, if any</param>
        /// <returns>The generated TypelessXamlElement</returns>
        public TypelessXamlElement Generate(MarkupExtension valueBinding)
        {

            // Only the control type is generated; the valueBinding argument is not applied to the
            // refnum element.
            TypelessXamlElement arrayElement = XamlGenerationHelper.CreateTypelessElementForType(
                typeof(ArrayLiteralElementStockNineGridBackgroundView));

            var refnum = XamlGenerationHelper.CreateTypelessElementForType(typeof(OpaqueRefnumLiteralControl));

            arrayElement.ContentObjects.Add(refnum);

            return arrayElement;
        }

        #endregion
    }
}
