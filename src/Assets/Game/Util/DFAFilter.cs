/*
 * Holds the word list and checks or masks text against it. Load must be called on the instance
 * from GetInstance before Validate or Filter do anything. Until then, or with an empty list,
 * Validate returns false and Filter returns its input.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Assets.Game.Util
{
	public class DFAFilter
	{
		#region 单例模式
		private static DFAFilter _instance;
		private bool _inited;

		private DFAFilter()
		{
		}

		public static DFAFilter GetInstance()
		{
			if (_instance == null)
			{
				_instance = new DFAFilter();
			}
			return _instance;
		}
		#endregion

		public void Load(IEnumerable<XElement> els)
		{
			// Replaces the shared list rather than appending to it, so each Load discards earlier
			// words.
			DFAWords.Bads = new List<string>();
			foreach (XElement el in els)
			{
				DFAWords.Bads.Add(el.Value);
			}
			_inited = true;
		}

		/// <summary>
		/// 脏词校验
		/// </summary>
		public static bool Validate(string word)
		{
			if (_instance == null || !_instance._inited)
			{
				return false;
			}

			if (DFAWords.Bads == null || DFAWords.Bads.Count == 0)
			{
				return false;
			}

			if (string.IsNullOrEmpty(word))
			{
				return false;
			}

			// Each call builds a new tree from the current list.
			var dfa = new DFA();
			dfa.CreateTree();
			dfa.Content = word;
			dfa.SearchWord();
			return dfa.GetWords().Any();
		}

		/// <summary>
		/// 脏词过滤
		/// </summary>
		public static string Filter(string word)
		{
			if (_instance == null || !_instance._inited)
			{
				return word;
			}

			if (DFAWords.Bads == null || DFAWords.Bads.Count == 0)
			{
				return word;
			}

			if (string.IsNullOrEmpty(word))
			{
				return word;
			}

			var dfa = new DFA();
			dfa.CreateTree();
			dfa.Content = word;
			dfa.SearchWord();
			foreach (var badWords in dfa.GetWords())
			{
				// Each found word becomes a single asterisk whatever its length: "abc" turns into
				// "*".
				word = word.Replace(badWords, "*");
			}
			return word;
		}
	}
}
