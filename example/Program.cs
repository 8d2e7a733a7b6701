using System;
using System.Drawing;
using System.Globalization;

namespace fentatro.net
{
	/// <summary>
	/// Shows the 属性 dialog on a UMDFile built from the arguments, the way a calling program does:
	/// title, author, type, publisher, publish date (yyyy-MM-dd) and, when given, a cover image.
	/// </summary>
	public class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			UMDFile umdFile = new UMDFile();
			umdFile.Title = args[0];
			umdFile.Author = args[1];
			umdFile.Gender = args[2];
			umdFile.Publisher = args[3];
			umdFile.PublishDate = DateTime.ParseExact(args[4], "yyyy-MM-dd", CultureInfo.InvariantCulture);
			if(args.Length > 5) {
				umdFile.Cover = Image.FromFile(args[5]);
			}

			FileProperty dialog = new FileProperty();
			dialog.UMDFile = umdFile;
			Console.WriteLine(dialog.ShowDialog());
			Console.WriteLine(umdFile.Title);
			Console.WriteLine(umdFile.Author);
			Console.WriteLine(umdFile.Gender);
			Console.WriteLine(umdFile.Publisher);
			Console.WriteLine(umdFile.PublishDate.ToString("yyyy-MM-dd"));
			Console.WriteLine(umdFile.Cover == null ? "no cover" : umdFile.Cover.Width + " x " + umdFile.Cover.Height);
		}
	}
}
