/*
 * These are the two states of a tree node. Only an OPEN node has its dependents drawn under it.
 */
namespace BlazorTree
{
	public enum NodeState
	{
		CLOSED,
		OPEN
	}
}
