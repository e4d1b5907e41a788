using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using System.Linq;
using NationalInstruments.SourceModel.Persistence;
using System;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The Factory Type to Create Label For a Control.
    /// </summary>
    public class LabelModelFactory : ILabelModelFactory
    {
        /// <summary>
        /// Create an Available label for a control
        /// </summary>
        public LabelModel CreateLabel(UIModel forModel)
        {
            var forBindable = forModel.ToBindable();
            var forPanelControl = forModel.ToPanelControl();
            // Only panel controls can own labels; anything else is refused before any label is
            // made.
            if (forPanelControl == null)
            {
                throw new ArgumentException("Cannot create label for " + forModel.GetType().Name);
            }
            bool hasLabel = forPanelControl.Label != null;
            var label = hasLabel ? (LabelModel)forPanelControl.Label : CreateLabel(new ElementCreateInfo(forModel.Host));
            // A label already parented under this control loses its IsVisualChild setting so it is
            // placed like a fresh label.
            if (hasLabel && label.Owner == forModel)
            {
                label.ClearProperty(VisualModel.IsVisualChildSymbol);
            }
            string baseName = label.Text;
            // A tag from earlier in the same composite transaction keeps the original name, so
            // repeated calls uniquify from the same base and do not stack suffixes.
            var existingTag = forModel.TransactionManager.ActiveCompositeTransaction.GetTag<UniqueNameTag>()
                .FirstOrDefault(tag => tag.UniquifiedContent == forModel);
            if (existingTag != null)
            {
                baseName = existingTag.OriginalName;
            }
            else if (string.IsNullOrEmpty(baseName))
            {
                baseName = forModel.ControlBaseName();
            }
            var nameContext = forModel.NameContext();
            string defaultName;
            var forVisualModel = forModel as VisualModel;
            // Some items can have a nonlocked label that we don't control the text on, instead it is tracked automatically by LV and may be used for other purposes (ex. a source parameter).
            // If we know that situation we want to ignore the label code-side.
            if (!hasLabel || forVisualModel == null || forVisualModel.LabelLinked)
            {
                // A default name from the bindable wins; a fresh label then falls back to the
                // bindable's name; anything else uses the base name.
                if (forBindable.TryGetDefaultName(out defaultName))
                {
                    label.Text = nameContext.CreateUniqueName(defaultName, forModel);
                }
                else if (!hasLabel && !string.IsNullOrEmpty(forBindable.Name) && existingTag == null)
                {
                    label.Text = nameContext.CreateUniqueName(forBindable.Name, forModel);
                }
                else
                {
                    label.Text = nameContext.CreateUniqueName(baseName, forModel);
                }
            }
            // Only a new label is given lock, alignment and owner; an existing label keeps its
            // settings.
            if (!hasLabel)
            {
                label.Locked = true;
                label.LabelAlignment = PartAlignment.Inside;
                label.SetPropertyExpression(LabelModel.LabelOwnerSymbol, new ModelExpression(forModel));
                forPanelControl.Label = label;
            }
            // Position is recomputed every time, since the text may have just changed size.
            LabelModel.UpdateLabelPosition(label);

            if (existingTag == null)
            {
                // One tag per control per transaction; an empty base falls back to the text just
                // given to the label.
                forModel.TransactionManager.ActiveCompositeTransaction.AddTag(new UniqueNameTag(forModel, string.IsNullOrEmpty(baseName) ? label.Text : baseName));
            }
            return label;
        }

        /// <summary>
        /// Meant to be overridden to create a label using a different element create info.
        /// </summary>
        protected virtual LabelModel CreateLabel(IElementCreateInfo info)
        {
            return LabelModel.Create(info);
        }
    }
}
