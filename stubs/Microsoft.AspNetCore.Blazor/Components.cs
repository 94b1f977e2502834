// Stand-in for Blazor 0.6's component model (Microsoft.AspNetCore.Blazor): the members that this app calls, nothing more.
using System;
using Microsoft.AspNetCore.Blazor.Components;
using Microsoft.AspNetCore.Blazor.RenderTree;

namespace Microsoft.AspNetCore.Blazor
{
	public delegate void RenderFragment(RenderTreeBuilder builder);

	public delegate RenderFragment RenderFragment<T>(T value);

	public class UIMouseEventArgs
	{
	}
}

namespace Microsoft.AspNetCore.Blazor.Components
{
	public abstract class BlazorComponent
	{
		bool initialized;

		protected virtual void BuildRenderTree(RenderTreeBuilder builder)
		{
		}

		protected virtual void OnInit()
		{
		}

		// Nothing to queue: the host renders the whole page again after each click.
		protected void StateHasChanged()
		{
		}

		internal void Render(RenderTreeBuilder builder)
		{
			if (!initialized)
			{
				initialized = true;
				OnInit();
			}
			BuildRenderTree(builder);
		}
	}

	public class RouteAttribute : Attribute
	{
		public RouteAttribute(string template) => Template = template;

		public string Template { get; }
	}

	public class ParameterAttribute : Attribute
	{
	}

	public class CascadingParameterAttribute : Attribute
	{
	}

	/// <summary>
	/// Unlike Blazor's CascadingValue, this stub takes no Name. A cascading parameter therefore
	/// gets the nearest enclosing value whose type fits.
	/// </summary>
	public class CascadingValue<T> : BlazorComponent
	{
		[Parameter] T Value { get; set; }
		[Parameter] RenderFragment ChildContent { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.Cascading.Push(Value);
			builder.AddContent(0, ChildContent);
			builder.Cascading.Pop();
		}
	}

	public static class BindMethods
	{
		public static Action GetEventHandlerValue<T>(Action value) => value;
	}
}

namespace Microsoft.AspNetCore.Blazor.Layouts
{
	public class LayoutAttribute : Attribute
	{
		public LayoutAttribute(Type layoutType) => LayoutType = layoutType;

		public Type LayoutType { get; }
	}

	public abstract class BlazorLayoutComponent : BlazorComponent
	{
		[Parameter] protected RenderFragment Body { get; set; }
	}
}
