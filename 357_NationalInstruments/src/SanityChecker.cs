using System;using System.Collections.Generic;using System.Collections.Immutable;using System.Diagnostics;using System.Diagnostics.CodeAnalysis;using System.Linq;using NationalInstruments.CommonModel;using NationalInstruments.Core;using NationalInstruments.DataTypes;using NationalInstruments.Dfir.Plugin;using NationalInstruments.ExecutionFramework;using NationalInstruments.Linking;using NationalInstruments.Compiler.SemanticAnalysis;namespace NationalInstruments.Dfir{public sealed class SanityChecker:NodeVisitor{private Node _nodeBeingChecked;public static bool ShouldRunSanityChecks{get;set;}=GlobalTestingState.IsDebugOrTestCode;public static bool ShouldThrowOnSanityFailure{get;set;}=true;

[DebuggerStepThrough]
private void Test<T>(T expected,T actual,params object[] additionalContext)
{
if(!EqualityComparer<T>.Default.Equals(expected,actual))
ReportSanityFailure(expected,actual,additionalContext);
}

[DebuggerStepThrough]
private void TestTrue(bool actual,params object[] additionalContext)
{
if(!actual)
{
ReportSanityFailure(true,false,additionalContext);
}
}

/// <summary>
/// When a sanity failure is found, this function is called to generate the failure message.
/// </summary>
/// <typeparam name="T">The type of the value being checked in the test.</typeparam>
/// <param name="expected">The expected value of actual.</param>
/// <param name="actual">The actual value that we expected to match expected.</param>
/// <param name="additionalContext">Additional "context objects". Nodes will be printed as paths, strings will be printed as-is, all others will have ToString called on them and printed</param>
private void ReportSanityFailure<T>(T expected,T actual,IEnumerable<object> additionalContext)
{
// With no node set, as during the id checks, the message carries no path.
var nodePath=_nodeBeingChecked==null?string.Empty:GetNodePath(_nodeBeingChecked);
var context=string.Join("\n    ",additionalContext.Select(GetContextString));
var sanityMessage=$"Expected <{expected}>, Actual <{actual}>. {nodePath}\n    {context}";
// When throwing is turned off, the message is built and then dropped. Checking continues past
// every failure, so later checks may meet null or inconsistent state.
if(ShouldThrowOnSanityFailure)
{
throw new SanityException(sanityMessage);
}
}

/// <summary>
/// Converts the context object into a string that can be used to give the context of a sanity failure.
/// </summary>
/// <param name="contextObject">The context object to convert into a string.</param>
/// <returns>context object as a string</returns>
string GetContextString(object contextObject)
{
// Strings come first so they print verbatim. Nodes print as type name plus unique id, and anything
// else prints as type name plus ToString. A null context object would throw on GetType.
var stringObject=contextObject as string;
if(stringObject!=null)
{
return stringObject;
}
var nodeObject=contextObject as Node;
if(nodeObject!=null)
{
return $"{nodeObject.GetType().Name} [{nodeObject.UniqueId}]";
}
return contextObject.GetType().Name+" : "+contextObject.ToString();
}

/// <summary>
/// Returns the path to a node using the node type and unique ID, appended to the DfirRoot name.
/// To help with debugging/tracking down issues.
/// </summary>
/// <param name="node">The node to get the path of.</param>
/// <returns>The path to this node.</returns>
private static string GetNodePath(Node node)
{
// The path walks ParentNode links up to the root, producing for example
// "Tunnel[12]-->ForLoop[7]-->DfirRoot[1]-->Name". A node without a parent ends with UNPARENTED
// instead of recursing further.
var nodePath=$"{node.GetType().Name}[{node.UniqueId}]";
if(node is DfirRoot)
{
return nodePath+"-->"+((DfirRoot)node).Name.ToString();
}
if(node.ParentNode==null)
{
return nodePath+"-->UNPARENTED";
}
return nodePath+"-->"+GetNodePath(node.ParentNode);
}

/// <summary>
/// Sanity checks will throw an exception if the following uniqueness assumptions are invalid
/// 1. The diagram has a unique id
/// 2. Every (non-error) node on the diagram has a unique id
/// 3. Every terminal on each (non-error) node on the diagram has a unique id
/// 4. Every data item has a unique id
/// </summary>
/// <param name="dfirRoot">The root to inspect for valid ids</param>
private void TestAllElementUniqueIdsAreUnique(DfirRoot dfirRoot)
{
// Nodes, terminals and data items are tracked by separate testers. Ids only need to be unique
// within their own kind, so a node and a terminal may share a number.
var nodeUniquenessTester=new UniqueIdTester(this,"Node");
var terminalUniquenessTester=new UniqueIdTester(this,"Terminal");

// The block diagram is registered before its contents, so a contained node that reuses its id is
// reported against it.
nodeUniquenessTester.Test(dfirRoot.BlockDiagram.UniqueId,dfirRoot.BlockDiagram);
foreach(var innerNode in dfirRoot.BlockDiagram.GetAllNodes())
{
nodeUniquenessTester.Test(innerNode.UniqueId,innerNode);
foreach(var term in innerNode.Terminals)
{
terminalUniquenessTester.Test(term.UniqueId,term);
}
}

var dataItemTester=new UniqueIdTester(this,"DataItem");
foreach(var item in dfirRoot.DataItems)
{
dataItemTester.Test(item.UniqueId,item);
}
}

/// <summary>
/// Sanity Check indended to catch issues where SourceModelId don't contain information necessary to determine
/// where nodes came from.
///
/// E.G. A node has a single SourceModelId, "UnkZNameZAZVoidZTopLevelZVoid", so Dreg can't determine
/// which operation these nodes came from, but only that they started in some block diagram of that component's PPL.
/// </summary>
/// <param name="dfirRoot">Dfir to inspect for bad SourceModelIds</param>
private void TestAllElementSourceModelIdsContainRoot(DfirRoot dfirRoot)
{
// The whole check is skipped when the root carries no source model ids at all, so graphs built
// without them are not flagged.
if(dfirRoot.HasAnySourceModelIds)
{
var badIdsFound=false;
foreach(var node in dfirRoot.GetAllNodesIncludingSelf())
{
badIdsFound|=TestSourceModelIdMatchesRoot(node,dfirRoot.Name);
foreach(var terminal in node.Terminals)
{
badIdsFound|=TestSourceModelIdMatchesRoot(terminal,dfirRoot.Name);
}
}
foreach(var item in dfirRoot.DataItems)
{
badIdsFound|=TestSourceModelIdMatchesRoot(item,dfirRoot.Name);
}
TestTrue(!badIdsFound,"Dfir contains elements whose SourceModelIds do not match the DfirRoot name.");
}
}

private bool TestSourceModelIdMatchesRoot(DfirElement element,CompilableDefinitionName rootName)
{
var badIdsFound=false;
var sourceMids=false;
// An element counts as bad if any of its source model ids has a first name not matching the root,
// or if it has no source model ids at all.
foreach(var smid in element.SourceModelIds)
{
sourceMids=true;
// Only the first qualified name of each source model id is compared with the root name.
badIdsFound|=!NameAndComponentNameAreEqual(smid.First(),rootName);
}
badIdsFound|=!sourceMids;
return badIdsFound;
}

private bool NameAndComponentNameAreEqual(ExtendedQualifiedName extendedName,CompilableDefinitionName rootName)
{
if(extendedName.Name!=rootName.SourceName)
{
return false;
}
// A null and an empty owning component name are treated as equal, so an unowned root matches an
// unowned id whatever form the empty value takes.
if(string.IsNullOrEmpty(extendedName.OwningComponentRuntimeName)&&
string.IsNullOrEmpty(rootName.OwningComponentRuntimeName))
{
return true;
}
return extendedName.OwningComponentRuntimeName==rootName.OwningComponentRuntimeName;
}

/// <summary>
/// Debug points require their own special SMID checks. If you add SMIDs to a debug point you must add them
/// before they are passed to this method. In particular, DebugPoints will have SMIDs added for them
/// immediately before their Terminals' are constructed to that their ID follows the same form as their
/// connected node. For this reason they are an exception and this check is not included in
/// TestAllElementSourceModelIdsContainRoot.
/// </summary>
/// <param name="debugPoint">A debug point to check</param>
private void TestDebugPointSourceModelIds(DebugPoint debugPoint)
{
// Debug points are checked separately because their ids are copied from the connected node. Each
// connected input must carry exactly its immediate source terminal's id string, and that string
// must not be null or empty.
TestTrue(!string.IsNullOrEmpty(debugPoint.SourceModelIdentifierString),"DebugPoint terminals must have a valid source ID.");

foreach(var input in debugPoint.ConnectedInputs)
{
var source=input.GetImmediateSourceTerminal();
Test(source.SourceModelIdentifierString,input.SourceModelIdentifierString,"DebugPoint terminal's source IDs are expected to match their source terminal.");

TestTrue(!string.IsNullOrEmpty(input.SourceModelIdentifierString),"DebugPoint terminals must have a valid source ID.");
}
}

/// <summary>
/// Used to track down issues where two nodes/terminals have the same uniqueID
/// </summary>
private sealed class UniqueIdTester
{
private readonly SanityChecker _parent;
private readonly AutoGrowList<object> _seen;
private readonly string _typeOfObjectBeingChecked;

public UniqueIdTester(SanityChecker parent,string type)
{
_parent=parent;
// The list is indexed directly by id and grows on demand, with missing slots reading as null. The
// initial size is 64, so larger ids simply extend it.
_seen=new AutoGrowList<object>(64)
{
InsertDefaultValue=true
};
_typeOfObjectBeingChecked=type;
}

/// <summary>
/// Records the first instance seen for each id. Seeing the same instance again is allowed, so an
/// object reached twice by enumeration is not reported as a duplicate.
/// </summary>
public void Test(int id,object instance)
{
//Instance being checked isn't tied to a particular node, so set nodeBeingChecked to null so that
//node path isn't in output
_parent._nodeBeingChecked=null;

// A negative id is reported, but execution then continues to the list lookup below. With
// ShouldThrowOnSanityFailure false, it goes on to index the list with that id.
if(id<0)
{
_parent.TestTrue(false,$"Dfir contains {_typeOfObjectBeingChecked} with id of {id}.",instance);
}

var other=_seen[id];
if(other==null)
{
_seen[id]=instance;
}
else if(other!=instance)
{
_parent.TestTrue(false,
$"DfirRoot contains multiple {_typeOfObjectBeingChecked}s with same unique id of {id}.",
other,
instance);
}
}
}

/// <summary>
/// The boolean argument is ignored, so this constructor behaves the same as the private one.
/// </summary>
public SanityChecker(bool obsoleteValidateTypePropagation){}

/// <summary>
/// Validates Dfir state.
/// </summary>
/// <param name="node">Node to validate</param>
public void CheckSanity(Node node)
{
Verifier.VerifyArgumentIsNotNull(node,"node");
// Nothing is visited unless checks are enabled. By default they run in debug and test builds.
if(ShouldRunSanityChecks)
{
node.AcceptVisitor(this);
}
}

/// <summary>
/// Validates Dfir state.
/// </summary>
/// <param name="node">Node to validate</param>
public static void NewCheckSanity(Node node)
{
Verifier.VerifyArgumentIsNotNull(node,"node");
if(ShouldRunSanityChecks)
{
var sc=new SanityChecker();
node.AcceptVisitor(sc);
}
}

/// <summary>
/// Creates a new Sanity checker.  Should only be called internally.
/// </summary>
private SanityChecker()
{
}

/// <summary>
/// Throws an SanityException if the node fails sanity checks
/// </summary>
protected override void VisitArrayIndexNode(ArrayIndexNode arrayIndexNode)
{
base.VisitArrayIndexNode(arrayIndexNode);

// Expected terminal count is one array input plus, for each chunk, one index terminal per
// dimension and one element output. For example, 2 chunks over 3 dimensions gives 1 + 2*(1+3) = 9.
Test(1+(arrayIndexNode.NumberOfChunks*(1+arrayIndexNode.NumberOfDimensions)),
arrayIndexNode.Terminals.Count,
"Number of terminals on ArrayIndexNode doesn't add up");

// Valid dimensions may be fewer than the declared dimensions but never more.
TestTrue(arrayIndexNode.NumberOfDimensions>=arrayIndexNode.NumberOfValidDimensions,
"Number of dimensions is inappropriate");

var arrayType=arrayIndexNode.ArrayInTerminal.DataType;
TestTerminal(arrayIndexNode.ArrayInTerminal,arrayIndexNode,Direction.Input,arrayType);

for(var i=0;i<arrayIndexNode.NumberOfChunks;i++)
{
// verify index terminals
for(var iDim=0;iDim<arrayIndexNode.NumberOfDimensions;iDim++)
{
var indexTerminal=arrayIndexNode.GetIndexTerminal(i,iDim);
TestTerminal(indexTerminal,arrayIndexNode,Direction.Input);
TestTrue(indexTerminal.DataType.IsInt32(),"IndexTerminal data type should be i32");
}

// verify output terminals
var outputTerminal=arrayIndexNode.GetElementOutTerminal(i);
TestTerminal(outputTerminal,arrayIndexNode,Direction.Output);
}
}

/// <summary>
/// Throws an SanityException if the node fails sanity checks
/// </summary>
protected override void VisitArrayIndexReplaceReadPoser(ArrayIndexReplaceReadPoser arrayIndexReplaceReadPoser)
{
base.VisitArrayIndexReplaceReadPoser(arrayIndexReplaceReadPoser);

Test(Direction.Input,arrayIndexReplaceReadPoser.Direction,"array index/replace Read Poser Direction");
TestTrue(arrayIndexReplaceReadPoser.WritePoser!=null,
"array index/replace Read Poser must have write poser.");
Test(arrayIndexReplaceReadPoser,
arrayIndexReplaceReadPoser.WritePoser?.ReadPoser,
"array index/replace Read and Write Poser Association");
Test(arrayIndexReplaceReadPoser.ParentStructure,
arrayIndexReplaceReadPoser.WritePoser?.ParentStructure,
"array index/replace Posers and Structure Association");
TestTrue(arrayIndexReplaceReadPoser.ParentStructure is InPlaceElementStructure,
"array index/replace Read Poser and InPlaceElementStructure Association");

// The read poser's inputs are the outer reference plus one index per dimension per chunk. For
// example, 2 dimensions and 3 chunks give 2*3+1 = 7.
Test(
(arrayIndexReplaceReadPoser.NumberOfDimensions*arrayIndexReplaceReadPoser.NumberOfChunks)+1,
arrayIndexReplaceReadPoser.InputTerminals.Count,
"array index/replace read poser wrong number of input terminals");
Test(
arrayIndexReplaceReadPoser.NumberOfChunks,
arrayIndexReplaceReadPoser.OutputTerminals.Count,
"array index/replace read poser wrong number of output terminals");
}

/// <summary>
/// Throws an SanityException if the node fails sanity checks
/// </summary>
protected override void VisitArrayIndexReplaceWritePoser(
ArrayIndexReplaceWritePoser arrayIndexReplaceWritePoser)
{
base.VisitArrayIndexReplaceWritePoser(arrayIndexReplaceWritePoser);

Test(Direction.Output,arrayIndexReplaceWritePoser.Direction,"array index/replace Write Poser Direction");
TestTrue(arrayIndexReplaceWritePoser.ReadPoser!=null,
"array index/replace Read Poser must have write poser.");
Test(arrayIndexReplaceWritePoser,
arrayIndexReplaceWritePoser.ReadPoser?.WritePoser,
"array index/replace Write and Read Poser Association");
Test(arrayIndexReplaceWritePoser.ParentStructure,
arrayIndexReplaceWritePoser.ReadPoser?.ParentStructure,
"array index/replace Posers and Structure Association");
TestTrue(arrayIndexReplaceWritePoser.ParentStructure!=null,
"array index/replace Write Poser and In Place Element Structure Association");
Test(
arrayIndexReplaceWritePoser.NumberOfChunks,
arrayIndexReplaceWritePoser.InputTerminals.Count,
"array index/replace write poser wrong number of input terminals");
// The write poser mirrors the read poser, with the same count on its output side: dimensions times
// chunks plus one.
Test(
(arrayIndexReplaceWritePoser.NumberOfDimensions*arrayIndexReplaceWritePoser.NumberOfChunks)+1,
arrayIndexReplaceWritePoser.OutputTerminals.Count,
"array index/replace write poser wrong number of output terminals");
}

protected override void VisitArraySubsetNode(ArraySubsetNode arraySubsetNode)
{
base.VisitArraySubsetNode(arraySubsetNode);

//Check for valid number of dimensions
TestTrue(arraySubsetNode.NumberOfDimensions>0,"Number of dimensions should be positive");

//Check index and length terminal types
for(var i=0;i<arraySubsetNode.NumberOfDimensions;i++)
{
var indexTerminal=arraySubsetNode.GetIndexTerminal(i);
var lengthTerminal=arraySubsetNode.GetLengthTerminal(i);

TestTrue(indexTerminal.DataType.IsInt32(),"IndexTerminal data type should be i32");
TestTrue(lengthTerminal.DataType.IsInt32(),"LengthTerminal data type should be i32");
}

//Check that the types of the input and output arrays are valid, and then that the rank of the output matches the inputArray
var inputArrayType=arraySubsetNode.ArrayInTerminal.DataType;
var outputArrayType=arraySubsetNode.ArrayOutTerminal.DataType;
var rank=1;
if(inputArrayType.IsArray())
{
rank=inputArrayType.GetRank();
Test(arraySubsetNode.NumberOfDimensions,rank,
"number of dimensions in Array Subset Node does not agree with the type of Array In Terminal");
}
else
{
Test(outputArrayType,SolvaNia.Void,
"type of output array in Array Subset Node should be void");
}
}

protected override void VisitAutomaticErrorHandlerNode(AutomaticErrorHandlerNode automaticErrorHandlerNode)
{
base.VisitAutomaticErrorHandlerNode(automaticErrorHandlerNode);

TestTrue(automaticErrorHandlerNode.Terminals.HasExactly(1),
"Number of Terminal on AutomaticErrorHandlerNode");
TestTrue(automaticErrorHandlerNode.InputTerminals.HasExactly(1),
"Number of Terminal on AutomaticErrorHandlerNode");
TestTrue(automaticErrorHandlerNode.ErrorInTerminal.DataType.IsError(),
"Number of Terminal on AutomaticErrorHandlerNode");
}

protected override void VisitBorderNode(BorderNode borderNode)
{
base.VisitBorderNode(borderNode);

// Terminal count equals the outer terminals plus the inner terminals repeated for every diagram.
// For example, 1 outer and 1 inner on a 3-frame case gives 1 + 1*3 = 4.
Test(borderNode.Terminals.Count,
borderNode.OuterTerminalsCount+(borderNode.InnerTerminalsPerDiagramCount*borderNode.ParentStructure.Diagrams.Count),
"BorderNode Terminal Count");

foreach(var terminal in borderNode.Terminals)
{
var structOrDiagram=borderNode.GetAssociatedStructureOrDiagram(terminal);
TestTrue(structOrDiagram!=null,"BorderNode Terminal not found on Structure/Diagram");
}

// Border nodes may carry data connections only, never order connections.
Test(0,borderNode.OrderDownstreamNodes.Count,"BorderNodes shouldn't have order connections");
Test(0,borderNode.OrderUpstreamNodes.Count,"BorderNodes shouldn't have order connections");
}

protected override void VisitBuildArrayNode(BuildArrayNode buildArrayNode)
{
base.VisitBuildArrayNode(buildArrayNode);

TestTrue(buildArrayNode.NumberOfInputs>0,"Number of Inputs on BuildArrayNode");
}

protected override void VisitBuildClusterArrayNode(BuildClusterArrayNode buildClusterArrayNode)
{
base.VisitBuildClusterArrayNode(buildClusterArrayNode);

TestTrue(buildClusterArrayNode.NumberOfInputs>0,
"Number of Inputs on BuildClusterArrayNode");
}

protected override void VisitBuildClusterNode(BuildClusterNode buildClusterNode)
{
base.VisitBuildClusterNode(buildClusterNode);

TestTrue(buildClusterNode.NumberOfInputs>0,"Number of Inputs on BuildClusterNode");
}

protected override void VisitBuildIndexAndBundleClusterArrayNode(
BuildIndexAndBundleClusterArrayNode buildIndexAndBundleClusterArrayNode)
{
base.VisitBuildIndexAndBundleClusterArrayNode(buildIndexAndBundleClusterArrayNode);

TestTrue(buildIndexAndBundleClusterArrayNode.NumberOfInputs>0,
"Number of Inputs on BuildClusterArrayNode");

// Expected terminals are the inputs plus one extra source terminal. Any additional output data
// terminals are deliberately left out of this sum.
var totalPossibleInputs=
// All the source inputs
buildIndexAndBundleClusterArrayNode.NumberOfInputs+
// One source input for array length
1
// Do NOT include the additional outputs data terminals
;

var terminalCount=buildIndexAndBundleClusterArrayNode.Terminals.Count;
Test(totalPossibleInputs,terminalCount,"Terminal count mismatch");

var dataOutputCount=buildIndexAndBundleClusterArrayNode.OutputTerminals.Count;
Test(1,dataOutputCount,"One Output Data Terminal");
}

/// <summary>
/// Throws an SanityException if the node fails sanity checks
/// </summary>
protected override void VisitCallByReferenceNode(CallByReferenceNode callByReferenceNode)
{
base.VisitCallByReferenceNode(callByReferenceNode);

TestTrue(callByReferenceNode.IsCalledByReference);
TestTrue(callByReferenceNode.FixedTerminalCount==4);
}

protected override void VisitCallChain(CallChain callChain)
{
base.VisitCallChain(callChain);

//Check for the right number of terminals
Test(1,callChain.Terminals.Count,"Invalid number of Terminals");
}

protected override void VisitCaseSelector(CaseSelector caseSelector)
{
base.VisitCaseSelector(caseSelector);

TestTrue(caseSelector.ParentStructure is CaseStructure);
Test(caseSelector,
(caseSelector.ParentStructure as CaseStructure)?.Selector);
Test(Direction.Input,caseSelector.Direction,"Case Selector Direction");
// A case selector has one outer input plus one inner output per case diagram. For example, 4 cases
// give 5 terminals.
Test(caseSelector.ParentStructure.Diagrams.Count+1,caseSelector.Terminals.Count,"Case Selector Count");

//Check the main input terminal
TestTerminal(caseSelector.OuterTerminal,caseSelector,Direction.Input);

//Check the case out terminals
var dataType=caseSelector.OuterTerminal.DataType;
for(var i=0;i<caseSelector.ParentStructure.Diagrams.Count;++i)
{
TestTerminal(caseSelector.GetInnerTerminal(i),caseSelector,Direction.Output,dataType);
}

//Ok, Default must be a valid diagram
TestTrue((caseSelector.DefaultDiagramIndex>=-1)&&
(caseSelector.DefaultDiagramIndex<caseSelector.ParentStructure.Diagrams.Count),
"Default Case Out of Bounds");

//If it exists, Every possible in our description should also be in range.
var c=caseSelector.Ranges.Count;
var s=caseSelector.DefaultDiagramIndex;
foreach(var caseselectorrange in caseSelector.Ranges)
{
// Range entries have no "none" value: every range must point at a real diagram index.
TestTrue((caseselectorrange.DiagramIndex>=0)&&
(caseselectorrange.DiagramIndex<caseSelector.ParentStructure.Diagrams.Count),
"CaseSelectorRange diagramIndex is Out of Range.");
}
}

protected override void VisitCaseStructure(CaseStructure caseStructure)
{
base.VisitCaseStructure(caseStructure);

TestTrue(caseStructure.Selector!=null,"Case Structures should always have CaseSelector");
}

protected override void VisitClumpEnd(ClumpEnd clumpEnd)
{
base.VisitClumpEnd(clumpEnd);
}

protected override void VisitClumpStart(ClumpStart clumpStart)
{
base.VisitClumpStart(clumpStart);
}

protected override void VisitCoercionNode(CoercionNode coercionNode)
{
base.VisitCoercionNode(coercionNode);
TestTrue(coercionNode.Terminals.Count==2,"Number of Terminal on coercionNode must be equal to 2");
TestTrue(coercionNode.InputTerminals.Count==1,
"Number of input terminals on coercionNode must be equal to 1");
TestTrue(coercionNode.OutputTerminals.Count==1,
"Number of output Terminals on coercionNode must be equal to 1");
}

/// <summary>
/// Throws an SanityException if the node fails sanity checks
/// </summary>
protected override void VisitCompoundArithmeticNode(CompoundArithmeticNode compoundArithmeticNode)
{
base.VisitCompoundArithmeticNode(compoundArithmeticNode);

TestTrue(compoundArithmeticNode.NumberOfInputs>0,"Invalid number of inputs on CompoundArithmeticNode");
Test(1,compoundArithmeticNode.OutputTerminals.Count,"Invalid number of outputs on CompoundArithmeticNode");
TestTrue((compoundArithmeticNode.Mode==CompoundArithmeticNodeMode.Add)||
(compoundArithmeticNode.Mode==CompoundArithmeticNodeMode.Multiply)||
(compoundArithmeticNode.Mode==CompoundArithmeticNodeMode.And)||
(compoundArithmeticNode.Mode==CompoundArithmeticNodeMode.Or)||
(compoundArithmeticNode.Mode==CompoundArithmeticNodeMode.Xor),
"Invalid mode for the CompoundArithmeticNode");

// The same formula is used here: the inputs plus one terminal.
var totalPossibleInputs=
// All the source inputs
compoundArithmeticNode.NumberOfInputs+
// One source input for array length
1
// Do NOT include the additional outputs data terminals
;
var terminalCount=compoundArithmeticNode.Terminals.Count;
Test(totalPossibleInputs,terminalCount,"Terminal count mismatch");
}

/// <summary>
/// Throws an SanityException if the node fails sanity checks
/// </summary>
protected override void VisitConcatenateStringsNode(ConcatenateStringsNode concatenateStringsNode)
{
base.VisitConcatenateStringsNode(concatenateStringsNode);

Test(concatenateStringsNode.NumberOfInputs,
concatenateStringsNode.InputTerminals.Count,
"Number of input terminals doesn't match.");
Test(1,concatenateStringsNode.OutputTerminals.Count,"Number of output terminals invalid");
}

protected override void VisitConstant(Constant constant)
{
base.VisitConstant(constant);
Test(0,constant.InputTerminals.Count,"Zero Constant Input Data Terminals");
var dataOutputCount=constant.OutputTerminals.Count;
Test(1,dataOutputCount,"One Constant Output Data Terminal");
// The constant's declared type and its output terminal's type must agree.
Test(constant.DataType,constant.OutputTerminal.DataType,"Constant Data Type Mismatch");

TestTerminal(constant.OutputTerminal,constant,Direction.Output,constant.DataType);
}

protected override void VisitCreateUserEventNode(CreateUserEventNode createUserEventNode)
{
base.VisitCreateUserEventNode(createUserEventNode);

//Check input terminals
Test(2,createUserEventNode.InputTerminals.Count);
TestTrue(createUserEventNode.TypeTerminal.IsInput);
TestTerminal(
createUserEventNode.ErrorInTerminal,createUserEventNode,Direction.Input,SolvaNia.Error);

//Check output terminals
Test(2,createUserEventNode.OutputTerminals.Count);
TestTerminal(createUserEventNode.ErrorOutTerminal,createUserEventNode,Direction.Output,
SolvaNia.Error);

//Check misc terminals which may vary
TestTrue(createUserEventNode.ReferenceOutTerminal.IsOutput);
TestTrue(createUserEventNode.ReferenceOutTerminal.DataType.IsEvent());
}

/// <summary>
/// Throws an SanityException if the node fails sanity checks
/// </summary>
protected override void VisitDataAccessor(DataAccessor dataAccessor)
{
base.VisitDataAccessor(dataAccessor);

// verify data accessor has exactly one terminal
Test(1,dataAccessor.Terminals.Count,"One DataAccessor Data Terminal");

// data accessor terminal must match the expected state
Test(dataAccessor.Terminals[0],dataAccessor.Terminal,"DataAccessor Terminal Mismatch");

TestTrue(dataAccessor.DataItem!=null,"DataAccessors must have a DataItem.");

// The data item must belong to the same root as the accessor, so accessors cannot reach items of
// another graph.
Test(dataAccessor.DataItem.DfirRoot,dataAccessor.DfirRoot,"DataAccessors must have a DataItem that is on the graph.");
}

protected override void VisitDataValueReferenceReadPoser(DataValueReferenceReadPoser dataValueReferenceReadPoser)
{
//verify Node
base.VisitDataValueReferenceReadPoser(dataValueReferenceReadPoser);

Test(Direction.Input,dataValueReferenceReadPoser.Direction,"DVR Read Poser Direction");

TestTrue(dataValueReferenceReadPoser.WritePoser!=null,"Read poser must have write poser.");
Test(dataValueReferenceReadPoser,
dataValueReferenceReadPoser.WritePoser?.ReadPoser,
"DVR Read and Write Poser Association");
Test(dataValueReferenceReadPoser.ParentStructure,
dataValueReferenceReadPoser.WritePoser?.ParentStructure,
"DVR Posers and Structure Association");
TestTrue(dataValueReferenceReadPoser.ParentStructure is InPlaceElementStructure,
"DVR Read Poser and InPlaceElementStructure Association");
}

protected override void VisitDataValueReferenceWritePoser(
DataValueReferenceWritePoser dataValueReferenceWritePoser)
{
//verify Node
base.VisitDataValueReferenceWritePoser(dataValueReferenceWritePoser);

Test(Direction.Output,dataValueReferenceWritePoser.Direction,"DVR Write Poser Direction");
TestTrue(dataValueReferenceWritePoser.ReadPoser!=null,"Write poser must have read poser.");
Test(dataValueReferenceWritePoser,
dataValueReferenceWritePoser.ReadPoser?.WritePoser,
"DVR Write and Read Poser Association");
TestTrue(dataValueReferenceWritePoser.ParentStructure!=null,
"DVR Write Poser and In Place Element Structure Association");
}

/// <summary>
/// Throws an SanityException if the node fails sanity checks
/// </summary>
protected override void VisitDebugPoint(DebugPoint debugPoint)
{
base.VisitDebugPoint(debugPoint);

Test(0,debugPoint.OutputTerminals.Count,"DebugPoints should not have any output terminals.");
if(debugPoint.IsForDiagram)
{
//DebugPoints that represent output tunnels must be connected to BorderNodes on the input side of the
//structure boundary. For now, those are the ONLY BorderNodes that we support connecting DebugPoints to.
foreach(var dpInputTerm in debugPoint.InputTerminals)
{
if(dpInputTerm.IsConnected)
{
var parentNode=dpInputTerm.GetImmediateSourceTerminal().ParentNode;
var is_decomposed_bn=parentNode.IsPartOfDecomposedBorderNode();
var bn=parentNode as BorderNode;
TestTrue(is_decomposed_bn||
parentNode is Constant||
bn!=null||
parentNode is DataAccessor,
"Diagram DebugPoints can only be connected to constants, data accessors, or tunnels.");

if(bn!=null)
{
Test(Direction.Input,
bn.Direction,
"Diagram DebugPoint can only be connected to input BorderNodes.");
}
}
}
}

TestDebugPointSourceModelIds(debugPoint);
}

/// <summary>
/// Throws an SanityException if the node fails sanity checks
/// </summary>
protected override void VisitDecimate1DArrayNode(Decimate1DArrayNode decimate1DArrayNode)
{
base.VisitDecimate1DArrayNode(decimate1DArrayNode);
TestTrue(decimate1DArrayNode.NumberOfOutputs>0,"Number of Outputs on Decimate Node");
}

/// <summary>
/// Throws an SanityException if the node fails sanity checks
/// </summary>
protected override void VisitDeleteFromArrayNode(DeleteFromArrayNode deleteFromArrayNode)
{
base.VisitDeleteFromArrayNode(deleteFromArrayNode);
TestTrue(deleteFromArrayNode.NumberOfDimensions>0,"Number of Inputs on Delete Array Node");
}

protected override void VisitDestroyUserEventNode(DestroyUserEventNode destroyUserEventNode)
{
base.VisitDestroyUserEventNode(destroyUserEventNode);

//Check input terminals
Test(2,destroyUserEventNode.InputTerminals.Count);
TestTrue(destroyUserEventNode.ReferenceInTerminal.IsInput);
TestTrue(destroyUserEventNode.ReferenceInTerminal.DataType.IsEvent());
TestTerminal(
destroyUserEventNode.ErrorInTerminal,destroyUserEventNode,Direction.Input,SolvaNia.Error);

//Check output terminals
Test(1,destroyUserEventNode.OutputTerminals.Count);
TestTerminal(
destroyUserEventNode.ErrorOutTerminal,destroyUserEventNode,Direction.Output,SolvaNia.Error);
}

/// <summary>
/// Throws an SanityException if the node fails sanity checks
/// </summary>
protected override void VisitDfirRoot(DfirRoot dfirRoot)
{
base.VisitDfirRoot(dfirRoot);

// Ensure the DFIR root contains ONLY one diagram (i.e. the block diagram)
Test(1,dfirRoot.Diagrams.Count,"One DfirRoot Diagram");

// ensure dfir root contains no data terminals
Test(0,dfirRoot.Terminals.Count,"Zero DfirRoot Terminals");

//Check the parent
Test(null,dfirRoot.ParentNode,"DfirRoot shouldn't have a parent");
// The block diagram is visited explicitly here. The uniqueness and source id checks run only after
// the whole tree has been walked.
VisitDiagram(dfirRoot.BlockDiagram);


//Make sure all unique ids are in fact unique
TestAllElementUniqueIdsAreUnique(dfirRoot);

TestAllElementSourceModelIdsContainRoot(dfirRoot);
}

/// <summary>
/// Throws an SanityException if the node fails sanity checks
/// </summary>
protected override void VisitDiagram(Diagram diagram)
{
// make sure the diagram contain's the parent's ref and at the correct index
base.VisitDiagram(diagram);
var structure=diagram.ParentStructure;
// The diagram must sit in its parent structure's list at its own Index. A stale Index after
// diagrams are reordered fails here.
Test(diagram,structure.Diagrams[diagram.Index],"Diagram index mismatch");

//Check diagram contents
foreach(var node in diagram.Nodes)
{
Test(diagram,node.ParentDiagram,"Diagram Node List");
node.AcceptVisitor(this);
}

//Check for incorrect types of edges & contents
Test(0,diagram.OrderDownstreamNodes.Count,"Diagrams should not contain any order connections");
Test(0,diagram.OrderUpstreamNodes.Count,"Diagrams should not contain any order connections");
}

protected override void VisitDisableStructure(DisableStructure disableStructure)
{
base.VisitDisableStructure(disableStructure);

//Sanity check for the Selector.
TestTrue(disableStructure.Frames!=null,"Disable Structures should always have a list of DisableFrames.");
TestTrue(disableStructure.ActiveFrame!=null,"Active Case should always exist.");

//Sanity Check the diagrams that are mapped to the frames.
var totalNumDiagrams=disableStructure.Diagrams.Count;
var totalDisableFrames=disableStructure.Frames.Count;
// Disable structures need at least one diagram and one frame. The count equality at the end then
// forces a one-to-one mapping between frames and diagrams.
TestTrue((totalNumDiagrams>=1)&&(totalDisableFrames>=1),
"Disable Structure should always at least have 1 diagram.");

foreach(var frame in disableStructure.Frames)
{
TestTrue(frame.Diagram!=null,"This disableFrame does not have a valid diagram.");
// Check to make sure each DisableFrame is mapping to a valid diagram.
TestTrue((frame.FrameIndex>=0)&&(frame.FrameIndex<disableStructure.Diagrams.Count),
"This disableFrame diagramIndex is Out of Range.");
TestTrue(frame.DisableCondition!=null,"This disableFrame does not have a valid DisableCondition.");
}

//Check each diagram index can be mapped to a diagram and vice versa. (each have only 1 mapping).
foreach(var it in disableStructure.Diagrams)
{
// Make sure there's at least 1 outer diagram mapped to every disableFrame.
if(disableStructure.DefaultFrame!=null)
{
TestTrue(
it.Equals(disableStructure.DefaultFrame.Diagram)||
disableStructure.Frames.Any(frame=>frame.Diagram.Equals(it)),
"Every Diagram should have a DisableFrame Mapping");
}
else
{
TestTrue(disableStructure.Frames.Any(frame=>frame.Diagram.Equals(it)),
"Every Diagram should have a DisableFrame Mapping");
}
}

// Make sure we don't have any extra diagram indexes! They all have to map!
// This makes it so each non-default disableframe maps to 1 and only one diagram!
TestTrue(totalDisableFrames==totalNumDiagrams,
"DisableFrame should only map to 1 and only 1 existing valid diagram besides the parent diagram.");
}

protected override void VisitEventDataBorderNode(EventDataBorderNode eventDataBorderNode)
{
base.VisitEventDataBorderNode(eventDataBorderNode);

//There should be at least 3 fields in the cluster for the event callbacks
var innerTerm=eventDataBorderNode.GetInnerTerminal(0);
TestTrue(innerTerm!=null);
TestTrue(innerTerm.DataType.IsCluster());
var innerFields=innerTerm.DataType.GetFields().ToList();
TestTrue(innerFields.Count>=3);
TestTrue(innerFields.Any(f=>f.GetDataType()==SolvaNia.UInt32&&f.GetUserDefinedName()=="Source"));
TestTrue(innerFields.Any(f=>f.GetDataType()==SolvaNia.UInt32&&f.GetUserDefinedName()=="Type"));
TestTrue(innerFields.Any(f=>f.GetDataType()==SolvaNia.UInt32&&f.GetUserDefinedName()=="Time"));
}

protected override void VisitEventFilterBorderNode(EventFilterBorderNode eventFilterBorderNode)
{
base.VisitEventFilterBorderNode(eventFilterBorderNode);

var term=eventFilterBorderNode.InputTerminals.FirstOrDefault();
TestTrue(term!=null);
TestTrue(term.DataType.IsCluster());
}

protected override void VisitEventStructure(EventStructure eventStructure)
{
base.VisitEventStructure(eventStructure);

TestTrue(eventStructure.Diagrams.Count>0);
TestTrue(eventStructure.EventSpecs!=null);
// Left and right dynamic registration nodes must be present together or absent together.
Test(eventStructure.LeftDynamicEventRegistration!=null,
eventStructure.RightDynamicEventRegistration!=null,
"mismatched left and right dynamic reg terminals");
// eventId pairs each diagram with the border node terminal at the same position, so terminal
// counts are assumed to be at least the number of diagrams.
var eventId=0;
foreach(var diagram in eventStructure.Diagrams)
{
TestTrue(diagram!=null);
if(eventStructure.EventDataBorderNode!=null)
{
//check that each diagram has a connection from the corresponding event data border node output -> property node or tunnel
var term=eventStructure.EventDataBorderNode.OutputTerminals[eventId];
TestTrue(term!=null);
if(term.IsConnected)
{
// An event data output may feed only a wire whose sinks reach a property node or a tunnel.
// Reaching a tunnel is accepted because a further wire continues past it.
var wire=term.ConnectedTerminal.ParentNode as Wire;
TestTrue(wire!=null);

//Might be connected to a Tunnel in this case a new wire would be created leading to the final Node
TestTrue(
wire.SinkTerminals.Any(
t=>t.IsConnected&&
(t.ConnectedTerminal.ParentNode is PropertyNode||
t.ConnectedTerminal.ParentNode is Tunnel)));
}
}
if(eventStructure.EventFilterBorderNode!=null)
{
//check that each diagram has a connection from the corresponding event filter border node input terminal -> property node
var inTerm=eventStructure.EventFilterBorderNode.InputTerminals[eventId];
TestTrue(inTerm!=null);
if(inTerm.IsConnected)
{
// An event filter input must be fed by a wire whose source comes from a property node.
var inWire=inTerm.ConnectedTerminal.ParentNode as Wire;
TestTrue(inWire!=null);
TestTrue(
inWire.SourceTerminal.IsConnected&&
inWire.SourceTerminal.ConnectedTerminal.ParentNode is PropertyNode);
}
}
eventId++;
}
}

protected override void VisitEventTimeoutNode(EventTimeoutNode eventTimeoutNode)
{
base.VisitEventTimeoutNode(eventTimeoutNode);

var inTerm=eventTimeoutNode.Terminals.FirstOrDefault(t=>t.Direction==Direction.Input);
TestTrue(inTerm!=null);
TestTrue(inTerm.DataType==SolvaNia.Int32);
}

/// <summary>
/// Throws an SanityException if the node fails sanity checks
/// </summary>
protected override void VisitFeedbackInitializerNode(FeedbackInitializerNode feedbackInitializerNode)
{
base.VisitFeedbackInitializerNode(feedbackInitializerNode);

Test(1,feedbackInitializerNode.Terminals.Count,"One FeedbackInitNode Terminal");
TestTrue(feedbackInitializerNode.AssociatedFeedbackInputNode!=null,
"init must be associated with input node");
TestTrue(feedbackInitializerNode.AssociatedFeedbackOutputNode!=null,
"init must be associated with output node");
Test(feedbackInitializerNode,
feedbackInitializerNode.AssociatedFeedbackOutputNode?.InitializerBorderNode,
"output node must claim init node");

//Check the ownership the later we will rely on this being true. (It is a dual iterator collection, so if it's false the sanity check will have errors)
var innode=feedbackInitializerNode.ParentLoop.FeedbackInitializerNodes.FirstOrDefault(
v=>v==feedbackInitializerNode);
TestTrue(innode!=null,"FeedbackInitNode should be on its parent's list of feedback init nodes.");
TestTrue(feedbackInitializerNode.ParentLoop.Diagram.GetAllNodes().Any(
n=>n==feedbackInitializerNode.AssociatedFeedbackInputNode));
}

protected override void VisitFeedbackInputNode(FeedbackInputNode feedbackInputNode)
{
base.VisitFeedbackInputNode(feedbackInputNode);

TestTrue(feedbackInputNode.Delay>=0);
// The initialization style must be a defined member of the enum. A cast from an arbitrary integer
// would fail this check.
TestTrue(Enum.IsDefined(typeof(InitializationStyle),feedbackInputNode.InitializationStyle));

TestTrue(feedbackInputNode.OutputNode!=null);
Test(feedbackInputNode,feedbackInputNode.OutputNode?.InputNode);
Test(
feedbackInputNode.InitializerBorderNode,
feedbackInputNode.OutputNode?.InitializerBorderNode);
}

protected override void VisitFeedbackOutputNode(FeedbackOutputNode feedbackOutputNode)
{
base.VisitFeedbackOutputNode(feedbackOutputNode);

if(feedbackOutputNode.InputNode!=null)
{
Test(feedbackOutputNode,feedbackOutputNode.InputNode.OutputNode);
var initStyle=feedbackOutputNode.InputNode.InitializationStyle;

// Terminal count depends on where initialisation comes from. Without an initializer border node,
// the output node carries its own initial-value input (2 terminals). With one, it carries a single
// terminal and no initial-value input.
if(feedbackOutputNode.InitializerBorderNode==null)
{
TestTrue(feedbackOutputNode.InitialValueInTerminal!=null);
TestTrue(feedbackOutputNode.InitialValueInTerminal?.Direction==Direction.Input);
Test(2,feedbackOutputNode.Terminals.Count,
"Two FeedbackOutputNode Terminals when initializer is attached");
}
else
{
Test(null,feedbackOutputNode.InitialValueInTerminal);
Test(1,feedbackOutputNode.Terminals.Count,
"One FeedbackOutputNode Terminal when initializer is on the loop");
}
}
else
{
TestTrue(false,"Missing FeedbackInputNode");
}
}

protected override void VisitFlatSequenceFrame(FlatSequenceFrame flatSequenceFrame)
{
base.VisitFlatSequenceFrame(flatSequenceFrame);
// Sequence frames hold a single diagram.
Test(1,flatSequenceFrame.Diagrams.Count,"One Frame Diagram");
}

protected override void VisitFlushEventQueueNode(FlushEventQueueNode flushEventQueueNode)
{
base.VisitFlushEventQueueNode(flushEventQueueNode);

//Check input terminals
Test(6,flushEventQueueNode.InputTerminals.Count);
TestTrue(flushEventQueueNode.ReferenceInTerminal.IsInput);
TestTrue(EventDataTypes.IsValidForDynamicEventRegistration(
flushEventQueueNode.ReferenceInTerminal.DataType));
TestTerminal(
flushEventQueueNode.IncludeStaticEventsTerminal,
flushEventQueueNode,
Direction.Input,
SolvaNia.Boolean);
TestTrue(flushEventQueueNode.EventTypeTerminal.IsInput);
// The event type may be a UInt32, an array of UInt32, or an event.
TestTrue(
flushEventQueueNode.EventTypeTerminal.DataType.IsUInt32()||
flushEventQueueNode.EventTypeTerminal.DataType.IsArrayOfType(SolvaNia.UInt32, 1)||
flushEventQueueNode.EventTypeTerminal.DataType.IsEvent());
TestTerminal(
flushEventQueueNode.ErrorInTerminal,flushEventQueueNode,Direction.Input,SolvaNia.Error);
TestTerminal(
flushEventQueueNode.OldestEventTimeTerminal,
flushEventQueueNode,
Direction.Input,
SolvaNia.UInt32);
TestTerminal(
flushEventQueueNode.KeepMostRecentTerminal,
flushEventQueueNode,
Direction.Input,
SolvaNia.Int32);

//Check output terminals
Test(3,flushEventQueueNode.OutputTerminals.Count);
TestTrue(flushEventQueueNode.ReferenceOutTerminal.IsOutput);
TestTrue(
EventDataTypes.IsValidForDynamicEventRegistration(flushEventQueueNode.ReferenceOutTerminal.DataType));
TestTerminal(flushEventQueueNode.NumberDiscardedTerminal,
flushEventQueueNode,
Direction.Output,
SolvaNia.UInt32);
TestTerminal(
flushEventQueueNode.ErrorOutTerminal,flushEventQueueNode,Direction.Output,SolvaNia.Error);
}

protected override void VisitForLoop(ForLoop forLoop)
{
base.VisitForLoop(forLoop);

//Check the loopMax exists, is unique and is correcly associated.
TestTrue(forLoop.LoopMax!=null,"Must have a LoopMax");
// Exactly one LoopMax must appear among the border nodes, and it must be the one the LoopMax
// property returns.
Test(1,forLoop.BorderNodes.OfType<LoopMax>().Count(),"Must have only 1 LoopMax");
TestTrue(forLoop.BorderNodes.Contains(forLoop.LoopMax),"LoopMax must be our border node");
Test(forLoop,
forLoop.LoopMax?.ParentStructure,
"Loop LoopMax Association");
}

protected override void VisitFormatIntoStringNode(FormatIntoStringNode formatIntoStringNode)
{
base.VisitFormatIntoStringNode(formatIntoStringNode);
// At least one format chunk is required.
TestTrue(formatIntoStringNode.NumberOfChunks>0,"Number of inputs");
}

protected override void VisitFrame(Frame frame)
{
base.VisitFrame(frame);
Test(1,frame.Diagrams.Count,"One Frame Diagram");
}

protected override void VisitGenerateUserEventNode(GenerateUserEventNode generateUserEventNode)
{
base.VisitGenerateUserEventNode(generateUserEventNode);

//Check input terminals
Test(4,generateUserEventNode.InputTerminals.Count);
TestTrue(generateUserEventNode.ReferenceInTerminal.IsInput);
TestTrue(generateUserEventNode.ReferenceInTerminal.DataType.IsEvent());
TestTrue(generateUserEventNode.ValueInTerminal.IsInput);
TestTerminal(
generateUserEventNode.ErrorInTerminal,generateUserEventNode,Direction.Input,SolvaNia.Error);
TestTerminal(generateUserEventNode.PriorityTerminal,
generateUserEventNode,
Direction.Input,
EventDataTypes.EventPriority);

//Check output terminals
Test(2,generateUserEventNode.OutputTerminals.Count);
TestTrue(generateUserEventNode.ReferenceOutTerminal.IsOutput);
TestTrue(generateUserEventNode.ReferenceOutTerminal.DataType.IsEvent());
TestTerminal(
generateUserEventNode.ErrorOutTerminal,generateUserEventNode,Direction.Output,SolvaNia.Error);
}

protected override void VisitInitializeArrayNode(InitializeArrayNode initializeArrayNode)
{
base.VisitInitializeArrayNode(initializeArrayNode);
TestTrue(initializeArrayNode.NumberOfDimensions>0,"Number of Inputs on InitializeArrayNode");
}

protected override void VisitInPlaceElementStructure(InPlaceElementStructure inPlaceElementStructure)
{
//verify Node
base.VisitInPlaceElementStructure(inPlaceElementStructure);

//At least verify the # of diagrams (must be 1), as well as the availability of every read/write poser collection
Test(1,inPlaceElementStructure.Diagrams.Count,"One IPES Diagram");

// The loop assumes every read poser has a write poser. A missing one throws a null reference here
// rather than reporting a sanity failure.
for(var i=0;i<inPlaceElementStructure.ReadPosers.Count;++i)
{
var readPoser=inPlaceElementStructure.ReadPosers[i];
var writePoser=readPoser.WritePoser;
Test(writePoser.ReadPoser,
readPoser,
"Write and Read Poser Association");
Test(readPoser.ParentStructure,
inPlaceElementStructure,
"Read Poser and Structure Association");
Test(writePoser.ParentStructure,
inPlaceElementStructure,
"Write Poser and Structure Association");

Test(readPoser.GetOuterTerminal(0).DataType,
writePoser.GetOuterTerminal(0).DataType,
"Read and Write Poser Data Value Reference Type");

// Inner data types are compared only up to the shorter of the two inner terminal lists, and only
// on diagram 0.
var numDataTerminals=Math.Min(
readPoser.InnerTerminalsPerDiagramCount,
writePoser.InnerTerminalsPerDiagramCount);
for(var j=0;j<numDataTerminals;++j)
{
Test(readPoser.GetInnerTerminal(0,j).DataType,
writePoser.GetInnerTerminal(0,j).DataType,
"Read and Write Poser Data Value Type");
}
}
}

protected override void VisitInsertIntoArrayNode(InsertIntoArrayNode insertIntoArrayNode)
{
base.VisitInsertIntoArrayNode(insertIntoArrayNode);
// At least one element must be inserted.
Test(insertIntoArrayNode.NumberOfElements>0,true,"Number of Inputs on InsertIntoArrayNode");
}

protected override void VisitInterleaveArrayNode(InterleaveArrayNode interleaveArrayNode)
{
base.VisitInterleaveArrayNode(interleaveArrayNode);
TestTrue(interleaveArrayNode.NumberOfInputs>0,"Number of Inputs on InterleaveArrayNode");
}

protected override void VisitLeftDynamicEventRegistrationNode(
LeftDynamicEventRegistrationNode leftDynamicEventRegistrationNode)
{
base.VisitLeftDynamicEventRegistrationNode(leftDynamicEventRegistrationNode);

//Check input terminal
var inTerm=leftDynamicEventRegistrationNode.Terminals.FirstOrDefault(t=>t.Direction==Direction.Input);
TestTrue(inTerm!=null);
// Void is accepted because the registration terminal may be left unwired.
TestTrue(EventDataTypes.IsValidForDynamicEventRegistration(inTerm.DataType)||
inTerm.DataType.IsVoid());
}

/// <summary>
/// Throws an SanityException if the node fails sanity checks
/// </summary>
protected override void VisitLeftShiftRegister(LeftShiftRegister leftShiftRegister)
{
base.VisitLeftShiftRegister(leftShiftRegister);
// Each history level adds one outer input and one inner output on diagram 0. All of them must
// carry the outer terminal's type, so a HistoryDepth of 0 is rejected.
var history=leftShiftRegister.HistoryDepth;
var leftType=leftShiftRegister.OuterTerminal.DataType;
Test(leftShiftRegister.Direction,Direction.Input,"Left Shift Register Direction");
Test(history>0,true,"Shift Register History");
for(var i=0;i<history;++i)
{
// Check the outer terminal on this node.
TestTerminal(leftShiftRegister.GetOuterTerminal(i),leftShiftRegister,
Direction.Input,leftType);
// Check the left shift register inner terminals.
TestTerminal(leftShiftRegister.GetInnerTerminal(0,i),leftShiftRegister,
Direction.Output,leftType);
}

//Check node references
Test(leftShiftRegister.AssociatedRightShiftRegister?.AssociatedLeftShiftRegister,
leftShiftRegister,
"Left and Right Shift Register Association");
Test(leftShiftRegister.AssociatedRightShiftRegister?.ParentStructure,
leftShiftRegister.ParentStructure,
"Shift Register and Structure Association");
TestTrue(leftShiftRegister.ParentStructure is Loop,"Left Shift Register and Loop Association");
}

protected override void VisitLoop(Loop loop)
{
base.VisitLoop(loop);

//Might make sense to enforce that we must have >1 diagrams, or changing how sequence works.
Test(1,loop.Diagrams.Count,"One Loop Diagram");

//Check the LoopIteration exists, is unique and is correcly associated.
TestTrue(loop.LoopIteration!=null,"Must have a LoopIteration");
Test(1,loop.BorderNodes.OfType<LoopIteration>().Count(),"Must have only 1 LoopIteration");
TestTrue(loop.BorderNodes.Contains(loop.LoopIteration),
"LoopIteration must be our border node");
Test(loop,
loop.LoopIteration?.ParentStructure,
"Loop LoopIteration Association");

//Check the exclusivity of the LoopIteration
Test(1,loop.BorderNodes.OfType<LoopIteration>().Count(),"Must only have 1 LoopIteration");

// A loop condition border node must exist exactly when the LoopCondition property is set: one if
// it is set, none otherwise.
if(loop.LoopCondition!=null)
{
Test(1,loop.BorderNodes.OfType<LoopCondition>().Count(),"Must have only 1 LoopCondition");
TestTrue(loop.BorderNodes.Contains(loop.LoopCondition),
"LoopCondition must be our border node");
Test(loop,
loop.LoopCondition?.ParentStructure,
"Loop LoopCondition Association");
}
else
{
Test(0,loop.BorderNodes.OfType<LoopCondition>().Count(),
"Should not have a loop condition if LoopCondition property is null");
}

//Check the shift registers for validity (Association between them and data typing)
var numlsr=loop.LeftShiftRegisters.Count;
// Both registers of each pair must share the left register's outer type on every terminal, and
// both must belong to this loop.
for(var i=0;i<numlsr;++i)
{
var leftSr=loop.LeftShiftRegisters[i];
var rightSr=leftSr.AssociatedRightShiftRegister;
Test(rightSr.AssociatedLeftShiftRegister,
leftSr,
"Right and Left Shift Register Association");
Test(leftSr.ParentStructure,
loop,
"Left Shift Register and Structure Association");
Test(rightSr.ParentStructure,
loop,
"Right Shift Register and Structure Association");

// Verify that our data types are correct.
var type=leftSr.OuterTerminal.DataType;
foreach(var terminal in leftSr.Terminals)
{
Test(type,terminal.DataType,"Left Shift Register Data Type");
}
foreach(var terminal in rightSr.Terminals)
{
Test(type,terminal.DataType,"Right Shift Register Data Type");
}
}
}

/// <summary>
/// Throws an SanityException if the node fails sanity checks
/// </summary>
protected override void VisitLoopCondition(LoopCondition loopCondition)
{
base.VisitLoopCondition(loopCondition);

//The iterator is always an output
Test(Direction.Output,loopCondition.Direction,"Loop Condition Direction");
Test(1,loopCondition.Terminals.Count,"Loop Condition Terminal Count");

//Need to verify the loop's condition data type - boolean
var terminal=loopCondition.InputTerminal;
TestTerminal(terminal,loopCondition,Direction.Input);

var mode=loopCondition.LoopConditionMode;
// Infinite loops accept a Boolean or void condition, which must be optional. Other modes accept a
// Boolean or an error cluster.
if(mode==LoopConditionType.Infinite)
{
TestTrue(terminal.DataType.IsBoolean()||terminal.DataType.IsVoid(),
"Loop Condition Data Type");
TestTrue(terminal.Usage==TerminalUsage.Optional,
"Infinite Loop Condition Should be optional");
}
else
{
TestTrue(terminal.DataType.IsBoolean()||terminal.DataType.IsError(),
"Loop Condition Data Type");
}

//Need to verify the loop's condition - ContinueIfTrue or StopIfTrue
TestTrue(
(mode==LoopConditionType.ContinueIfTrue)||
(mode==LoopConditionType.StopIfTrue)||
(mode==LoopConditionType.Infinite),
"Loop Condition Condition");
}

protected override void VisitLoopIteration(LoopIteration loopIteration)
{
base.VisitLoopIteration(loopIteration);

//The iterator is always an input
Test(Direction.Input,loopIteration.Direction,"Loop Index Direction");
Test(1,loopIteration.Terminals.Count,"Loop Index Terminal Count");

//Need to verify the loop's index data type - I32U
TestTerminal(loopIteration.OutputTerminal,loopIteration,Direction.Output);
}

protected override void VisitLoopMax(LoopMax loopMax)
{
base.VisitLoopMax(loopMax);

//The count is an input
Test(Direction.Input,loopMax.Direction,"Loop Max Direction");
// LoopMax has two Int32 terminals: the outer count coming in and the inner value going out.
Test(2,loopMax.Terminals.Count,"Loop Max Terminal Count");

//Need to verify the loop's index data type - I32
TestTerminal(loopMax.OuterTerminal,loopMax,Direction.Input,SolvaNia.Int32);
TestTerminal(loopMax.InnerTerminal,loopMax,Direction.Output,SolvaNia.Int32);
}

protected override void VisitLoopTimerNode(LoopTimerNode loopTimerNode)
{
base.VisitLoopTimerNode(loopTimerNode);

Test(1,loopTimerNode.InputTerminals.Count);
TestTrue(loopTimerNode.InputTerminal.IsInput);
}

/// <summary>
/// Throws an SanityException if the node fails sanity checks
/// </summary>
protected override void VisitMergeErrorsNode(MergeErrorsNode mergeErrorsNode)
{
base.VisitMergeErrorsNode(mergeErrorsNode);

// Merging needs at least one error input.
TestTrue(mergeErrorsNode.NumberOfInputs>=1,"A MergeErrorsNode must have at least one input.");
}

// Verify that method calls to native functions have sensible terminals
protected override void VisitMethodCall(MethodCall methodCall)
{
base.VisitMethodCall(methodCall);

var methodSignature=methodCall.MethodSignature;
if(!methodSignature.IsUnset()&&
NativeMethodType.IsNativeMethodType(methodSignature))
{
// Total number of terminals on a native call are:
// numParameters (from the signature) + specifyPathTerminals + Return + Error
// where specifyPathTerminals can be 0 or 2.
var specifyPathTerminals=0;
var returnErrorTerminals=2;

if(NativeMethodType.GetSpecifyPathOnDiagram(methodSignature))
{
specifyPathTerminals=2;

// testing specifyPath
TestTerminal(methodCall.Terminals[0],methodCall,Direction.Input,SolvaNia.Path);
TestTerminal(methodCall.Terminals[1],methodCall,Direction.Output,SolvaNia.Path);
}

Test(specifyPathTerminals+returnErrorTerminals,
methodCall.FixedTerminals,
"Fixed Terminals");

// Testing return error
TestTerminal(methodCall.Terminals[specifyPathTerminals],
methodCall,
Direction.Input,
SolvaNia.Error);

TestTerminal(methodCall.Terminals[specifyPathTerminals+1],
methodCall,
Direction.Output,
SolvaNia.Error);
}
}

/// <summary>
/// Checks node's container, and connection states
/// </summary>
protected override void VisitNode(Node node)
{
// VisitNode runs first for every node through the base visitor chain. Setting the field here makes
// each later failure report this node's path until the next node is visited or UniqueIdTester
// clears it.
_nodeBeingChecked=node;

var dfirRoot=node as DfirRoot;
var diagram=node as Diagram;
var structure=node as Structure;


//Check DfirRoot -parent reference.
if(dfirRoot==null)
{
// Every node except the root must share its parent's DfirRoot. This line dereferences ParentNode,
// so an unparented non-root node fails here with a null dereference rather than a sanity message.
Test(node.ParentNode.DfirRoot,node.DfirRoot,"DfirRoot Association");
}

//Check for valid owner terminal pointers
foreach(var term in node.OwnedTerminals)
{
var connectedTerminal=term.ConnectedTerminal;
if(connectedTerminal!=null)
{
Test(connectedTerminal.ParentDiagram,
term.ParentDiagram,
"Connected Terminal Diagram");
}
}

//Check for incorrect types of edges & contents
foreach(var downstreamNode in node.OrderUpstreamNodes)
{
Test(node.ParentDiagram,
downstreamNode.ParentDiagram,
"Order Connections should be between nodes in the same diagram");
}

foreach(var upstreamNode in node.OrderDownstreamNodes)
{
Test(node.ParentDiagram,
upstreamNode.ParentDiagram,
"Order Connections should be between nodes in the same diagram");
}

//Check for invalid terminal side contents
if((diagram==null)&&(structure==null))
{
var expectedIndex=0;
foreach(var term in node.Terminals)
{
Test(expectedIndex,term.Index,"Terminal Index Mismatch");
++expectedIndex;
}
}

foreach(var inTerm in node.InputTerminals)
{
// The terminal's owner decides the rule. A terminal owned by the node itself must not sit on a
// structure or diagram. A border-node terminal must belong to this structure, or to the border
// node's diagram at this diagram's index.
var borderNode=inTerm.ParentNode as BorderNode;
if(borderNode==null)
{
TestTrue(structure==null,"Structures Should Not Own Data Terminals");
TestTrue(diagram==null,"Diagrams Should Not Own Data Terminals");
//Rest being non-null is established by the existance of a node, and the fact that
//we have a border node
TestTerminal(inTerm,node,Direction.Input);
}
else
{
if(structure!=null)
{
Test(borderNode.ParentStructure,node,"Border Node Ownership");
}
else if(diagram!=null)
{
// For a diagram, the border node's parent structure must hold this very diagram at diagram.Index.
// That ties the terminal to the right frame of a multi-diagram structure.
Test(
borderNode.ParentStructure.Diagrams[diagram.Index],
diagram);
}
TestTerminal(inTerm,borderNode,Direction.Input);
}
}

foreach(var outTerm in node.OutputTerminals)
{
var borderNode=outTerm.ParentNode as BorderNode;
if(borderNode==null)
{
TestTrue(structure==null,"Structures Should Not Own Data Terminals");
TestTrue(diagram==null,"Diagrams Should Not Own Data Terminals");
//Rest being non-null is established by the existance of a node, and the fact that
//we have/don't have a border node
TestTerminal(outTerm,node,Direction.Output);
}
else
{
if(structure!=null)
{
Test(borderNode.ParentStructure,node,"Border Node Ownership");
}
else if(diagram!=null)
{
Test(
borderNode.ParentStructure.Diagrams[diagram.Index],
diagram);
}

TestTerminal(outTerm,borderNode,Direction.Output);
}
}
}

protected override void VisitPluginNode(PluginNode pluginNode)
{
base.VisitPluginNode(pluginNode);

// A missing TerminalInfo is reported rather than dereferenced, so the count comparison runs only
// when it exists.
if(pluginNode.TerminalInfo==null)
{
TestTrue(false,"TerminalInfo should never be null.");
}
else
{
Test(pluginNode.TerminalInfo.Count,
pluginNode.Terminals.Count,
"mismatched terminals",
pluginNode.SourceModelIds);
}
}

protected override void VisitPrimitive(Primitive primitive)
{
base.VisitPrimitive(primitive);

if(primitive.TerminalInfo==null)
{
TestTrue(false,"TerminalInfo should never be null.");
}
else
{
Test(primitive.TerminalInfo.Count,
primitive.Terminals.Count,
"mismatched terminals",
primitive.SourceModelIds);
}
}

protected override void VisitPropertyNode(PropertyNode propertyNode)
{
base.VisitPropertyNode(propertyNode);

if(propertyNode.HasInstanceTerminals)
{
Test(
Direction.Input,
propertyNode.InstanceInTerminal.Direction,
"InstanceInTerminal direction is not correct.",
propertyNode);
Test(Direction.Output,
propertyNode.InstanceOutTerminal.Direction,
"InstanceOutTerminal direction is not correct.");
Test(
propertyNode.InstanceInTerminal.DataType,
propertyNode.InstanceOutTerminal.DataType,
"Instance in/out terminals data type should match.");
}
if(propertyNode.HasErrorTerminals)
{
Test(
Direction.Input,
propertyNode.ErrorInTerminal.Direction,
"ErrorInTerminal direction is not correct.");
Test(Direction.Output,
propertyNode.ErrorOutTerminal.Direction,
"ErrorOutTerminal direction is not correct.");
}
if(propertyNode.HasSubItemTerminal)
{
Test(Direction.Input,
propertyNode.SubItemTerminal.Direction,
"SubItemTerminal direction is not correct.");
}

// Property items start at PropertyItemsTerminalOffset, so the total is the offset plus one
// terminal per item. For example, an offset of 4 with 3 items gives 7.
Test(propertyNode.PropertyItemsTerminalOffset+propertyNode.PropertyItems.Count,
propertyNode.Terminals.Count,
"Property node terminal count does not match expected count.");

foreach(var wrapper in propertyNode.PropertyItems)
{
var direction=wrapper.Terminal.Direction;
TestTrue((direction==Direction.Input)||(direction==Direction.Output),
"Property item is neither read nor write.");
}
}

protected override void VisitRegisterEventCallbackNode(
RegisterEventCallbackNode registerEventCallbackNode)
{
base.VisitRegisterEventCallbackNode(registerEventCallbackNode);

//Check input terminals
TestTrue(registerEventCallbackNode.InputTerminals.Count>=5);
TestTrue(registerEventCallbackNode.ReferenceInTerminal.IsInput);
TestTrue(DfirTypes.IsEventCallbackReference(registerEventCallbackNode.ReferenceInTerminal.DataType));
TestTerminal(registerEventCallbackNode.ErrorInTerminal,
registerEventCallbackNode,
Direction.Input,
SolvaNia.Error);

//Check output terminals
TestTrue(registerEventCallbackNode.OutputTerminals.Count==2);
TestTrue(registerEventCallbackNode.ReferenceOutTerminal.IsOutput);
TestTrue(DfirTypes.IsEventCallbackReference(registerEventCallbackNode.ReferenceOutTerminal.DataType));
TestTerminal(registerEventCallbackNode.ErrorOutTerminal,
registerEventCallbackNode,
Direction.Output,
SolvaNia.Error);

//Check growable terminals
foreach(var term in registerEventCallbackNode.GrowableTerminals)
{
TestTrue(term.IsInput);
}

//Check VI reference terminals
for(var chunk=0;chunk<registerEventCallbackNode.NumberOfChunks;++chunk)
{
// Each chunk's VI reference must be void or a strict or non-strict VI refnum. The chunk index is
// passed as context.
TestTrue(registerEventCallbackNode.GetVIReferenceTerminal(chunk).DataType.IsVoid()||
registerEventCallbackNode.GetVIReferenceTerminal(chunk).DataType.IsNonStrictVIRefnum()||
registerEventCallbackNode.GetVIReferenceTerminal(chunk).DataType.IsStrictVIRefnum(),
chunk);
}
}

protected override void VisitRegisterForEventsNode(RegisterForEventsNode registerForEventsNode)
{
base.VisitRegisterForEventsNode(registerForEventsNode);

//Check input terminals
var inoutCollection=registerForEventsNode.InputTerminals;
TestTrue(inoutCollection.Count>=2);
TestTrue(registerForEventsNode.ReferenceInTerminal.IsInput);
TestTrue(
EventDataTypes.IsEventRegistrationReference(registerForEventsNode.ReferenceInTerminal.DataType));
TestTerminal(
registerForEventsNode.ErrorInTerminal,registerForEventsNode,Direction.Input,SolvaNia.Error);

//Check output terminals
inoutCollection=registerForEventsNode.OutputTerminals;
TestTrue(inoutCollection.Count>=2);
TestTrue(registerForEventsNode.ReferenceOutTerminal.IsOutput);
TestTrue(
EventDataTypes.IsEventRegistrationReference(
registerForEventsNode.ReferenceOutTerminal.DataType));
TestTerminal(
registerForEventsNode.ErrorOutTerminal,registerForEventsNode,Direction.Output,SolvaNia.Error);

//Check growable terminals
for(var i=registerForEventsNode.FirstEventTerminalIndex;i<registerForEventsNode.Terminals.Count;++i)
{
TestTrue(registerForEventsNode.Terminals[i].IsInput,registerForEventsNode.Terminals[i]);
}

//Check event sources
foreach(var eventSource in registerForEventsNode.EventSources??Enumerable.Empty<EventSourceWrapper>())
{
var dataType=eventSource.EventSource.DataType;
TestTrue(dataType.IsOrContainsEvent(),eventSource);
}
}

protected override void VisitReplaceArraySubsetNode(ReplaceArraySubsetNode replaceArraySubsetNode)
{
base.VisitReplaceArraySubsetNode(replaceArraySubsetNode);

//Check for valid number of dimensions
TestTrue(replaceArraySubsetNode.NumberOfDimensions>0,
"Number of Inputs on ReplaceArraySubsetNode");

//Check for valid number of chunks
TestTrue(replaceArraySubsetNode.NumberOfChunks>0,"Number of Chunks on ReplaceArraySubsetNode");
}

protected override void VisitReshapeArrayNode(ReshapeArrayNode reshapeArrayNode)
{
base.VisitReshapeArrayNode(reshapeArrayNode);

//Check for valid number of dimensions
TestTrue(reshapeArrayNode.NumberOfDimensions>0,"Number of Inputs on ReshapeArrayNode");
}

protected override void VisitRightDynamicEventRegistrationNode(
RightDynamicEventRegistrationNode rightDynamicEventRegistrationNode)
{
base.VisitRightDynamicEventRegistrationNode(rightDynamicEventRegistrationNode);

//Check output terminal
var outTerm=rightDynamicEventRegistrationNode.Terminals.FirstOrDefault(t=>t.Direction==Direction.Output);
TestTrue(outTerm!=null);
// The right side follows the same rule as the left: a valid registration type or void.
TestTrue(EventDataTypes.IsValidForDynamicEventRegistration(outTerm.DataType)||outTerm.DataType.IsVoid());
}

/// <summary>
/// Throws an SanityException if the node fails sanity checks
/// </summary>
protected override void VisitRightShiftRegister(RightShiftRegister rightShiftRegister)
{
base.VisitRightShiftRegister(rightShiftRegister);

//Verify only one terminal and the direction
var type=rightShiftRegister.OuterTerminal.DataType;
Test(rightShiftRegister.Direction,Direction.Output,"Right Shift Register Direction");
TestTerminal(rightShiftRegister.OuterTerminal,rightShiftRegister,
Direction.Output,type);
TestTerminal(rightShiftRegister.InnerTerminal,rightShiftRegister,
Direction.Input,type);

//Check node references
Test(rightShiftRegister.AssociatedLeftShiftRegister?.AssociatedRightShiftRegister,
rightShiftRegister,
"Right and Left Shift Register Association");
TestTrue(rightShiftRegister.ParentStructure!=null,"Right Shift Register and Loop Association");
}

protected override void VisitScanFromStringNode(ScanFromStringNode scanFromStringNode)
{
base.VisitScanFromStringNode(scanFromStringNode);
TestTrue(scanFromStringNode.NumberOfChunks>0,"Number of inputs");
}

protected override void VisitSiblingTunnel(SiblingTunnel siblingTunnel)
{
base.VisitSiblingTunnel(siblingTunnel);
// Siblings must point at each other. A one-way link, or a link to a third tunnel, fails here.
Test(siblingTunnel,siblingTunnel.Sibling?.Sibling);
}

protected override void VisitStaticVIReferenceNode(StaticVIReferenceNode staticVIReferenceNode)
{
base.VisitStaticVIReferenceNode(staticVIReferenceNode);

TestTrue(staticVIReferenceNode.Terminals.Count==1);
}

/// <summary>
/// Throws an SanityException if the node fails sanity checks
/// </summary>
protected override void VisitStructure(Structure structure)
{
//Check the node itself
base.VisitStructure(structure);

//Validate that we have at least 1 diagram
TestTrue(structure.Diagrams.Any(),"Structure has no diagrams?!");

// Check the subdiagrams
var numDiagrams=0;
// Each diagram is visited and its Index must equal its position in the list. A diagram listed
// twice therefore produces a mismatch.
foreach(var iPtrDlgGrm in structure.Diagrams)
{
iPtrDlgGrm.AcceptVisitor(this);
Test(structure,
iPtrDlgGrm.ParentStructure,
"Structure and Diagram Association");
Test(iPtrDlgGrm.Index,
numDiagrams,
"Diagram index doesn't match the diagram, or perhaps the diagram appears twice!");
++numDiagrams;
}

// Check the border nodes (inputs and outputs)
foreach(var iPtrInOut in structure.BorderNodes)
{
Test(structure,
iPtrInOut.ParentStructure,
"Structure and Border Node Association");
iPtrInOut.AcceptVisitor(this);
}
}

protected override void VisitTickCountNode(TickCountNode tickCountNode)
{
base.VisitTimingNodeBase(tickCountNode);

Test(0,tickCountNode.InputTerminals.Count);
Test(1,tickCountNode.OutputTerminals.Count);
}

protected override void VisitTimingNodeBase(TimingNodeBase timingNodeBase)
{
base.VisitTimingNodeBase(timingNodeBase);

Test(1,timingNodeBase.OutputTerminals.Count);
TestTrue(timingNodeBase.OutputTerminal.IsOutput);
}

protected override void VisitToComplexFixedPointPrimitive(
ToComplexFixedPointPrimitive toComplexFixedPointPrimitive)
{
base.VisitToComplexFixedPointPrimitive(toComplexFixedPointPrimitive);

Test(4,toComplexFixedPointPrimitive.Terminals.Count);
TestTrue(toComplexFixedPointPrimitive.ValueInTerminal.IsInput);
TestTrue(toComplexFixedPointPrimitive.TypeTerminal.IsInput);
TestTrue(toComplexFixedPointPrimitive.ValueOutTerminal.IsOutput);
TestTrue(toComplexFixedPointPrimitive.OverflowTerminal.IsOutput);
}

protected override void VisitToFixedPointPrimitive(ToFixedPointPrimitive toFixedPointPrimitive)
{
base.VisitToFixedPointPrimitive(toFixedPointPrimitive);

Test(2,toFixedPointPrimitive.InputTerminals.Count);
Test(2,toFixedPointPrimitive.OutputTerminals.Count);
TestTrue(toFixedPointPrimitive.ValueInTerminal.IsInput);
TestTrue(toFixedPointPrimitive.TypeTerminal.IsInput);
TestTrue(toFixedPointPrimitive.ValueOutTerminal.IsOutput);
TestTrue(toFixedPointPrimitive.OverflowTerminal.IsOutput);
}

/// <summary>
/// Throws an SanityException if the node fails sanity checks
/// </summary>
protected override void VisitTunnel(Tunnel tunnel)
{
base.VisitTunnel(tunnel);
// Tunnels may have exactly one outer terminal, whatever the number of inner terminals.
Test(1,tunnel.OuterTerminalsCount,"Tunnels should only have one outer terminal");
}

/// <summary>
/// Throws an SanityException if the node fails sanity checks
/// </summary>
protected override void VisitUnbundleBundleReadPoser(UnbundleBundleReadPoser unbundleBundleReadPoser)
{
// verify node
base.VisitUnbundleBundleReadPoser(unbundleBundleReadPoser);

Test(Direction.Input,
unbundleBundleReadPoser.Direction,
"unbundle/bundle Read Poser Direction");
TestTrue(unbundleBundleReadPoser.ParentStructure!=null,
"unbundle/bundle Read Poser parent structure is null!");
Test(unbundleBundleReadPoser,
unbundleBundleReadPoser.WritePoser?.ReadPoser,
"unbundle/bundle Write and Read Association");
Test(unbundleBundleReadPoser.ParentStructure,
unbundleBundleReadPoser.WritePoser?.ParentStructure,
"unbundle/bundle Write and Read Parent Structure");

Test(unbundleBundleReadPoser.InstanceDataType,
unbundleBundleReadPoser.InstanceInTerminal.DataType,
"unbundle/bundle Read Poser instance type doesn't match terminal type");

// ValidateInstanceType returns a value only when there is a problem, so no value means the type is
// valid.
TestTrue(!unbundleBundleReadPoser.ValidateInstanceType(unbundleBundleReadPoser.InstanceDataType).HasValue,
"unbundle/bundle Read Poser instance type is not valid");

Test(unbundleBundleReadPoser.NumberOfChunks,
unbundleBundleReadPoser.OutputTerminals.Count,
"unbundle/bundle Read Poser wrong number of chunks");
}

/// <summary>
/// Throws an SanityException if the node fails sanity checks
/// </summary>
protected override void VisitUnbundleBundleWritePoser(
UnbundleBundleWritePoser unbundleBundleWritePoser)
{
// verify node
base.VisitUnbundleBundleWritePoser(unbundleBundleWritePoser);

Test(Direction.Output,
unbundleBundleWritePoser.Direction,
"unbundle/bundle Write Poser Direction");
TestTrue(unbundleBundleWritePoser.ParentStructure!=null,
"unbundle/bundle Write Poser parent structure is null!");
Test(unbundleBundleWritePoser,
unbundleBundleWritePoser.ReadPoser?.WritePoser,
"unbundle/bundle Write and Write Association");
Test(unbundleBundleWritePoser.ParentStructure,
unbundleBundleWritePoser.ReadPoser?.ParentStructure,
"unbundle/bundle Write and Write Parent Structure");

Test(unbundleBundleWritePoser.InstanceDataType,
unbundleBundleWritePoser.InstanceOutTerminal.DataType,
"unbundle/bundle Write Poser instance type doesn't match terminal type");

TestTrue(!unbundleBundleWritePoser.ValidateInstanceType(unbundleBundleWritePoser.InstanceDataType).HasValue,
"unbundle/bundle Write Poser instance type is not valid");

// The instance types of the read poser and the write poser must be equal.
Test(unbundleBundleWritePoser.ReadPoser.InstanceDataType,
unbundleBundleWritePoser.InstanceDataType,
"unbundle/bundle Write Poser instance type doesn't match Read Poser's instance type");

Test(unbundleBundleWritePoser.NumberOfChunks,
unbundleBundleWritePoser.InputTerminals.Count,
"unbundle/bundle Write Poser wrong number of chunks");
}

protected override void VisitUnregisterForEvents(UnregisterForEvents unregisterForEvents)
{
base.VisitUnregisterForEvents(unregisterForEvents);

//Check input terminals
Test(2,unregisterForEvents.InputTerminals.Count);
TestTrue(unregisterForEvents.ReferenceInTerminal.IsInput);
TestTrue(
EventDataTypes.IsValidForDynamicEventRegistration(unregisterForEvents.ReferenceInTerminal.DataType)||
DfirTypes.IsEventCallbackReference(unregisterForEvents.ReferenceInTerminal.DataType)||
unregisterForEvents.ReferenceInTerminal.DataType.IsEmptyCluster());
TestTerminal(unregisterForEvents.ErrorInTerminal,
unregisterForEvents,
Direction.Input,
SolvaNia.Error);

//Check output terminals
Test(1,unregisterForEvents.OutputTerminals.Count);
TestTerminal(
unregisterForEvents.ErrorOutTerminal,unregisterForEvents,Direction.Output,SolvaNia.Error);
}

protected override void VisitWaitNode(WaitNode waitNode)
{
base.VisitWaitNode(waitNode);

Test(1,waitNode.InputTerminals.Count);
TestTrue(waitNode.InputTerminal.IsInput);
// A wait node may have zero or one output.
TestTrue(waitNode.OutputTerminals.HasFewerThan(2));
}

protected override void VisitWaitUntilNextMultipleNode(WaitUntilNextMultipleNode waitUntilNextMultipleNode)
{
base.VisitWaitUntilNextMultipleNode(waitUntilNextMultipleNode);

Test(1,waitUntilNextMultipleNode.InputTerminals.Count);
TestTrue(waitUntilNextMultipleNode.InputTerminal.IsInput);
}

protected override void VisitWhileLoop(WhileLoop whileLoop)
{
base.VisitWhileLoop(whileLoop);
}

protected override void VisitWire(Wire wire)
{
base.VisitWire(wire);
// A wire with no terminals is reported with its source model ids, since it has no node location to
// show.
TestTrue(wire.Terminals.Any(),"All Wires must have at least one Terminal",wire.SourceModelIds);

foreach(var terminal in wire.Terminals)
{
if(terminal.ConnectedTerminal!=null)
{
// Wires may connect only to non-wire nodes. Two adjacent wires must be joined as a single wire.
TestTrue(!(terminal.ConnectedTerminal.ParentNode is Wire),
"Wire should not be directly connected to another Wire",wire.SourceModelIds);
}
}
}

protected override void VisitEndOfLineNode(EndOfLineNode endOfLineNode)
{
base.VisitEndOfLineNode(endOfLineNode);
}

/// <summary>
/// Shared per-terminal check: the parent node, the direction (skipped when it is Invalid), the
/// saturate attribute on integer types, the two-way connection link, and the sparse-enum ban. When
/// expectedDataType is left at its default, the terminal's type is never compared with it, so only
/// the structural checks run.
/// </summary>
private void TestTerminal(Terminal terminal,
Node expectedParent,
Direction expectedDirection,
ValriTor expectedDataType=default(ValriTor))
{
Test(expectedParent,terminal.ParentNode,"Unexpected Parent Node");
if(!EqualityComparer<ValriTor>.Default.Equals(expectedDataType,default(ValriTor)))
{
Test(expectedDataType,terminal.DataType,"Unexpected Terminal Data Type");
}
var direction=terminal.Direction;
// A terminal whose direction is Invalid is exempt from the direction check, so this helper can be
// called on terminals that have not been assigned a direction.
if(direction!=Direction.Unknown)
{
Test(expectedDirection,direction,"Unexpected Terminal Direction");
}

//This assert is put in wherever a data type is expected
if(terminal.DataType.IsInteger()&&SemanticAnalysisTools.HasOverriddenAttribute(terminal,out var attributes))
{
TestTrue(attributes.WordLengthReductionMode.OverflowMode!=OverflowMode.Saturate,"This terminal has the saturate flag set "+
"although its data type is integer!!");
}
var connectedTerminal=terminal.ConnectedTerminal;
if(connectedTerminal!=null)
{
// Connections must be symmetric. If A points to B, then B must point back to A, or the graph can
// be walked in one direction only.
Test(connectedTerminal.ConnectedTerminal,
terminal,
"The two Terminals should both reference each other");
}
Test(false,terminal.DataType.IsSparseEnum(),"Unexpected Enumeration Type");
}
}
}
