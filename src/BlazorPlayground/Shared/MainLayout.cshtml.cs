/*
 * This layout adds no markup of its own. After the base build, it renders the Body fragment it is
 * given, so a page placed in this layout appears exactly as it renders itself.
 */
using Microsoft.AspNetCore.Blazor.Layouts;
using Microsoft.AspNetCore.Blazor.RenderTree;

namespace BlazorPlayground.Shared
{
	public class MainLayout : BlazorLayoutComponent
	{
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			base.BuildRenderTree(builder);
			builder.AddContent(0, Body);
		}
	}
}
