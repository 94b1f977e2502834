// Stand-in for the browser that runs a Blazor app: a small web server that renders each page on the server,
// in its layout, and turns each click handler into a ?click=N link that runs it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Blazor.Components;
using Microsoft.AspNetCore.Blazor.Layouts;
using Microsoft.AspNetCore.Blazor.RenderTree;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Microsoft.AspNetCore.Blazor.Hosting
{
	public class BlazorHost
	{
		readonly Dictionary<string, BlazorComponent> pages;
		readonly Dictionary<string, List<Action>> clicks = new Dictionary<string, List<Action>>();

		public BlazorHost(Assembly assembly)
		{
			pages = assembly.GetTypes().Where(t => t.IsDefined(typeof(RouteAttribute))).ToDictionary(t => t.GetCustomAttribute<RouteAttribute>().Template, t => (BlazorComponent)Activator.CreateInstance(t));
		}

		public string Navigate(string path, int? click = null)
		{
			lock (clicks)
			{
				if (!pages.TryGetValue(path, out var page))
				{
					return null;
				}
				if (click != null)
				{
					clicks.GetValueOrDefault(path)?.ElementAtOrDefault(click.Value)?.Invoke();
				}
				var builder = new RenderTreeBuilder();
				RenderFragment body = page.Render;
				var layout = page.GetType().GetCustomAttribute<LayoutAttribute>();
				if (layout == null)
				{
					body(builder);
				}
				else
				{
					builder.OpenComponent(0, layout.LayoutType);
					builder.AddAttribute(1, "Body", body);
					builder.CloseComponent();
				}
				clicks[path] = builder.Handlers;
				return builder.ToString();
			}
		}

		public void Run(string[] args)
		{
			var app = WebApplication.Create(args);
			var index = File.ReadAllText(Path.Combine(app.Environment.WebRootPath, "index.html"));
			app.MapGet("/{**path}", (string path, int? click) =>
			{
				var html = Navigate("/" + path, click);
				if (html == null)
				{
					return Results.NotFound();
				}
				if (click != null)
				{
					return Results.Redirect("/" + path);
				}
				return Results.Content(index.Replace("<app>Loading...</app>", $"<app>{html}</app>"), "text/html; charset=utf-8");
			});
			app.Run();
		}
	}
}
