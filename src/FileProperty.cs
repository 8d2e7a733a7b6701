/*
 * Shows and edits a UMDFile's author, type, publisher, title, publish date and cover in a
 * fixed-size dialog. The caller sets UMDFile before showing the form. OnLoad copies its values
 * into the controls, and the OK button writes them all back. Cancel closes the dialog without
 * touching the object. A cover can be loaded from a bmp, jpg or gif file, or saved from the
 * picture box to a chosen path.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace fentatro.net
{
	/// <summary>
	/// Summary description for FileProperty.
	/// </summary>
	public class FileProperty : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pbCover;
		private System.Windows.Forms.Label lbCover;
		private System.Windows.Forms.Label lbTitle;
		private System.Windows.Forms.Label lbAuthor;
		private System.Windows.Forms.Label lbDate;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.TextBox txtAuthor;
		private System.Windows.Forms.TextBox txtPublisher;
		private System.Windows.Forms.Label lbPublisher;
		private System.Windows.Forms.Label lbGender;
		private System.Windows.Forms.TextBox txtGender;
		private System.Windows.Forms.GroupBox group;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.DateTimePicker datePublish;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnChooseCover;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSaveCover;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FileProperty()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pbCover = new System.Windows.Forms.PictureBox();
			this.btnChooseCover = new System.Windows.Forms.Button();
			this.lbCover = new System.Windows.Forms.Label();
			this.lbTitle = new System.Windows.Forms.Label();
			this.lbAuthor = new System.Windows.Forms.Label();
			this.lbDate = new System.Windows.Forms.Label();
			this.lbGender = new System.Windows.Forms.Label();
			this.lbPublisher = new System.Windows.Forms.Label();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.txtAuthor = new System.Windows.Forms.TextBox();
			this.txtGender = new System.Windows.Forms.TextBox();
			this.txtPublisher = new System.Windows.Forms.TextBox();
			this.group = new System.Windows.Forms.GroupBox();
			this.datePublish = new System.Windows.Forms.DateTimePicker();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSaveCover = new System.Windows.Forms.Button();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.group.SuspendLayout();
			this.SuspendLayout();
			// 
			// pbCover
			// 
			this.pbCover.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbCover.Location = new System.Drawing.Point(16, 28);
			this.pbCover.Name = "pbCover";
			this.pbCover.Size = new System.Drawing.Size(174, 202);
			this.pbCover.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbCover.TabIndex = 1;
			this.pbCover.TabStop = false;
			// 
			// btnChooseCover
			// 
			this.btnChooseCover.Location = new System.Drawing.Point(16, 248);
			this.btnChooseCover.Name = "btnChooseCover";
			this.btnChooseCover.Size = new System.Drawing.Size(92, 23);
			this.btnChooseCover.TabIndex = 0;
			this.btnChooseCover.Text = "选择封面(&C)";
			this.btnChooseCover.Click += new System.EventHandler(this.btnChooseCover_Click);
			// 
			// lbCover
			// 
			this.lbCover.Location = new System.Drawing.Point(8, 8);
			this.lbCover.Name = "lbCover";
			this.lbCover.Size = new System.Drawing.Size(100, 20);
			this.lbCover.TabIndex = 2;
			this.lbCover.Text = "封面：";
			// 
			// lbTitle
			// 
			this.lbTitle.Location = new System.Drawing.Point(8, 24);
			this.lbTitle.Name = "lbTitle";
			this.lbTitle.Size = new System.Drawing.Size(72, 23);
			this.lbTitle.TabIndex = 6;
			this.lbTitle.Text = "书名：";
			this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbAuthor
			// 
			this.lbAuthor.Location = new System.Drawing.Point(8, 56);
			this.lbAuthor.Name = "lbAuthor";
			this.lbAuthor.Size = new System.Drawing.Size(72, 23);
			this.lbAuthor.TabIndex = 6;
			this.lbAuthor.Text = "作者：";
			this.lbAuthor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbDate
			// 
			this.lbDate.Location = new System.Drawing.Point(8, 96);
			this.lbDate.Name = "lbDate";
			this.lbDate.Size = new System.Drawing.Size(72, 23);
			this.lbDate.TabIndex = 6;
			this.lbDate.Text = "出版日期：";
			this.lbDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbGender
			// 
			this.lbGender.Location = new System.Drawing.Point(8, 136);
			this.lbGender.Name = "lbGender";
			this.lbGender.Size = new System.Drawing.Size(72, 23);
			this.lbGender.TabIndex = 6;
			this.lbGender.Text = "作品类型：";
			this.lbGender.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbPublisher
			// 
			this.lbPublisher.Location = new System.Drawing.Point(8, 176);
			this.lbPublisher.Name = "lbPublisher";
			this.lbPublisher.Size = new System.Drawing.Size(72, 23);
			this.lbPublisher.TabIndex = 6;
			this.lbPublisher.Text = "发行商：";
			this.lbPublisher.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtTitle
			// 
			this.txtTitle.Location = new System.Drawing.Point(96, 24);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(168, 21);
			this.txtTitle.TabIndex = 9;
			this.txtTitle.Text = "";
			// 
			// txtAuthor
			// 
			this.txtAuthor.Location = new System.Drawing.Point(96, 56);
			this.txtAuthor.Name = "txtAuthor";
			this.txtAuthor.Size = new System.Drawing.Size(168, 21);
			this.txtAuthor.TabIndex = 9;
			this.txtAuthor.Text = "";
			// 
			// txtGender
			// 
			this.txtGender.Location = new System.Drawing.Point(96, 136);
			this.txtGender.Name = "txtGender";
			this.txtGender.Size = new System.Drawing.Size(168, 21);
			this.txtGender.TabIndex = 9;
			this.txtGender.Text = "";
			// 
			// txtPublisher
			// 
			this.txtPublisher.Location = new System.Drawing.Point(96, 176);
			this.txtPublisher.Name = "txtPublisher";
			this.txtPublisher.Size = new System.Drawing.Size(168, 21);
			this.txtPublisher.TabIndex = 9;
			this.txtPublisher.Text = "";
			// 
			// group
			// 
			this.group.Controls.Add(this.datePublish);
			this.group.Controls.Add(this.lbPublisher);
			this.group.Controls.Add(this.lbGender);
			this.group.Controls.Add(this.lbDate);
			this.group.Controls.Add(this.lbAuthor);
			this.group.Controls.Add(this.lbTitle);
			this.group.Controls.Add(this.txtPublisher);
			this.group.Controls.Add(this.txtGender);
			this.group.Controls.Add(this.txtAuthor);
			this.group.Controls.Add(this.txtTitle);
			this.group.Location = new System.Drawing.Point(200, 24);
			this.group.Name = "group";
			this.group.Size = new System.Drawing.Size(272, 208);
			this.group.TabIndex = 11;
			this.group.TabStop = false;
			// 
			// datePublish
			// 
			this.datePublish.Location = new System.Drawing.Point(96, 96);
			this.datePublish.Name = "datePublish";
			this.datePublish.Size = new System.Drawing.Size(168, 21);
			this.datePublish.TabIndex = 10;
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "图片文件(*.bmp;*.jpg;*.gif)|*.bmp;*.jpg;*.gif";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(264, 248);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(368, 248);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 23);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "取消";
			// 
			// btnSaveCover
			// 
			this.btnSaveCover.Location = new System.Drawing.Point(124, 248);
			this.btnSaveCover.Name = "btnSaveCover";
			this.btnSaveCover.Size = new System.Drawing.Size(92, 23);
			this.btnSaveCover.TabIndex = 0;
			this.btnSaveCover.Text = "保存封面(&S)";
			this.btnSaveCover.Click += new System.EventHandler(this.btnSaveCover_Click);
			// 
			// FileProperty
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, 280);
			this.Controls.Add(this.group);
			this.Controls.Add(this.lbCover);
			this.Controls.Add(this.pbCover);
			this.Controls.Add(this.btnChooseCover);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSaveCover);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FileProperty";
			this.Text = "属性";
			this.group.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private UMDFile umdFile;
		
		public UMDFile UMDFile{
			get{
				return umdFile;
			}
			set{
				umdFile = value;
			}
		}

		/// <summary>
		/// Fills the controls once, when the form first loads. With no UMDFile set, the text boxes
		/// stay empty, the date picker keeps its default and no cover is shown.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			if(umdFile!= null) {
				txtAuthor.Text = umdFile.Author;
				txtGender.Text = umdFile.Gender;
				txtPublisher.Text = umdFile.Publisher;
				txtTitle.Text = umdFile.Title;
				datePublish.Value = umdFile.PublishDate;
				pbCover.Image = umdFile.Cover;
			}
		}

		/// <summary>
		/// Image.FromFile keeps the chosen file locked for as long as the new image lives.
		/// </summary>
		private void btnChooseCover_Click(object sender, System.EventArgs e)
		{
			if(openFileDialog.ShowDialog() == DialogResult.OK){
				Image oldCover = pbCover.Image;
				pbCover.Image = Image.FromFile(openFileDialog.FileName);
				// A cover chosen before is released; the UMDFile's own cover stays, for Cancel keeps it.
				if(oldCover != null && (umdFile == null || oldCover != umdFile.Cover)){
					oldCover.Dispose();
				}
			}
		}

		/// <summary>
		/// Runs before the dialog closes with OK, since the button's DialogResult ends the dialog.
		/// The cover handed back is the picture box's own Image object, so the UMDFile and this
		/// form end up sharing that one instance.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			umdFile.Author = txtAuthor.Text;
			umdFile.Gender = txtGender.Text;
			umdFile.Publisher = txtPublisher.Text;
			umdFile.Title = txtTitle.Text;
			umdFile.PublishDate = datePublish.Value;
			umdFile.Cover = pbCover.Image;
		}

		/// <summary>
		/// Skips the save dialog entirely when no cover is shown.
		/// </summary>
		private void btnSaveCover_Click(object sender, System.EventArgs e)
		{
			if(pbCover.Image != null && saveFileDialog.ShowDialog() == DialogResult.OK){
				pbCover.Image.Save(saveFileDialog.FileName);
			}
		}
	}
}
