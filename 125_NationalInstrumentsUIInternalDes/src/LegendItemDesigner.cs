/*
 * Keeps a legend item's Web Forms designer view in step with the components it depends on. After
 * the base handling, OnComponentChanged hands each changed component to two helpers, but only in a
 * Web Forms session. One helper repaints the owning legend over this item's bounds when the item's
 * own source changed. The other marks the legend designer dirty when the change reaches the item's
 * source, either directly or through a source provider. Both helpers find the owning
 * LegendDesigner through GetWebFormsControlDesigner and do nothing when it can't be found.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal.Design.WebForms;

namespace NationalInstruments.UI.Internal.Design
{
    internal class LegendItemDesigner : ControlEntityDesigner
    {
        #region WebForms Specific Methods

        protected override void OnComponentChanged(ComponentChangedEventArgs e)
        {
            base.OnComponentChanged(e);

            if (ControlBroker.IsWebForms(Component))
            {
                // The is-check also filters out a null component.
                if (e != null && e.Component is IComponent)
                {
                    IComponent component = (IComponent)e.Component;
                    UpdateWebFormsLegendItemPreview(component);
                    UpdateWebFormsLegendItemSerialization(component);
                }
            }
        }

        /// <summary>
        /// This is null when the designed component isn't a LegendItem. The helpers below
        /// dereference it without a check, so they rely on this designer being attached to a
        /// LegendItem.
        /// </summary>
        private LegendItem LegendItem
        {
            get { return this.Component as LegendItem; }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Instance method is a private helper method.")]
        private void UpdateWebFormsLegendItemPreview(IComponent changedComponent)
        {
            // The source is compared by reference. An item with no owner is skipped, since there
            // is no legend to repaint.
            if (changedComponent is ILegendItemSource &&
                LegendItem.Source == changedComponent &&
                LegendItem.Owner != null)
            {
                LegendDesigner controlDesigner = GetWebFormsControlDesigner();
                if (controlDesigner != null)
                { controlDesigner.Invalidate(LegendItem.GetBounds()); }
            }
        }

        private void UpdateWebFormsLegendItemSerialization(IComponent changedComponent)
        {
            if (LegendItem.Source == changedComponent)
            {
                this.DirtyWebFormsLegendItem();
            }
            else
            {
                IServiceProvider serviceProvider = changedComponent as IServiceProvider;
                if (serviceProvider != null)
                {
                    ILegendItemSourceProvider sourceProvider = serviceProvider.GetService(typeof(ILegendItemSourceProvider)) as ILegendItemSourceProvider;
                    if (sourceProvider != null)
                    {
                        // The loop doesn't stop at the first match, so a source listed several
                        // times marks the designer dirty once per listing.
                        foreach (ILegendItemSource source in sourceProvider.GetLegendItemSources())
                        {
                            if (source == this.LegendItem.Source)
                            {
                                this.DirtyWebFormsLegendItem();
                            }
                        }
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Instance method is a private helper method.")]
        private void DirtyWebFormsLegendItem()
        {
            LegendDesigner controlDesigner = GetWebFormsControlDesigner();
            if (controlDesigner != null)
            { controlDesigner.SetDirty(); }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Instance method is a private helper method.")]
        private LegendDesigner GetWebFormsControlDesigner()
        {
            LegendDesigner controlDesigner = null;
            IDesignerHost host = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
            // Yields null when there is no designer host, when the item has no owner, or when the
            // owner's designer isn't a LegendDesigner.
            if (host != null && this.LegendItem.Owner != null)
            { controlDesigner = host.GetDesigner(this.LegendItem.Owner) as LegendDesigner; }

            return controlDesigner;
        }
        #endregion
    }
}
