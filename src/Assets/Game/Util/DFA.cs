/*
 * Finds occurrences of the words in DFAWords.Bads inside Content by walking a character tree.
 * CreateTree must build the tree, and Content must be set, before SearchWord runs; matches collect
 * in the list that GetWords returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Assets.Game.Util
{
	public sealed class DFA
	{
		public string Content { get; set; }

		private int contentIndex = 0;
		private readonly Node rootNode = new Node('R');
		private readonly List<string> words = new List<string>();
		/// <summary>
		/// Buffered characters of the current partial match; its count is how far the scan rewinds.
		/// </summary>
		private readonly List<string> word = new List<string>();
		public DFA()
		{

		}

		public List<string> GetWords()
		{
			return words;
		}

		public void SearchWord()
		{
			contentIndex = 0;
            var cs = Content.ToCharArray();
			var curNode = rootNode;
            while (contentIndex < cs.Length)
            {
                curNode = FindNode(curNode, cs[contentIndex]);
                if(curNode == null)
                {
                    curNode = rootNode;
                    // Rewinds to where the partial match began, and the increment then resumes one
                    // character later. With "abc" listed and content "abx", the miss at index 2
                    // with two buffered characters sets the index to 0, then 1.
                    contentIndex -= word.Count();
                    word.Clear();
                }
                else
                {
                    // The first flagged node ends the match, so with "ab" and "abc" both listed
                    // only "ab" is recorded from that start.
                    if (curNode.flag == 1)
                    {
                        word.Add(Convert.ToString(cs[contentIndex]));
                        StringBuilder sb = new StringBuilder();
                        foreach (string str in word)
                        {
                            sb.Append(str);
                        }
                        words.Add(sb.ToString());
                        // Rewinds to the match's start so the scan resumes one character later and
                        // overlapping matches are still found.
                        contentIndex -= word.Count() - 1;
                        word.Clear();
                        curNode = rootNode;
                    }
                    else
                    {
                        word.Add(Convert.ToString(cs[contentIndex]));
                    }
                }
                contentIndex++;
			}
		}

		public void CreateTree()
		{
			foreach (string badWord in DFAWords.Bads)
			{
				if (string.IsNullOrEmpty(badWord))
				{
					continue;
				}
				var cs = badWord.ToCharArray();
				if (cs.Length <= 0) continue;
				// 构建树
				InsertNode(rootNode, cs, 0);
			}
		}

		private static void InsertNode(Node node, char[] cs, int index)
		{
            var curNode = FindNode(node, cs[index]);
            if (curNode == null)
			{
                curNode = new Node(cs[index]);
                node.nodes.Add(curNode);
            }

            if (index == cs.Length - 1)
			{
                curNode.flag = 1;
            }

            index++;
            if (index < cs.Length)
			{
                InsertNode(curNode, cs, index);
            }
		}

		/// <summary>
		/// Linear scan of the children; returns null when none holds the character.
		/// </summary>
		private static Node FindNode(Node node, char c)
		{
			foreach (var child in node.nodes)
			{
				if (child.c == c)
				{
					return child;
				}
			}
			return null;
		}
	}
}
