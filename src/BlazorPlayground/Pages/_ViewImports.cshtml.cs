/*
 * Declares the namespaces and main layout shared by the pages; its component only defers rendering
 * to the base class.
 */
using Microsoft.AspNetCore.Blazor.RenderTree;
using Microsoft.AspNetCore.Blazor.Components;
using Microsoft.AspNetCore.Blazor;
using Microsoft.AspNetCore.Blazor.Layouts;

namespace BlazorPlayground.Pages{
[LayoutAttribute(typeof(BlazorPlayground.Shared.MainLayout))]
public class _ViewImports : BlazorComponent
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        base.BuildRenderTree(builder);
    }
}
}
