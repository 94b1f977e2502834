/*
 * Draws a tree component. BuildRenderTree passes the Items parameter to RenderItems, which calls
 * itself for the dependents of each open node, so nested lists mirror only the open part of the
 * tree. Which of the four template parameters draws a node depends on its State and on whether the
 * cascaded Selection lists it. The selection is only read here, never changed.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Blazor;
using Microsoft.AspNetCore.Blazor.Components;
using Microsoft.AspNetCore.Blazor.RenderTree;

namespace BlazorTree
{
	public class TreeView<TNode> : BlazorComponent where TNode : INodeItem<TNode>
	{
		[Parameter] IEnumerable<TNode> Items { get; set; }
		[Parameter] RenderFragment<TNode> ClosedTemplate { get; set; }
		[Parameter] RenderFragment<TNode> ClosedSelectedTemplate { get; set; }
		[Parameter] RenderFragment<TNode> OpenTemplate { get; set; }
		[Parameter] RenderFragment<TNode> OpenSelectedTemplate { get; set; }
		[CascadingParameter] TreeSelection<TNode> Selection { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			base.BuildRenderTree(builder);
			RenderItems(builder, Items);
		}

		// A list of the items, each in the template for its state, with the dependents of an open one under it.
		void RenderItems(RenderTreeBuilder builder, IEnumerable<TNode> items)
		{
			builder.OpenElement(0, "ul");
			foreach (var item in items)
			{
				// Selection has no fallback, so the tree must sit inside a cascaded TreeSelection
				// of the same node type. Without one, Selection is null and this call fails.
				var selected = Selection.GetSelected().Contains(item);
				var open = item.State == NodeState.OPEN;
				builder.OpenElement(1, "li");
				// For example, an open node that is selected uses OpenSelectedTemplate, and a
				// closed node that is not selected uses ClosedTemplate. The chosen template is
				// invoked without a null check, so it must be set.
				builder.AddContent(2, (open ? (selected ? OpenSelectedTemplate : OpenTemplate) : selected ? ClosedSelectedTemplate : ClosedTemplate)(item));
				if (open && item.Dependents != null)
				{
					RenderItems(builder, item.Dependents);
				}
				builder.CloseElement();
			}
			builder.CloseElement();
		}
	}
}
