using System.Collections.Generic;

namespace Assets.Game.Util
{
	/// <summary>
	/// One character of the banned-word trie; flag 1 marks the end of a word.
	/// </summary>
	public class Node
	{
		public char c;
		public int flag;
		public List<Node> nodes = new List<Node>();

		public Node(char c)
		{
			this.c = c;
		}
	}
}
