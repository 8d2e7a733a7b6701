/*
 * Drives the FileProperty form in-process. Each test builds a UMDFile, shows the form, reads or
 * sets its named controls, and checks what reaches the UMDFile after OK or Cancel. File dialogs
 * opened by the cover buttons are answered by a timer that fills in a path and clicks a button, so
 * no person is needed. Each test instance gets its own temp folder, created in the constructor and
 * deleted recursively in Dispose.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace fentatro.net.Tests
{
	public class FilePropertyTests : IDisposable
	{
		// Each test's own temporary folder, removed when the test ends.
		string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		public FilePropertyTests()
		{
			Directory.CreateDirectory(folder);
		}

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		static Control Find(Form form, string name)
		{
			// Searches child controls recursively and takes the first match, so an unknown name
			// fails with an index error.
			return form.Controls.Find(name, true)[0];
		}

		static FileProperty Open(UMDFile umdFile)
		{
			FileProperty form = new FileProperty();
			form.UMDFile = umdFile;
			// Show rather than ShowDialog returns at once, so the test can read controls and click
			// buttons itself.
			form.Show();
			return form;
		}

		static UMDFile Book()
		{
			UMDFile umdFile = new UMDFile();
			umdFile.Title = "书名";
			umdFile.Author = "作者";
			umdFile.Gender = "小说";
			umdFile.Publisher = "发行商";
			umdFile.PublishDate = new DateTime(2005, 6, 7);
			return umdFile;
		}

		string TempFile(string name)
		{
			return Path.Combine(folder, name);
		}

		// Answers the next file dialog with this path, or cancels it when the path is null; the
		// timer stays enabled when no dialog opened, until it is disposed.
		static Timer Answer(string path)
		{
			// A Windows Forms timer ticks through the message loop, which keeps running while a
			// modal file dialog is open, so the handler runs while PerformClick is still blocked
			// in that dialog.
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate {
				timer.Stop();
				// The newest open form is treated as the dialog. Empty combo boxes get the path.
				// Then Cancel is clicked for a null path, or Open or Save otherwise.
				Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
				foreach(Control c in dialog.Controls) {
					if(c.GetType() == typeof(ComboBox) && c.Text == "")
						c.Text = path;
				}
				foreach(Control c in dialog.Controls) {
					if(path == null ? c.Text == "Cancel" : c.Text == "Open" || c.Text == "Save") {
						((Button)c).PerformClick();
						return;
					}
				}
			};
			timer.Start();
			return timer;
		}

		[Fact]
		public void DialogShowsTheFileAndItsCover()
		{
			UMDFile umdFile = Book();
			umdFile.Cover = new Bitmap(3, 5);
			FileProperty form = Open(umdFile);
			Assert.Equal("书名", Find(form, "txtTitle").Text);
			Assert.Equal("作者", Find(form, "txtAuthor").Text);
			Assert.Equal("小说", Find(form, "txtGender").Text);
			Assert.Equal("发行商", Find(form, "txtPublisher").Text);
			Assert.Equal(new DateTime(2005, 6, 7), ((DateTimePicker)Find(form, "datePublish")).Value.Date);
			// Same, not Equal: the picture box must show the very Image object held by the
			// UMDFile.
			Assert.Same(umdFile.Cover, ((PictureBox)Find(form, "pbCover")).Image);
			form.Close();
		}

		[Fact]
		public void DialogWithoutFileKeepsEmptyFields()
		{
			FileProperty form = Open(null);
			Assert.Equal("", Find(form, "txtTitle").Text);
			Assert.Null(((PictureBox)Find(form, "pbCover")).Image);
			form.Close();
		}

		static void Edit(FileProperty form, Image cover)
		{
			Find(form, "txtTitle").Text = "新书名";
			Find(form, "txtAuthor").Text = "新作者";
			Find(form, "txtGender").Text = "散文";
			Find(form, "txtPublisher").Text = "新发行商";
			((DateTimePicker)Find(form, "datePublish")).Value = new DateTime(2010, 1, 2);
			((PictureBox)Find(form, "pbCover")).Image = cover;
		}

		[Fact]
		public void OkWritesEveryFieldBackAndCancelWritesNothing()
		{
			UMDFile umdFile = Book();
			FileProperty form = Open(umdFile);
			Edit(form, new Bitmap(2, 2));
			// Cancel after editing leaves the UMDFile untouched, so the cover stays null because
			// Book sets none.
			form.CancelButton.PerformClick();
			form.Close();
			Assert.Equal("书名", umdFile.Title);
			Assert.Equal(new DateTime(2005, 6, 7), umdFile.PublishDate);
			Assert.Null(umdFile.Cover);

			form = Open(umdFile);
			Image cover = new Bitmap(2, 2);
			Edit(form, cover);
			form.AcceptButton.PerformClick();
			form.Close();
			Assert.Equal("新书名", umdFile.Title);
			Assert.Equal("新作者", umdFile.Author);
			Assert.Equal("散文", umdFile.Gender);
			Assert.Equal("新发行商", umdFile.Publisher);
			Assert.Equal(new DateTime(2010, 1, 2), umdFile.PublishDate.Date);
			Assert.Same(cover, umdFile.Cover);
		}

		[Fact]
		public void ChooseCoverLoadsTheImageAndOkHandsItOn()
		{
			string path = TempFile("cover.bmp");
			new Bitmap(7, 9).Save(path, System.Drawing.Imaging.ImageFormat.Bmp);
			UMDFile umdFile = Book();
			FileProperty form = Open(umdFile);
			Button choose = (Button)Find(form, "btnChooseCover");

			// Cancelling the open dialog leaves the picture box empty, because Book supplies no
			// cover.
			using(Answer(null))
				choose.PerformClick();
			Assert.Null(((PictureBox)Find(form, "pbCover")).Image);

			using(Answer(path))
				choose.PerformClick();
			form.AcceptButton.PerformClick();
			form.Close();
			Assert.Equal(new Size(7, 9), umdFile.Cover.Size);
		}

		[Fact]
		public void SaveCoverWritesTheShownCoverAndOpensNoDialogWithoutOne()
		{
			FileProperty form = Open(Book());
			using(Timer timer = Answer(null)) {
				((Button)Find(form, "btnSaveCover")).PerformClick();
				// With no cover, no dialog opened, so the timer never ticked and is still enabled.
				Assert.True(timer.Enabled);
			}
			form.Close();

			Bitmap cover = new Bitmap(6, 4);
			cover.SetPixel(1, 2, Color.Red);
			UMDFile umdFile = Book();
			umdFile.Cover = cover;
			form = Open(umdFile);
			string path = TempFile("saved.bmp");
			using(Answer(path))
				((Button)Find(form, "btnSaveCover")).PerformClick();
			form.Close();
			// Reloading the file checks both its 6 x 4 size and the red pixel at (1, 2).
			using(Bitmap saved = new Bitmap(path)) {
				Assert.Equal(new Size(6, 4), saved.Size);
				Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(1, 2).ToArgb());
			}
		}
	}
}
