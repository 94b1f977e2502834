/*
 * Renders a page showing a randomly generated tree of people, wrapped in a cascading value that
 * carries a shared selection, and a heading that counts all people and the selected ones. OnInit
 * builds the data first: AddDependents recurses from a hidden root, filling the Friends counter
 * and pre-selecting some people into TreeSelection. BuildRenderTree then hands the top-level list
 * and four row templates to the tree view component. Clicking a row's icon or name flips its open
 * or closed State, and clicking its heart calls TreeSelection.Select and re-renders.
 */
using Microsoft.AspNetCore.Blazor.Layouts;
using Microsoft.AspNetCore.Blazor.RenderTree;
using BlazorTree;
using GenFu;
using System.Collections.Generic;
using System.Linq;

namespace BlazorPlayground.Pages
{
	[LayoutAttribute(typeof(Shared.MainLayout))]
	[Microsoft.AspNetCore.Blazor.Components.RouteAttribute("/treeview")]
	public class Tree : Microsoft.AspNetCore.Blazor.Components.BlazorComponent
	{
		/// <summary>
		/// Tree node type: Depth is set and read by AddDependents to stop recursion, and State is
		/// flipped by OnClick.
		/// </summary>
		public class Person : INodeItem<Person>
		{
			public string Lastname { get; set; }
			public string Firstname { get; set; }
			public int Age { get; set; }
			public IEnumerable<Person> Dependents { get; set; }
			public int Depth { get; set; }
			public NodeState State { get; set; }
		}

		/// <summary>
		/// Only the top-level people, which are the hidden root's dependents; deeper levels are
		/// reached through Dependents.
		/// </summary>
		List<Person> People;
		/// <summary>
		/// Starts null and is assigned in OnInit, which must run before the first render because
		/// BuildRenderTree reads it directly.
		/// </summary>
		TreeSelection<Person> TreeSelection = null;

		/// <summary>
		/// Count of every generated person below the root, summed level by level in AddDependents.
		/// </summary>
		int Friends = 0;

		/// <summary>
		/// One generator shared by all recursive AddDependents calls, created in OnInit before they
		/// run.
		/// </summary>
		System.Random random;

		protected override void BuildRenderTree(Microsoft.AspNetCore.Blazor.RenderTree.RenderTreeBuilder builder)
		{
			base.BuildRenderTree(builder);
			// Each builder call carries a fixed sequence number that the renderer uses to match
			// output across renders, so the numbers must stay unique and in the same order when
			// editing.
			builder.OpenElement(0, "h2");
			builder.AddContent(1, "You have ");
			builder.AddContent(2, Friends);
			builder.AddContent(3, " friends but you only like ");
			// The liked count is re-read from the selection on every render, so it updates after
			// each heart click triggers StateHasChanged.
			builder.AddContent(4, TreeSelection.GetSelected().ToList().Count);
			builder.AddContent(5, " of them.");
			builder.CloseElement();
			builder.AddMarkupContent(6, "\n\n\n");
			// The selection is cascaded around the tree so components inside it can receive the
			// same TreeSelection instance this page updates.
			__Blazor.BlazorPlayground.Pages.Tree.TypeInference.CreateCascadingValue_0<BlazorTree.TreeSelection<BlazorPlayground.Pages.Tree.Person>>(builder, 7, 8, TreeSelection, 9, (Microsoft.AspNetCore.Blazor.RenderFragment)((RenderTreeBuilder builder2) =>
			{
				builder2.AddContent(10, "\n    ");
				// The four fragments below are passed, in this order, as ClosedTemplate,
				// ClosedSelectedTemplate, OpenTemplate and OpenSelectedTemplate; they differ only
				// in the plus or minus icon and the faded or full heart.
				__Blazor.BlazorPlayground.Pages.Tree.TypeInference.CreateTreeView_1<BlazorPlayground.Pages.Tree.Person>(builder2, 11, 12, People, 13, (Microsoft.AspNetCore.Blazor.RenderFragment<Person>)((Person person) => delegate (Microsoft.AspNetCore.Blazor.RenderTree.RenderTreeBuilder builder3)
				{
					builder3.AddContent(14, "\n            ");
					builder3.OpenElement(15, "span");
					builder3.AddAttribute(16, "class", "oi oi-plus");
					builder3.AddAttribute(17, "onclick", Microsoft.AspNetCore.Blazor.Components.BindMethods.GetEventHandlerValue<Microsoft.AspNetCore.Blazor.UIMouseEventArgs>(new System.Action(() => { OnClick(person); })));
					builder3.AddContent(18, " ");
					builder3.AddContent(19, person.Firstname);
					builder3.AddContent(20, " ");
					builder3.AddContent(21, person.Lastname);
					builder3.AddContent(22, " (");
					builder3.AddContent(23, person.Age);
					builder3.AddContent(24, ") ");
					builder3.CloseElement();
					builder3.AddContent(25, "\n            ");
					builder3.OpenElement(26, "span");
					// The same Select(person, false) call is wired to both the like and un-like
					// hearts in every template.
					builder3.AddAttribute(27, "onclick", Microsoft.AspNetCore.Blazor.Components.BindMethods.GetEventHandlerValue<Microsoft.AspNetCore.Blazor.UIMouseEventArgs>(new System.Action(() => { TreeSelection.Select(person, false); this.StateHasChanged(); })));
					builder3.AddAttribute(28, "title", "Click to like");
					builder3.AddAttribute(29, "style", "opacity: 0.2; cursor:pointer");
					builder3.AddContent(30, "🖤");
					builder3.CloseElement();
					builder3.AddContent(31, "\n        ");
				}), 32, (Microsoft.AspNetCore.Blazor.RenderFragment<Person>)((Person person) => delegate (Microsoft.AspNetCore.Blazor.RenderTree.RenderTreeBuilder builder3)
				{
					builder3.AddContent(33, "\n            ");
					builder3.OpenElement(34, "span");
					builder3.AddAttribute(35, "class", "oi oi-plus");
					builder3.AddAttribute(36, "onclick", Microsoft.AspNetCore.Blazor.Components.BindMethods.GetEventHandlerValue<Microsoft.AspNetCore.Blazor.UIMouseEventArgs>(new System.Action(() => { OnClick(person); })));
					builder3.AddContent(37, " ");
					builder3.AddContent(38, person.Firstname);
					builder3.AddContent(39, " ");
					builder3.AddContent(40, person.Lastname);
					builder3.AddContent(41, " (");
					builder3.AddContent(42, person.Age);
					builder3.AddContent(43, ") ");
					builder3.CloseElement();
					builder3.AddContent(44, "\n            ");
					builder3.OpenElement(45, "span");
					builder3.AddAttribute(46, "onclick", Microsoft.AspNetCore.Blazor.Components.BindMethods.GetEventHandlerValue<Microsoft.AspNetCore.Blazor.UIMouseEventArgs>(new System.Action(() => { TreeSelection.Select(person, false); this.StateHasChanged(); })));
					builder3.AddAttribute(47, "title", "Click to un-like");
					builder3.AddAttribute(48, "style", "cursor:pointer");
					builder3.AddContent(49, "💚");
					builder3.CloseElement();
					builder3.AddContent(50, "\n        ");
				}), 51, (Microsoft.AspNetCore.Blazor.RenderFragment<Person>)((Person person) => delegate (Microsoft.AspNetCore.Blazor.RenderTree.RenderTreeBuilder builder3)
				{
					builder3.AddContent(52, "\n            ");
					builder3.OpenElement(53, "span");
					builder3.AddAttribute(54, "class", "oi oi-minus");
					builder3.AddAttribute(55, "onclick", Microsoft.AspNetCore.Blazor.Components.BindMethods.GetEventHandlerValue<Microsoft.AspNetCore.Blazor.UIMouseEventArgs>(new System.Action(() => { OnClick(person); })));
					builder3.AddContent(56, " ");
					builder3.AddContent(57, person.Firstname);
					builder3.AddContent(58, " ");
					builder3.AddContent(59, person.Lastname);
					builder3.AddContent(60, " (");
					builder3.AddContent(61, person.Age);
					builder3.AddContent(62, ") ");
					builder3.CloseElement();
					builder3.AddContent(63, "\n            ");
					builder3.OpenElement(64, "span");
					builder3.AddAttribute(65, "onclick", Microsoft.AspNetCore.Blazor.Components.BindMethods.GetEventHandlerValue<Microsoft.AspNetCore.Blazor.UIMouseEventArgs>(new System.Action(() => { TreeSelection.Select(person, false); this.StateHasChanged(); })));
					builder3.AddAttribute(66, "title", "Click to like");
					builder3.AddAttribute(67, "style", "opacity: 0.2; cursor:pointer");
					builder3.AddContent(68, "🖤");
					builder3.CloseElement();
					builder3.AddContent(69, "\n        ");
				}), 70, (Microsoft.AspNetCore.Blazor.RenderFragment<Person>)((Person person) => delegate (Microsoft.AspNetCore.Blazor.RenderTree.RenderTreeBuilder builder3)
				{
					builder3.AddContent(71, "\n            ");
					builder3.OpenElement(72, "span");
					builder3.AddAttribute(73, "class", "oi oi-minus");
					builder3.AddAttribute(74, "onclick", Microsoft.AspNetCore.Blazor.Components.BindMethods.GetEventHandlerValue<Microsoft.AspNetCore.Blazor.UIMouseEventArgs>(new System.Action(() => { OnClick(person); })));
					builder3.AddContent(75, " ");
					builder3.AddContent(76, person.Firstname);
					builder3.AddContent(77, " ");
					builder3.AddContent(78, person.Lastname);
					builder3.AddContent(79, " (");
					builder3.AddContent(80, person.Age);
					builder3.AddContent(81, ") ");
					builder3.CloseElement();
					builder3.AddContent(82, "\n            ");
					builder3.OpenElement(83, "span");
					builder3.AddAttribute(84, "onclick", Microsoft.AspNetCore.Blazor.Components.BindMethods.GetEventHandlerValue<Microsoft.AspNetCore.Blazor.UIMouseEventArgs>(new System.Action(() => { TreeSelection.Select(person, false); this.StateHasChanged(); })));
					builder3.AddAttribute(85, "title", "Click to un-like");
					builder3.AddAttribute(86, "style", "cursor:pointer");
					builder3.AddContent(87, "💚");
					builder3.CloseElement();
					builder3.AddContent(88, "\n        ");
				}));
				builder2.AddContent(89, "\n");
			}));
		}

		protected override void OnInit()
		{
			base.OnInit();
			random = new System.Random();
			// A root at depth 0 that is never shown; only its dependents become People.
			Person person = new Person { Depth = 0 };
			// Created before AddDependents because that method selects people into it.
			TreeSelection = new TreeSelection<Person>();
			AddDependents(person);
			People = person.Dependents.ToList();
		}

		void OnClick(Person person)
		{
			// Any state other than CLOSED, not only OPEN, becomes CLOSED.
			person.State = person.State == NodeState.CLOSED ? NodeState.OPEN : NodeState.CLOSED;
		}

		/// <summary>
		/// Builds people at depths 1 to 3: nodes at depth 0, 1 and 2 get 1 or 2 children each, and
		/// depth-3 nodes return at once. If every draw gives 2, Friends ends at 2 + 4 + 8 = 14; if
		/// every draw gives 1, it ends at 3.
		/// </summary>
		void AddDependents(Person person)
		{
			if (person.Depth > 2) return;
			// Generate a random number of dependents for this person
			person.Dependents = GenFu.GenFu.ListOf<Person>(random.Next(1, 3));
			// Counted here, before recursing, so every generated person is added exactly once.
			Friends += person.Dependents.Count();
			foreach (var kid in person.Dependents)
			{
				kid.Depth = person.Depth + 1;
				AddDependents(kid);
			}

			// Runs after the children are built, and the Depth check keeps the hidden root out of
			// the selection; Next(3) equals 1 for roughly one draw in three.
			if (person.Depth > 0 && random.Next(3) == 1)
			{
				// Just select about every third person.
				TreeSelection.Select(person, false);
			}
		}
	}
}

namespace __Blazor.BlazorPlayground.Pages.Tree
{
	internal static class TypeInference
	{
		/// <summary>
		/// Generic helper that lets the cascaded value's type be inferred from the argument and
		/// opens a CascadingValue with the given Value and ChildContent.
		/// </summary>
		public static void CreateCascadingValue_0<T>(RenderTreeBuilder builder, int seq, int __seq0, T __arg0, int __seq1, Microsoft.AspNetCore.Blazor.RenderFragment __arg1)
		{
			builder.OpenComponent<Microsoft.AspNetCore.Blazor.Components.CascadingValue<T>>(seq);
			builder.AddAttribute(__seq0, "Value", __arg0);
			builder.AddAttribute(__seq1, "ChildContent", __arg1);
			builder.CloseComponent();
		}

		/// <summary>
		/// Opens a TreeView for any node type implementing INodeItem, setting its items and the
		/// four state-specific row templates under fixed sequence numbers.
		/// </summary>
		public static void CreateTreeView_1<TNode>(RenderTreeBuilder builder, int seq, int __seq0, IEnumerable<TNode> __arg0, int __seq1, Microsoft.AspNetCore.Blazor.RenderFragment<TNode> __arg1, int __seq2, Microsoft.AspNetCore.Blazor.RenderFragment<TNode> __arg2, int __seq3, Microsoft.AspNetCore.Blazor.RenderFragment<TNode> __arg3, int __seq4, Microsoft.AspNetCore.Blazor.RenderFragment<TNode> __arg4) where TNode : INodeItem<TNode>
		{
			builder.OpenComponent<TreeView<TNode>>(seq);
			builder.AddAttribute(__seq0, "Items", __arg0);
			builder.AddAttribute(__seq1, "ClosedTemplate", __arg1);
			builder.AddAttribute(__seq2, "ClosedSelectedTemplate", __arg2);
			builder.AddAttribute(__seq3, "OpenTemplate", __arg3);
			builder.AddAttribute(__seq4, "OpenSelectedTemplate", __arg4);
			builder.CloseComponent();
		}
	}
}
