// Stand-in for Blazor 0.6's RenderTreeBuilder: writes what the components build straight out as HTML, with no diffing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using Microsoft.AspNetCore.Blazor.Components;

namespace Microsoft.AspNetCore.Blazor.RenderTree
{
	public class RenderTreeBuilder
	{
		const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		readonly StringBuilder html = new StringBuilder();
		readonly Stack<string> elements = new Stack<string>();
		internal readonly Stack<object> Cascading = new Stack<object>();
		internal readonly List<Action> Handlers = new List<Action>();
		BlazorComponent component;
		bool startTag;

		/// <summary>
		/// The sequence argument is ignored throughout this stub, whereas Blazor's builder records
		/// it to match frames when diffing.
		/// </summary>
		public void OpenElement(int sequence, string elementName)
		{
			EndStartTag();
			html.Append('<').Append(elementName);
			elements.Push(elementName);
			startTag = true;
		}

		public void CloseElement()
		{
			EndStartTag();
			html.Append("</").Append(elements.Pop()).Append('>');
		}

		public void AddAttribute(int sequence, string name, object value)
		{
			if (component != null)
			{
				component.GetType().GetProperty(name, Members).SetValue(component, value);
			}
			else if (value is Action handler)
			{
				html.Append($" {name}=\"location='?click={Handlers.Count}'\"");
				Handlers.Add(handler);
			}
			else
			{
				html.Append($" {name}=\"{WebUtility.HtmlEncode(value?.ToString())}\"");
			}
		}

		public void AddContent(int sequence, object textContent)
		{
			AddMarkupContent(sequence, WebUtility.HtmlEncode(textContent?.ToString()));
		}

		public void AddContent(int sequence, RenderFragment fragment)
		{
			fragment?.Invoke(this);
		}

		public void AddMarkupContent(int sequence, string markupContent)
		{
			EndStartTag();
			html.Append(markupContent);
		}

		public void OpenComponent<TComponent>(int sequence) where TComponent : BlazorComponent
		{
			OpenComponent(sequence, typeof(TComponent));
		}

		internal void OpenComponent(int sequence, Type componentType)
		{
			EndStartTag();
			// Here a component is created anew and rendered inline each time the enclosing markup
			// is built, so a child component keeps no state between page renders. Blazor reuses a
			// child component across renders.
			component = (BlazorComponent)Activator.CreateInstance(componentType);
		}

		public void CloseComponent()
		{
			var instance = component;
			component = null;
			foreach (var property in instance.GetType().GetProperties(Members).Where(p => p.IsDefined(typeof(CascadingParameterAttribute))))
			{
				property.SetValue(instance, Cascading.FirstOrDefault(property.PropertyType.IsInstanceOfType));
			}
			instance.Render(this);
		}

		public override string ToString() => html.ToString();

		void EndStartTag()
		{
			if (startTag)
			{
				html.Append('>');
			}
			startTag = false;
		}
	}
}
