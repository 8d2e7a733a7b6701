/*
 * Holds one chapter's title and text as two settable strings. ToString returns only the title, so
 * a list showing chapters shows their titles.
 */
namespace fentatro.net
{
	/// <summary>
	/// Chapter 的摘要说明。
	/// </summary>
	public class Chapter
	{
		public Chapter(string title, string content)
		{
			this.title		= title;
			this.content	= content;

		}

		string title		= null;
		string content		= null;

		public string Title {
			get{ return title; }
			set{
				title = value;
			}
		}

		public string Content {
			get{ return content; }
			set{
				content = value;
			}
		}

		public override string ToString()
		{
			return title;
		}

	}
}
