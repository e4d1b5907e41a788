/*
 * Sizes and draws an algorithm integration node from its target's icon. The size is the icon plus
 * a 10-unit margin, or 53 by 53 with no target. The icon is drawn on a light rectangle, inset by 5
 * on each side, with a missing-icon image when no usable target icon is found. Changes to the
 * "Target" model property are raised again as property notifications so the icon and size refresh.
 * Editing the target goes to AlgorithmIntegrationNodeUtilities.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Fpga.SourceModel;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceView;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// The view model for the AlgorithmIntegration node
    /// </summary>
    internal class AlgorithmIntegrationViewModel : MocMethodCallViewModel
    {
        private const string TargetPropertyName = "Target";

        public AlgorithmIntegrationViewModel(Restricted.MultirateDiagram.SourceModel.AlgorithmIntegrationNode element)
            : base(element)
        {
            // Fills this instance's composition imports from its host once, after base
            // construction.
            this.Host.SatisfyImportsOnce(this);
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Only Target is raised again here; the base call handles all other names.
            if (propertyName.Equals(TargetPropertyName))
            {
                NotifyPropertyChanged(TargetPropertyName);
            }
        }

        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                yield return StockAssets.GetLightPrimitiveRectangle(this);

                NineGridData iconData = new ViewModelImageData(this)
                {
                    ImageSource = this.GetTargetIcon()
                };

                // Falls back when GetTargetIcon yields no valid image.
                if (!iconData.IsValid)
                {
                    var missingIcon = ResourceHelpers.LoadBitmapImage(typeof(MethodCallViewModel), "Resources\\MissingIcon.png");
                    iconData.ImageSource = missingIcon;
                }
                iconData.Margin = (Thickness)new SMThickness(5, 5, 5, 5);
                yield return iconData;
            }
        }

        public override NationalInstruments.Core.SMRect Bounds
        {
            get
            {
                // Position comes from the base bounds, but the size is replaced by Width and
                // Height, so it follows the target icon.
                var b = base.Bounds;
                b.Width = (float)this.Width;
                b.Height = (float)this.Height;
                return b;
            }
            set
            {
                base.Bounds = value;
            }
        }

        public override float Height
        {
            get
            {
                if (this.Target != null)
                {
                    // For example, a 43-unit-tall icon gives 53, the same as the no-target
                    // default.
                    return (float)this.Target.GetIcon(((Node)this.Model).Template).Height + 10;
                }
                return 53;
            }
        }

        public override float Width
        {
            get
            {
                if (this.Target != null)
                {
                    return (float)this.Target.GetIcon(((Node)this.Model).Template).Width + 10;
                }
                return 53;
            }
        }

        public override void EditTarget(Type desiredEditorType)
        {
            AlgorithmIntegrationNodeUtilities.EditTarget((IAlgorithmIntegrationNode)this.Model, desiredEditorType);
        }

        /// <summary>
        /// Template changes are turned off for this node.
        /// </summary>
        public override bool CanChangeTemplate => false;
    }
}
