using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Border node geometry constrainer for a right shift register.
   /// </summary>
   public class RightShiftRegisterGuide : IBorderNodeGuide
   {
      #region Fields
      /// <summary>
      /// Usable area: the structure rectangle with the top and bottom border thickness removed.
      /// </summary>
      private SMRect _rect;
      private RightShiftRegister _rightRegister;
      private IEnumerable<SMRect> _avoidRects;
      #endregion

      /// <summary>
      /// Right shift register guide placement: keeps the right register level with its paired left
      /// register and out of the avoid rectangles.
      /// </summary>
      private SMThickness StructureThickness { get => _rightRegister.Structure.OuterBorderThickness; }

      private Structure AdornedStructure { get => _rightRegister.Structure; }

      private LeftShiftRegister PairedLeftShiftRegister
      {
         get => _rightRegister.LeftShiftRegister;
      }

      /// <inheritdoc />
      public float EdgeOverflow { get; set; }

      ///<summary>
      /// Initializes a new instance of the <see cref="RightShiftRegisterGuide"/> class.
      /// </summary>
      /// <param name="r">The bounding rectangle of the contained structure</param>
      /// <param name="rightRegister">The right shift register which uses this border node guide</param>
      /// <param name="border">Describes the thickness of the bounding structure's border</param>
      /// <param name="avoidRects">Any rectangle this guide should avoid overlapping, such as document nodes in the Loop if this is a For Loop or While Loop</param>
      public RightShiftRegisterGuide(SMRect r, RightShiftRegister rightRegister, SMThickness border, IEnumerable<SMRect> avoidRects)
      {
         _rect = r;
         _rect.Y += border.Top;
         // Clamped at 0 so that a structure shorter than its own borders never ends up with a
         // negative height.
         _rect.Height = Math.Max(_rect.Height - border.Top - border.Bottom, 0);

         _rightRegister = rightRegister;
         _avoidRects = avoidRects;
         // A null avoid list is treated as empty, so the Any checks further down never see null.
         if (_avoidRects == null)
         {
            _avoidRects = new List<SMRect>();
         }
      }

      #region Implementation of IBorderNodeGuide

      /// <inheritdoc />
      public BorderNodeGeometry ConstrainBounds(BorderNodeGeometry geometry, RectDifference oldMinusNew)
      {
         // The right rect is first snapped to the right edge and clamped vertically; the left rect
         // then takes the same Y so the pair is tested as one row.
         var rightRect = EnforceDocking(geometry);
         //Make sure the LeftShiftRegister already exists at this point, or when constraint is called they'll line up even if they are overlapping
         var leftRect = PairedLeftShiftRegister.Bounds;
         leftRect.Y = rightRect.Y;

         //If already good, just return
         if (IsGood(leftRect, rightRect))
         {
            return new BorderNodeGeometry(rightRect, BorderNodeDocking.Right);
         }

         // Candidates move in 5-unit steps, one set above and one set below, and each step moves
         // the left and right rect together.
         var upRightRect = rightRect;
         upRightRect.Y -= 5;
         var upLeftRect = leftRect;
         upLeftRect.Y -= 5;
         var downRightRect = rightRect;
         downRightRect.Y += 5;
         var downLeftRect = leftRect;
         downLeftRect.Y += 5;

         // The direction of the resize picks which way to search: shrinking searches upward,
         // growing searches downward, and no change searches both ways.
         var decreasing = oldMinusNew.Y > 0 || oldMinusNew.X > 0;
         var increasing = oldMinusNew.Y < 0 || oldMinusNew.X < 0;
         var straight = !decreasing && !increasing;
         while (true)
         {
            if (decreasing || straight)
            {
               if (IsGood(upLeftRect, upRightRect))
               {
                  return new BorderNodeGeometry(upRightRect, BorderNodeDocking.Right);
               }

               if (!IsInBounds(upLeftRect, upRightRect))
               {
                  // Once a direction leaves the bounds it is dropped; when both are dropped,
                  // straight becomes true and the search goes both ways until neither direction
                  // fits.
                  decreasing = false;
               }

               upLeftRect.Y -= 5;
               upRightRect.Y -= 5;
            }

            if (increasing || straight)
            {
               if (IsGood(downLeftRect, downRightRect))
               {
                  return new BorderNodeGeometry(downRightRect, BorderNodeDocking.Right);
               }

               if (!IsInBounds(downLeftRect, downRightRect))
               {
                  increasing = false;
               }

               downLeftRect.Y += 5;
               downRightRect.Y += 5;
            }

            if (straight && !IsInBounds(upLeftRect, upRightRect) && !IsInBounds(downLeftRect, downRightRect))
            {
               break;
            }

            straight = !decreasing && !increasing;
         }
         
         // If no spot fits, the docked position is used anyway, even if it overlaps something.
         return new BorderNodeGeometry(rightRect, BorderNodeDocking.Right);
      }

      /// <summary>
      /// The left rect is tested against the area widened by the paired guide's overflow, and the
      /// right rect against the area widened by this guide's overflow. For example, an overflow of
      /// 3 on a width of 100 spans X - 3 to X + 103.
      /// </summary>
      private bool IsInBounds(SMRect leftRect, SMRect rightRect)
      {
         var fullRect = _rect;
         var structureEdgeRect = _rect;
         structureEdgeRect.X -= EdgeOverflow;
         structureEdgeRect.Width += EdgeOverflow * 2;
         var pairGuide = AdornedStructure.GetGuide(PairedLeftShiftRegister);
         fullRect.X -= pairGuide.EdgeOverflow;
         fullRect.Width += pairGuide.EdgeOverflow * 2;
         return fullRect.Contains(leftRect) && structureEdgeRect.Contains(rightRect);
      }

      private bool IsGood(SMRect leftRect, SMRect rightRect)
      {
         //If the shift registers aren't within the structure they don't count
         if (!IsInBounds(leftRect, rightRect))
         {
            return false;
         }

         //If the rightRect overlaps a node & we aren't attaching
         if (_avoidRects.Any(r =>
               r.Overlaps(rightRect) || ((PairedLeftShiftRegister.Owner != null) && r.Overlaps(leftRect))))
         {
            return false;
         }

         return true;
      }

      /// <inheritdoc />
      public SMRect EnforceDocking(BorderNodeGeometry geometry)
      {
         // Y is held between the top border thickness and the lowest spot where the full height
         // still fits.
         var newY = Math.Max(StructureThickness.Top, geometry.Bounds.Y);
         newY = Math.Min(newY, _rect.Bottom - geometry.Bounds.Height);
 
         switch(geometry.Docking)
         {
            case BorderNodeDocking.Left:
               // Docked rects stick out past the edge by EdgeOverflow. For example, with a width
               // of 100, an item width of 10 and an overflow of 2, a right-docked rect sits at X =
               // 92.
               return new SMRect(-EdgeOverflow, newY, geometry.Bounds.Width, geometry.Bounds.Height);
            case BorderNodeDocking.Right:
               return new SMRect(_rect.Width - geometry.Bounds.Width + EdgeOverflow, newY, geometry.Bounds.Width, geometry.Bounds.Height);
            default:
               return geometry.Bounds;
         }
      }
      #endregion

  }
}
