/*
 * A Boolean control element that draws a switch through a pluggable SwitchStyle, choosing OnColor
 * or OffColor from Value, and keeps that style in step with reset, serialization and cloning.
 */
using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	internal class SwitchElement : BooleanElement
	{
	    public static readonly PropertyKey PropertyStyle = new PropertyKey("Style");
	    private SwitchStyle m_style;
	    /// <summary>
	    /// Style equality is by reference throughout, so only this exact instance counts as the
	    /// default.
	    /// </summary>
	    private static readonly SwitchStyle s_defaultStyle = SwitchStyle.VerticalToggle;

	    #region Constructors

	    public SwitchElement()
	    {
	    }

	    public SwitchElement(object obj)
            : base(obj)
	    {
	        m_style = s_defaultStyle;
	        // Only the foreground phase is drawn, and DrawForeground hands all of the drawing to
	        // the style.
	        DrawPhases = DrawPhases.Foreground;
	    }

	    #endregion

	    #region Public properites

	    public SwitchStyle Style
	    {
	        get
	        {
	            return m_style;
	        }

	        set
	        {
	            // Assigning the same instance raises no events; a different one triggers a redraw
	            // and a Style change notification.
	            if (!ReferenceEquals(m_style, value))
	            {
	                m_style = value;
	                OnAppearanceChanged();
	                OnPropertyChanged(PropertyStyle);
	            }
	        }
	    }

	    #endregion

	    protected override ControlElement CreateClone()
	    {
	        return new SwitchElement();
	    }

	    protected override void DrawForeground(ComponentDrawArgsInternal args)
	    {
	        //set the clip bounds
	        using (GraphicsScope.CreateClipScope(args.Graphics, args.Bounds))
	        {
	            System.Drawing.Color color = (Value) ? OnColor : OffColor;
	            
	            // The enclosing clip scope limits drawing to args.Bounds, so the style cannot
	            // paint outside the element.
	            m_style.Draw(Owner, new SwitchStyleDrawArgs(args.Graphics, args.Bounds, color, Value));
	        }
	    }

	    public override void ResetValue(object propertyKey)
	    {
	        if (propertyKey == PropertyStyle)
	        {
	            Style = s_defaultStyle;
	        }
	        else
	        {
	            base.ResetValue(propertyKey);
	        }
	    }

	    public override bool ShouldSerializeValue(object propertyKey)
	    {
	        if (propertyKey == PropertyStyle)
	        {
	            return !ReferenceEquals(Style, s_defaultStyle);
	        }
	        return base.ShouldSerializeValue(propertyKey);
	    }

	    protected override void CopyTo(ControlElement clone)
	    {
	        base.CopyTo(clone);
	        SwitchElement element = clone as SwitchElement;
	        element.m_style = m_style;
	    }
	}
}
