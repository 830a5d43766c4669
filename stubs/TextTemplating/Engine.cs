// Stand-in for the two types of Visual Studio's T4 engine (namespace Microsoft.VisualStudio.TextTemplating) that the Dsl's
// directive processor names, over the rest of the served engine, Mono.TextTemplating 3.0.0, whose own two don't serve a
// DSL's generated processor: its RequiresProvidesDirectiveProcessor sets the processor's defaults over the directive's
// requires values (matching names by case) and throws under the .NET Framework when the host resolves one, so the processor
// never gets its file name; its EncodingHelper.GetEncoding throws NotImplementedException. The Dsl project takes Mono's
// assembly under an alias, so that it names these.
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.VisualStudio.TextTemplating
{
	/// <summary>A directive processor whose directives take 'requires' arguments (name='value';...); its provides are its defaults.</summary>
	public abstract class RequiresProvidesDirectiveProcessor : DirectiveProcessor
	{
		private readonly StringBuilder preInitializationCode = new StringBuilder();
		private readonly StringBuilder postInitializationCode = new StringBuilder();
		private readonly StringBuilder classCode = new StringBuilder();
		private CodeDomProvider languageProvider;

		protected ITextTemplatingEngineHost Host { get; private set; }

		protected abstract string FriendlyName { get; }

		public override void Initialize(ITextTemplatingEngineHost host)
		{
			base.Initialize(host);
			Host = host;
		}

		public override void StartProcessingRun(CodeDomProvider languageProvider, string templateContents, CompilerErrorCollection errors)
		{
			base.StartProcessingRun(languageProvider, templateContents, errors);
			this.languageProvider = languageProvider;
			preInitializationCode.Clear();
			postInitializationCode.Clear();
			classCode.Clear();
		}

		/// <summary>The processor's defaults, the directive's requires values over them (names in any case); then the code.</summary>
		public override void ProcessDirective(string directiveName, IDictionary<string, string> arguments)
		{
			Dictionary<string, string> requires = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			Dictionary<string, string> provides = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			InitializeRequiresDictionary(directiveName, requires);
			InitializeProvidesDictionary(directiveName, provides);
			foreach (Match match in Regex.Matches(arguments["requires"], @"(\w+)\s*=\s*'([^']*)'"))
			{
				requires[match.Groups[1].Value] = match.Groups[2].Value;
			}
			PostProcessArguments(directiveName, requires, provides);
			GeneratePreInitializationCode(directiveName, preInitializationCode, languageProvider, requires, provides);
			GeneratePostInitializationCode(directiveName, postInitializationCode, languageProvider, requires, provides);
			GenerateTransformCode(directiveName, classCode, languageProvider, requires, provides);
		}

		protected abstract void InitializeRequiresDictionary(string directiveName, IDictionary<string, string> requiresDictionary);

		protected abstract void InitializeProvidesDictionary(string directiveName, IDictionary<string, string> providesDictionary);

		protected virtual void PostProcessArguments(string directiveName, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments)
		{
		}

		protected abstract void GeneratePreInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments);

		protected abstract void GeneratePostInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments);

		protected abstract void GenerateTransformCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments);

		public override void FinishProcessingRun()
		{
		}

		public override string GetClassCodeForProcessingRun()
		{
			return classCode.ToString();
		}

		public override string GetPreInitializationCodeForProcessingRun()
		{
			return preInitializationCode.ToString();
		}

		public override string GetPostInitializationCodeForProcessingRun()
		{
			return postInitializationCode.ToString();
		}

		public override string[] GetImportsForProcessingRun()
		{
			return new string[0];
		}

		public override string[] GetReferencesForProcessingRun()
		{
			return new string[0];
		}
	}

	/// <summary>The encoding of a file, read from its byte order mark (UTF-8 if it has none).</summary>
	public static class EncodingHelper
	{
		public static Encoding GetEncoding(string filePath)
		{
			using (StreamReader reader = new StreamReader(filePath, Encoding.UTF8, true))
			{
				reader.Peek();
				return reader.CurrentEncoding;
			}
		}
	}
}
