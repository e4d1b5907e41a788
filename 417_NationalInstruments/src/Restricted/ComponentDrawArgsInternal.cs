using System;
using System.Drawing;
using NationalInstruments;
using NationalInstruments.UI;
using System.ComponentModel;
using System.Security.Permissions;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Contains data needed to draw a component.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    public class ComponentDrawArgsInternal : DrawArgs
    {
        /// <summary>
        /// Set only in the constructors and never changed afterwards.
        /// </summary>
        Rectangle m_bounds;
        /// <summary>
        /// Null when the two-argument constructor or the copy constructor is used.
        /// </summary>
        object m_o;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentDrawArgsInternal"/> class.
        /// </summary>
        /// <param name="graphics">The graphics to draw to.</param>
        /// <param name="bounds">The rectangle defining the bounds of the object to draw.</param>
        public ComponentDrawArgsInternal(Graphics graphics, Rectangle bounds)
            : this(graphics, bounds, null)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentDrawArgsInternal"/> class.
        /// </summary>
        /// <param name="graphics">The graphics to draw to.</param>
        /// <param name="bounds">The rectangle defining the bounds of the object to draw.</param>
        /// <param name="o">An object, if any, that is calling Draw(args).  May be null.</param>
        public ComponentDrawArgsInternal(Graphics graphics, Rectangle bounds, object o)
            : base(graphics)
        {
            // The bounds are kept as given; an empty or negative-size rectangle is not rejected.
            m_bounds = bounds;
            m_o = o;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="args">The args to copy.</param>
        public ComponentDrawArgsInternal(ComponentDrawArgs args)
            : base(args == null ? null : args.Graphics)
        {
            // A null source gives null graphics and Rectangle.Empty bounds rather than throwing.
            // The calling object is not carried over, so Object is always null for an instance
            // built this way.
            this.m_bounds = args == null ? Rectangle.Empty : args.Bounds;
        }

        /// <summary>
        /// Gets the area representing where to draw the object.
        /// </summary>
        /// <value>The bounds of the object to draw.</value>
        public Rectangle Bounds
        {
            get { return m_bounds; }
        }

        /// <summary>
        /// Gets the Object that is calling Draw(args).
        /// May be null.
        /// </summary>
        /// <value>The object, if any, calling <see cref="NationalInstruments.UI.IDrawable.Draw"/>.</value>
        public object Object
        {
            // May be null, so callers must check before using it.
            get { return m_o; }
        }
    }
}
