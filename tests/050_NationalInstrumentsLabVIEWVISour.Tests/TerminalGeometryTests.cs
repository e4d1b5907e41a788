using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using Xunit;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Tests
{
    // Where a node's terminals sit and where wires attach to them: the parameter geometries that
    // the primitives direct by the flow of their terminals.
    public class TerminalGeometryTests
    {
        [Fact]
        public void DirectingAGeometryAttachesInputsOnTheLeftEdgeAndOutputsOnTheRightEdge()
        {
            ParameterGeometry geometry = ParameterGeometry.GetBuiltin("OneLeftOneRight");
            // Its first terminal stands on the right edge, its second on the left.
            ParameterGeometry directed = geometry.Direct(Direction.Output, Direction.Input);

            Assert.Equal(new Point(1, 0.5), directed.TerminalGeometries[0].RelativeHotspot);
            Assert.Equal(new Point(0, 0.5), directed.TerminalGeometries[1].RelativeHotspot);
            // An input that stands on no left edge attaches at its top.
            Assert.Equal(new Point(0.5, 0), geometry.Direct(Direction.Input, Direction.Output).TerminalGeometries[0].RelativeHotspot);
            Assert.Equal(geometry.TerminalGeometries.Select(t => t.Bounds), directed.TerminalGeometries.Select(t => t.Bounds));
        }

        [Fact]
        public void DirectingRefusesADirectionCountOtherThanTheTerminalCount()
        {
            ParameterGeometry geometry = ParameterGeometry.GetBuiltin("OneLeftOneRight");
            Assert.Throws<InvalidOperationException>(() => geometry.Direct(Direction.Input));
        }

        [Fact]
        public void FlippingHorizontallyMirrorsTheTerminalsAcrossTheNode()
        {
            ParameterGeometry geometry = ParameterGeometry.GetBuiltin("OneLeftOneRight");
            ParameterGeometry flipped = geometry.Flip(Orientation.Horizontal);

            Rect left = geometry.TerminalGeometries[1].Bounds;
            Rect mirrored = flipped.TerminalGeometries[1].Bounds;
            Assert.Equal(geometry.Width - left.Right, mirrored.Left);
            Assert.Equal(left.Top, mirrored.Top);
            Assert.Equal(left.Size, mirrored.Size);
        }
    }
}
