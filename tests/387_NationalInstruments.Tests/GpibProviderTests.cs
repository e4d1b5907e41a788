/*
 * Tests a GPIB parameter provider in two ways. The first test checks that building the real
 * provider on a machine without the GPIB driver throws DllNotFoundException, and that its
 * no-boards name is read from the assembly's resource table. The second test builds a local
 * two-level provider: Boards exposes the descriptor of its single Board, and Board holds a fixed
 * list of addresses plus the current one. It walks that tree the way a property grid does, from
 * the top descriptor through its converter's properties to the board. It then reads the board's
 * values, sets a new one and checks that the change reaches the event and the generated
 * expressions.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Resources;
using NationalInstruments.MeasurementStudio.ParameterAssistant;
using Xunit;

namespace NationalInstruments.MeasurementStudio.Tools.Gpib.Tests
{
    public class GpibProviderTests
    {
        [Fact]
        public void WithoutTheGpibDriverTheProviderReportsTheMissingLibrary()
        {
            // This test only passes where the native GPIB library cannot be loaded, so
            // construction fails before any board is listed.
            Assert.Throws<DllNotFoundException>(() => new GpibProvider());

            // The names it shows with the driver come from its string table.
            var strings = new ResourceManager("NationalInstruments.MeasurementStudio.Tools.Gpib.Resources", typeof(GpibProvider).Assembly);
            // GetString returns null for an unknown key, so a renamed resource key fails this
            // equality as well as a changed text.
            Assert.Equal("GPIB (no boards found)", strings.GetString("GpibProvider_NoBoardsName"));
        }
    }

    // Providers as the GPIB provider and its boards are made: the board lists addresses and picks the first.
    internal sealed class Board : ItemListProvider
    {
        /// <summary>
        /// Two fixed addresses, and the first one is the value a new Board starts with.
        /// </summary>
        private readonly string[] _values = { "5, 0", "7, 96" };
        private string _current;

        public Board()
        {
            _current = _values[0];
            Init();
        }

        public override string Name { get { return "GPIB0 (PCI-GPIB)"; } }
        public override string Description { get { return "The addresses on board 0."; } }
        public override string HelpKeyword { get { return "GpibParameterProviderBoards"; } }
        /// <summary>
        /// A null assignment is ignored and anything else is stored as its string form, so a value
        /// from ConvertFromString ends up as a plain string that the three expression properties
        /// return unchanged.
        /// </summary>
        public override object Value { get { return _current; } set { if (value != null) _current = value.ToString(); } }
        public override ICollection Values { get { return _values; } }
        /// <summary>
        /// Exclusive values mean the converter reports that only the listed addresses may be
        /// picked, which the test checks through GetStandardValuesExclusive.
        /// </summary>
        public override bool ValuesExclusive { get { return true; } }
        public override string CppExpression { get { return _current; } }
        public override string CSharpExpression { get { return _current; } }
        public override string VisualBasicExpression { get { return _current; } }
    }

    internal sealed class Boards : ExpandableProvider
    {
        public readonly Board Board = new Board();

        public override PropertyDescriptorCollection GetProperties()
        {
            // Only one child descriptor is returned, which is why the test can use Assert.Single
            // when expanding Boards.
            return new PropertyDescriptorCollection(new[] { Board.Descriptor });
        }
    }

    public class ParameterAssistantTests
    {
        [Fact]
        public void TheAssistantShowsABoardsAddressesAndTakesThePickedOne()
        {
            var boards = new Boards();
            PropertyDescriptor top = boards.Descriptor;

            Assert.Equal("Boards", top.Name);
            Assert.True(top.IsReadOnly);
            // GetValue is called with no component, yet it still returns the Boards instance
            // itself.
            Assert.Same(boards, top.GetValue(null));
            // Expanding the top descriptor's value through its converter must yield exactly the
            // board's descriptor.
            PropertyDescriptor board = Assert.Single(top.Converter.GetProperties(null, top.GetValue(null), null).Cast<PropertyDescriptor>());

            Assert.Equal("GPIB0 (PCI-GPIB)", board.Name);
            Assert.Equal("The addresses on board 0.", board.Description);
            Assert.Equal("GpibParameterProviderBoards", ((HelpKeywordAttribute)board.Attributes[typeof(HelpKeywordAttribute)]).HelpKeyword);
            Assert.Equal("5, 0", board.GetValue(null));
            // The standard values keep the order of the board's array, "5, 0" first.
            Assert.Equal(new object[] { "5, 0", "7, 96" }, board.Converter.GetStandardValues(null).Cast<object>());
            Assert.True(board.Converter.GetStandardValuesExclusive(null));

            bool changed = false;
            // The handler is registered for the boards component, so it fires only when SetValue
            // is called with that same component.
            board.AddValueChanged(boards, (s, e) => changed = true);
            // ConvertFromString turns the text into the value passed to Board.Value, after which
            // every expression property reads "7, 96".
            board.SetValue(boards, board.Converter.ConvertFromString("7, 96"));
            Assert.True(changed);
            Assert.Equal("7, 96", boards.Board.CSharpExpression);
        }
    }
}
