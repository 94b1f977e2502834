/*
 * This is the shape a tree node must have: its own dependents, and whether it is open or closed.
 */
using System.Collections.Generic;

namespace BlazorTree
{
	public interface INodeItem<T>
	{
		IEnumerable<T> Dependents { get; set; }
		NodeState State { get; set; }
	}
}
