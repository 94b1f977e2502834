/*
 * Runs the app by handing the program's own assembly to the host together with the command-line
 * arguments.
 */
using Microsoft.AspNetCore.Blazor.Hosting;

namespace BlazorPlayground
{
	public class Program
	{
		public static void Main(string[] args)
		{
			new BlazorHost(typeof(Program).Assembly).Run(args);
		}
	}
}
