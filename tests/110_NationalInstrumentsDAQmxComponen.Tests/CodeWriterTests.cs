/*
 * Drives CodeWriter through its block-opening and statement methods, then reads the collected
 * statements with GetCodeStatements. Code.Of renders them as C#, and Code.Flat collapses the
 * whitespace so each expected string compares on one line. The tests cover nested try, for, if and
 * else blocks, and the MStudioException thrown for a block closed out of order or still open when
 * read. They also cover array declarations sized from component properties and the conversion of
 * values or their turning into text for display.
 */
using System;
using System.CodeDom;
using System.Windows.Forms;
using NationalInstruments.MeasurementStudio;
using Xunit;

namespace NationalInstruments.DAQmx.ComponentModel.Design.Tests
{
    /// <summary>
    /// The statement writer the wizards generate their handlers with: blocks nest in the order they are opened,
    /// and a block ended out of order, or statements read with a block still open, are refused.
    /// </summary>
    public class CodeWriterTests
    {
        [Fact]
        public void NestedBlocksEndUpInsideEachOther()
        {
            var writer = new CodeWriter();
            writer.WriteTryBlock();
            // The last argument is the loop step: with 2 the increment renders as "i = (i + 2)",
            // and the bound is data.Length.
            writer.WriteBeginForLoopWithPropertyTest("i", "data", "Length", 2);
            writer.WriteBeginConditionWithProperty("switch1", "Value");
            writer.WriteInstanceMethodCall("task1", "StartRead");
            // Else closes the open if body and starts its alternative; the EndCondition after it
            // closes the whole if, and only then can EndForLoop close the loop around it.
            writer.WriteElseCondition();
            writer.WriteInstanceMethodCall("task1", "StopRead");
            writer.WriteEndCondition();
            writer.WriteEndForLoop();
            writer.WriteCatchClause(typeof(DaqException), "ex");
            writer.WriteMessageBoxShowErrorStatementWithTextVariable("Failed: ", "ex.Message", "Error");
            writer.WriteFinally();
            writer.WritePropertySetWithPrimitiveValue("button1", "Enabled", true);
            writer.WriteEndTry();
            // The comment is written after EndTry, so it lands at top level after the finally
            // block rather than inside it.
            writer.WriteComment("done");

            string code = Code.Flat(Code.Of(writer.GetCodeStatements()));

            Assert.Equal("try { for (int i = 0; (i < data.Length); i = (i + 2)) { if (switch1.Value) { task1.StartRead(); } "
                + "else { task1.StopRead(); } } } catch (NationalInstruments.DAQmx.DaqException ex) { "
                + "MessageBox.Show((\"Failed: \" + ex.Message), \"Error\", MessageBoxButtons.OK, MessageBoxIcon.Warning); } "
                + "finally { button1.Enabled = true; } // done", code);
        }

        [Fact]
        public void BlocksEndedOutOfOrderOrLeftOpenAreRefused()
        {
            var writer = new CodeWriter();
            // With no block open, neither an else nor an end of try has anything to close, so both
            // throw.
            Assert.Throws<MStudioException>(() => writer.WriteElseCondition());
            Assert.Throws<MStudioException>(() => writer.WriteEndTry());

            writer.WriteBeginForLoopWithArrayGetLength("i", "data", "dimension");
            Assert.Throws<MStudioException>(() => writer.WriteEndCondition());
            Assert.Throws<MStudioException>(() => writer.WriteCatchClause(typeof(Exception), "ex"));
            // Reading the statements while the for loop is open throws too; once it is closed, the
            // whole loop comes back as one top-level statement.
            Assert.Throws<MStudioException>(() => writer.GetCodeStatements());

            writer.WriteEndForLoop();
            Assert.Single(writer.GetCodeStatements());
        }

        [Fact]
        public void ArraysAreDeclaredFromTheComponentsSizes()
        {
            var writer = new CodeWriter();
            writer.WriteVariableDeclarationArray1D(typeof(double[]), "data", "reader", "Count");
            writer.WriteVariableDeclarationArray2D(typeof(uint[,]), "grid", "reader", "Channels", "Samples");
            writer.WriteArray2DSetWithStaticMethodCall("grid", "i", "j", typeof(Convert), "ToUInt32", "value");
            writer.WritePropertySetWith2DArrayElement("numericEdit1", "Value", "grid", "i", "j");

            Assert.Equal("double[] data = new double[reader.Count]; "
                + "uint[,] grid = ((uint[,])(System.Array.CreateInstance(typeof(uint), reader.Channels, reader.Samples))); "
                + "grid[i, j] = System.Convert.ToUInt32(value); numericEdit1.Value = grid[i, j];", Code.Flat(Code.Of(writer.GetCodeStatements())));

            // A non-array type is refused by both array declarations with ArgumentException, after
            // the valid statements above were already read.
            Assert.Throws<ArgumentException>(() => writer.WriteVariableDeclarationArray1D(typeof(double), "x", "reader", "Count"));
            Assert.Throws<ArgumentException>(() => writer.WriteVariableDeclarationArray2D(typeof(double), "x", "reader", "A", "B"));
        }

        [Fact]
        public void DataIsConvertedOrTurnedIntoTextForTheDisplay()
        {
            var writer = new CodeWriter();
            writer.WriteVariableDeclarationWithConversion(typeof(double[]), "controlData", "acquiredData");
            // Given double, the value is turned into text with ToString(); given string, the next
            // call assigns it as it is.
            writer.WriteStringPropertySetForCollectionInContainerWithVariable("dataGridView1", "Rows", "i", "Value", "sample", typeof(double));
            writer.WriteStringPropertySetForCollectionInContainerWithVariable("dataGridView1", "Rows", "i", "Value", "name", typeof(string));
            writer.WriteGetDaqException("error", "e", "Exception");

            Assert.Equal("double[] controlData = NationalInstruments.DataConverter.Convert<double[]>(acquiredData); "
                + "dataGridView1.Rows[i].Value = sample.ToString(); dataGridView1.Rows[i].Value = name; "
                + "NationalInstruments.DAQmx.DaqException error = ((NationalInstruments.DAQmx.DaqException)(e.Exception));",
                Code.Flat(Code.Of(writer.GetCodeStatements())));
        }
    }
}
