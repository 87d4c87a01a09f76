/*
 * Tests DFAFilter and DFA against word lists loaded from Word elements. DFAFilter is one shared
 * instance, and Load replaces its list, so each test loads its own words before checking. Validate
 * reports whether any listed word occurs in the text. Filter turns each whole match into a single
 * star, as in "abxbc" becoming "*x*".
 */
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Assets.Game.Util;
using Xunit;

public class FilterTests
{
    [Fact]
    public void ValidateFindsABannedWordAndFilterStarsEachOne()
    {
        Load("ab", "bc");
        Assert.True(DFAFilter.Validate("xabcx"));
        Assert.False(DFAFilter.Validate("xyz"));
        // An empty text never contains a word.
        Assert.False(DFAFilter.Validate(string.Empty));
        Assert.Equal("*x*", DFAFilter.Filter("abxbc"));
    }

    [Fact]
    public void ResLoadHandsTheBadWordsFileToTheFilter()
    {
        Scene.Login();
        Load("ab");
        // Res.Load replaces the "ab" list with the game's bad-word file, so "ab" stops matching.
        Res.Load();
        Assert.True(DFAFilter.Validate("你是笨蛋"));
        Assert.False(DFAFilter.Validate("ab"));
    }

    [Fact]
    public void FilterBeforeAnyLoadReturnsTheTextUnchanged()
    {
        // Clearing the private instance through reflection puts the filter back into its
        // never-loaded state.
        typeof(DFAFilter).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Assert.Equal("ab", DFAFilter.Filter("ab"));
        Assert.False(DFAFilter.Validate("ab"));
    }

    [Fact]
    public void SearchFindsOverlappingWordsAndRestartsAfterADeadEnd()
    {
        Assert.Equal(new[] { "ab", "bc" }, Search("abc", "ab", "bc"));
        // "abd" fails at "c", and the search restarts so that "bc" is still found.
        Assert.Equal(new[] { "bc" }, Search("abc", "abd", "bc"));
    }

    [Fact]
    public void LoadReplacesTheEarlierWords()
    {
        Load("ab");
        Load("cd");
        Assert.False(DFAFilter.Validate("ab"));
        Assert.True(DFAFilter.Validate("cd"));
    }

    private static void Load(params string[] words)
    {
        DFAFilter.GetInstance().Load(words.Select(w => new XElement("Word", w)));
    }

    private static string[] Search(string content, params string[] words)
    {
        Load(words);
        // CreateTree builds from the words held by the shared filter, so Load must come first.
        var dfa = new DFA();
        dfa.CreateTree();
        dfa.Content = content;
        dfa.SearchWord();
        return dfa.GetWords().ToArray();
    }
}
