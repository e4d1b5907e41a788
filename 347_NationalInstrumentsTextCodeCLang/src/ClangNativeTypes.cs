using System;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// This struct corresponds to the native CXString struct in Clang's library.
    /// We must take ownership of this struct and call clang_disposeString to avoid
    /// leaking memory
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2006:UseSafeHandleToEncapsulateNativeResources", Justification = "This is just data")]
    public struct ClangString
    {
        /// <summary>
        /// This holds the character data for the string and should not be changed.
        /// To convert to a wchar* for C#, you should call clang_getCString
        /// </summary>
        public IntPtr Data;
        /// <summary>
        /// The flags should not be changed, ever.  They control the deallocation
        /// of the data member.
        /// </summary>
        public UInt32 Flags;
    }

    /// <summary>
    /// This enum says what type of token was retrieved from a sequence of Clang source locations.
    /// This is gotten from the CXTokenKind struct in clang. There is typically little reason for a
    /// LabVIEW application to be receiving a token that is a punctuation token. There will be
    /// Identifiers which are mostly variable and method names. There will be keywords which are the
    /// reserved words of C. There will be Literals, which are nearly always some sort of string, but
    /// possibly other constant types. Then there will be comments, which are obviously Comments.
    /// </summary>
    public enum TokenKind : UInt32
    {
        /// <summary>
        /// This token is punctuation.
        /// </summary>
        Token_Punctuation = 0,
        /// <summary>
        /// This token is a keyword.  An example is the "void" operator.
        /// </summary>
        Token_Keyword = 1,
        /// <summary>
        /// This token is an identifier, such as a function or variable name.
        /// </summary>
        Token_Identifier = 2,
        /// <summary>
        /// This token is a literal, such as a number or a string.
        /// </summary>
        Token_Literal = 3,
        /// <summary>
        /// This token is a piece of commenting.
        /// </summary>
        Token_Comment = 4,
    }

    /// <summary>
    /// This enumeration is used to represent what kind of type is described by a CxType
    /// from LibClang.
    /// </summary>
    public enum TypeKind : UInt32
    {
        /// <summary>
        /// This is used in the case that the type returned isn't valid in C
        /// or LibClang cannot determine the type of something.
        /// </summary>
        Invalid = 0,

        /// <summary>
        /// This is the kind of type that should often be interpretted as
        /// unable to determine what the type is.
        /// </summary>
        Unexposed = 1,

        /// <summary>
        /// The void type.
        /// </summary>
        Void = 2,

        /// <summary>
        /// Type for bool in C++, but this should never be used in C.
        /// </summary>
        Bool = 3,

        /// <summary>
        /// Type for unsigned characters, when char is unsigned.
        /// </summary>
        CharU = 4,

        /// <summary>
        /// Type for unsigned characters, when unsigned char is explicitly requested.
        /// </summary>
        UChar = 5,

        /// <summary>
        /// Unsigned 16-bit character.
        /// </summary>
        Char16 = 6,

        /// <summary>
        /// Unsigned 32-bit character.
        /// </summary>
        Char32 = 7,

        /// <summary>
        /// Unsigned short int.
        /// </summary>
        UShort = 8,

        /// <summary>
        /// Unsigned int.
        /// </summary>
        UInt = 9,

        /// <summary>
        /// Unsigned long.
        /// </summary>
        ULong = 10,

        /// <summary>
        /// Unsigned 64-bit int (long long)
        /// </summary>
        ULongLong = 11,

        /// <summary>
        /// Unsigned 128-bit int. GCC only.  Cannot be represented in a CLR number.
        /// </summary>
        UInt128 = 12,

        /// <summary>
        /// Signed char when char is signed.
        /// </summary>
        CharS = 13,

        /// <summary>
        /// Explicitly signed char in C.
        /// </summary>
        SChar = 14,

        /// <summary>
        /// The wchar_t type (wide character).
        /// </summary>
        WChar = 15,

        /// <summary>
        /// Signed short int.
        /// </summary>
        Short = 16,

        /// <summary>
        /// Signed int.
        /// </summary>
        Int = 17,

        /// <summary>
        /// Signed long.
        /// </summary>
        Long = 18,

        /// <summary>
        /// Signed long long.
        /// </summary>
        LongLong = 19,

        /// <summary>
        /// Signed 128-bit int (GCC-only).  Cannot be represented in a CLR number.
        /// </summary>
        Int128 = 20,

        /// <summary>
        /// Floating Point Real.
        /// </summary>
        Float = 21,

        /// <summary>
        /// A double-precision floating point.  LabVIEW DBL type.
        /// </summary>
        Double = 22,

        /// <summary>
        /// A long double-precision floating point.
        /// </summary>
        LongDouble = 23,

        /// <summary>
        /// Describes a null pointer (C++ only).
        /// </summary>
        NullPtr = 24,

        /// <summary>
        /// We know the type, but we also know it is one of a number of overloads.
        /// </summary>
        Overload = 25,

        /// <summary>
        /// This is for subclasses, etc., in C++.
        /// </summary>
        Dependent = 26,

        /// <summary>
        /// 27 to 29 are the Objective-C id, Class and SEL builtins. They are kept so that every
        /// native value maps to a name.
        /// </summary>
        ObjCId = 27,

        ObjCClass = 28,

        ObjCSel = 29,

        /// <summary>
        /// A complex number.
        /// </summary>
        Complex = 100,

        /// <summary>
        /// A pointer to some data.
        /// </summary>
        Pointer = 101,

        /// <summary>
        /// Clang blocks extension pointer type.
        /// </summary>
        BlockPointer = 102,

        /// <summary>
        /// C++ reference types. Values 103 and 104 must match the native numbering even though C
        /// code never produces them.
        /// </summary>
        LValueReference = 103,

        RValueReference = 104,

        /// <summary>
        /// Structs, unions and classes.
        /// </summary>
        Record = 105,

        /// <summary>
        /// Enum.
        /// </summary>
        Enum = 106,

        /// <summary>
        /// Typedefs.
        /// </summary>
        Typedef = 107,

        /// <summary>
        /// Objective-C objects.
        /// </summary>
        ObjCInterface = 108,

        /// <summary>
        /// The gap between 29 and 100 is deliberate: 100 and above are the non-builtin kinds, and
        /// each value is cast straight from the native integer.
        /// </summary>
        ObjCObjectPointer = 109,

        /// <summary>
        /// A function with no prototype.
        /// </summary>
        FunctionNoProto = 110,

        /// <summary>
        /// A function with a prototype.
        /// </summary>
        FunctionProto = 111
    }

    /// <summary>
    /// This structure corresponds to Clang's CxType structure.  It is opaque and shouldn't be touched,
    /// except through Clang's library functions.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2006:UseSafeHandleToEncapsulateNativeResources", Justification = "This is just data")]
    public struct CxType
    {
        /// <summary>
        /// Standard LibClang "kind" this cursor represents.
        /// </summary>
        public TypeKind TypeKind;

        /// <summary>
        /// This holds a pointer that doesn't seem to get marshalled correctly, so
        /// it's not used.
        /// </summary>
        public IntPtr Data1;

        /// <summary>
        /// This holds a pointer to our translation unit.
        /// </summary>
        public IntPtr Data2;
    }

    /// <summary>
    /// The cursor kinds that our Clang library can output.
    /// </summary>
    public enum CursorKind : uint
    {
        /// <summary>
        /// The declaration wasn't managed to be found, but it seems like
        /// it should have been.
        /// </summary>
        UnexposedDeclaration = 1, // CXCursor_UnexposedDecl = 1
        /// <summary>
        /// The cursor on this locations points to a struct declaration..
        /// </summary>
        StructDeclaration = 2, // CXCursor_StructDecl = 2
        /// <summary>
        /// The cursor on this locations points to a union declaration.
        /// </summary>
        UnionDeclaration = 3, // CXCursor_UnionDecl = 3
        /// <summary>
        /// C++ class declaration, kept so the values stay dense and match the native enum.
        /// </summary>
        ClassDeclaration = 4, // CXCursor_ClassDecl = 4
        /// <summary>
        /// The cursor on this locations points to an enum declaration.
        /// </summary>
        EnumDeclaration = 5, // CXCursor_EnumDecl = 5
        /// <summary>
        /// The cursor on this locations points to a field declaration.
        /// </summary>
        FieldDeclaration = 6, // CXCursor_FieldDecl = 6
        /// <summary>
        /// A single enumerator inside an enum.
        /// </summary>
        EnumConstantDeclaration = 7, // CXCursor_EnumConstantDecl = 7
        /// <summary>
        /// The cursor is pointing to a Function Declaration.
        /// </summary>
        FunctionDeclaration = 8, // CXCursor_FunctionDecl = 8
        /// <summary>
        /// The cursor on this locations points to a variable declaration.
        /// </summary>
        VariableDeclaration = 9, // CXCursor_VarDecl = 9
        /// <summary>
        /// The cursor on this locations points to a parameter declaration for a function,
        /// including all macros and extra symbols.
        /// </summary>
        ParameterDeclaration = 10, // CXCursor_ParmDecl = 10
        /// <summary>
        /// The cursor on this locations points to an interface declaration, as from Objective C.
        /// </summary>
        ObjectiveCInterfaceDeclaration = 11, // CXCursor_ObjCInterfaceDecl = 11
        /// <summary>
        /// The Objective-C and C++ declaration kinds follow. C sources are not expected to produce
        /// them, but a value missing from this list would show as a bare number.
        /// </summary>
        ObjectiveCCategoryDeclaration = 12, // CXCursor_ObjCCategoryDecl = 12
        ObjectiveCProtocolDeclaration = 13, // CXCursor_ObjCProtocolDecl = 13
        ObjectiveCPropertyDeclaration = 14, // CXCursor_ObjCPropertyDecl = 14
        ObjectiveCInstanceVariableDeclaration = 15, // CXCursor_ObjCIvarDecl = 15
        ObjectiveCInstanceMethodDeclaration = 16, // CXCursor_ObjCInstanceMethodDecl = 16
        ObjectiveCClassMethodDeclaration = 17, // CXCursor_ObjCClassMethodDecl = 17
        ObjectiveCImplementationDeclaration = 18, // CXCursor_ObjCImplementationDecl = 18
        ObjectiveCCategoryImplementationDeclaration = 19, // CXCursor_ObjCCategoryImplDecl = 19
        /// <summary>
        /// The cursor on this locations points to a typedef declaration.
        /// </summary>
        TypedefDeclaration = 20, // CXCursor_TypedefDecl = 20
        /// <summary>
        /// A C++ member function.
        /// </summary>
        CXXMethod = 21, // CXCursor_CXXMethod = 21
        Namespace = 22, // CXCursor_Namespace = 22
        LinkageSpecification = 23, // CXCursor_LinkageSpec = 23
        Constructor = 24, // CXCursor_Constructor = 24
        Destructor = 25, // CXCursor_Destructor = 25
        ConversionFunction = 26, // CXCursor_ConversionFunction = 26
        TemplateTypeParameter = 27, // CXCursor_TemplateTypeParameter = 27
        NonTypeTemplateParameter = 28, // CXCursor_NonTypeTemplateParameter = 28
        TemplateTemplateParameter = 29, // CXCursor_TemplateTemplateParameter = 29
        FunctionTemplate = 30, // CXCursor_FunctionTemplate = 30
        ClassTemplate = 31, // CXCursor_ClassTemplate = 31
        ClassTemplatePartialSpecialization = 32, // CXCursor_ClassTemplatePartialSpecialization = 32
        NamespaceAlias = 33, // CXCursor_NamespaceAlias = 33
        UsingDirective = 34, // CXCursor_UsingDirective = 34
        UsingDeclaration = 35, // CXCursor_UsingDeclaration = 35
        TypeAliasDecl = 36, // CXCursor_TypeAliasDecl = 36
        ObjectiveCSynthesizeDeclaration = 37, // CXCursor_ObjCSynthesizeDecl = 37
        ObjectiveCDynamicDeclaration = 38, // CXCursor_ObjCDynamicDecl = 38
        CXXAccessSpecifier = 39, // CXCursor_CXXAccessSpecifier = 39
        ObjectiveCSuperClassReference = 40, // CXCursor_ObjCSuperClassRef = 40
        ObjectiveCProtocolReference = 41, // CXCursor_ObjCProtocolRef = 41
        ObjectiveCClassReference = 42, // CXCursor_ObjCClassRef = 42
        TypeRef = 43, // CXCursor_TypeRef = 43
        CXXBaseSpecifier = 44, // CXCursor_CXXBaseSpecifier = 44
        TemplateRef = 45, // CXCursor_TemplateRef = 45
        NamespaceRef = 46, // CXCursor_NamespaceRef = 46
        MemberRef = 47, // CXCursor_MemberRef = 47
        LabelRef = 48, // CXCursor_LabelRef = 48
        OverloadedDeclRef = 49, // CXCursor_OverloadedDeclRef = 49
        /// <summary>
        /// Matches libclang's variable reference kind, 50.
        /// </summary>
        VariableRef = 50,

        /// <summary>
        /// 70 to 73 are the native invalid cursor kinds. They mark a failed lookup rather than a
        /// construct in the source, so test for them before using a cursor.
        /// </summary>
        InvalidFile = 70,
        NoDeclFound = 71,
        NotImplemented = 72,
        InvalidCode = 73,
        /// <summary>
        /// The expression kinds start at 100. Each value is compared against the native number, so
        /// none may be renumbered.
        /// </summary>
        UnexposedExpression = 100, // CXCursor_UnexposedExpr = 100
        DeclarationReferenceExpression = 101, // CXCursor_DeclRefExpr = 101
        MemberReferenceExpression = 102, // CXCursor_MemberRefExpr = 102
        CallExpression = 103, // CXCursor_CallExpr = 103
        ObjectiveCMessageExpression = 104, // CXCursor_ObjCMessageExpr = 104
        BlockExpression = 105, // CXCursor_BlockExpr = 105
        IntegerLiteral = 106, // CXCursor_IntegerLiteral = 106
        FloatingLiteral = 107, // CXCursor_FloatingLiteral = 107
        ImaginaryLiteral = 108, // CXCursor_ImaginaryLiteral = 108
        StringLiteral = 109, // CXCursor_StringLiteral = 109
        CharacterLiteral = 110, // CXCursor_CharacterLiteral = 110
        ParenthesizedExpression = 111, // CXCursor_ParenExpr = 111
        UnaryOperator = 112, // CXCursor_UnaryOperator = 112
        ArraySubscriptExpression = 113, // CXCursor_ArraySubscriptExpr = 113
        BinaryOperator = 114, // CXCursor_BinaryOperator = 114
        CompoundAssignOperator = 115, // CXCursor_CompoundAssignOperator = 115
        ConditionalOperator = 116, // CXCursor_ConditionalOperator = 116
        CStyleCastExpression = 117, // CXCursor_CStyleCastExpr = 117
        CompoundLiteralExpression = 118, // CXCursor_CompoundLiteralExpr = 118
        InitializerListExpression = 119, // CXCursor_InitListExpr = 119
        AddressLabelExpression = 120, // CXCursor_AddrLabelExpr = 120
        StatementExpression = 121, // CXCursor_StmtExpr = 121
        GenericSelectionExpression = 122, // CXCursor_GenericSelectionExpr = 122
        GNUNullExpression = 123, // CXCursor_GNUNullExpr = 123
        CXXStaticCastExpression = 124, // CXCursor_CXXStaticCastExpr = 124
        CXXDynamicCastExpression = 125, // CXCursor_CXXDynamicCastExpr = 125
        CXXReinterpretCastExpression = 126, // CXCursor_CXXReinterpretCastExpr = 126
        CXXConstCastExpression = 127, // CXCursor_CXXConstCastExpr = 127
        CXXFunctionalCastExpression = 128, // CXCursor_CXXFunctionalCastExpr = 128
        CXXTypeIdExpression = 129, // CXCursor_CXXTypeidExpr = 129
        CXXBooleanLiteralExpression = 130, // CXCursor_CXXBoolLiteralExpr = 130
        CXXNullPointerLiteralExpression = 131, // CXCursor_CXXNullPtrLiteralExpr = 131
        CXXThisExpression = 132, // CXCursor_CXXThisExpr = 132
        CXXThrowExpression = 133, // CXCursor_CXXThrowExpr = 133
        CXXNewExpression = 134, // CXCursor_CXXNewExpr = 134
        CXXDeleteExpression = 135, // CXCursor_CXXDeleteExpr = 135
        UnaryExpression = 136, // CXCursor_UnaryExpr = 136
        ObjectiveCStringLiteral = 137, // CXCursor_ObjCStringLiteral = 137
        ObjectiveCEncodeExpression = 138, // CXCursor_ObjCEncodeExpr = 138
        ObjectiveCSelectorExpression = 139, // CXCursor_ObjCSelectorExpr = 139
        ObjectiveCProtocolExpression = 140, // CXCursor_ObjCProtocolExpr = 140
        ObjectiveCBridgedCastExpression = 141, // CXCursor_ObjCBridgedCastExpr = 141
        PackExpansionExpression = 142, // CXCursor_PackExpansionExpr = 142
        SizeOfPackExpression = 143, // CXCursor_SizeOfPackExpr = 143
        LambdaExpression = 144, // CXCursor_LambdaExpr = 144
        ObjectiveCBooleanLiteralExpression = 145, // CXCursor_ObjCBoolLiteralExpr = 145
        ObjectiveCSelfExpression = 146, // CXCursor_ObjCSelfExpr = 146
        /// <summary>
        /// The statement kinds start at 200.
        /// </summary>
        UnexposedStatement = 200, // CXCursor_UnexposedStmt = 200
        LabelStatement = 201, // CXCursor_LabelStmt = 201
        CompoundStatement = 202, // CXCursor_CompoundStmt = 202
        CaseStatement = 203, // CXCursor_CaseStmt = 203
        DefaultStatement = 204, // CXCursor_DefaultStmt = 204
        IfStatement = 205, // CXCursor_IfStmt = 205
        SwitchStatement = 206, // CXCursor_SwitchStmt = 206
        WhileStatement = 207, // CXCursor_WhileStmt = 207
        DoStatement = 208, // CXCursor_DoStmt = 208
        ForStatement = 209, // CXCursor_ForStmt = 209
        GotoStatement = 210, // CXCursor_GotoStmt = 210
        IndirectGotoStatement = 211, // CXCursor_IndirectGotoStmt = 211
        ContinueStatement = 212, // CXCursor_ContinueStmt = 212
        BreakStatement = 213, // CXCursor_BreakStmt = 213
        ReturnStatement = 214, // CXCursor_ReturnStmt = 214
        GCCAssemblyStatement = 215, // CXCursor_GCCAsmStmt = 215
        ObjectiveCAtTryStatement = 216, // CXCursor_ObjCAtTryStmt = 216
        ObjectiveCAtCatchStatement = 217, // CXCursor_ObjCAtCatchStmt = 217
        ObjectiveCAtFinallyStatement = 218, // CXCursor_ObjCAtFinallyStmt = 218
        ObjectiveCAtThrowStatement = 219, // CXCursor_ObjCAtThrowStmt = 219
        ObjectiveCAtSynchronizedStatement = 220, // CXCursor_ObjCAtSynchronizedStmt = 220
        ObjectiveCAutoreleasePoolStatement = 221, // CXCursor_ObjCAutoreleasePoolStmt = 221
        ObjectiveCForCollectionStatement = 222, // CXCursor_ObjCForCollectionStmt = 222
        CXXCatchStatement = 223, // CXCursor_CXXCatchStmt = 223
        CXXTryStatement = 224, // CXCursor_CXXTryStmt = 224
        CXXForRangeStatement = 225, // CXCursor_CXXForRangeStmt = 225
        SEHTryStatement = 226, // CXCursor_SEHTryStmt = 226
        SEHExceptStatement = 227, // CXCursor_SEHExceptStmt = 227
        SEHFinallyStatement = 228, // CXCursor_SEHFinallyStmt = 228
        MSAssemblyStatement = 229, // CXCursor_MSAsmStmt = 229
        NullStatement = 230, // CXCursor_NullStmt = 230
        DeclarationStatement = 231, // CXCursor_DeclStmt = 231
        /// <summary>
        /// The cursor for the whole translation unit, the root of any traversal.
        /// </summary>
        TranslationUnit = 300, // CXCursor_TranslationUnit = 300
        /// <summary>
        /// Shares 400 with UnexposedAttribute. Enum.ToString and parsing may return either name, so
        /// compare these by value.
        /// </summary>
        FirstAttrribute = 400, // CXCursor_FirstAttr = CXCursor_UnexposedAttr = 400
        /// <summary>
        /// Attribute kinds run from 400 to 407 here.
        /// </summary>
        UnexposedAttribute = 400, // CXCursor_UnexposedAttr = 400
        IBActionAttribute = 401, // CXCursor_IBActionAttr = 401
        IBOutletAttribute = 402, // CXCursor_IBOutletAttr = 402
        IBOutletCollectionAttribute = 403, // CXCursor_IBOutletCollectionAttr = 403
        CXXFinalAttribute = 404, // CXCursor_CXXFinalAttr = 404
        CXXOverrideAttribute = 405, // CXCursor_CXXOverrideAttr = 405
        AnnotateAttribute = 406, // CXCursor_AnnotateAttr = 406
        AssemblyLabelAttribute = 407, // CXCursor_AsmLabelAttr = 407
        /// <summary>
        /// Preprocessor kinds start at 500. Macro cursors appear only when the unit is parsed with
        /// a detailed preprocessing record.
        /// </summary>
        PreprocessingDirective = 500, // CXCursor_PreprocessingDirective = 500
        MacroDefinition = 501, // CXCursor_MacroDefinition = 501
        MacroExpansion = 502, // CXCursor_MacroExpansion = 502
        InclusionDirective = 503, // CXCursor_InclusionDirective = 503
        /// <summary>
        /// Anything above 600 falls outside this list and would appear as a bare number.
        /// </summary>
        ModuleImportDecl = 600, // CXCursor_ModuleImportDecl = 600

    }

    /// <summary>
    /// This enumeration stores all of the various values that are used in C type declarations
    /// and passed or returned.
    /// </summary>
    public enum LinkageKind : uint
    {
        /// <summary>Invalid.</summary>
        Linkage_Invalid = 0,

        /// <summary>No linkage.</summary>
        Linkage_None = 1,

        /// <summary>Internal linkage.</summary>
        Linkage_Internal = 2,

        /// <summary>External linkage for a C++ unique function.</summary>
        Linkage_CppUniqueExternal = 3,

        /// <summary>External linkage, other.  The normal kind of external linkage.</summary>
        Linkage_External = 4
    }

    /// <summary>
    /// The categories for a parameter of a function.
    /// </summary>
    [Flags]
    public enum ParameterDirections
    {
        /// <summary>
        /// No direction is given.
        /// </summary>
        None = 0,
        Input = 1,
        Output = 2,
        /// <summary>
        /// Equal to Input | Output, so testing with HasFlag(Input) is also true for InputOutput.
        /// </summary>
        InputOutput = 3

    }
}
