using System.Reflection;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.NativeTarget.Design.Tests
{
    /// <summary>
    /// The C library editor's parameter rows: a parameter shows the C spelling of its type, and a scalar input offers the
    /// pass-by popup; a type with no C spelling shows the unsupported text and offers no popup.
    /// </summary>
    public class CLibraryParameterViewModelTests
    {
        private static object CreateRow(ValriTor dataType)
        {
            var entryPoint = CLibraryEntryPoint.CreateCLibraryEntryPoint(ElementCreateInfo.ForNew);
            var parameter = CLibraryFunctionParameter.CreateCLibraryFunctionParameter(ElementCreateInfo.ForNew);
            parameter.ParameterName = "count";
            // The direction is internal to the part: an input, as the entry point sets it from an input-only signature parameter.
            typeof(CLibraryFunctionParameter).GetProperty("ParameterDirection", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(parameter, Direction.Input);
            parameter.ParameterDatatype = dataType;
            entryPoint.AddComponent(parameter, TransactionHints.Semantic);
            // The row's view model is internal to the part; the editor's view model provider makes it per parameter.
            var rowType = typeof(CLibraryEntryPoint).Assembly.GetType("NationalInstruments.NativeTarget.Design.CLibraryFunctionParameterViewModel");
            var row = System.Activator.CreateInstance(rowType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { parameter }, null);
            rowType.GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(row, null);
            return row;
        }

        private static object Get(object row, string name) => row.GetType().GetProperty(name).GetValue(row);

        [Fact]
        public void AScalarInputShowsItsCTypeAndOffersThePassByPopup()
        {
            var row = CreateRow(SolvaNia.Int32);

            Assert.Equal("int32_t", Get(row, "DataTypeText"));
            Assert.Equal("CLibraryScalarDataTypePopupViewModel", Get(row, "PopupViewModel").GetType().Name);
        }

        [Fact]
        public void ATypeWithNoCSpellingShowsTheUnsupportedTextAndNoPopup()
        {
            var row = CreateRow(SolvaNia.Path);

            Assert.StartsWith("The data type of one or more parameters is unsupported.", (string)Get(row, "DataTypeText"));
            Assert.False((bool)Get(row, "SupportsParameterPropertiesPopup"));
        }
    }
}
