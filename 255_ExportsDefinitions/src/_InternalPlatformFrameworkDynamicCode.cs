using System.CodeDom.Compiler;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments.Composition;

#pragma warning disable 1591

#pragma warning disable 1591

#pragma warning restore 1591
