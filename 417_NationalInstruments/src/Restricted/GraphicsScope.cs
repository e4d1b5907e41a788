using System;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Base Dispose class for usage with 'using' statement,
    /// wraps a Graphics object's Save and Restore methods.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.Security.Permissions.StrongNameIdentityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    public abstract class GraphicsScope : IDisposable
    {
        #region Construction

        /// <summary>
        /// Protected constructor, call Save on the specified graphics object.
        /// </summary>
        /// <param name="graphics">Graphics object to Save and eventually Restore.</param>
        protected GraphicsScope(Graphics graphics)
        {
            mGraphics = graphics;
            // The state is taken before any subclass constructor runs, so clip, transform and
            // smoothing changes made in those constructors are all undone by Restore.
            mSavedState = mGraphics.Save();
        }
        #endregion

        #region Factory Methods
        /// <summary>
        /// Returns a generic graphics state GraphicsScope object.
        /// </summary>
        /// <param name="graphics">Graphics object to wrap.</param>
        /// <returns>
        /// A GraphicsScope which calls Save immediately and Restore on Dispose.
        /// </returns>
        public static GraphicsScope CreateGenericStateScope(Graphics graphics)
        {
            return new GenericStateScope(graphics);
        }

        /// <summary>
        /// Returns a ClipScope object.
        /// </summary>
        /// <param name="graphics">Graphics object to wrap.</param>
        /// <param name="bounds"> Bounds of clip region to set. </param>
        /// <returns>
        /// A GraphicsScope which sets the clip region bounds to the bounds 
        /// of the given rectangle
        /// </returns>
        public static GraphicsScope CreateClipScope(Graphics graphics, Rectangle bounds)
        {
            return new ClipScope(graphics, bounds);
        }

        /// <summary>
        /// Returns a ClipScope object.
        /// </summary>
        /// <param name="graphics">Graphics object to wrap.</param>
        /// <param name="bounds"> Bounds of clip region to set. </param>
        /// <returns>
        /// A GraphicsScope which sets the clip region bounds to the bounds 
        /// of the given rectangle
        /// </returns>
        public static GraphicsScope CreateClipScope(Graphics graphics, RectangleF bounds)
        {
            return new ClipScope(graphics, bounds);
        }

        /// <summary>
        /// Returns a ClipScope object.
        /// </summary>
        /// <param name="graphics">Graphics object to wrap.</param>
        /// <param name="graphicsPath"> Path of clip region to set. </param>
        /// <returns>
        /// A GraphicsScope which sets the clip region to the GraphicsPath.
        /// </returns>
        public static GraphicsScope CreateClipScope(Graphics graphics, GraphicsPath graphicsPath)
        {
            return new ClipScope(graphics, graphicsPath);
        }

        /// <summary>
        /// Returns a TranslatedClipScope object.
        /// </summary>
        /// <param name="graphics">Graphics object to wrap.</param>
        /// <param name="bounds"> Bounds of clip region to set. </param>
        /// <returns>
        /// A GraphicsScope which sets the clip region bounds to the bounds
        /// of the rectangle and transforms to the origin of the clipping rectangle. 
        /// </returns>
        public static GraphicsScope CreateTranslatedClipScope(Graphics graphics, ref Rectangle bounds)
        {
            // bounds is changed in place. On return it is relative to the new origin, with X and Y
            // both 0.
            return new TranslatedClipScope(graphics, ref bounds);
        }

        /// <summary>
        /// Returns an AntiAliasedScope object.
        /// </summary>
        /// <param name="graphics">Graphics object to wrap.</param>
        /// <param name="bounds"> Bounds of the drawing area; not used. </param>
        /// <returns>
        /// A GraphicsScope which sets the smoothing mode to anti-alias.
        /// </returns>
        public static GraphicsScope CreateAntiAliasedScope(Graphics graphics, Rectangle bounds)
        {
            return new AntiAliasedScope(graphics, bounds);
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Implement IDisposable.  Restores the graphics state.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // There is no finalizer in this class. This call only matters if a subclass adds one.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Restores the graphics state.
        /// </summary>
        /// <param name="disposing">True if explicitly disposing.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Restore only runs on an explicit Dispose. When disposing is false the Graphics
            // object may already be gone, so nothing is touched there.
            if (disposing)
            {
                if (mGraphics != null
                    && mSavedState != null)
                {
                    // Restore also drops any states saved on this Graphics after mSavedState, so
                    // scopes should be disposed in the reverse order they were created, as nested
                    // using blocks do.
                    mGraphics.Restore(mSavedState);
                    // Clearing both fields makes a second Dispose call do nothing instead of
                    // restoring a stale state.
                    mGraphics = null;
                    mSavedState = null;
                }
            }
        }
        #endregion

        #region Internal Implementation
        /// <summary>
        /// Adds nothing to the base class. Whatever the caller changes inside the scope is rolled
        /// back on Dispose.
        /// </summary>
        private class GenericStateScope : GraphicsScope
        {
            public GenericStateScope(Graphics graphics) : base(graphics)
            {
            }
        }

        private class ClipScope : GraphicsScope
        {
            public ClipScope(Graphics graphics, Rectangle bounds) : base(graphics)
            {
                // Intersect combines the new rectangle with the clip already in effect, so nested
                // clip scopes can only shrink the drawable area.
                Graphics.SetClip(bounds, CombineMode.Intersect);
            }
            public ClipScope(Graphics graphics, RectangleF bounds) : base(graphics)
            {
                Graphics.SetClip(bounds, CombineMode.Intersect);
            }
            public ClipScope(Graphics graphics, GraphicsPath graphicsPath) : base(graphics)
            {
                // The path is used when the clip is set, so it can be disposed after this call.
                graphics.SetClip(graphicsPath, CombineMode.Intersect);
            }
        }

        private class TranslatedClipScope : GraphicsScope
        {
            public TranslatedClipScope(Graphics graphics, ref Rectangle bounds) : base(graphics)
            {
                // translate to the origin of the clipping rectangle
                graphics.TranslateTransform(bounds.X, bounds.Y);

                // translate the write rectangle to the origin of the clipping rectangle
                bounds.Offset(-bounds.X, -bounds.Y);

                // set the clipping rectangle
                graphics.SetClip(bounds, CombineMode.Intersect);
            }
        }

        private class AntiAliasedScope : GraphicsScope
        {
            public AntiAliasedScope(Graphics graphics, Rectangle bounds) : base(graphics)
            {
                // Only SmoothingMode changes here. The bounds argument is accepted but never read.
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
            }
        }

        #endregion

        #region Data members

        /// <summary>
        /// Graphics object.
        /// </summary>
        protected Graphics Graphics { get { return mGraphics; } }

        /// <summary>
        /// Graphics object.
        /// </summary>
        private Graphics mGraphics;

        /// <summary>
        /// Saved state of the graphics object.
        /// </summary>
        private GraphicsState mSavedState;
        #endregion
    }
}
