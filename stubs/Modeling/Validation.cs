// Stand-in for the Modeling SDK's validation (Microsoft.VisualStudio.Modeling.Validation): the
// controller runs the [ValidationMethod] methods of the store's elements whose classes are
// [ValidationState(Enabled)], for the categories asked, and keeps what they log.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling.Validation
{
	[Flags]
	public enum ValidationCategories
	{
		Open = 1,
		Save = 2,
		Menu = 4,
		Load = 8,
		Custom = 16
	}

	public enum ValidationState
	{
		Enabled,
		Disabled
	}

	public enum ViolationType
	{
		Error,
		Warning,
		Message
	}

	/// <summary>Whether the validation methods of a class run.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	public sealed class ValidationStateAttribute : Attribute
	{
		public ValidationStateAttribute(ValidationState state)
		{
			State = state;
		}

		public ValidationState State { get; private set; }
	}

	/// <summary>Marks a method (taking a ValidationContext) that validates its element for the categories given.</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
	public sealed class ValidationMethodAttribute : Attribute
	{
		public ValidationMethodAttribute(ValidationCategories categories)
		{
			Categories = categories;
		}

		public ValidationCategories Categories { get; private set; }
	}

	/// <summary>One violation logged by a validation method.</summary>
	public class ValidationMessage
	{
		internal ValidationMessage(ViolationType type, string description, string code, IList<ModelElement> elements)
		{
			Type = type;
			Description = description;
			Code = code;
			Elements = new ReadOnlyCollection<ModelElement>(elements);
		}

		public ViolationType Type { get; private set; }
		public string Description { get; private set; }
		public string Code { get; private set; }
		public ReadOnlyCollection<ModelElement> Elements { get; private set; }

		public override string ToString()
		{
			return Type + " " + Code + ": " + Description;
		}
	}

	/// <summary>What a validation run hands to each validation method: the categories and the log.</summary>
	public class ValidationContext
	{
		private readonly List<ValidationMessage> messages;

		internal ValidationContext(ValidationCategories categories, List<ValidationMessage> messages)
		{
			Categories = categories;
			this.messages = messages;
		}

		public ValidationCategories Categories { get; private set; }

		public void LogError(string description, string code, params ModelElement[] elements)
		{
			LogViolation(ViolationType.Error, description, code, elements);
		}

		public void LogViolation(ViolationType type, string description, string code, params ModelElement[] elements)
		{
			messages.Add(new ValidationMessage(type, description, code, elements ?? new ModelElement[0]));
		}
	}

	/// <summary>Runs validation over the elements of a store.</summary>
	public class ValidationController
	{
		private readonly List<ValidationMessage> messages = new List<ValidationMessage>();

		public ReadOnlyCollection<ValidationMessage> ValidationMessages
		{
			get { return messages.AsReadOnly(); }
		}

		/// <summary>Validates every element of the store; true if no error was logged.</summary>
		public bool Validate(Store store, ValidationCategories categories)
		{
			return Validate(store.ElementDirectory.AllElements, categories);
		}

		public bool Validate(IEnumerable<ModelElement> elements, ValidationCategories categories)
		{
			messages.Clear();
			ValidationContext context = new ValidationContext(categories, messages);
			foreach (ModelElement element in elements.Where(e => !e.IsDeleted))
			{
				foreach (MethodInfo method in ValidationMethods(element.GetType(), categories))
				{
					method.Invoke(element, new object[] { context });
				}
			}
			return messages.All(m => m.Type != ViolationType.Error);
		}

		private static IEnumerable<MethodInfo> ValidationMethods(Type type, ValidationCategories categories)
		{
			for (Type t = type; t != null && t != typeof(ModelElement); t = t.BaseType)
			{
				ValidationStateAttribute state = t.GetCustomAttributes(typeof(ValidationStateAttribute), false).OfType<ValidationStateAttribute>().FirstOrDefault();
				if (state == null || state.State != ValidationState.Enabled)
				{
					continue;
				}
				foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					ValidationMethodAttribute attribute = method.GetCustomAttributes(typeof(ValidationMethodAttribute), false).OfType<ValidationMethodAttribute>().FirstOrDefault();
					if (attribute != null && (attribute.Categories & categories) != 0)
					{
						yield return method;
					}
				}
			}
		}
	}
}
