/*
 * Bundles the values for drawing one magnitude circle annotation: the annotation, which part of it
 * is drawn, the arrow head and tail points, and the caption's point, size and angle. The two
 * factory methods take the Graphics and Bounds from a ControlElementDrawEventArgs and pass this
 * same instance into before-draw or after-draw event args. Part and the three points can be
 * reassigned after construction, so any change made to them before the after-draw args are built
 * is visible there. Annotation, caption size and caption angle stay fixed once constructed.
 */
using System.Drawing;
using NationalInstruments.UI;

#pragma warning disable 1591

namespace NationalInstruments.Restricted
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.Security.Permissions.StrongNameIdentityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    public class MagnitudeCircleAnnotationDrawArgs
    {
        MagnitudeCircleAnnotation m_annotation;
        MagnitudeCircleAnnotationPart m_part;
        PointF m_arrowHeadPoint;
        PointF m_arrowTailPoint;
        PointF m_captionPoint;
        Size m_captionSize;
        float m_captionAngle;

        /// <summary>
        /// Stores every argument unchanged, with no checks on ranges or null.
        /// </summary>
        public MagnitudeCircleAnnotationDrawArgs(MagnitudeCircleAnnotation annotation, MagnitudeCircleAnnotationPart annotationPart,
        PointF arrowHeadPoint, PointF arrowTailPoint, PointF captionPoint, Size captionSize, float captionAngle)
        {
            m_annotation = annotation;
            m_part = annotationPart;
            m_arrowHeadPoint = arrowHeadPoint;
            m_arrowTailPoint = arrowTailPoint;
            m_captionPoint = captionPoint;
            m_captionSize = captionSize;
            m_captionAngle = captionAngle;
        }

        public MagnitudeCircleAnnotation Annotation
        {
            get
            {
                return m_annotation;
            }
        }

        /// <summary>
        /// Unlike Annotation, this can be reassigned after construction.
        /// </summary>
        public MagnitudeCircleAnnotationPart Part
        {
            get
            {
                return m_part;
            }
            set
            {
                m_part = value;
            }
        }

        public Size CaptionSize
        {
            get
            {
                return m_captionSize;
            }
        }

        public float CaptionAngle
        {
            get
            {
                return m_captionAngle;
            }
        }

        /// <summary>
        /// PointF is a struct, so changing X or Y on the returned value leaves the stored point
        /// untouched; assign a whole new PointF to move the arrow head.
        /// </summary>
        public PointF ArrowHeadPoint
        {
            get
            {
                return m_arrowHeadPoint;
            }
            set
            {
                m_arrowHeadPoint = value;
            }
        }

        public PointF ArrowTailPoint
        {
            get
            {
                return m_arrowTailPoint;
            }
            set
            {
                m_arrowTailPoint = value;
            }
        }

        public PointF CaptionPoint
        {
            get
            {
                return m_captionPoint;
            }
            set
            {
                m_captionPoint = value;
            }
        }


        /// <summary>
        /// Passes this instance rather than a copy, so after-draw handlers see its current point
        /// and part values.
        /// </summary>
        public NationalInstruments.UI.AfterDrawMagnitudeCircleAnnotationEventArgs CreateAfterDrawMagnitudeCircleAnnotationEventArgs(
            ControlElementDrawEventArgs e)
        {
            return new NationalInstruments.UI.AfterDrawMagnitudeCircleAnnotationEventArgs(e.Graphics, e.Bounds, this);
        }

        /// <summary>
        /// e.Cancel is read once as a bool when the args are built, so later changes to e.Cancel do
        /// not reach the new args.
        /// </summary>
        public NationalInstruments.UI.BeforeDrawMagnitudeCircleAnnotationEventArgs CreateBeforeDrawMagnitudeCircleAnnotationEventArgs(
            ControlElementDrawEventArgs e)
        {
            return new NationalInstruments.UI.BeforeDrawMagnitudeCircleAnnotationEventArgs(e.Graphics, e.Bounds, e.Cancel, this);
        }

    }

}
