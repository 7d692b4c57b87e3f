/*
 * Logs in through the shared NicoApiClient, downloads one video, then fetches its comments and
 * saves them to an XML file, showing video properties and a request log along the way. Button
 * handlers start asynchronous calls on the client, and the client's completion events chain the
 * next step (video download or info fetch, then comments) and re-enable the controls. _maxDownload
 * splits the progress bar between the video phase and the comment phase. _oldComment carries the
 * earliest saved comment date into the next comment request. Window position, folder, e-mail,
 * video ID and comment count are loaded in the constructor and written back when the form closes.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Drawing;

using WebServiceClient;
using WebServiceClient.Collections;
using WebServiceClient.Net;
using WebServiceClient.NicoVideo;

namespace Test
{
	#region ---------- frmTest Class ----------

	public class frmTest : Form
	{
		/// <summary>
		/// Settings persisted as XML between runs; the constructor fills it from the config file
		/// and FormClosed writes a fresh one.
		/// </summary>
		[Serializable]
		[XmlRoot("ApplicationSettings")]
		public sealed class ApplicationSettings
		{
			private int _positonX;
			private int _positonY;
			private string _email;
			private string _folder;
			private string _videoId;
			private decimal _comments;

			public ApplicationSettings()
			{
				// The default position subtracts 195 and 85 from the centre of the working area,
				// so a 1920x1040 area gives X = 960 - 195 = 765 and Y = 520 - 85 = 435.
				_positonX = Screen.PrimaryScreen.WorkingArea.Width / 2 - 195;
				_positonY = Screen.PrimaryScreen.WorkingArea.Height / 2 - 85;
				_folder = "";
				_videoId = "";
				// Email is left null here, so a first run with no config file puts null into
				// txtEmail.
				_comments = 1000;
			}

			[XmlElement("positon_x", typeof(int), IsNullable = false)]
			public int PositonX
			{
				get { return _positonX; }
				set { _positonX = value; }
			}

			[XmlElement("positon_y", typeof(int), IsNullable = false)]
			public int PositonY
			{
				get { return _positonY; }
				set { _positonY = value; }
			}

			[XmlElement("email", typeof(string), IsNullable = true)]
			public string Email
			{
				get { return _email; }
				set { _email = value; }
			}

			[XmlElement("folder", typeof(string), IsNullable = true)]
			public string Folder
			{
				get { return _folder; }
				set { _folder = value; }
			}

			[XmlElement("video_id", typeof(string), IsNullable = true)]
			public string VideoId
			{
				get { return _videoId; }
				set { _videoId = value; }
			}

			/// <summary>
			/// Kept as decimal so it can be assigned to and from NumericUpDown.Value without
			/// conversion.
			/// </summary>
			[XmlElement("comments", typeof(decimal), IsNullable = false)]
			public decimal Comments
			{
				get { return _comments; }
				set { _comments = value; }
			}
		}

		/// <summary>
		/// A read-only snapshot of the current video shown in the PropertyGrid. One instance is
		/// reused, and it is reassigned to SelectedObject after each update so the grid shows the
		/// new values.
		/// </summary>
		private class PropertyInfo
		{
			protected DateTime _accessTime;
			protected NicoDeletedStatus _deleted;
			protected string _title;
			protected string _description;
			protected string _type;
			protected TimeSpan _length;
			protected DateTime _firstRetrieve;
			protected string _lastResBody;
			protected bool _isPremium;
			protected bool _isEconomy;
			protected long _view;
			protected long _comment;
			protected long _mylist;
			protected long _size;
			protected long _download;

			public PropertyInfo()
			{
			}

			public DateTime AccessTime
			{
				get { return _accessTime; }
			}

			public NicoDeletedStatus Deleted
			{
				get { return _deleted; }
			}

			public string Title
			{
				get { return _title; }
			}

			public string Description
			{
				get { return _description; }
			}

			public string Type
			{
				get { return _type; }
			}

			public TimeSpan Length
			{
				get { return _length; }
			}

			public DateTime FirstRetrieve
			{
				get { return _firstRetrieve; }
			}

			public string LastResBody
			{
				get { return _lastResBody; }
			}

			public bool IsPremium
			{
				get { return _isPremium; }
			}

			public bool IsEconomy
			{
				get { return _isEconomy; }
			}

			public long View
			{
				get { return _view; }
			}

			public long Comment
			{
				get { return _comment; }
			}

			public long Mylist
			{
				get { return _mylist; }
			}

			public long Size
			{
				get { return _size; }
			}

			public long Download
			{
				get { return _download; }
			}

			/// <summary>
			/// Filled during and after a file download, so it also carries the total and downloaded
			/// byte counts.
			/// </summary>
			public void SetDownloadVideoInfo(DownloadVideoContents contents)
			{
				this._accessTime = contents.VideoInfo.AccessTime;
				this._deleted = contents.VideoInfo.Deleted;
				this._title = contents.VideoInfo.Title;
				this._description = contents.VideoInfo.Description;
				this._type = contents.VideoInfo.Type;
				this._length = contents.VideoInfo.Length;
				this._firstRetrieve = contents.VideoInfo.FirstRetrieve;
				this._lastResBody = contents.VideoInfo.LastResBody;
				this._isPremium = contents.VideoInfo.IsPremium;
				this._isEconomy = contents.VideoInfo.IsEconomy;
				this._view = contents.VideoInfo.ViewCount;
				this._comment = contents.VideoInfo.CommentCount;
				this._mylist = contents.VideoInfo.MylistCount;
				this._size = contents.Size;
				this._download = contents.DownloadedSize;
			}

			/// <summary>
			/// Used for comment-only runs, where no file is transferred, so Size and Download are
			/// reset to 0 rather than keeping the values from an earlier download.
			/// </summary>
			public void SetAllVideoInfo(AllVideoInfoContents contents)
			{
				this._accessTime = contents.AccessTime;
				this._deleted = contents.Deleted;
				this._title = contents.Title;
				this._description = contents.Description;
				this._type = contents.Type;
				this._length = contents.Length;
				this._firstRetrieve = contents.FirstRetrieve;
				this._lastResBody = contents.LastResBody;
				this._isPremium = contents.IsPremium;
				this._isEconomy = contents.IsEconomy;
				this._view = contents.ViewCount;
				this._comment = contents.CommentCount;
				this._mylist = contents.MylistCount;
				this._size = 0;
				this._download = 0;
			}
		}

		#region Designer code----- frmTest Class------

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用されているリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>

		private System.Windows.Forms.Label lblVideoId;
		private System.Windows.Forms.TextBox txtVideoId;
		private System.Windows.Forms.TextBox txtFolder;
		private System.Windows.Forms.Label lblFolder;
		private System.Windows.Forms.Button btnFolder;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label lblComment;
		private System.Windows.Forms.NumericUpDown numComment;
		private System.Windows.Forms.Button btnDownload;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.CheckBox chkCommentOnly;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.GroupBox groupLogin;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Button btnLogin;
		private System.Windows.Forms.Button btnGetLoginState;
		private System.Windows.Forms.GroupBox groupDownload;
		private System.Windows.Forms.Button btnComment;
		private System.Windows.Forms.Panel panelDownload;
		private System.Windows.Forms.PropertyGrid propInfo;
		private System.Windows.Forms.CheckBox chkInfo;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.DateTimePicker dateComment;
		private System.Windows.Forms.Label lblDate2;
		private System.Windows.Forms.Label lblDate1;
		private System.Windows.Forms.Panel panelInfo;
		private System.Windows.Forms.Panel panelLog;
		private System.Windows.Forms.TextBox textLog;
		private System.Windows.Forms.Panel panelTabs;
		private RadioButton radioButton1;
		private RadioButton radioInfo;
		private CheckBox chkNicos;

		private NicoApiClient _nicoApi;
		private PropertyInfo _propertyInfo;
		private int _maxDownload;
		private string _videoTitle;
		private string _configPath;

		private DateTime _oldComment;

		private int _formHeight;

		/// <summary>
		/// Builds the controls. The download group, the DL button, the extra-comment button and the
		/// date picker all start disabled; login and the comment-only checkbox are what enable
		/// them. The progress bar runs 0 to 10000, and the comment count is limited to 0 to 30000
		/// in steps of 100.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblVideoId = new System.Windows.Forms.Label();
			this.txtVideoId = new System.Windows.Forms.TextBox();
			this.txtFolder = new System.Windows.Forms.TextBox();
			this.lblFolder = new System.Windows.Forms.Label();
			this.btnFolder = new System.Windows.Forms.Button();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.lblComment = new System.Windows.Forms.Label();
			this.numComment = new System.Windows.Forms.NumericUpDown();
			this.btnDownload = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.chkCommentOnly = new System.Windows.Forms.CheckBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblEmail = new System.Windows.Forms.Label();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.groupLogin = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.btnLogin = new System.Windows.Forms.Button();
			this.btnGetLoginState = new System.Windows.Forms.Button();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.groupDownload = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.btnComment = new System.Windows.Forms.Button();
			this.panelDownload = new System.Windows.Forms.Panel();
			this.lblDate1 = new System.Windows.Forms.Label();
			this.lblDate2 = new System.Windows.Forms.Label();
			this.dateComment = new System.Windows.Forms.DateTimePicker();
			this.propInfo = new System.Windows.Forms.PropertyGrid();
			this.chkInfo = new System.Windows.Forms.CheckBox();
			this.panelInfo = new System.Windows.Forms.Panel();
			this.panelLog = new System.Windows.Forms.Panel();
			this.textLog = new System.Windows.Forms.TextBox();
			this.panelTabs = new System.Windows.Forms.Panel();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioInfo = new System.Windows.Forms.RadioButton();
			this.chkNicos = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.numComment)).BeginInit();
			this.groupLogin.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.groupDownload.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.panelDownload.SuspendLayout();
			this.panelInfo.SuspendLayout();
			this.panelLog.SuspendLayout();
			this.panelTabs.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblVideoId
			// 
			this.lblVideoId.AutoSize = true;
			this.lblVideoId.Location = new System.Drawing.Point(3, 32);
			this.lblVideoId.Name = "lblVideoId";
			this.lblVideoId.Size = new System.Drawing.Size(46, 12);
			this.lblVideoId.TabIndex = 3;
			this.lblVideoId.Text = "動画ID：";
			// 
			// txtVideoId
			// 
			this.txtVideoId.Location = new System.Drawing.Point(53, 29);
			this.txtVideoId.Name = "txtVideoId";
			this.txtVideoId.Size = new System.Drawing.Size(76, 19);
			this.txtVideoId.TabIndex = 4;
			this.txtVideoId.TextChanged += new System.EventHandler(this.txtVideoId_TextChanged);
			// 
			// txtFolder
			// 
			this.txtFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFolder.Location = new System.Drawing.Point(53, 3);
			this.txtFolder.Name = "txtFolder";
			this.txtFolder.Size = new System.Drawing.Size(251, 19);
			this.txtFolder.TabIndex = 1;
			// 
			// lblFolder
			// 
			this.lblFolder.AutoSize = true;
			this.lblFolder.Location = new System.Drawing.Point(2, 6);
			this.lblFolder.Name = "lblFolder";
			this.lblFolder.Size = new System.Drawing.Size(47, 12);
			this.lblFolder.TabIndex = 0;
			this.lblFolder.Text = "保存先：";
			// 
			// btnFolder
			// 
			this.btnFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFolder.Location = new System.Drawing.Point(310, 1);
			this.btnFolder.Name = "btnFolder";
			this.btnFolder.Size = new System.Drawing.Size(52, 22);
			this.btnFolder.TabIndex = 2;
			this.btnFolder.Text = "参照...";
			this.btnFolder.UseVisualStyleBackColor = true;
			this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
			// 
			// progressBar
			// 
			this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar.Location = new System.Drawing.Point(12, 132);
			this.progressBar.Maximum = 10000;
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(360, 16);
			this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.progressBar.TabIndex = 2;
			// 
			// lblComment
			// 
			this.lblComment.AutoSize = true;
			this.lblComment.Location = new System.Drawing.Point(152, 32);
			this.lblComment.Name = "lblComment";
			this.lblComment.Size = new System.Drawing.Size(56, 12);
			this.lblComment.TabIndex = 5;
			this.lblComment.Text = "コメント数：";
			// 
			// numComment
			// 
			this.numComment.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.numComment.Location = new System.Drawing.Point(212, 29);
			this.numComment.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
			this.numComment.Name = "numComment";
			this.numComment.Size = new System.Drawing.Size(58, 19);
			this.numComment.TabIndex = 6;
			this.numComment.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numComment.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			// 
			// btnDownload
			// 
			this.btnDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDownload.Enabled = false;
			this.btnDownload.Location = new System.Drawing.Point(61, 3);
			this.btnDownload.Name = "btnDownload";
			this.btnDownload.Size = new System.Drawing.Size(74, 24);
			this.btnDownload.TabIndex = 3;
			this.btnDownload.Text = "DL 開始";
			this.btnDownload.UseVisualStyleBackColor = true;
			this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCancel.Enabled = false;
			this.btnCancel.Location = new System.Drawing.Point(221, 3);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(74, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// chkCommentOnly
			// 
			this.chkCommentOnly.AutoSize = true;
			this.chkCommentOnly.Location = new System.Drawing.Point(53, 53);
			this.chkCommentOnly.Name = "chkCommentOnly";
			this.chkCommentOnly.Size = new System.Drawing.Size(102, 16);
			this.chkCommentOnly.TabIndex = 8;
			this.chkCommentOnly.Text = "コメントのみ取得";
			this.chkCommentOnly.UseVisualStyleBackColor = true;
			this.chkCommentOnly.CheckedChanged += new System.EventHandler(this.chkCommentOnly_CheckedChanged);
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitle.AutoEllipsis = true;
			this.lblTitle.Location = new System.Drawing.Point(12, 116);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(360, 14);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "-";
			// 
			// lblEmail
			// 
			this.lblEmail.AutoSize = true;
			this.lblEmail.Location = new System.Drawing.Point(5, 6);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(44, 12);
			this.lblEmail.TabIndex = 0;
			this.lblEmail.Text = "E-MAIL";
			// 
			// txtEmail
			// 
			this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
			this.txtEmail.Location = new System.Drawing.Point(56, 3);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(119, 19);
			this.txtEmail.TabIndex = 1;
			// 
			// groupLogin
			// 
			this.groupLogin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
			this.groupLogin.Controls.Add(this.tableLayoutPanel2);
			this.groupLogin.Controls.Add(this.splitContainer1);
			this.groupLogin.Location = new System.Drawing.Point(4, 8);
			this.groupLogin.Name = "groupLogin";
			this.groupLogin.Size = new System.Drawing.Size(383, 78);
			this.groupLogin.TabIndex = 0;
			this.groupLogin.TabStop = false;
			this.groupLogin.Text = "ログイン";
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel2.ColumnCount = 4;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel2.Controls.Add(this.btnLogin, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.btnGetLoginState, 1, 0);
			this.tableLayoutPanel2.Location = new System.Drawing.Point(12, 43);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(356, 30);
			this.tableLayoutPanel2.TabIndex = 4;
			// 
			// btnLogin
			// 
			this.btnLogin.Location = new System.Drawing.Point(194, 3);
			this.btnLogin.Name = "btnLogin";
			this.btnLogin.Size = new System.Drawing.Size(70, 24);
			this.btnLogin.TabIndex = 2;
			this.btnLogin.Text = "ログイン";
			this.btnLogin.UseVisualStyleBackColor = true;
			this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
			// 
			// btnGetLoginState
			// 
			this.btnGetLoginState.Location = new System.Drawing.Point(88, 3);
			this.btnGetLoginState.Name = "btnGetLoginState";
			this.btnGetLoginState.Size = new System.Drawing.Size(100, 24);
			this.btnGetLoginState.TabIndex = 1;
			this.btnGetLoginState.Text = "ブラウザと同期";
			this.btnGetLoginState.UseVisualStyleBackColor = true;
			this.btnGetLoginState.Click += new System.EventHandler(this.btnGetLoginState_Click);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point(8, 16);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.txtEmail);
			this.splitContainer1.Panel1.Controls.Add(this.lblEmail);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.txtPassword);
			this.splitContainer1.Panel2.Controls.Add(this.lblPassword);
			this.splitContainer1.Size = new System.Drawing.Size(364, 26);
			this.splitContainer1.SplitterDistance = 171;
			this.splitContainer1.TabIndex = 0;
			// 
			// txtPassword
			// 
			this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPassword.Location = new System.Drawing.Point(44, 3);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(126, 19);
			this.txtPassword.TabIndex = 1;
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new System.Drawing.Point(4, 7);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(34, 12);
			this.lblPassword.TabIndex = 0;
			this.lblPassword.Text = "PASS";
			// 
			// groupDownload
			// 
			this.groupDownload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
			this.groupDownload.Controls.Add(this.tableLayoutPanel1);
			this.groupDownload.Controls.Add(this.panelDownload);
			this.groupDownload.Controls.Add(this.lblTitle);
			this.groupDownload.Controls.Add(this.progressBar);
			this.groupDownload.Enabled = false;
			this.groupDownload.Location = new System.Drawing.Point(4, 101);
			this.groupDownload.Name = "groupDownload";
			this.groupDownload.Size = new System.Drawing.Size(383, 186);
			this.groupDownload.TabIndex = 1;
			this.groupDownload.TabStop = false;
			this.groupDownload.Text = "ダウンロード";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel1.ColumnCount = 5;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.btnDownload, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnCancel, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnComment, 2, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 153);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(356, 30);
			this.tableLayoutPanel1.TabIndex = 4;
			// 
			// btnComment
			// 
			this.btnComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnComment.Enabled = false;
			this.btnComment.Location = new System.Drawing.Point(141, 3);
			this.btnComment.Name = "btnComment";
			this.btnComment.Size = new System.Drawing.Size(74, 24);
			this.btnComment.TabIndex = 4;
			this.btnComment.Text = "コメ追加 DL";
			this.btnComment.UseVisualStyleBackColor = true;
			this.btnComment.Click += new System.EventHandler(this.btnComment_Click);
			// 
			// panelDownload
			// 
			this.panelDownload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
			this.panelDownload.Controls.Add(this.chkNicos);
			this.panelDownload.Controls.Add(this.lblDate1);
			this.panelDownload.Controls.Add(this.lblDate2);
			this.panelDownload.Controls.Add(this.dateComment);
			this.panelDownload.Controls.Add(this.txtFolder);
			this.panelDownload.Controls.Add(this.chkCommentOnly);
			this.panelDownload.Controls.Add(this.numComment);
			this.panelDownload.Controls.Add(this.lblFolder);
			this.panelDownload.Controls.Add(this.txtVideoId);
			this.panelDownload.Controls.Add(this.lblComment);
			this.panelDownload.Controls.Add(this.btnFolder);
			this.panelDownload.Controls.Add(this.lblVideoId);
			this.panelDownload.Location = new System.Drawing.Point(8, 16);
			this.panelDownload.Name = "panelDownload";
			this.panelDownload.Size = new System.Drawing.Size(364, 94);
			this.panelDownload.TabIndex = 0;
			// 
			// lblDate1
			// 
			this.lblDate1.AutoSize = true;
			this.lblDate1.Location = new System.Drawing.Point(161, 55);
			this.lblDate1.Name = "lblDate1";
			this.lblDate1.Size = new System.Drawing.Size(47, 12);
			this.lblDate1.TabIndex = 10;
			this.lblDate1.Text = "投稿日：";
			// 
			// lblDate2
			// 
			this.lblDate2.AutoSize = true;
			this.lblDate2.Location = new System.Drawing.Point(298, 55);
			this.lblDate2.Name = "lblDate2";
			this.lblDate2.Size = new System.Drawing.Size(29, 12);
			this.lblDate2.TabIndex = 9;
			this.lblDate2.Text = "以前";
			// 
			// dateComment
			// 
			this.dateComment.Enabled = false;
			this.dateComment.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateComment.Location = new System.Drawing.Point(212, 52);
			this.dateComment.Name = "dateComment";
			this.dateComment.Size = new System.Drawing.Size(84, 19);
			this.dateComment.TabIndex = 7;
			this.dateComment.Value = new System.DateTime(2009, 4, 24, 5, 17, 24, 275);
			// 
			// propInfo
			// 
			this.propInfo.HelpVisible = false;
			this.propInfo.Location = new System.Drawing.Point(0, 0);
			this.propInfo.Name = "propInfo";
			this.propInfo.Size = new System.Drawing.Size(383, 246);
			this.propInfo.TabIndex = 3;
			this.propInfo.ToolbarVisible = false;
			// 
			// chkInfo
			// 
			this.chkInfo.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkInfo.Checked = true;
			this.chkInfo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkInfo.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkInfo.Location = new System.Drawing.Point(5, 295);
			this.chkInfo.Margin = new System.Windows.Forms.Padding(0);
			this.chkInfo.Name = "chkInfo";
			this.chkInfo.Size = new System.Drawing.Size(91, 22);
			this.chkInfo.TabIndex = 2;
			this.chkInfo.Text = "＋ デバッグ情報";
			this.chkInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkInfo.UseVisualStyleBackColor = true;
			this.chkInfo.CheckedChanged += new System.EventHandler(this.chkInfo_CheckedChanged);
			// 
			// panelInfo
			// 
			this.panelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
			this.panelInfo.Controls.Add(this.propInfo);
			this.panelInfo.Location = new System.Drawing.Point(4, 321);
			this.panelInfo.Name = "panelInfo";
			this.panelInfo.Size = new System.Drawing.Size(383, 248);
			this.panelInfo.TabIndex = 4;
			// 
			// panelLog
			// 
			this.panelLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
			this.panelLog.Controls.Add(this.textLog);
			this.panelLog.Location = new System.Drawing.Point(4, 321);
			this.panelLog.Name = "panelLog";
			this.panelLog.Size = new System.Drawing.Size(383, 248);
			this.panelLog.TabIndex = 5;
			this.panelLog.Visible = false;
			// 
			// textLog
			// 
			this.textLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textLog.Location = new System.Drawing.Point(0, 0);
			this.textLog.MaxLength = 0;
			this.textLog.Multiline = true;
			this.textLog.Name = "textLog";
			this.textLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textLog.Size = new System.Drawing.Size(383, 248);
			this.textLog.TabIndex = 0;
			this.textLog.WordWrap = false;
			// 
			// panelTabs
			// 
			this.panelTabs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
			this.panelTabs.Controls.Add(this.radioButton1);
			this.panelTabs.Controls.Add(this.radioInfo);
			this.panelTabs.Location = new System.Drawing.Point(116, 292);
			this.panelTabs.Name = "panelTabs";
			this.panelTabs.Size = new System.Drawing.Size(271, 28);
			this.panelTabs.TabIndex = 6;
			// 
			// radioButton1
			// 
			this.radioButton1.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.radioButton1.Location = new System.Drawing.Point(88, 3);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(70, 22);
			this.radioButton1.TabIndex = 1;
			this.radioButton1.Text = "実行ログ";
			this.radioButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioButton1.UseVisualStyleBackColor = true;
			// 
			// radioInfo
			// 
			this.radioInfo.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioInfo.Checked = true;
			this.radioInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioInfo.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.radioInfo.Location = new System.Drawing.Point(8, 3);
			this.radioInfo.Name = "radioInfo";
			this.radioInfo.Size = new System.Drawing.Size(70, 22);
			this.radioInfo.TabIndex = 0;
			this.radioInfo.TabStop = true;
			this.radioInfo.Text = "プロパティ";
			this.radioInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioInfo.UseVisualStyleBackColor = true;
			this.radioInfo.CheckedChanged += new System.EventHandler(this.radioProp_CheckedChanged);
			// 
			// chkNicos
			// 
			this.chkNicos.AutoSize = true;
			this.chkNicos.Location = new System.Drawing.Point(53, 75);
			this.chkNicos.Name = "chkNicos";
			this.chkNicos.Size = new System.Drawing.Size(297, 16);
			this.chkNicos.TabIndex = 11;
			this.chkNicos.Text = "ニコスクリプトで処理されたコメントも取得する  ※デバッグ用";
			this.chkNicos.UseVisualStyleBackColor = true;
			// 
			// frmTest
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(390, 572);
			this.Controls.Add(this.panelTabs);
			this.Controls.Add(this.panelLog);
			this.Controls.Add(this.panelInfo);
			this.Controls.Add(this.chkInfo);
			this.Controls.Add(this.groupDownload);
			this.Controls.Add(this.groupLogin);
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(398, 298);
			this.Name = "frmTest";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "ダウンロードテスト ";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmTest_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.numComment)).EndInit();
			this.groupLogin.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			this.groupDownload.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panelDownload.ResumeLayout(false);
			this.panelDownload.PerformLayout();
			this.panelInfo.ResumeLayout(false);
			this.panelLog.ResumeLayout(false);
			this.panelLog.PerformLayout();
			this.panelTabs.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#endregion

		#region Constructor and Destructor (for -frmTest Class-)
		public frmTest()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// A single shared client instance is configured here. Request-type 1 gets its own
			// execution and wait limits, separate from the global ones set for every type.
			_nicoApi = NicoApiClient.Instance;
			// Every handler below updates controls directly; the client is given this form as its
			// Invoker.
			_nicoApi.Invoker = this;
			_nicoApi.MaxExecution = 1;
			_nicoApi.SetTaskExecution(NicoRequestType.DownloadVideo, 1);
			_nicoApi.SetTaskWaitTimeAll(1000);
			_nicoApi.SetTaskWaitTime(NicoRequestType.DownloadVideo, 3000);
			_nicoApi.SetRequestWaitTimeAll(250);
			_nicoApi.Interval = 100;

			// All handlers are attached before any request can be started, since requests begin
			// only from button clicks.
			_nicoApi.TaskException += new WebClientBase.AsyncWebExceptionEventHandler(_nico_TaskException);
			_nicoApi.RequestTrace += new WebClientBase.RequestTraceEventHandler(_nico_RequestTrace);
			_nicoApi.LoginStateCompleted += new LoginStateCompletedEventHandler(_nico_LoginStateCompleted);
			_nicoApi.LoginCompleted += new LoginCompletedEventHandler(_nico_LoginCompleted);
			_nicoApi.AllVideoInfoCompleted += new AllVideoInfoCompletedEventHandler(_nico_AllVideoInfoCompleted);
			_nicoApi.GetCommentProgress += new GetCommentProgressEventHandler(_nico_GetCommentProgress);
			_nicoApi.GetCommentCompleted += new GetCommentCompletedEventHandler(_nico_GetCommentCompleted);
			_nicoApi.DownloadVideoBegin += new DownloadVideoBeginEventHandler(_nico_DownloadVideoBegin);
			_nicoApi.DownloadVideoProgress += new DownloadVideoProgressEventHandler(_nico_DownloadVideoProgress);
			_nicoApi.DownloadVideoCompleted += new DownloadVideoCompletedEventHandler(_nico_DownloadVideoCompleted);

			_propertyInfo = new PropertyInfo();

			Assembly assm = Assembly.GetExecutingAssembly();
			// The config file sits next to the executable with its extension replaced, so
			// C:\app\Test.exe gives C:\app\Test.dat.
			_configPath = Path.GetDirectoryName(assm.Location) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(assm.Location) + ".dat";

			FileVersionInfo assmInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
			Text += assmInfo.ProductVersion;
			ApplicationSettings settings = null;
			try
			{
				// Any failure to read or parse the file, including a missing file, falls back to
				// defaults, and the finally block applies whichever object resulted.
				settings = SerializeHelper.XmlDeserialize<ApplicationSettings>(_configPath, true);
			}
			catch
			{
				settings = new ApplicationSettings();
			}
			finally
			{
				this.Left = settings.PositonX;
				this.Top = settings.PositonY;
				txtEmail.Text = settings.Email;
				txtFolder.Text = settings.Folder;
				txtVideoId.Text = settings.VideoId;
				numComment.Value = settings.Comments;
				// The date picker always starts at the current time; its value is not persisted.
				dateComment.Value = DateTime.Now;
			}

			// The designer sets this box to checked before its handler is attached, so unchecking
			// it here is what first runs chkInfo_CheckedChanged. That collapses the form and
			// records the full designed height in _formHeight for later expansion.
			chkInfo.Checked = false;
		}
		#endregion

		#region Event handling (for -frmTest Class-)
		private void frmTest_FormClosed(object sender, FormClosedEventArgs e)
		{
			ApplicationSettings settings = new ApplicationSettings();
			settings.PositonX = this.Left;
			settings.PositonY = this.Top;
			settings.Email = txtEmail.Text;
			settings.Folder = txtFolder.Text;
			settings.VideoId = txtVideoId.Text;
			settings.Comments = numComment.Value;
			// Settings are written before the client is disposed, and every value comes from the
			// controls, so edits made since loading are kept.
			SerializeHelper.XmlSerialize(settings, _configPath, Encoding.Unicode, true);
			_nicoApi.Dispose();
		}

		private void btnGetLoginState_Click(object sender, EventArgs e)
		{
			groupLogin.Enabled = false;
			_nicoApi.LoginStateAsync(null);
		}

		private void btnLogin_Click(object sender, EventArgs e)
		{
			groupLogin.Enabled = false;
			_nicoApi.LoginAsync(txtEmail.Text, txtPassword.Text, null);
		}

		private void btnFolder_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				txtFolder.Text = dialog.SelectedPath;
				// Download needs both a folder and a video ID; the same rule is repeated in the ID
				// text handler and in both login handlers.
				btnDownload.Enabled = txtFolder.Text.Length > 0 && txtVideoId.Text.Length > 0;
			}
			dialog.Dispose();
		}

		private void txtVideoId_TextChanged(object sender, EventArgs e)
		{
			btnDownload.Enabled = txtFolder.Text.Length > 0 && txtVideoId.Text.Length > 0;
			// Changing the ID disables the extra-comment button because _oldComment belongs to the
			// previous video.
			btnComment.Enabled = false;
		}

		private void chkCommentOnly_CheckedChanged(object sender, EventArgs e)
		{
			dateComment.Enabled = chkCommentOnly.Checked;
		}

		/// <summary>
		/// Starts either a full run (video file, then comments) or a comment-only run (video info,
		/// then comments up to the picker date). Both runs end in _nico_GetCommentCompleted.
		/// </summary>
		private void btnDownload_Click(object sender, EventArgs e)
		{
			groupLogin.Enabled = false;
			panelDownload.Enabled = false;
			btnDownload.Enabled = false;
			btnComment.Enabled = false;
			btnCancel.Enabled = true;
			lblTitle.Text = "動画ID：" + txtVideoId.Text;

			// Clearing _oldComment means a fresh run starts with no earlier comment date; it is
			// set again only after comments are saved.
			_oldComment = DateTime.MinValue;

			if (!chkCommentOnly.Checked)
			{
				// The path is a template; the client fills in the placeholders, and the resulting
				// file name later comes back as e.Contents.FileName.
				string path = txtFolder.Text + Path.DirectorySeparatorChar + "<TITLE>(<ID>).<EXT>";

				// コメントDLは全体の5%まで
				_maxDownload = progressBar.Maximum - (int)(numComment.Value / 5);

				progressBar.Value = 0;
				_nicoApi.DownloadVideoAsync(_nicoApi.Locale, txtVideoId.Text, path, NicoThreadType.Default, true, true, null);
			}
			else
			{
				// With the default 1000 comments, _maxDownload = 10000 - 200 = 9800, so the video
				// phase fills the bar to 9800 and the comment phase covers the last 200.
				_maxDownload = progressBar.Maximum - (int)(numComment.Value / 5);

				// No file is downloaded in this branch, so the bar jumps straight to the start of
				// the comment phase.
				progressBar.Value = _maxDownload;
				_nicoApi.AllVideoInfoAsync(_nicoApi.Locale, txtVideoId.Text, null);
			}
		}

		private void btnComment_Click(object sender, EventArgs e)
		{
			groupLogin.Enabled = false;
			panelDownload.Enabled = false;
			btnDownload.Enabled = false;
			btnComment.Enabled = false;
			btnCancel.Enabled = true;

			// コメントDLは全体の5%まで
			_maxDownload = progressBar.Maximum - (int)(numComment.Value / 5);

			progressBar.Value = _maxDownload;
			// Passes the earliest date from the last save, so this request asks relative to the
			// comments already in the XML file, and the results are merged into it on completion.
			_nicoApi.GetCommentAsync(_nicoApi.Locale, txtVideoId.Text, _oldComment, -(int)numComment.Value, NicoThreadType.Default, null);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			groupLogin.Enabled = true;
			panelDownload.Enabled = true;
			btnDownload.Enabled = true;
			btnCancel.Enabled = false;
			// Controls are restored before cancelling; the completion handlers of the cancelled
			// requests then take their Cancelled branches.
			_nicoApi.CancelAll();
		}

		private void chkInfo_CheckedChanged(object sender, EventArgs e)
		{
			if (!chkInfo.Checked)
			{
				// Collapses the form to end just below the checkbox: 295 + 22 for the checkbox,
				// plus the frame (outer height minus client height), plus 4 pixels.
				int v = chkInfo.Top + chkInfo.Height + (this.Height - this.ClientSize.Height + 4);
				chkInfo.Text = "＋ デバッグ情報";

				// The current height is saved before shrinking so that re-expanding restores it.
				_formHeight = this.Height;

				this.MaximumSize = new Size(800, v);
				this.MinimumSize = new Size(398, v);

				this.Height = v;
				propInfo.Visible = false;
				panelTabs.Visible = false;
			}
			else
			{
				chkInfo.Text = "－ デバッグ情報";

				this.MaximumSize = new Size(1024, 888);
				this.MinimumSize = new Size(398, 438);

				this.Height = _formHeight;
				propInfo.Visible = true;
				panelTabs.Visible = true;
			}
		}

		/// <summary>
		/// Wired only to radioInfo, but both buttons share panelTabs, so selecting the log button
		/// unchecks radioInfo and still raises this event.
		/// </summary>
		private void radioProp_CheckedChanged(object sender, EventArgs e)
		{
			if (radioInfo.Checked)
			{
				panelInfo.Visible = true;
				panelLog.Visible = false;
			}
			else
			{
				panelInfo.Visible = false;
				panelLog.Visible = true;
			}
		}

		void _nico_TaskException(AsyncWebRequest sender, AsyncWebExceptionEventArgs args)
		{
			MessageBox.Show(this, args.Error.Message, args.Error.GetType().ToString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Each trace line reads "(task id) request type:state", with ", response URI" appended
		/// once a response exists.
		/// </summary>
		void _nico_RequestTrace(AsyncWebRequest sender, RequestTraceEventArgs e)
		{
			string log;
			if (e.Response == null)
				log = string.Format("({0}) {1}:{2}\r\n", e.Request.TaskId, ((NicoRequestType)e.Request.TypeId).ToString(), e.State.ToString());
			else
				log = string.Format("({0}) {1}:{2}, {3}\r\n", e.Request.TaskId, ((NicoRequestType)e.Request.TypeId).ToString(), e.State.ToString(), e.Response.ResponseUri);
			textLog.AppendText(log);

			// The running-request count is logged only when a top-level request becomes ready, not
			// for its child requests.
			if (e.State == TraceState.RequestReady && !e.Request.IsChildRequest)
			{
				textLog.AppendText(string.Format("実行中のスレッド数:{0}\r\n\r\n", _nicoApi.Requests));
			}
		}

		void _nico_LoginStateCompleted(AsyncHttpRequest sender, LoginStateCompletedEventArgs e)
		{
			this.groupLogin.Enabled = true;
			if (sender.Cancelled)
			{
				MessageBox.Show("キャンセルされました", "ブラウザから取得");
				return;
			}
			if (sender.Error != null) { MessageBox.Show(sender.Error.Message); return; }
			if (e.Contents.LoggedIn)
			{
				this.groupDownload.Enabled = true;
				btnDownload.Enabled = txtFolder.Text.Length > 0 && txtVideoId.Text.Length > 0;
			}
			else
			{
				MessageBox.Show("ログインしていません", "ブラウザから取得");
			}
		}

		/// <summary>
		/// Download access follows the client's own login state before the result is examined, so a
		/// failed login also disables downloading.
		/// </summary>
		void _nico_LoginCompleted(AsyncHttpRequest sender, LoginCompletedEventArgs e)
		{
			groupLogin.Enabled = true;
			groupDownload.Enabled = _nicoApi.LoggedIn;

			if (sender.Cancelled)
			{
				MessageBox.Show("キャンセルされました", "ログイン");
				return;
			}
			if (sender.Error != null) { MessageBox.Show(sender.Error.Message); return; }
			if (e.Contents.LoggedIn)
			{
				this.groupDownload.Enabled = true;
				btnDownload.Enabled = txtFolder.Text.Length > 0 && txtVideoId.Text.Length > 0;
			}
			else
			{
				MessageBox.Show("ログイン出来ませんでした", "ログイン");
			}
		}

		void _nico_DownloadVideoBegin(AsyncHttpRequest sender, DownloadVideoBeginEventArgs e)
		{
			lblTitle.Text = e.Contents.VideoInfo.Title;

			// On Cancel, the request is cancelled, and DownloadVideoCompleted later sees Cancelled
			// and restores the controls.
			if (File.Exists(e.Contents.FullPath))
			{
				switch (MessageBox.Show(e.Contents.FileName + " はすでに存在します。上書きしますか？", "確認", MessageBoxButtons.OKCancel))
				{
					case DialogResult.OK:
						break;
					case DialogResult.Cancel:
						sender.Cancel();
						break;
					default:
						return;
				}
			}
		}

		void _nico_DownloadVideoProgress(AsyncHttpRequest sender, DownloadVideoProgressEventArgs e)
		{
			// Scales bytes into the video share of the bar: 5 MB of 10 MB with _maxDownload 9800
			// gives 0.5 * 9800 = 4900. The double cast keeps the product from overflowing.
			progressBar.Value = (int)((double)e.Contents.DownloadedSize * _maxDownload / e.Contents.Size);
			_propertyInfo.SetDownloadVideoInfo(e.Contents);
			propInfo.SelectedObject = _propertyInfo;
		}

		void _nico_DownloadVideoCompleted(AsyncHttpRequest sender, DownloadVideoCompletedEventArgs e)
		{
			this.groupDownload.Enabled = _nicoApi.LoggedIn;

			// && binds before ||, so this branch is taken when the request was cancelled, or when
			// it succeeded with a comment count of 0 and no comment request is needed.
			if (sender.Cancelled || sender.Error == null && numComment.Value == 0)
			{
				this.groupLogin.Enabled = true;
				this.panelDownload.Enabled = true;
				this.btnDownload.Enabled = true;
				this.btnComment.Enabled = false;
				this.btnCancel.Enabled = false;
				this.progressBar.Value = 0;
				if (sender.Cancelled) { System.Media.SystemSounds.Beep.Play(); return; }
			}
			else
			{
				if (sender.Error != null)
				{
					MessageBox.Show(sender.Error.Message);
					this.groupLogin.Enabled = true;
					this.panelDownload.Enabled = true;
					this.btnDownload.Enabled = true;
					this.btnComment.Enabled = false;
					this.btnCancel.Enabled = false;
					this.progressBar.Value = 0;
					return;
				}
				else
				{
					_propertyInfo.SetDownloadVideoInfo(e.Contents);
					propInfo.SelectedObject = _propertyInfo;
					// This file name, without further changes, becomes the base name of the
					// comment XML written in GetCommentCompleted.
					_videoTitle = e.Contents.FileName;
					if (chkNicos.Checked)
						_nicoApi.GetCommentAsync(_nicoApi.Locale, txtVideoId.Text, DateTime.MinValue, -(int)numComment.Value, NicoThreadType.All, null);
					else
						_nicoApi.GetCommentAsync(_nicoApi.Locale, txtVideoId.Text, DateTime.MinValue, -(int)numComment.Value, NicoThreadType.Default, null);
				}
			}
		}

		void _nico_AllVideoInfoCompleted(AsyncHttpRequest sender, AllVideoInfoCompletedEventArgs e)
		{
			groupDownload.Enabled = _nicoApi.LoggedIn;

			// Controls are restored on cancel or error; on success they stay disabled until the
			// comment request completes.
			if (sender.Cancelled || sender.Error != null)
			{
				groupLogin.Enabled = true;
				panelDownload.Enabled = true;
				btnDownload.Enabled = true;
				btnCancel.Enabled = false;
			}

			if (!sender.Cancelled)
			{
				if (sender.Error != null)
				{
					MessageBox.Show(sender.Error.Message);
					this.progressBar.Value = 0;
					return;
				}
				else
				{
					_propertyInfo.SetAllVideoInfo(e.Contents);
					propInfo.SelectedObject = _propertyInfo;
					// Rebuilds a "Title(ID)" base name here, because no downloaded file name
					// exists for comment-only runs.
					_videoTitle = e.Contents.Title + "(" + txtVideoId.Text + ")";
					if (chkNicos.Checked)
						_nicoApi.GetCommentAsync(_nicoApi.Locale, txtVideoId.Text, dateComment.Value, -(int)numComment.Value, NicoThreadType.All, null);
					else
						_nicoApi.GetCommentAsync(_nicoApi.Locale, txtVideoId.Text, dateComment.Value, -(int)numComment.Value, NicoThreadType.Default, null);
				}
			}
		}

		void _nico_GetCommentProgress(AsyncHttpRequest sender, GetCommentProgressEventArgs e)
		{
			if (progressBar.IsHandleCreated)
			{
				// Adds one unit per 5 comments on top of the video share: 600 comments after 9800
				// gives 9920. The update is skipped while the bar has no window handle.
				progressBar.Value = _maxDownload + e.Contents.Thread.CommentCount / 5;
			}
		}

		void _nico_GetCommentCompleted(AsyncHttpRequest sender, GetCommentCompletedEventArgs e)
		{
			// Controls are restored first, whatever the outcome, since this is the last step of
			// every download or comment run.
			groupDownload.Enabled = _nicoApi.LoggedIn;
			groupLogin.Enabled = true;
			panelDownload.Enabled = true;
			btnDownload.Enabled = true;
			btnCancel.Enabled = false;

			if (!sender.Cancelled)
			{
				if (sender.Error != null)
				{
					MessageBox.Show(sender.Error.Message);
					progressBar.Value = 0;
					_oldComment = DateTime.MinValue;
				}
				else
				{
					string path = txtFolder.Text + Path.DirectorySeparatorChar + FileIOHelper.ReplaceInvalidFileNameChars(_videoTitle) + ".xml";
					NicoThread thread = e.Contents.Thread;
					// An existing XML file for the same name is merged in, so repeated fetches add
					// to the saved comments instead of replacing them.
					if (File.Exists(path))
					{
						thread.Merge(new NicoThread(path));
					}

					string header = string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<!-- BoonSutazioData={0} -->\n", e.Contents.VideoId);
					string footer = "";
					// Comments and buttons are sorted by ascending number, using the difference of
					// the two numbers as the comparison result, so the saved file is ordered
					// regardless of merge order.
					thread.SortComment(delegate(IKeyValuePair<int, NicoCommentEntry> x, IKeyValuePair<int, NicoCommentEntry> y)
					{
						return x.Value.No - y.Value.No;
					});

					thread.SortButton(delegate(IKeyValuePair<int, NicoButtonEntry> x, IKeyValuePair<int, NicoButtonEntry> y)
					{
						return x.Value.No - y.Value.No;
					});

					// The thread type written follows the checkbox, matching the type used when
					// the comments were requested.
					if (chkNicos.Checked)
						thread.SaveThreadXml(NicoThreadType.All, path, new UTF8Encoding(false), header, footer);
					else
						thread.SaveThreadXml(NicoThreadType.Default, path, new UTF8Encoding(false), header, footer);
					// The earliest date in the saved thread becomes the date for the next
					// extra-comment request.
					_oldComment = thread.GetFirstDate();
					System.Media.SystemSounds.Beep.Play();
					progressBar.Value = progressBar.Maximum;
				}
			}
			// The extra-comment button is available only after a successful save; an error resets
			// _oldComment and so disables it.
			btnComment.Enabled = _oldComment != DateTime.MinValue;
		}
		#endregion
	}
	#endregion

}
