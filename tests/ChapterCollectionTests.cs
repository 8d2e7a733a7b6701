/*
 * Exercises ChapterCollection: Add returns the new index, Insert shifts later chapters, and title
 * lookup and removal compare titles exactly and affect only the first match.
 */
using Xunit;

namespace fentatro.net.Tests
{
	public class ChapterCollectionTests
	{
		[Fact]
		public void CollectionAddsInsertsIndexesFindsAndRemovesChapters()
		{
			ChapterCollection chapters = new ChapterCollection();
			// Add on an empty collection returns index 0; the Insert below then moves this chapter
			// to index 1.
			Assert.Equal(0, chapters.Add(new Chapter("第二章", "二")));
			chapters.Insert(0, new Chapter("第一章", "一"));
			Assert.Equal("第一章", chapters[0].Title);
			Assert.Equal("二", chapters[1].Content);
			Assert.Equal(1, chapters.IndexOf("第二章"));
			chapters.Remove("第一章");
			Assert.Single(chapters);
			Assert.Equal("第二章", chapters[0].ToString());
		}

		[Fact]
		public void TitlesMatchExactlyAndOnlyTheFirstIsRemoved()
		{
			ChapterCollection chapters = new ChapterCollection();
			chapters.Add(new Chapter("Title", "a"));
			chapters.Add(new Chapter("title", "b"));
			chapters.Add(new Chapter("title", "c"));
			// Both lowercase titles match, at 1 and 2, so IndexOf returns the first; case or
			// prefix differences give -1.
			Assert.Equal(1, chapters.IndexOf("title"));
			Assert.Equal(-1, chapters.IndexOf("TITLE"));
			Assert.Equal(-1, chapters.IndexOf("tit"));

			chapters.Remove("none");
			Assert.Equal(3, chapters.Count);
			chapters.Remove("title");
			Assert.Equal(2, chapters.Count);
			Assert.Equal("a", chapters[0].Content);
			Assert.Equal("c", chapters[1].Content);
		}
	}
}
