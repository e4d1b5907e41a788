/*
 * Represents one legend entry whose Source and Text values and drawing are all held by a backing
 * element that the base class exposes as Element. The parameterless constructor subscribes to that
 * element's BeforeDraw and AfterDraw notifications. Each notification is rewrapped as legend-item
 * event args and raised through the base class's handler store, and BeforeDraw's Cancel flag is
 * copied back to the element. Dispose removes both subscriptions before base disposal.
 */
namespace NationalInstruments.UI
{
    using NationalInstruments;
    using NationalInstruments.Restricted;
    using NationalInstruments.UI.Converters;
    using NationalInstruments.UI.Internal;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Globalization;

    [DefaultProperty("Source"), Designer("NationalInstruments.UI.Internal.Design.LegendItemDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4"), DebuggerDisplay("\\{Text={Text}}"), Editor("NationalInstruments.UI.Internal.Design.LegendItemEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor)), TypeConverter(typeof(LegendItemConverter))]
    public class LegendItem : ControlEntity, ICloneable
    {
        [Category("Appearance"), Description("Occurs before the legend item is drawn.")]
        public event BeforeDrawLegendItemEventHandler BeforeDraw
        {
            add
            {
                // Handlers are kept in the base class's store under
                // ControlElement.EventBeforeDraw, the same key OnBeforeDraw raises with, so the
                // two must stay in step.
                base.AddEventHandler(ControlElement.EventBeforeDraw, value);
            }
            remove
            {
                base.RemoveEventHandler(ControlElement.EventBeforeDraw, value);
            }
        }

        [Category("Appearance"), Description("Occurs after the legend item is drawn.")]
        public event AfterDrawLegendItemEventHandler AfterDraw
        {
            add
            {
                base.AddEventHandler(ControlElement.EventAfterDraw, value);
            }
            remove
            {
                base.RemoveEventHandler(ControlElement.EventAfterDraw, value);
            }
        }

        public LegendItem()
        {
            // Wiring lives here so that the two-argument constructor, which chains through this(),
            // and Clone, which calls new LegendItem(), both get the forwarding handlers.
            this.LegendItemElement.BeforeDraw += new ControlElementDrawEventHandler(this.OnElementBeforeDraw);
            this.LegendItemElement.AfterDraw += new ControlElementDrawEventHandler(this.OnElementAfterDraw);
        }

        /// <summary>
        /// Source is assigned before Text, so both go through the disposal-checked property setters
        /// into the element.
        /// </summary>
        public LegendItem(ILegendItemSource source, string text) : this()
        {
            this.Source = source;
            this.Text = text;
        }

        public void DrawItem(ComponentDrawArgs args)
        {
            base.ThrowExceptionIfDisposed();
            if (args == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("args");
            }
            // Only Graphics and Bounds are carried over into the internal args the element draws
            // with.
            this.LegendItemElement.DrawItem(new ComponentDrawArgsInternal(args.Graphics, args.Bounds));
        }

        public void DrawText(ComponentDrawArgs args)
        {
            base.ThrowExceptionIfDisposed();
            if (args == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("args");
            }
            this.LegendItemElement.DrawText(new ComponentDrawArgsInternal(args.Graphics, args.Bounds));
        }

        public virtual object Clone()
        {
            base.ThrowExceptionIfDisposed();
            // The copy is built through the parameterless constructor, so its own forwarding
            // handlers are wired before this element's state is cloned into its element.
            LegendItem item = new LegendItem();
            this.LegendItemElement.Clone(item.LegendItemElement);
            return item;
        }

        /// <summary>
        /// Must return a LegendItemElement, because the private LegendItemElement property casts
        /// Element with as and would yield null for any other type.
        /// </summary>
        internal override ControlElement CreateElement()
        {
            return new LegendItemElement(this);
        }

        /// <summary>
        /// ShouldSerializeSource/ResetSource and the Text pair follow the ShouldSerializeX/ResetX
        /// naming that the designer and property grid find by reflection, which is why they can
        /// stay private.
        /// </summary>
        private bool ShouldSerializeSource()
        {
            return this.LegendItemElement.ShouldSerializeValue(LegendItemElement.PropertySource);
        }

        private bool ShouldSerializeText()
        {
            return this.LegendItemElement.ShouldSerializeValue(LegendItemElement.PropertyText);
        }

        private void ResetSource()
        {
            this.LegendItemElement.ResetValue(LegendItemElement.PropertySource);
        }

        private void ResetText()
        {
            this.LegendItemElement.ResetValue(LegendItemElement.PropertyText);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The IsDisposed check under the lock skips unsubscribing when the item is already
                // disposed.
                lock (this)
                {
                    if (!this.IsDisposed)
                    {
                        // Removing with a freshly created delegate works because delegate equality
                        // compares target and method.
                        this.LegendItemElement.AfterDraw -= new ControlElementDrawEventHandler(this.OnElementAfterDraw);
                        this.LegendItemElement.BeforeDraw -= new ControlElementDrawEventHandler(this.OnElementBeforeDraw);
                    }
                }
            }
            // Base disposal runs whether disposing is true or false.
            base.Dispose(disposing);
        }

        private void OnElementBeforeDraw(object sender, ControlElementDrawEventArgs args)
        {
            BeforeDrawLegendItemEventArgs e = CreateBeforeDrawArgs(args);
            this.OnBeforeDraw(e);
            // The element's starting Cancel value was passed in through CreateBeforeDrawArgs, and
            // a subscriber's change is copied back here for the element's draw args.
            args.Cancel = e.Cancel;
        }

        private void OnElementAfterDraw(object sender, ControlElementDrawEventArgs args)
        {
            AfterDrawLegendItemEventArgs e = CreateAfterDrawArgs(args);
            this.OnAfterDraw(e);
        }

        internal Rectangle GetItemBounds()
        {
            return this.LegendItemElement.GetItemBounds();
        }

        public override string ToString()
        {
            base.ThrowExceptionIfDisposed();
            // Yields only the runtime type name, for example "LegendItem" for this class, not the
            // Text value.
            return string.Format(CultureInfo.CurrentCulture, "{0}", new object[] { base.GetType().Name });
        }

        protected virtual void OnAfterDraw(AfterDrawLegendItemEventArgs e)
        {
            base.ThrowExceptionIfDisposed();
            // Overrides should call this base method, or AfterDraw subscribers are not raised.
            base.RaiseEvent(ControlElement.EventAfterDraw, e);
        }

        protected virtual void OnBeforeDraw(BeforeDrawLegendItemEventArgs e)
        {
            base.ThrowExceptionIfDisposed();
            base.RaiseEvent(ControlElement.EventBeforeDraw, e);
        }

        private static BeforeDrawLegendItemEventArgs CreateBeforeDrawArgs(ControlElementDrawEventArgs args)
        {
            // The item comes from args.Element.Object through as, so it is null when that object
            // is not a LegendItem.
            return new BeforeDrawLegendItemEventArgs(args.Element.Object as LegendItem, args.Graphics, args.Bounds, args.Cancel);
        }

        private static AfterDrawLegendItemEventArgs CreateAfterDrawArgs(ControlElementDrawEventArgs args)
        {
            return new AfterDrawLegendItemEventArgs(args.Element.Object as LegendItem, args.Graphics, args.Bounds);
        }

        [Description("The object to display for the legend item."), Editor("NationalInstruments.UI.Internal.Design.LegendItemSourceEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor)), TypeConverter(typeof(LegendItemSourceConverter)), RefreshProperties(RefreshProperties.Repaint), Category("Appearance")]
        public ILegendItemSource Source
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return this.LegendItemElement.Source;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                this.LegendItemElement.Source = value;
            }
        }

        [Description("The description of the legend item."), Category("Appearance")]
        public string Text
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return this.LegendItemElement.Text;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                this.LegendItemElement.Text = value;
            }
        }

        private LegendItemElement LegendItemElement
        {
            get
            {
                // Returns null if Element is not a LegendItemElement, and every member that
                // forwards to it would then throw NullReferenceException.
                return (this.Element as LegendItemElement);
            }
        }
    }
}
