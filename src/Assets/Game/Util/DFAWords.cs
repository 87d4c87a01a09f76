/*
 * Shared bad-word list, filled by DFAFilter.Load and read by DFA.CreateTree.
 */
using System.Collections.Generic;

namespace Assets.Game.Util
{
	public class DFAWords
	{
		public static List<string> Bads;
	}
}
