/*
 * Processes the "ViewModelDiagram" text-template directive and writes CodeDOM-generated source
 * into the template's transformation class. Every directive-specific override repeats the same
 * case-insensitive name check, and all of them ignore other directives. The argument steps give
 * FileName and Validation their defaults and pass FileName through the host's path resolver. The
 * generation steps then emit, in order, a private field and read-only property for the loaded
 * Model, a path-conversion helper at most once per processing run, a pre-initialization call that
 * registers the domain model, and post-initialization code that loads the file inside a store
 * transaction and can then validate it. The field name built in GenerateTransformCode must match
 * the one assigned in GeneratePostInitializationCode, and oneTimeCodeGenerated carries state
 * between directives of the same run.
 */
namespace Elvelio.MvvmLight.Tools.ViewModelDiagram {
    using System;
    using System.Collections.Generic;
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using System.Globalization;
    using System.Text;
    using System.IO;
    using System.Linq;
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.TextTemplating;
    
    /// <summary>
    /// Directive processor (which processes the 'ViewModelDiagram' directive) for code generation purposes
    /// </summary>
    public class ViewModelDiagramDirectiveProcessorBase : RequiresProvidesDirectiveProcessor {
        #region Fields
    
        /// <summary>
        /// Name of this directive processor
        /// </summary>
        public const string ViewModelDiagramDirectiveProcessorName = "ViewModelDiagramDirectiveProcessor";
        
        #region Local constants for directive arguments
    
        /// <summary>
        /// 'Requires' parameter which specifies the name of the file to which the directive is applicable
        /// </summary>
        private const string requiresFileParameter = "FileName";
    
        /// <summary>
        /// 'Requires' parameter which specifies where to perform model validation on load
        /// </summary>
        private const string requiresValidationParameter = "Validation";
    
        /// <summary>
        /// 'Provides' parameter which specifies the name of the provided root Model variable
        /// </summary>
        private const string providesModelParameter = "Model";
    
        /// <summary>
        /// Default value for the 'Model' 'Provides' parameter
        /// </summary>
        private const string defaultProvidesModelParameter = "Model";
        #endregion
    
        /// <summary>
        /// Name of the supported directive
        /// </summary>
        private const string supportedDirectiveName = "ViewModelDiagram";
    
        /// <summary>
        /// Set to false at the start of each processing run and to true at the end of the first
        /// GenerateTransformCode call that has a language provider. Later directives in the same
        /// run therefore never emit a second copy of the path-conversion helper, even when the
        /// first one did not emit it.
        /// </summary>
        private bool oneTimeCodeGenerated;
        #endregion
    
        #region Constructor, FriendlyName
    
        /// <summary>
        /// Constructor
        /// </summary>
        public ViewModelDiagramDirectiveProcessorBase () {
        }
    
        /// <summary>
        /// FriendlyName
        /// </summary>
        protected override string FriendlyName {
            get {
                // Returns the same constant that callers can use to name this processor.
                return ViewModelDiagramDirectiveProcessorName;
            }
        }
    
        #endregion
    
        #region DirectiveProcessor overridden methods
    
        public override bool IsDirectiveSupported(string directiveName) {
            // The comparison is ordinal and ignores case, so "viewmodeldiagram" and
            // "VIEWMODELDIAGRAM" are also accepted. Every override below repeats this exact test,
            // so a name accepted here is also handled there.
            return StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0;
        }
    
        public override void StartProcessingRun(System.CodeDom.Compiler.CodeDomProvider languageProvider, string templateContents, System.CodeDom.Compiler.CompilerErrorCollection errors) {
            // The flag is reset before the base run starts, so each new run can emit the helper
            // once again. Without this reset, a reused processor instance would leave the helper
            // out of every run after the first.
            oneTimeCodeGenerated = false;
            base.StartProcessingRun(languageProvider, templateContents, errors);
        }
        #endregion
    
        #region RequiresProvidesDirectiveProcessor overridden methods
    
        protected override void InitializeRequiresDictionary(string directiveName, IDictionary<string, string> requiresDictionary) {
            if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0) {
                // FileName gets no default (null), while Validation defaults to an empty string.
                // GeneratePostInitializationCode reads an empty Validation value as "emit no
                // ValidateStore call".
                requiresDictionary[requiresFileParameter] = null;
                requiresDictionary[requiresValidationParameter] = string.Empty;
            }
        }
    
        protected override void InitializeProvidesDictionary(string directiveName, IDictionary<string, string> providesDictionary) {
            if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0) {
                // With the default, the generated property is named "Model" and its backing field
                // "modelValue". If a template supplies Model="Diagram", the names become "Diagram"
                // and "diagramValue".
                providesDictionary[providesModelParameter] = defaultProvidesModelParameter;
            }
        }
    
        protected override void GenerateTransformCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments) {
            // When there is no language provider, nothing is written and oneTimeCodeGenerated
            // keeps its current value.
            if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0 && languageProvider != null) {
                // Declare member variable to hold provided value
                CodeMemberField providesValueMember = new CodeMemberField();
                // The whole provided name is lowercased before "Value" is appended, so "MyModel"
                // becomes "mymodelValue". GeneratePostInitializationCode rebuilds this name the
                // same way when it assigns the loaded model, so both places must stay in step.
                providesValueMember.Name = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Value";
                providesValueMember.Type = new CodeTypeReference(typeof(Model));
                providesValueMember.Attributes = MemberAttributes.Private;
    
                // Declare property for provided value
                CodeMemberProperty providesValueProperty = new CodeMemberProperty();
                providesValueProperty.Name = providesArguments[providesModelParameter];
                providesValueProperty.Type = new CodeTypeReference(typeof(Model));
                // The property is private and has a getter only; the getter just returns the
                // field, which the post-initialization code fills.
                providesValueProperty.Attributes = MemberAttributes.Private;
                providesValueProperty.HasSet = false;
                providesValueProperty.HasGet = true;
                providesValueProperty.GetStatements.Add(new CodeMethodReturnStatement(
                    new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), providesValueMember.Name)));
    
                // Path conversion code
                CodeMemberMethod pathConversionHelper = null;
                // The helper is built only for the first directive in a run, and only when the
                // template file exists on disk. It embeds the model path and the template path as
                // string literals and hands the conversion to a static method of
                // ModelingTextTransformation, passing the caller's path as the third argument.
                if (!oneTimeCodeGenerated && File.Exists(Host.TemplateFile) ) {
                    pathConversionHelper = new CodeMemberMethod();
                    pathConversionHelper.Name = "ConvertModelRelativePathToTemplateRelativePath";
                    pathConversionHelper.ReturnType = new CodeTypeReference(typeof(string));
                    pathConversionHelper.Parameters.Add(new CodeParameterDeclarationExpression(typeof(string), "path"));
                    pathConversionHelper.Attributes = MemberAttributes.Public;
                    
                    // The FileName value is written into the generated code as a literal, exactly
                    // as it stands in the requires dictionary when this runs.
                    var modelPathVariable = new CodeVariableDeclarationStatement(typeof(string), "modelPath", new CodePrimitiveExpression(requiresArguments[requiresFileParameter]));
                    pathConversionHelper.Statements.Add(modelPathVariable);
    
                    var templatePathVariable = new CodeVariableDeclarationStatement(typeof(string), "templatePath", new CodePrimitiveExpression(Host.TemplateFile));
                    pathConversionHelper.Statements.Add(templatePathVariable);
    
                    // The generated body is a single return of
                    // ModelingTextTransformation.ConvertModelRelativePathToTemplateRelativePath(modelPath,
                    // templatePath, path).
                    var returnStatement = new CodeMethodReturnStatement(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeTypeReferenceExpression("Microsoft.VisualStudio.TextTemplating.VSHost.ModelingTextTransformation"), "ConvertModelRelativePathToTemplateRelativePath"), 
                                                                                              new CodeVariableReferenceExpression("modelPath"), 
                                                                                              new CodeVariableReferenceExpression("templatePath"), 
                                                                                              new CodeVariableReferenceExpression("path")));
                    pathConversionHelper.Statements.Add(returnStatement);
    
                }
    
                // Output code
                CodeGeneratorOptions options = new CodeGeneratorOptions();
                options.BlankLinesBetweenMembers = true;
                options.IndentString = "    ";
                // VerbatimOrder keeps members in the order they are written, and the "C" bracing
                // style puts braces on their own lines. The same four options are set in all three
                // generation methods, so the emitted code is formatted the same way throughout.
                options.VerbatimOrder = true;
                options.BracingStyle = "C";
                // The StringWriter wraps codeBuffer itself, so each generated member is appended
                // straight to the caller's buffer. Disposing the writer does not clear the text
                // already written.
                using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture)) {
                    languageProvider.GenerateCodeFromMember(providesValueMember, writer, options);
                    languageProvider.GenerateCodeFromMember(providesValueProperty, writer, options);
                    if (pathConversionHelper!=null){
                        // When it is present, the helper always comes after the field and the
                        // property.
                        languageProvider.GenerateCodeFromMember(pathConversionHelper, writer, options);
                    }
                }
    
                // The flag is set even when the helper was skipped because the template file was
                // missing, so no later directive in this run will emit it.
                oneTimeCodeGenerated = true;
            }
        }
    
        protected override void GeneratePreInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments) {
            if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0 && languageProvider != null) {
                // The list holds a single domain model name. Each entry becomes a
                // this.AddDomainModel(typeof(...)) statement.
                string[] domainModels = {"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel"};
                CodeGeneratorOptions options = new CodeGeneratorOptions();
                options.BlankLinesBetweenMembers = true;
                options.IndentString = "    ";
                options.VerbatimOrder = true;
                options.BracingStyle = "C";
                using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture)) {
                    foreach (string domainModel in domainModels) {
                        CodeExpressionStatement initStatement = new CodeExpressionStatement(
                            new CodeMethodInvokeExpression(
                                new CodeMethodReferenceExpression(
                                    new CodeThisReferenceExpression(),
                                    "AddDomainModel"),
                                new CodeTypeOfExpression(domainModel)));
                        // This goes into the pre-initialization code, so the domain model is
                        // registered with the Store before the post-initialization load statements
                        // use it.
                        languageProvider.GenerateCodeFromStatement(initStatement, writer, options);
                    }
    
                }
            }
        }
        /// <summary>
        /// Specify whether diagram data should be loaded by this directive.
        /// </summary>
        protected virtual bool LoadDiagramData{
            // Returns false here, so the generated code calls LoadModel. A subclass that overrides
            // this with true switches to LoadModelAndDiagram plus the diagram-rule setup; the
            // sealed subclass below does not override it.
            get { return false; }
        }
        protected override void GeneratePostInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments) {
            if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0) {
                string fileName = requiresArguments[requiresFileParameter];
                // Set the encoding on the Host
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName)) {
                    // The output encoding follows the model file's encoding. It is changed only
                    // when FileName is non-empty and the file exists; otherwise the host's current
                    // encoding stays.
                    Host.SetOutputEncoding(EncodingHelper.GetEncoding(fileName), false);
                }
                if (languageProvider != null) {
                    // For the default provides name this gives "modelTransaction", and for
                    // "MyModel" it gives "mymodelTransaction".
                    string transactionName = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Transaction";
    
                    // CodePrimitiveExpression with no value emits null, so the variable starts as
                    // null. The finally block can then tell whether BeginTransaction ever
                    // returned.
                    CodeVariableDeclarationStatement transactionVariable = new CodeVariableDeclarationStatement(
                        new CodeTypeReference(typeof(Transaction)),
                        transactionName,
                        new CodePrimitiveExpression());        
    
                    // The generated finally block disposes the transaction only when it is not
                    // null. If a failed load or a thrown exception skips Commit, the transaction
                    // is still disposed, just uncommitted.
                    CodeStatement disposeEmptyTransactionStatement = new CodeConditionStatement(
                        new CodeBinaryOperatorExpression(
                            new CodeVariableReferenceExpression(transactionName),
                            CodeBinaryOperatorType.IdentityInequality,
                            new CodePrimitiveExpression()),
                        new CodeExpressionStatement(
                            new CodeMethodInvokeExpression(
                                new CodeVariableReferenceExpression(transactionName), 
                                "Dispose")));
    
                    List<CodeStatement> loadStatements = new List<CodeStatement>();
    
                    CodeVariableDeclarationStatement serializationResultVariable = new CodeVariableDeclarationStatement(
                        new CodeTypeReference(typeof(SerializationResult)),
                        "serializationResult",
                        new CodeObjectCreateExpression(new CodeTypeReference(typeof(SerializationResult))));
    
                    CodeMethodInvokeExpression enableDiagramRuleManagerExpression = null;
                    CodeVariableDeclarationStatement diagramFileNameVariable = null;
                    CodeAssignStatement loadDiagramAssignStatement = null;
    
                    CodeMethodInvokeExpression loadModelExpression;
                    // The three diagram-related statements stay null unless LoadDiagramData is
                    // true. The output step checks them for null before writing them.
                    if (LoadDiagramData)
                    {
                        // The type is named by a bare string, so the generated code depends on the
                        // namespace import that GetImportsForProcessingRun adds to resolve it.
                        enableDiagramRuleManagerExpression = new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeTypeReferenceExpression("ViewModelDiagramDomainModel"), "EnableDiagramRules"), new CodePropertyReferenceExpression(
                         new CodeThisReferenceExpression(), "Store"));                   
    
                        diagramFileNameVariable = new CodeVariableDeclarationStatement(
                         new CodeTypeReference("System.String"),
                         "diagramFileName");
    	
                        // The generated code joins two literals, so a FileName of "a.vmd" gives
                        // "a.vmd.diagram" at run time.
                        loadDiagramAssignStatement = new CodeAssignStatement(
                         new CodeVariableReferenceExpression("diagramFileName"),
                         new CodeBinaryOperatorExpression(new CodePrimitiveExpression(requiresArguments[requiresFileParameter]),
                         CodeBinaryOperatorType.Add, 
                         new CodePrimitiveExpression(".diagram")));
                                                   
                        // This call takes the result, the Store, the model path and the diagram
                        // path, followed by three nulls; the LoadModel branch passes the same
                        // arguments without the diagram path.
                        loadModelExpression = new CodeMethodInvokeExpression(
                         new CodeMethodReferenceExpression(
                             new CodeFieldReferenceExpression(
                                 new CodeTypeReferenceExpression(typeof(ViewModelDiagramSerializationHelper)), "Instance"), "LoadModelAndDiagram"),
                         new CodeVariableReferenceExpression("serializationResult"),
                         new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"),
                         new CodePrimitiveExpression(requiresArguments[requiresFileParameter]),
                         new CodeVariableReferenceExpression("diagramFileName"),
                         new CodePrimitiveExpression(),
                         new CodePrimitiveExpression(),
                         new CodePrimitiveExpression());
                    }
                    else{
                        loadModelExpression = new CodeMethodInvokeExpression(
                         new CodeMethodReferenceExpression(
                             new CodeFieldReferenceExpression(
                                 new CodeTypeReferenceExpression(typeof(ViewModelDiagramSerializationHelper)), "Instance"), "LoadModel"),
                         new CodeVariableReferenceExpression("serializationResult"),
                         new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"),
                         new CodePrimitiveExpression(requiresArguments[requiresFileParameter]),
                         new CodePrimitiveExpression(),
                         new CodePrimitiveExpression(),
                         new CodePrimitiveExpression());
                    }
    
                    // The assignment target is rebuilt with the same lowercase-plus-"Value" rule
                    // as the field declared in GenerateTransformCode.
                    CodeAssignStatement loadModelAssignStatement = new CodeAssignStatement(
                        new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Value"),
                        loadModelExpression);
    
                    // The statements run in this order: create the result object, begin a
                    // transaction named "Load" with true as its second argument, load and assign
                    // the model, throw if the result Failed, then Commit.
                    loadStatements.Add(serializationResultVariable);
                    loadStatements.Add(new CodeAssignStatement(
                        new CodeVariableReferenceExpression(transactionName),
                        new CodeMethodInvokeExpression(
                            new CodePropertyReferenceExpression(
                            new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"), "TransactionManager"), "BeginTransaction",
                        new CodePrimitiveExpression("Load"),
                        new CodePrimitiveExpression(true))));
                    loadStatements.Add(loadModelAssignStatement);
                    // The throw comes before Commit, so a failed load leaves the transaction
                    // uncommitted and the finally block disposes it. The exception is built from
                    // the serializationResult.
                    CodeConditionStatement validateLoadResultStatement = new CodeConditionStatement(
                        new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("serializationResult"), "Failed"),
                        new CodeThrowExceptionStatement(
                            new CodeObjectCreateExpression(new CodeTypeReference(typeof(SerializationException)),
                                new CodeVariableReferenceExpression("serializationResult"))));
                    loadStatements.Add(validateLoadResultStatement);
                    loadStatements.Add(new CodeExpressionStatement(
                        new CodeMethodInvokeExpression(
                            new CodeVariableReferenceExpression(transactionName), "Commit")));
    
                    // There are no catch clauses, so any exception from the load reaches the
                    // template caller after the finally block runs.
                    CodeTryCatchFinallyStatement tryCatchFinallyStatement = new CodeTryCatchFinallyStatement(
                        loadStatements.ToArray(),
                        new CodeCatchClause[0],
                        new CodeStatement[] { disposeEmptyTransactionStatement });
    
                    // The Validation value is passed to ValidateStore unchanged as a literal,
                    // together with the template's Errors property.
                    string validationCategories = requiresArguments[requiresValidationParameter];
                    CodeMethodInvokeExpression validateModelInvokeExpression = null;
                    if (!string.IsNullOrEmpty(validationCategories)) {
                        validateModelInvokeExpression = new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "ValidateStore",
                            new CodePrimitiveExpression(validationCategories),
                            new CodePropertyReferenceExpression(
                                new CodeThisReferenceExpression(), "Errors"));
                    }
    
                    // Output code
                    CodeGeneratorOptions options = new CodeGeneratorOptions();
                    options.BlankLinesBetweenMembers = true;
                    options.IndentString = "    ";
                    options.VerbatimOrder = true;
                    options.BracingStyle = "C";
                    using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture)) {
                        // Output order is: enable diagram rules, declare and assign
                        // diagramFileName, declare the transaction, the try/finally load, and then
                        // the optional validation. Validation therefore runs only after a load
                        // that did not throw.
                        if (enableDiagramRuleManagerExpression != null)
                        {
                            languageProvider.GenerateCodeFromStatement(new CodeExpressionStatement(enableDiagramRuleManagerExpression), writer, options);
                        }
                        if (diagramFileNameVariable != null)
                        {
                            languageProvider.GenerateCodeFromStatement(diagramFileNameVariable, writer, options);
                            languageProvider.GenerateCodeFromStatement(loadDiagramAssignStatement, writer, options);
                        }
                        languageProvider.GenerateCodeFromStatement(transactionVariable, writer, options);
                        languageProvider.GenerateCodeFromStatement(tryCatchFinallyStatement, writer, options);
                        if (validateModelInvokeExpression != null) {
                            languageProvider.GenerateCodeFromStatement(new CodeExpressionStatement(validateModelInvokeExpression), writer, options);
                        }
                    }
                }
            }
        }
        protected override void PostProcessArguments(string directiveName, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments) {
            if (StringComparer.OrdinalIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0) {
                // Only FileName is resolved through the host; the Validation and provides
                // arguments are left unchanged.
                requiresArguments[requiresFileParameter] = Host.ResolvePath(requiresArguments[requiresFileParameter]);
            }
        }
        public override string[] GetImportsForProcessingRun() {
            // The base imports come first. The extra namespaces include this assembly's own
            // namespace, which the bare ViewModelDiagramDomainModel reference in the
            // post-initialization code needs.
            List<string> imports = new List<string>(base.GetImportsForProcessingRun());
            imports.AddRange(new string[] {"Microsoft.VisualStudio.Modeling", "System.CodeDom.Compiler", "Elvelio.MvvmLight.Tools.ViewModelDiagram"});
            return imports.ToArray();
        }
    
        public override string[] GetReferencesForProcessingRun() {
            List<string> references = new List<string>(base.GetReferencesForProcessingRun());
            // References are given by assembly location for this processor's assembly, the
            // Diagrams assembly and the Modeling Store assembly. The TextTemplating modeling
            // assembly is referenced by name instead.
            references.AddRange(new string[] {GetType().Assembly.Location, typeof(Microsoft.VisualStudio.Modeling.Diagrams.Diagram).Assembly.Location, typeof(Microsoft.VisualStudio.Modeling.Store).Assembly.Location, "Microsoft.VisualStudio.TextTemplating.Modeling.12.0"});
            return references.ToArray();
        }
        #endregion
    }
    
    /// <summary>
    /// Directive processor (which processes the 'ViewModelDiagram' directive) for code generation purposes
    /// </summary>
    public sealed class ViewModelDiagramDirectiveProcessor : ViewModelDiagramDirectiveProcessorBase {
        #region Constructor
    
        /// <summary>
        /// Constructor
        /// </summary>
        public ViewModelDiagramDirectiveProcessor () {
        }
        #endregion
    }
}
