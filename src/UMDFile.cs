using System;
using System.Drawing;

namespace fentatro.net
{
	/// <summary>
	/// UMDFile holds the properties of a UMD e-book that the FileProperty dialog shows and edits.
	/// </summary>
	public class UMDFile
	{
		string title		= null;
		string author		= null;
		string gender		= null;
		string publisher	= null;
		DateTime publishDate	= DateTime.Now;
		Image cover		= null;

		public string Title {
			get{ return title; }
			set{
				title = value;
			}
		}

		public string Author {
			get{ return author; }
			set{
				author = value;
			}
		}

		public string Gender {
			get{ return gender; }
			set{
				gender = value;
			}
		}

		public string Publisher {
			get{ return publisher; }
			set{
				publisher = value;
			}
		}

		public DateTime PublishDate {
			get{ return publishDate; }
			set{
				publishDate = value;
			}
		}

		public Image Cover {
			get{ return cover; }
			set{
				cover = value;
			}
		}

	}
}
