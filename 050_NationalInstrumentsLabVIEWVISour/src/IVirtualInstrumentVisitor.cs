using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.LabVIEW.VI.Modeling;
namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// The base interface that all Virtual Instrument visitors must implement.
    /// </summary>
    public interface IVirtualInstrumentVisitor : IElementVisitor
    {
        /// <summary>
        /// Visits the element VirtualInstrument
        /// </summary>
        /// <param name="vi">The element to visit</param>
        void VisitVirtualInstrument(VirtualInstrument vi);

        /// <summary>
        /// Visits the element FrontPanel
        /// </summary>
        /// <param name="frontPanel">The element to visit</param>
        void VisitFrontPanel(FrontPanel frontPanel);

        /// <summary>
        /// Visits the element BlockDiagram
        /// </summary>
        /// <param name="blockDiagram">The element to visit</param>
        void VisitBlockDiagram(BlockDiagram blockDiagram);

        /// <summary>
        /// Visits the element Icon
        /// </summary>
        /// <param name="icon">The element to visit</param>
        void VisitIcon(Icon icon);

        /// <summary>
        /// Visits the element WhileLoop
        /// </summary>
        /// <param name="whileLoop">The element to visit</param>
        void VisitWhileLoop(WhileLoop whileLoop);

        /// <summary>
        /// Visits the element ConfigurableWhileLoop
        /// </summary>
        /// <param name="whileLoop">The element to visit</param>
        void VisitConfigurableWhileLoop(ConfigurableWhileLoop whileLoop);

        /// <summary>
        /// Visits the element CaseStructure
        /// </summary>
        /// <param name="caseStructure">The element to visit</param>
        void VisitCaseStructure(CaseStructure caseStructure);

        /// <summary>
        /// Visits the element ConfigurableCaseStructure
        /// </summary>
        /// <param name="caseStructure">The element to visit</param>
        void VisitConfigurableCaseStructure(ConfigurableCaseStructure caseStructure);

        /// <summary>
        /// Visits the element ConfigurableFlatCaseStructure
        /// </summary>
        /// <param name="flatCaseStructure">The element to visit</param>
        void VisitConfigurableFlatCaseStructure(ConfigurableFlatCaseStructure flatCaseStructure);

        /// <summary>
        /// Visits the element DataAccessor
        /// </summary>
        /// <param name="dataAccessor">The element to visit</param>
        void VisitDataAccessor(DataAccessor dataAccessor);

        /// <summary>
        /// Visits the element Loop
        /// </summary>
        /// <param name="loop">The element to visit</param>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Loop", Justification = "This is an acceptable name")]
        void VisitLoop(Loop loop);

        /// <summary>
        /// Visits the element LoopTunnel
        /// </summary>
        /// <param name="loopTunnel">The element to visit</param>
        void VisitLoopTunnel(LoopTunnel loopTunnel);

        /// <summary>
        /// Visits the element ConfigurableLoopTunnel
        /// </summary>
        /// <param name="configurableLoopTunnel">The element to visit</param>
        void VisitConfigurableLoopTunnel(ConfigurableLoopTunnel configurableLoopTunnel);
        /// <summary>
        /// Visits the element ConfigurableCaseTunnel
        /// </summary>
        /// <param name="configurableCaseTunnel">The element to visit</param>
        void VisitConfigurableCaseTunnel(ConfigurableCaseTunnel configurableCaseTunnel);
        /// <summary>
        /// Visits the element LoopCondition
        /// </summary>
        /// <param name="loopCondition">The element to visit</param>
        void VisitLoopCondition(LoopCondition loopCondition);

        /// <summary>
        /// Visits the element LoopCount
        /// </summary>
        /// <param name="loopCount">The element to visit</param>
        void VisitLoopCount(LoopCount loopCount);

        /// <summary>
        /// Visits the element LoopIteration
        /// </summary>
        /// <param name="loopIteration">The element to visit</param>
        void VisitLoopIteration(LoopIteration loopIteration);

        /// <summary>
        /// Visits the element Literal
        /// </summary>
        /// <param name="literal">The element to visit</param>
        void VisitLiteral(Literal literal);

        /// <summary>
        /// Visits the element MethodCall
        /// </summary>
        /// <param name="callStatic">The element to visit</param>
        void VisitMethodCall(MethodCall callStatic);

        /// <summary>
        /// Visits the element ConfigurableMegaAccessor
        /// </summary>
        /// <param name="configurableMegaAccessor">The element to visit</param>
        void VisitConfigurableMegaAccessor(ConfigurableMegaAccessor configurableMegaAccessor);

        /// <summary>
        /// Visits the element InterruptsToListenForDataItem
        /// </summary>
        /// <param name="interruptsToListenForDataItem">The element to visit</param>
        void VisitInterruptsToListenForDataItem(InterruptsToListenForDataItem interruptsToListenForDataItem);

        /// <summary>
        /// Visits the element ConfigurableMethodCall
        /// </summary>
        /// <param name="callStatic">The element to visit</param>
        void VisitConfigurableMethodCall(ConfigurableMethodCall callStatic);

        /// <summary>
        /// Visits the element ConfigurableWaitFor
        /// </summary>
        /// <param name="callStatic">The element to visit</param>
        void VisitConfigurableWaitFor(ConfigurableWaitFor callStatic);

        /// <summary>
        /// Visits the element ConfigurableMethodTerminal
        /// </summary>
        /// <param name="callStatic">The element to visit</param>
        void VisitConfigurableMethodTerminal(ConfigurableMethodTerminal callStatic);

        /// <summary>
        /// Visits the element BuiltInConfigurableMethodCall
        /// </summary>
        /// <param name="callStatic">The element to visit</param>
        void VisitBuiltInConfigurableMethodCall(
            BuiltInConfigurableMethodCall callStatic);

        /// <summary>
        /// Visits the element PairedConfigurableMethodCall
        /// </summary>
        /// <param name="callStatic">The element to visit</param>
        void VisitPairedConfigurableMethodCall(
            PairedConfigurableMethodCall callStatic);

        /// <summary>
        /// Visits the element SequenceNode
        /// </summary>
        /// <param name="sequenceNode">The element to visit</param>
        void VisitSequenceNode(SequenceNode sequenceNode);

        /// <summary>
        /// Visits the element DataItem
        /// </summary>
        /// <param name="dataItem">The element to visit</param>
        void VisitDataItem(DataItem dataItem);

        /// <summary>
        /// Visits the element Primitive
        /// </summary>
        /// <param name="primitive">The element to visit</param>
        void VisitPrimitive(Primitive primitive);

        /// <summary>
        /// Visits the element VINode
        /// </summary>
        /// <param name="viNode">The element to visit</param>
        void VisitVINode(VINode viNode);

        /// <summary>
        /// Visits the element ArrayIndex
        /// </summary>
        /// <param name="arrayIndex">The element to visit</param>
        void VisitArrayIndex(ArrayIndex arrayIndex);

        /// <summary>
        /// Visits the element ReplaceArraySubset
        /// </summary>
        /// <param name="replaceArraySubset">The element to visit</param>
        void VisitReplaceArraySubset(ReplaceArraySubset replaceArraySubset);

        /// <summary>
        /// Visits the element InsertIntoArray
        /// </summary>
        /// <param name="insertIntoArray">The element to visit</param>
        void VisitInsertIntoArray(InsertIntoArray insertIntoArray);

        /// <summary>
        /// Visits the element InitializeArray
        /// </summary>
        /// <param name="initializeArray">The element to visit</param>
        void VisitInitializeArray(InitializeArray initializeArray);

        /// <summary>
        /// Visits the element BuildArray
        /// </summary>
        /// <param name="buildArray">The element to visit</param>
        void VisitBuildArray(BuildArray buildArray);

        /// <summary>
        /// Visits the element ReshapeArray
        /// </summary>
        /// <param name="reshapeArray">The element to visit</param>
        void VisitReshapeArray(ReshapeArray reshapeArray);

        /// <summary>
        /// Visits the element InterleaveArray
        /// </summary>
        /// <param name="interleaveArray">The element to visit</param>
        void VisitInterleaveArray(InterleaveArray interleaveArray);

        /// <summary>
        /// Visits the element DecimateArray
        /// </summary>
        /// <param name="decimateArray">The element to visit</param>
        void VisitDecimateArray(DecimateArray decimateArray);

        /// <summary>
        /// Visits the element DeleteFromArray
        /// </summary>
        /// <param name="deleteFromArray">The element to visit</param>
        void VisitDeleteFromArray(DeleteFromArray deleteFromArray);

        /// <summary>
        /// Visits the element ArraySubset
        /// </summary>
        /// <param name="arraySubset">The element to visit</param>
        void VisitArraySubset(ArraySubset arraySubset);

        /// <summary>
        /// Visits the element Bundle
        /// </summary>
        /// <param name="bundle">The element to visit</param>
        void VisitBundle(Bundle bundle);

        /// <summary>
        /// Visits the element Unbundle
        /// </summary>
        /// <param name="unbundle">The element to visit</param>
        void VisitUnbundle(Unbundle unbundle);

        /// <summary>
        /// Visits the element ConcatenateStrings
        /// </summary>
        /// <param name="concatenateStrings">The element to visit</param>
        void VisitConcatenateStrings(ConcatenateStrings concatenateStrings);

        /// <summary>
        /// Visits the element FormatIntoString
        /// </summary>
        /// <param name="formatIntoString">The element to visit</param>
        void VisitFormatIntoString(FormatIntoString formatIntoString);

        /// <summary>
        /// Visits the element ScanFromString
        /// </summary>
        /// <param name="scanFromString">The element to visit</param>
        void VisitScanFromString(ScanFromString scanFromString);

        /// <summary>
        /// Visits the element ScanValue
        /// </summary>
        /// <param name="scanValue">The element to visit</param>
        void VisitScanValue(ScanValue scanValue);

        /// <summary>
        /// Visits the element ToMoreSpecificClass
        /// </summary>
        /// <param name="toMoreSpecificClass">The element to visit</param>
        void VisitToMoreSpecificClass(ToMoreSpecificClass toMoreSpecificClass);

        /// <summary>
        /// Visits the element ForLoop
        /// </summary>
        /// <param name="forLoop">The element to visit</param>
        void VisitForLoop(ForLoop forLoop);

        /// <summary>
        /// Visits the element FlatSequence
        /// </summary>
        /// <param name="flatSequence">The element to visit</param>
        void VisitFlatSequence(FlatSequence flatSequence);

        /// <summary>
        /// Visits the element CaseSelector
        /// </summary>
        /// <param name="caseSelector">The element to visit</param>
        void VisitCaseSelector(CaseSelector caseSelector);

        /// <summary>
        /// Visits the element CaseTunnel
        /// </summary>
        /// <param name="caseTunnel">The element to visit</param>
        void VisitCaseTunnel(CaseTunnel caseTunnel);

        /// <summary>
        /// Visits the element FlatSequenceTunnel
        /// </summary>
        /// <param name="tunnel">The element to visit</param>
        void VisitFlatSequenceTunnel(FlatSequenceTunnel tunnel);
        /// <summary>
        /// Visits the element CaseDiagram
        /// </summary>
        /// <param name="caseDiagram">The element to visit</param>
        void VisitCaseDiagram(CaseDiagram caseDiagram);

        /// <summary>
        /// Visits the element RightShiftRegister
        /// </summary>
        /// <param name="register">The element to visit</param>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "register", Justification = "TODO")]
        void VisitRightShiftRegister(RightShiftRegister register);

        /// <summary>
        /// Visits the element LeftShiftRegister
        /// </summary>
        /// <param name="register">The element to visit</param>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "register", Justification = "TODO")]
        void VisitLeftShiftRegister(LeftShiftRegister register);

        /// <summary>
        /// Visits the element WaitMs
        /// </summary>
        /// <param name="waitMs">The element to visit</param>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Ms", Justification = "TODO")]
        void VisitWaitMs(WaitMs waitMs);

        /// <summary>
        /// Visits the element Comment
        /// </summary>
        /// <param name="comment">The element to visit</param>
        void VisitComment(Comment comment);

        /// <summary>
        /// Visits the element ComparisonNode
        /// </summary>
        /// <param name="comparisonNode">The element to visit</param>
        void VisitComparisonNode(ComparisonNode comparisonNode);

        /// <summary>
        /// Visits the element IsEqual
        /// </summary>
        /// <param name="isEqual">The element to visit</param>
        void VisitIsEqual(IsEqual isEqual);

        /// <summary>
        /// Visits the element IsNotEqual
        /// </summary>
        /// <param name="isNotEqual">The element to visit</param>
        void VisitIsNotEqual(IsNotEqual isNotEqual);

        /// <summary>
        /// Visits the element IsGreater
        /// </summary>
        /// <param name="isGreater">The element to visit</param>
        void VisitIsGreater(IsGreater isGreater);

        /// <summary>
        /// Visits the element IsLess
        /// </summary>
        /// <param name="isLess">The element to visit</param>
        void VisitIsLess(IsLess isLess);

        /// <summary>
        /// Visits the element IsGreaterOrEqual
        /// </summary>
        /// <param name="isGreaterOrEqual">The element to visit</param>
        void VisitIsGreaterOrEqual(IsGreaterOrEqual isGreaterOrEqual);

        /// <summary>
        /// Visits the element IsLessOrEqual
        /// </summary>
        /// <param name="isLessOrEqual">The element to visit</param>
        void VisitIsLessOrEqual(IsLessOrEqual isLessOrEqual);

        /// <summary>
        /// Visits the element MaxAndMin
        /// </summary>
        /// <param name="maxAndMin">The element to visit</param>
        void VisitMaxAndMin(MaxAndMin maxAndMin);

        /// <summary>
        /// Visits the element InRangeAndCoerce
        /// </summary>
        /// <param name="inRangeAndCoerce">The element to visit</param>
        void VisitInRangeAndCoerce(InRangeAndCoerce inRangeAndCoerce);

        /// <summary>
        /// Visits the element JoinNumbers
        /// </summary>
        /// <param name="joinNumbers">The element to visit</param>
        void VisitJoinNumbers(NationalInstruments.LabVIEW.VI.Modeling.JoinNumbers joinNumbers);

        /// <summary>
        /// Visits the element SplitNumber
        /// </summary>
        /// <param name="splitNumber">The element to visit</param>
        void VisitSplitNumber(NationalInstruments.LabVIEW.VI.Modeling.SplitNumber splitNumber);

        /// <summary>
        /// Visits the element StartBlock
        /// </summary>
        /// <param name="startBlock">The element to visit</param>
        void VisitStartBlock(StartBlock startBlock);
    }
}
