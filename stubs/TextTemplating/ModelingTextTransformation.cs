// Stand-in for ModelingTextTransformation of Microsoft.VisualStudio.TextTemplating.VSHost (the assembly
// Microsoft.VisualStudio.TextTemplating.Modeling.12.0): the served VSHost package needs Visual Studio's own T4
// service, and its TextTemplating types clash with Mono.TextTemplating's. This one derives from Mono.TextTemplating's
// TextTransformation and holds what the code that DirectiveProcessor.cs generates calls: Store, AddDomainModel,
// ValidateStore, Errors (TextTransformation's) and ConvertModelRelativePathToTemplateRelativePath.
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;

namespace Microsoft.VisualStudio.TextTemplating.VSHost
{
	/// <summary>Base of the templates that read models through a DSL's directive processor.</summary>
	public abstract class ModelingTextTransformation : TextTransformation
	{
		private readonly List<Type> domainModels = new List<Type>();
		private Store store;

		/// <summary>The store that the directives load their models into, with the domain models added.</summary>
		protected Store Store
		{
			get
			{
				if (store == null)
				{
					store = new Store();
					store.LoadDomainModels(domainModels.ToArray());
				}
				return store;
			}
		}

		/// <summary>Adds a domain model to the store (the directives' pre-initialization code).</summary>
		protected void AddDomainModel(Type domainModelType)
		{
			domainModels.Add(domainModelType);
		}

		/// <summary>Validates the store for the categories named ("Open|Load|Save|Menu"), adding what is logged to the errors.</summary>
		protected void ValidateStore(string categories, CompilerErrorCollection errors)
		{
			ValidationCategories asked = 0;
			foreach (string name in categories.Split('|'))
			{
				asked |= (ValidationCategories)Enum.Parse(typeof(ValidationCategories), name, true);
			}
			ValidationController controller = new ValidationController();
			controller.Validate(Store, asked);
			foreach (ValidationMessage message in controller.ValidationMessages)
			{
				errors.Add(new CompilerError(string.Empty, 0, 0, message.Code, message.Description) { IsWarning = message.Type != ViolationType.Error });
			}
		}

		/// <summary>A path relative to the model's folder, made relative to the template's folder.</summary>
		public static string ConvertModelRelativePathToTemplateRelativePath(string modelPath, string templatePath, string path)
		{
			string full = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(modelPath)), path));
			Uri template = new Uri(Path.GetFullPath(templatePath));
			return Uri.UnescapeDataString(template.MakeRelativeUri(new Uri(full)).ToString()).Replace('/', Path.DirectorySeparatorChar);
		}
	}
}
