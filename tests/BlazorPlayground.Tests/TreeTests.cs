/*
 * Drives the treeview page through the host in process, reading counts and icons out of the
 * returned HTML with regular expressions. Each test first navigates without a click, which renders
 * the page and stores its handlers. Later calls pass a handler index parsed from the latest HTML,
 * because Navigate runs the handler at that index from the previous render of the path and then
 * renders again.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Blazor.Hosting;
using Xunit;

namespace BlazorPlayground.Tests
{
	// The /treeview page as the program runs it: each test draws a new random tree, and holds for any draw.
	public class TreeTests
	{
		readonly BlazorHost host = new BlazorHost(typeof(Program).Assembly);

		/// <summary>
		/// Collects the click index of each oi-plus or oi-minus icon that is followed by a name and
		/// a number in parentheses, in document order.
		/// </summary>
		static int[] Names(string html, string icon) => Regex.Matches(html, $"class=\"oi oi-{icon}\" onclick=\"location='\\?click=(\\d+)'\"> [^<]+ \\(\\d+\\) <").Select(m => int.Parse(m.Groups[1].Value)).ToArray();

		const string Header = @"^<h2>You have (\d+) friends but you only like (\d+) of them\.</h2>";

		static int Count(string html, int group) => int.Parse(Regex.Match(html, Header).Groups[group].Value);

		[Fact]
		public void OpeningThePageShowsTheHeaderAndTheTopLevelFriendsClosed()
		{
			var html = host.Navigate("/treeview");

			Assert.Matches(Header, html);
			Assert.InRange(Names(html, "plus").Length, 1, 2);
			Assert.Empty(Names(html, "minus"));
		}

		[Fact]
		public void ClickingANameOpensItDownToTheLeavesAndClosesItAgain()
		{
			var html = host.Navigate("/treeview");
			var friends = Count(html, 1);
			for (var i = 0; i < friends; i++)
			{
				// Each pass clicks the first closed name, opening one node per pass, so this many
				// passes is expected to leave every friend open.
				html = host.Navigate("/treeview", Names(html, "plus")[0]);
			}
			Assert.Equal(friends, Names(html, "minus").Length);
			Assert.Equal(Count(html, 2), Regex.Matches(html, "Click to un-like").Count);

			html = host.Navigate("/treeview", Names(html, "minus").Last());

			Assert.Equal(friends - 1, Names(html, "minus").Length);
			Assert.Single(Names(html, "plus"));
		}

		[Fact]
		public void ClickingAHeartLikesOrUnlikesThatFriendAndClickingAgainUndoesIt()
		{
			var first = host.Navigate("/treeview");
			// The first heart link gives the index to click, and an "un-" in its title tells
			// whether that friend is already liked.
			var heart = Regex.Match(first, @"click=(\d+)'"" title=""Click to (un-)?like""");
			var click = int.Parse(heart.Groups[1].Value);
			var liked = heart.Groups[2].Success;

			var html = host.Navigate("/treeview", click);

			Assert.Equal(Count(first, 2) + (liked ? -1 : 1), Count(html, 2));
			Assert.Contains($"click={click}'\" title=\"Click to {(liked ? "" : "un-")}like\"", html);
			// A second click on the same index must restore the first HTML exactly, so the heart
			// keeps its handler index after the toggle.
			Assert.Equal(first, host.Navigate("/treeview", click));
		}
	}
}
