namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// AggregateBuilder
	/// </summary>
	public static class AggregateBuilder
	{
		#region Validation methods

		/// <summary>
		/// Determines whether connections of type 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate' can be created that have the specified instance as their source.
		/// </summary>
		/// <param name="candidate">Instance being queried for suitability as the source of a 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate' connection.</param>
		/// <returns>true if 'candidate' can be the source of a 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate' connection; false otherwise.</returns>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			// A null candidate is rejected rather than thrown on, and only a ViewModel may be the
			// source of an Aggregate.
			if (candidate == null)
			{
				return false;
			}
			if (candidate is ViewModel) return true;
			return false;
		}

		/// <summary>
		/// Determines whether connections of type 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate' can be created that have the specified instance as their target.
		/// </summary>
		/// <param name="candidate">Instance being queried for suitability as the target of a 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate' connection.</param>
		/// <returns>true if 'candidate' can be the target of a 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate' connection; false otherwise.</returns>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			if (candidate is ViewModel) return true;
			return false;
		}

		/// <summary>
		/// Determines whether connections of type 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate' can be created that have 'candidateTarget' as their target and 'candidateSource' as their source.
		/// </summary>
		/// <param name="candidateSource">Instance being queried for suitability as the source of a 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate' connection.</param>
		/// <param name="candidateTarget">Instance being queried for suitability as the target of a 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate' connection.</param>
		/// <returns>true if a connection source can be created from 'source' to 'target'; false otherwise.</returns>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			// Both null returns false, but a null source paired with a non-null target throws, so
			// callers asking about a pair must always supply the source.
			if (candidateSource == null)
			{
				if(candidateTarget != null)
				{
					throw new global::System.ArgumentNullException("candidateSource");
				}
				return false;
			}
			bool result = CanAcceptSource(candidateSource);
			// A null target turns this into a source-only query that returns CanAcceptSource's
			// answer unchanged.
			if (!result || candidateTarget == null)
			{
				return result;
			}

			// Aggregate has no multiplicity or duplicate test here, so any two ViewModels pass,
			// including a pair that is already linked.
			if (candidateSource is ViewModel && candidateTarget is ViewModel) return true;
			return false;
		}
		#endregion

		#region Creation method

		/// <summary>
		/// Creates a new 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate' connection from 'source' to 'target'. 
		/// </summary>
		/// <param name="source">The source of the 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate' connection</param>
		/// <param name="target">The target of the 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate' connection</param>
		/// <returns>Returns the new 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate' connection; throws InvalidOperationException if the connection is not allowed.</returns>
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (source == null)
			{
				throw new global::System.ArgumentNullException("source");
			}
			if (target == null)
			{
				throw new global::System.ArgumentNullException("target");
			}
			// Nulls are thrown on first, so CanAcceptSourceAndTarget never reaches its own null
			// branches from here. The type tests guard the casts below, and any refusal ends in
			// InvalidOperationException rather than a null link.
			if (CanAcceptSourceAndTarget(source, target) && source is ViewModel && target is ViewModel)
			{
				ViewModel sourceAsGenerated = (ViewModel)source;
				ViewModel targetAsGenerated = (ViewModel)target;
				ElementLink link;
				link = new Aggregate(sourceAsGenerated, targetAsGenerated);
				// The link should only be named if it can also be renamed within direct-edit mode
				if (DomainClassInfo.HasNameProperty(link))
				{
					DomainClassInfo.SetUniqueName(link);
				}
				return link;
			}
			throw new global::System.InvalidOperationException();
		}
		#endregion
	}
}
namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// LocateBuilder
	/// </summary>
	public static class LocateBuilder
	{
		#region Validation methods

		/// <summary>
		/// Determines whether connections of type 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate' can be created that have the specified instance as their source.
		/// </summary>
		/// <param name="candidate">Instance being queried for suitability as the source of a 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate' connection.</param>
		/// <returns>true if 'candidate' can be the source of a 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate' connection; false otherwise.</returns>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			// Locate runs only from a Framework to a ViewModel, and the roles are not
			// interchangeable, so a ViewModel offered as source is refused.
			if (candidate is Framework) return true;
			return false;
		}

		/// <summary>
		/// Determines whether connections of type 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate' can be created that have the specified instance as their target.
		/// </summary>
		/// <param name="candidate">Instance being queried for suitability as the target of a 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate' connection.</param>
		/// <returns>true if 'candidate' can be the target of a 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate' connection; false otherwise.</returns>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			if (candidate is ViewModel) return true;
			return false;
		}

		/// <summary>
		/// Determines whether connections of type 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate' can be created that have 'candidateTarget' as their target and 'candidateSource' as their source.
		/// </summary>
		/// <param name="candidateSource">Instance being queried for suitability as the source of a 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate' connection.</param>
		/// <param name="candidateTarget">Instance being queried for suitability as the target of a 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate' connection.</param>
		/// <returns>true if a connection source can be created from 'source' to 'target'; false otherwise.</returns>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				if(candidateTarget != null)
				{
					throw new global::System.ArgumentNullException("candidateSource");
				}
				return false;
			}
			bool result = CanAcceptSource(candidateSource);
			if (!result || candidateTarget == null)
			{
				return result;
			}

			if ((candidateSource is Framework && candidateTarget is ViewModel))
			{
				// Confirmed that the objects are OK for each other independently.
				// Now check more deeply for the cases that we care about.
				// Allowed if one:
				// - Framework<->ViewModel
				Framework sourceFramework = (Framework)candidateSource;
				ViewModel targetViewModel = (ViewModel)candidateTarget;
				
					// Multiplicities for DomainRole targetViewModel
					if (targetViewModel != null && Locate.GetLinkToFramework(targetViewModel) != null)
					{
						// A ViewModel may be the target of at most one Locate, whichever Framework
						// holds it.
						return false;
					}

					// Multiplicities for DomainRole sourceFramework
					if (sourceFramework != null && Locate.GetLinkToViewModel(sourceFramework) != null)
					{
						// A Framework may be the source of at most one Locate, so together with
						// the test above the link is one-to-one.
						return false;
					}
				
				{
					if (targetViewModel != null && sourceFramework != null && Locate.GetLinks(sourceFramework, targetViewModel).Count > 0)
					{
						// Some instance(s) of LinkType already exist(s) between the specified elements, and duplicates are not allowed.
						return false;
					}
					return true;
				}
			}
			return false;
		}
		#endregion

		#region Creation method

		/// <summary>
		/// Creates a new 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate' connection from 'source' to 'target'. 
		/// </summary>
		/// <param name="source">The source of the 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate' connection</param>
		/// <param name="target">The target of the 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate' connection</param>
		/// <returns>Returns the new 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate' connection; throws InvalidOperationException if the connection is not allowed.</returns>
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (source == null)
			{
				throw new global::System.ArgumentNullException("source");
			}
			if (target == null)
			{
				throw new global::System.ArgumentNullException("target");
			}
			// A second Locate onto a Framework or ViewModel that already has one fails the check
			// and throws InvalidOperationException.
			if (CanAcceptSourceAndTarget(source, target) && source is Framework && target is ViewModel)
			{
				Framework sourceAsGenerated = (Framework)source;
				ViewModel targetAsGenerated = (ViewModel)target;
				ElementLink link;
				link = new Locate(sourceAsGenerated, targetAsGenerated);
				// The link should only be named if it can also be renamed within direct-edit mode
				if (DomainClassInfo.HasNameProperty(link))
				{
					DomainClassInfo.SetUniqueName(link);
				}
				return link;
			}
			throw new global::System.InvalidOperationException();
		}
		#endregion
	}
}
namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// InheritBuilder
	/// </summary>
	public static class InheritBuilder
	{
		#region Validation methods

		/// <summary>
		/// Determines whether connections of type 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit' can be created that have the specified instance as their source.
		/// </summary>
		/// <param name="candidate">Instance being queried for suitability as the source of a 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit' connection.</param>
		/// <returns>true if 'candidate' can be the source of a 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit' connection; false otherwise.</returns>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			if (candidate is ViewModel) return true;
			return false;
		}

		/// <summary>
		/// Determines whether connections of type 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit' can be created that have the specified instance as their target.
		/// </summary>
		/// <param name="candidate">Instance being queried for suitability as the target of a 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit' connection.</param>
		/// <returns>true if 'candidate' can be the target of a 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit' connection; false otherwise.</returns>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}
			if (candidate is ViewModel) return true;
			return false;
		}

		/// <summary>
		/// Determines whether connections of type 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit' can be created that have 'candidateTarget' as their target and 'candidateSource' as their source.
		/// </summary>
		/// <param name="candidateSource">Instance being queried for suitability as the source of a 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit' connection.</param>
		/// <param name="candidateTarget">Instance being queried for suitability as the target of a 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit' connection.</param>
		/// <returns>true if a connection source can be created from 'source' to 'target'; false otherwise.</returns>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				if(candidateTarget != null)
				{
					throw new global::System.ArgumentNullException("candidateSource");
				}
				return false;
			}
			bool result = CanAcceptSource(candidateSource);
			if (!result || candidateTarget == null)
			{
				return result;
			}

			if ((candidateSource is ViewModel && candidateTarget is ViewModel))
			{
				// Confirmed that the objects are OK for each other independently.
				// Now check more deeply for the cases that we care about.
				// Allowed if one:
				// - ViewModel<->ViewModel
				ViewModel sourceViewModel = (ViewModel)candidateSource;
				ViewModel targetViewModel = (ViewModel)candidateTarget;
				
					// Multiplicities for DomainRole targetViewModel
					if (targetViewModel != null && Inherit.GetLinkToInheritSourceViewModel(targetViewModel) != null)
					{
						// Only the target side is limited: a ViewModel may be the target of one
						// Inherit, while the source side has no such test, so one ViewModel may be
						// the source of several Inherit links.
						return false;
					}

				
				{
					if (targetViewModel != null && sourceViewModel != null && Inherit.GetLinks(sourceViewModel, targetViewModel).Count > 0)
					{
						// Some instance(s) of LinkType already exist(s) between the specified elements, and duplicates are not allowed.
						return false;
					}
					return true;
				}
			}
			return false;
		}
		#endregion

		#region Creation method

		/// <summary>
		/// Creates a new 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit' connection from 'source' to 'target'. 
		/// </summary>
		/// <param name="source">The source of the 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit' connection</param>
		/// <param name="target">The target of the 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit' connection</param>
		/// <returns>Returns the new 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit' connection; throws InvalidOperationException if the connection is not allowed.</returns>
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (source == null)
			{
				throw new global::System.ArgumentNullException("source");
			}
			if (target == null)
			{
				throw new global::System.ArgumentNullException("target");
			}
			// Refusal, including a target that already has an Inherit link, throws
			// InvalidOperationException.
			if (CanAcceptSourceAndTarget(source, target) && source is ViewModel && target is ViewModel)
			{
				ViewModel sourceAsGenerated = (ViewModel)source;
				ViewModel targetAsGenerated = (ViewModel)target;
				ElementLink link;
				link = new Inherit(sourceAsGenerated, targetAsGenerated);
				// The link should only be named if it can also be renamed within direct-edit mode
				if (DomainClassInfo.HasNameProperty(link))
				{
					DomainClassInfo.SetUniqueName(link);
				}
				return link;
			}
			throw new global::System.InvalidOperationException();
		}
		#endregion
	}
}
