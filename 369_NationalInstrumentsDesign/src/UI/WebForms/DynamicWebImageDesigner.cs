/*
 * Designer base that paints a custom preview on the design surface and acts as its own service
 * provider for the interfaces it implements. Initialize turns on custom painting, so the sealed
 * OnPaint calls DrawPreview. For an enabled control it draws directly; for a disabled one it draws
 * into an off-screen bitmap shown grayed. The default DrawPreview fills the bounds and centers a
 * caption, and subclasses replace it. It also adds an HTTP handler entry to the web.config
 * settings built by its base.
 */
namespace NationalInstruments.Design.UI.WebForms
{
	#region Using Directives

	// Base Api
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
    using System.Security.Permissions;
	using System.Web.UI;
	using System.Web.UI.Design;
	using System.Web.UI.Design.WebControls;
	using System.Web.UI.WebControls;
	using System.Windows.Forms;

	using NationalInstruments;
    using NationalInstruments.Restricted;
	using NationalInstruments.Design;
	using NationalInstruments.Design.UI;
	using NationalInstruments.UI;
	using NationalInstruments.UI.WebForms;

	#endregion

	internal class DynamicWebImageDesigner : AbstractControlDesigner, IDesignerActionServiceProvider, System.IServiceProvider, IDesignerView
	{
		// The text displayed to cue the user that this is the a special preview
		private const string PreviewText = "Dynamic Web Image";

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			this.SetViewFlags(ViewFlags.CustomPaint, true);
		}

		#region IServiceProvider Members

		object IServiceProvider.GetService(System.Type serviceType)
		{
			// Routes outside callers through the GetService override, so they also receive the
			// designer itself for the interfaces it implements.
			return this.GetService(serviceType);
		}

		#endregion

		#region IDesignerView Members

		void IDesignerView.BeginUpdate()
		{
			// A null member reports the whole component rather than one property; EndUpdate raises
			// the matching Changed.
			this.RaiseComponentChanging(null);
		}


		void IDesignerView.EndUpdate()
		{
			this.RaiseComponentChanged(null, null, null);
		}

		#endregion

		#region IServiceProvider Overrides

		protected override object GetService(Type serviceType)
		{
			object serviceObject = null;
			// When the designer itself implements the requested type, such as IDesignerView, it
			// answers before the base services.
			if(serviceType != null && serviceType.IsInstanceOfType(this))
				serviceObject = this;
			
			if(serviceObject == null)
				serviceObject = base.GetService(serviceType);

			return serviceObject;
		}

		#endregion

		#region Internal Helper Functions

		protected WebControl Control
		{
			get
			{
				// Null when the component is not a WebControl.
				WebControl control = this.Component as WebControl;
				return control;
			}
		}

		protected ISite Site
		{
			get
			{
				ISite site = null;
				if(this.Control != null)
				{
					if(this.Control.Site != null)
						site = this.Control.Site;
				}
				
				return site;
			}
		}
		
		#endregion

		protected override WebControlConfiguration GetControlConfiguration()
		{
			WebControlConfiguration config = base.GetControlConfiguration();
			config.AddHttpHandlerEntry(ImageStateHandler.HandlerPath, typeof(ImageStateHandler), ImageStateHandler.HandlerVerb);
			return config;
		}

        // Strongest possible protection to prevent inheritors from changing this.
        sealed protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.Control.Enabled)
            {
                ComponentDrawArgs cd = new ComponentDrawArgs(e.Graphics, e.ClipRectangle);
                this.DrawPreview(cd);
            }
            else
            {
                // The off-screen image has the clip size with its origin at 0,0, so DrawPreview
                // lays out against that area, and the result is drawn back at the clip rectangle.
                Rectangle srcRect = new Rectangle(0, 0, e.ClipRectangle.Width, e.ClipRectangle.Height);
                using (System.Drawing.Image img = GraphicsInternal.CreateBitmap(srcRect.Width, srcRect.Height))
                using (Graphics gfx = Graphics.FromImage(img))
                {
                    ComponentDrawArgs cd = new ComponentDrawArgs(gfx, srcRect);
                    this.DrawPreview(cd);
                    GraphicsInternal.DrawImageDisabled(e.Graphics, img, e.ClipRectangle);
                }
            }
        }

		protected virtual void DrawPreview(ComponentDrawArgs args)
		{
            Graphics g = args.Graphics;
            Rectangle bounds = args.Bounds;
            Color foreground = System.Drawing.Color.White;
			Color background = System.Drawing.Color.Black;
			Font font = System.Drawing.SystemFonts.CaptionFont;

            DynamicWebImage dwi = this.Component as DynamicWebImage;
            if (dwi != null)
            {
                // Empty or Transparent colors keep the white fill and black text; otherwise the
                // fill takes the control's BackColor and the text and border take its ForeColor.
                if (dwi.BackColor != System.Drawing.Color.Empty && dwi.BackColor != System.Drawing.Color.Transparent)
                {
                    foreground = dwi.BackColor;
                }
                if (dwi.ForeColor != System.Drawing.Color.Empty && dwi.ForeColor != System.Drawing.Color.Transparent)
                {
                    background = dwi.ForeColor;
                }
            }

			SizeF textSize = g.MeasureString(PreviewText, font);
            // Example: bounds X 10 and width 200 with text width 120 give x = 10 + 40 = 50; text
            // wider than the bounds starts at 0, not at bounds.X.
            float x = (textSize.Width > bounds.Width) ? 0 : bounds.X + (bounds.Width - textSize.Width) / 2;
            float y = (textSize.Height > bounds.Height) ? 0 : bounds.Y + (bounds.Height - textSize.Height) / 2;

            using (Brush foregroundBrush = new SolidBrush(foreground))
			using (Brush backgroundBrush = new SolidBrush(background))
			using (Pen backgroundPen = new Pen(background))
            {
                g.FillRectangle(foregroundBrush, bounds);
                g.DrawString(PreviewText, font, backgroundBrush, x, y);
                // Width and height are reduced by one because DrawRectangle covers one pixel more
                // than its size, which keeps the border inside the bounds.
                g.DrawRectangle(backgroundPen, new Rectangle(bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1));
            }
		}
	}
}
