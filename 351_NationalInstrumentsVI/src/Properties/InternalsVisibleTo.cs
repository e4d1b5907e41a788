using System.Runtime.CompilerServices;

// Written new: the tests run the data capture's element of a panel control (381's ControlDataElement), which is internal.
[assembly: InternalsVisibleTo("351_NationalInstrumentsVI.Tests")]

// The analysis test panels' factories (278) make their panels' composition host through the internal TestPanelHostProvider.
[assembly: InternalsVisibleTo("NationalInstruments.Analysis.Design")]

// The HTML VI (235) gives its panel an HTML target implementation over the internal FrontPanelNativeTargetImplementation.
[assembly: InternalsVisibleTo("NationalInstruments.LabVIEW.HtmlVI")]
