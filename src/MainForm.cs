/*
 * Edits message files loaded through MSGData in a Windows Forms window. For the 武将 and 家宝 types,
 * every five records become one stCharaCommentData entry in the list box. Selecting an entry loads
 * its name and comment into the text boxes. Moving to another entry writes a valid change back
 * into the list, and this enables saving. Saving runs SaveCharaMSGDataCreate, which rebuilds an
 * offset table and one concatenated string, passes them to WriteMSGData, and then calls Save. Any
 * other type opens the grid window instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

using Microsoft.VisualBasic;

namespace LOS_MSGEditor
{
    public class MainForm : Form
    {
        /// <summary>
        /// Message file currently loaded; LoadMSGFile replaces it on each load.
        /// </summary>
        private MSGData _work_data;
		/// <summary>
		/// Grid window, reused while it is not disposed.
		/// </summary>
		private cMSGGridForm  GridForm;

		/// <summary>
		/// List index of the entry loaded into the text boxes, or -1 when none; LoadMSGData does
		/// nothing while this is negative.
		/// </summary>
		private int EditNo;
		/// <summary>
		/// ID of the loaded entry, compared with txtDataID before an edit is written back.
		/// </summary>
		private int EditID;

		/// <summary>
		/// Folder holding the ID name lists; while empty, loading a file does no name lookup.
		/// </summary>
		private string _nameListPath;
		/// <summary>
		/// ID to display name map, or null when not available.
		/// </summary>
		private Dictionary<int, string> _nameList;

		#region Windows Form デザイナが生成したコード

		private IContainer components;
		// 注意: 以下のプロシージャは Windows フォーム デザイナで必要です。
		// Windows フォーム デザイナを使って変更して下さい。
		// コード エディタでは変更しないで下さい。
		private Button btnMSGFileOpen;
		private ListBox IDSelectBox;
		private TextBox txtNameField;
		private TextBox txtDataField;
		private Label label1;
		private Button btnLoadCharaList;
		private Button btnGridView;
		private TextBox txtLoadFileName;
		private TextBox txtLengthField;
		private TextBox txtNameListPath;
		private Button btnSaveMSGData;
		private Button btnPrevFile;
		private Button btnPrevData;
		private Button btnNextData;
		private Button btnNextFile;
		private Button btnReloadData;
		private TextBox txtDataID;
		private Button btnMSGAllBackUp;

        public MainForm()
        {
            InitializeComponent();

			_nameListPath = "";

			EditNo = -1;
			EditID = -1;

			this.Text = "LOS MSG Editor Ver.1.01";
        }

		#region ボタン動作
		private void btnMSGFileOpen_Click(object sender, System.EventArgs e)
		{
			// Asks only when there are unsaved changes. Yes saves first, No discards them, and
			// Cancel aborts the load.
			if (_work_data.ReadFlag && btnSaveMSGData.Enabled)
			{
                DialogResult check = MessageBox.Show("ファイルを読み直します。続行しますか？\n保存して続ける場合ははいを、保存せずに続ける場合はいいえを押してください", "ファイルの読み込み", MessageBoxButtons.YesNoCancel);

				switch (check)
				{
					case DialogResult.Yes:
						SaveCharaMSGDataCreate();
						_work_data.Save();
						break;
					case DialogResult.No:
						break;
					default:
						return;
				}
			}

			OpenFileDialog openDlg = new OpenFileDialog();
			if (openDlg.ShowDialog() == DialogResult.OK)
			{
				LoadMSGFile(openDlg.FileName);
			}
			openDlg.Dispose();
		}

		private void LoadMSGFile(string path)
		{
			_work_data = new MSGData(path);
			txtLoadFileName.Text = _work_data.FileName;

			stCharaCommentData[] CharaData;

			int file_no = 0;
            // Only these two types are edited in this form.
            if (_work_data.Type == MSGType.武将 || _work_data.Type == MSGType.家宝)
			{
				// The two characters at index 5 of the file name are taken as a number; if they
				// are not digits, file_no stays 0.
				int.TryParse(_work_data.FileName.Substring(5, 2), out file_no);

				// Each entry spans five records, so a Count of 23 gives 4 entries and the last 3
				// records are not shown.
				int count = _work_data.Count / 5;
				CharaData = new stCharaCommentData[count];
				for (int i = 0; i < count; i++)
				{
					CharaData[i] = new stCharaCommentData(_work_data, i, file_no);
				}
			}
			else
			{
				// Other types bypass the list entirely and leave it unchanged.
				GridForm = new cMSGGridForm(_work_data);
				GridForm.Show();
				return;
			}

			// A fresh load has no pending changes. EditNo is reset so the next selection does not
			// write an old edit into the new list.
			btnSaveMSGData.Enabled = false;
			IDSelectBox.Items.Clear();
			IDSelectBox.Items.AddRange(CharaData);
			EditNo = -1;

			if (_nameListPath.Length > 0)
			{
				switch (_work_data.Type)
				{
					case MSGType.武将:
						LoadIDNameList(_nameListPath + "\\CharacterList.txt");
						break;
					case MSGType.家宝:
						LoadIDNameList(_nameListPath + "\\HeirloomList.txt");
						break;
					default:
						_nameList = null;
						break;
				}
			}
		}

		private void btnLoadCharaList_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openDlg = new OpenFileDialog();
			if (openDlg.ShowDialog() != DialogResult.OK)
			{
				openDlg.Dispose();
				return;
			}

			openDlg.Dispose();

			// Only the folder of the chosen file is kept; the fixed names CharacterList.txt and
			// HeirloomList.txt are then read from it.
			FileInfo fi = new FileInfo(openDlg.FileName);
			_nameListPath = fi.DirectoryName;
			txtNameListPath.Text = _nameListPath;

			if (_work_data.ReadFlag)
			{
				switch (_work_data.Type)
				{
					case MSGType.武将:
						LoadIDNameList(_nameListPath + "\\CharacterList.txt");
						break;
					case MSGType.家宝:
						LoadIDNameList(_nameListPath + "\\HeirloomList.txt");
						break;
					default:
						_nameList = null;
						break;
				}
			}
		}

		/// <summary>
		/// A missing file leaves the previous map in place. Only lines with exactly three
		/// tab-separated fields count: the first is parsed as the ID (a non-number throws), and the
		/// third is the name. Later duplicate IDs are ignored.
		/// </summary>
		private void LoadIDNameList(string path)
		{
			if (!File.Exists(path))
			{
				return;
			}

			StreamReader SR = new StreamReader(path);
			Dictionary<int, string> dic = new Dictionary<int, string>();

			while (SR.Peek() > 0)
			{
				string line_str = SR.ReadLine();
				string[] data = line_str.Split('\t');

				if (data.Length == 3)
				{
					int ID = int.Parse(data[0]);
					if (!dic.ContainsKey(ID))
					{
						dic.Add(ID, data[2]);
					}
				}
			}
			SR.Close();

			_nameList = dic;
		}

		private void btnSaveMSGData_Click(object sender, System.EventArgs e)
		{
			SaveCharaMSGDataCreate();
			_work_data.Save();
		}

		private void SaveCharaMSGDataCreate()
		{
			// Calling the selection handler with nulls writes any pending edit in the text boxes
			// into the list before the entries are collected.
			IDSelectBox_SelectedIndexChanged(null, null);     

			// 武将データ取り出し
			stCharaCommentData[] CharaData = new stCharaCommentData[IDSelectBox.Items.Count];
			IDSelectBox.Items.CopyTo(CharaData, 0);

			// Five offsets per entry, plus a leading zero and a final end offset; 2 entries give
			// 12 slots.
			int[] table = new int[(CharaData.Length * 5) + 2];

			// ヘッダ部分のサイズ
			int offset = 5;
	
			// テーブル作成
			table[0] = 0;

			// コメント文字列
			StringBuilder SB = new StringBuilder("Error");

			for (int i = 0; i < CharaData.Length; i++)
			{
				// 名前
				table[(i * 5) + 1] = offset;
				SB.Append(CharaData[i].Name);
				// Names may mix single and double byte characters, so their length is measured in
				// code page 932 bytes.
				offset += Encoding.GetEncoding(932).GetByteCount(CharaData[i].Name);

				// 改行
				table[(i * 5) + 2] = offset;
				// The comment is split into lines of 18 characters, each counted as 2 bytes per
				// character plus 2 bytes for the literal backslash-n, so each step adds 38. A
				// comment shorter than 54 characters makes Substring throw.
				SB.Append(CharaData[i].Comment.Substring(0, 18));
				SB.Append("\\n");
				offset += 18 * 2 + 2;

				table[(i * 5) + 3] = offset;
				SB.Append(CharaData[i].Comment.Substring(18, 18));
				SB.Append("\\n");
				offset += 18 * 2 + 2;

				table[(i * 5) + 4] = offset;
				SB.Append(CharaData[i].Comment.Substring(36, 18));
				SB.Append("\\n");
				offset += 18 * 2 + 2;

				table[(i * 5) + 5] = offset;
				SB.Append(CharaData[i].Comment.Substring(54));
				// 108 is 54 characters times 2; a 60-character comment leaves 6 characters, or 12
				// bytes, in this last segment.
				offset += (CharaData[i].Comment.Length * 2) - 108;
			}

			// The final slot holds the end offset of the last entry's text.
			table[(CharaData.Length * 5) + 1] = offset;

			_work_data.WriteMSGData(table, SB.ToString());
		}

		/// <summary>
		/// KeyPreview is set, so the form sees these keys before the focused control. Unlike the
		/// save button, F10 saves only for the two list types.
		/// </summary>
		private void MainForm_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.F1:
					btnMSGFileOpen_Click(sender, e);
					break;
				case Keys.F2:
					btnLoadCharaList_Click(sender, e);
					break;
				case Keys.F4:
					btnGridView_Click(sender, e);
					break;
				case Keys.F5:
					btnPrevFile_Click(sender, e);
					break;
				case Keys.F6:
				case Keys.Prior:
					btnPrevData_Click(sender, e);
					break;
				case Keys.F7:
				case Keys.Next:
					btnNextData_Click(sender, e);
					break;
				case Keys.F8:
					btnNextFile_Click(sender, e);
					break;
				case Keys.F9:
					LoadMSGData(EditNo);
					break;
				case Keys.F10:
					if (_work_data.Type == MSGType.武将 || _work_data.Type == MSGType.家宝)
					{
						SaveCharaMSGDataCreate();
						_work_data.Save();
					}
					break;
			}
		}

		private void btnPrevFile_Click(object sender, System.EventArgs e)
		{
			// Keeps the file number at 1 or above.
			if (_work_data.FileNo > 1)
			{
				string path = _work_data.GetFilePath(_work_data.FileNo - 1);
				if (File.Exists(path))
				{
					if (_work_data.ReadFlag && btnSaveMSGData.Enabled)
					{
						DialogResult check = MessageBox.Show("ファイルを読み直します。続行しますか？\n保存して続ける場合ははいを、保存せずに続ける場合はいいえを押してください", "ファイルの読み込み", MessageBoxButtons.YesNoCancel);

						switch (check)
						{
							case DialogResult.Yes:
								SaveCharaMSGDataCreate();
								_work_data.Save();
								break;
							case DialogResult.No:
								break;
							default:
								return;
						}
					}
					LoadMSGFile(path);
				}
			}
		}

		private void btnPrevData_Click(object sender, System.EventArgs e)
		{
			int now_item = IDSelectBox.SelectedIndex;
			if (now_item > 0)
			{
				// Changing SelectedIndex raises SelectedIndexChanged, which writes back the
				// pending edit.
				IDSelectBox.SelectedIndex = IDSelectBox.SelectedIndex - 1;
			}
		}

		private void btnNextData_Click(object sender, System.EventArgs e)
		{
			int now_item = IDSelectBox.SelectedIndex;
			if (now_item < IDSelectBox.Items.Count - 1)
			{
				IDSelectBox.SelectedIndex = IDSelectBox.SelectedIndex + 1;
			}
		}

		private void btnNextFile_Click(object sender, System.EventArgs e)
		{
			if (_work_data.FileNo > 0)
			{
				string path = _work_data.GetFilePath(_work_data.FileNo + 1);
				if (File.Exists(path))
				{
					if (_work_data.ReadFlag && btnSaveMSGData.Enabled)
					{
						DialogResult check = MessageBox.Show("ファイルを読み直します。続行しますか？\n保存して続ける場合ははいを、保存せずに続ける場合はいいえを押してください", "ファイルの読み込み", MessageBoxButtons.YesNoCancel);

						switch (check)
						{
							case DialogResult.Yes:
								SaveCharaMSGDataCreate();
								_work_data.Save();
								break;
							case DialogResult.No:
								break;
							default:
								return;
						}
					}
					LoadMSGFile(path);
				}
			}
		}

		private void btnReloadData_Click(object sender, System.EventArgs e)
		{
			LoadMSGData(EditNo);
		}

		private void btnGridView_Click(object sender, System.EventArgs e)
		{
			if (!_work_data.ReadFlag)
			{
				return;
			}

			if (IDSelectBox.Items.Count > 0)
			{
				// Writes pending edits into the loaded data before the grid receives the entries.
				SaveCharaMSGDataCreate();

				stCharaCommentData[] CharaData = new stCharaCommentData[IDSelectBox.Items.Count];
				IDSelectBox.Items.CopyTo(CharaData, 0);

				if (GridForm != null && !GridForm.IsDisposed)
				{
					GridForm.ReloadData(CharaData);
				}
				else
				{
					GridForm = new cMSGGridForm(CharaData);
				}
			}
			else
			{
				// With an empty list, the grid is built straight from the loaded data.
				GridForm = new cMSGGridForm(_work_data);
			}

			GridForm.Show();
		}
		#endregion

		#region テキストボックス動作
		/// <summary>
		/// An edit is written back only when a box is LightBlue (a valid change) and the ID box
		/// still shows EditID. The list is then rebuilt from the updated array, and the selection
		/// current on entry is restored.
		/// </summary>
		private void IDSelectBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int now_Index = IDSelectBox.SelectedIndex;

			if (EditNo > -1)
			{
				// Edit変更されている
				if (txtDataField.BackColor == Color.LightBlue || txtNameField.BackColor == Color.LightBlue)
				{
					if (txtDataID.Text == EditID.ToString())
					{					
						// 保存
						stCharaCommentData[] CharaData = new stCharaCommentData[IDSelectBox.Items.Count];
						IDSelectBox.Items.CopyTo(CharaData, 0);

						CharaData[EditNo].Name = txtNameField.Text;
						// Converts to full-width so each character matches the 2 bytes per
						// character assumed by the save offsets.
						CharaData[EditNo].Comment = Strings.StrConv(txtDataField.Text, VbStrConv.Wide, 0);
						CharaData[EditNo].Length = CharaData[EditNo].Comment.Length;
						CharaData[EditNo].Changed = true;

						IDSelectBox.Items.Clear();
						IDSelectBox.Items.AddRange(CharaData);

						EditNo = -1;
						EditID = -1;

						IDSelectBox.SelectedIndex = now_Index;

						btnSaveMSGData.Enabled = true;
						return;
					}
					else
					{
						// The ID no longer matches, so the edit is dropped and nothing new is
						// loaded.
						EditNo = -1;
						EditID = -1;
						return;
					}
				}
			}

			// With no pending edit, the new selection becomes the edited entry. An index of -1
			// makes LoadMSGData return at once.
			EditNo = now_Index;
			LoadMSGData(EditNo);
		}

		private void LoadMSGData(int selectNo)
		{
			// The guard checks EditNo, not selectNo; every caller passes EditNo.
			if (EditNo < 0)
			{
				return;
			}

			stCharaCommentData data = (stCharaCommentData)IDSelectBox.Items[selectNo];

			txtNameField.Text = data.Name;
			txtDataField.Text = data.Comment;

			EditID = data.ID;
			txtDataID.Text = data.ID.ToString();
			// This must come after the Text assignment, whose TextChanged handler has already
			// coloured the box, so that loading alone never counts as an edit.
			txtDataField.BackColor = Color.White;

			if (_nameList != null && _nameList.ContainsKey(data.ID))
			{
				// A list name that differs from the stored Name turns the name box LightBlue, so
				// moving on writes it into the entry.
				txtNameField.Text = _nameList[data.ID];
			}
		}

		private void txtDataField_TextChanged(object sender, System.EventArgs e)
		{
			int count = txtDataField.Text.Length;
			txtLengthField.Text = string.Format("{0} / 72", count);

			// Only 55 to 72 characters count as valid, which stays above the 54 characters that
			// saving needs for its fixed splits.
			if (count > 72 || count < 55)
			{
				txtDataField.BackColor = Color.LightPink;
			}
			else
			{
				txtDataField.BackColor = Color.LightBlue;
			}
		}

		private void txtNameField_TextChanged(object sender, System.EventArgs e)
		{
			// No selection or an unchanged name shows white. A different non-empty name shows
			// LightBlue. An empty name shows pink and is not written back.
			if (IDSelectBox.SelectedItem == null || txtNameField.Text == ((stCharaCommentData)IDSelectBox.SelectedItem).Name)
			{
                txtNameField.BackColor = Color.White;
                return;
			}

            else if (txtNameField.Text.Length > 0)
            {
                txtNameField.BackColor = Color.LightBlue;
                return;
            }

            else
            {
                txtNameField.BackColor = Color.LightPink;
                return;
            }
		}
		#endregion

		/// <summary>
		/// Copies every *.n* file in the loaded file's folder into a subfolder named by the date.
		/// If that folder exists, the hour and minute are added, and existing copies are
		/// overwritten.
		/// </summary>
		private void btnMSGAllBackUp_Click(object sender, System.EventArgs e)
		{
			if (!_work_data.ReadFlag)
			{
				return;
			}

			string timeStr = DateTime.Now.ToString("yyyyMMdd");

			string pathDirectryName = _work_data.FileDirectry + @"\" + timeStr;

			if (Directory.Exists(pathDirectryName))
			{
                timeStr = DateTime.Now.ToString("yyyyMMdd_HHmm");
                pathDirectryName = _work_data.FileDirectry + @"\" + timeStr;
			}

			Directory.CreateDirectory(pathDirectryName);

			string[] files = Directory.GetFiles(_work_data.FileDirectry, "*.n*", SearchOption.TopDirectoryOnly);

			foreach (string file in files)
			{
				FileInfo fi = new FileInfo(file);

				fi.CopyTo(pathDirectryName + @"\" + fi.Name, true);
			}

			MessageBox.Show("MSGファイルのバックアップを終了しました。\n出力先：" + timeStr);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btnMSGFileOpen = new System.Windows.Forms.Button();
			this.IDSelectBox = new System.Windows.Forms.ListBox();
			this.txtNameField = new System.Windows.Forms.TextBox();
			this.txtDataField = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnLoadCharaList = new System.Windows.Forms.Button();
			this.btnGridView = new System.Windows.Forms.Button();
			this.txtLoadFileName = new System.Windows.Forms.TextBox();
			this.txtLengthField = new System.Windows.Forms.TextBox();
			this.txtNameListPath = new System.Windows.Forms.TextBox();
			this.btnSaveMSGData = new System.Windows.Forms.Button();
			this.btnPrevFile = new System.Windows.Forms.Button();
			this.btnPrevData = new System.Windows.Forms.Button();
			this.btnNextData = new System.Windows.Forms.Button();
			this.btnNextFile = new System.Windows.Forms.Button();
			this.btnReloadData = new System.Windows.Forms.Button();
			this.txtDataID = new System.Windows.Forms.TextBox();
			this.btnMSGAllBackUp = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnMSGFileOpen
			// 
			this.btnMSGFileOpen.AutoSize = true;
			this.btnMSGFileOpen.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnMSGFileOpen.Location = new System.Drawing.Point(12, 12);
			this.btnMSGFileOpen.Name = "btnMSGFileOpen";
			this.btnMSGFileOpen.Size = new System.Drawing.Size(143, 31);
			this.btnMSGFileOpen.TabIndex = 0;
			this.btnMSGFileOpen.Text = "MSG讀入\0\0";
			this.btnMSGFileOpen.UseVisualStyleBackColor = true;
			this.btnMSGFileOpen.Click += new System.EventHandler(this.btnMSGFileOpen_Click);
			// 
			// IDSelectBox
			// 
			this.IDSelectBox.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.IDSelectBox.FormattingEnabled = true;
			this.IDSelectBox.ItemHeight = 12;
			this.IDSelectBox.Location = new System.Drawing.Point(12, 56);
			this.IDSelectBox.Name = "IDSelectBox";
			this.IDSelectBox.Size = new System.Drawing.Size(161, 388);
			this.IDSelectBox.TabIndex = 1;
			this.IDSelectBox.SelectedIndexChanged += new System.EventHandler(this.IDSelectBox_SelectedIndexChanged);
			// 
			// txtNameField
			// 
			this.txtNameField.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtNameField.Location = new System.Drawing.Point(254, 138);
			this.txtNameField.Name = "txtNameField";
			this.txtNameField.Size = new System.Drawing.Size(209, 26);
			this.txtNameField.TabIndex = 2;
			this.txtNameField.TextChanged += new System.EventHandler(this.txtNameField_TextChanged);
			// 
			// txtDataField
			// 
			this.txtDataField.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtDataField.Location = new System.Drawing.Point(183, 170);
			this.txtDataField.MaxLength = 80;
			this.txtDataField.Multiline = true;
			this.txtDataField.Name = "txtDataField";
			this.txtDataField.Size = new System.Drawing.Size(324, 116);
			this.txtDataField.TabIndex = 3;
			this.txtDataField.TextChanged += new System.EventHandler(this.txtDataField_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label1.Location = new System.Drawing.Point(191, 141);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 19);
			this.label1.TabIndex = 4;
			this.label1.Text = "名前：";
			// 
			// btnLoadCharaList
			// 
			this.btnLoadCharaList.AutoSize = true;
			this.btnLoadCharaList.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnLoadCharaList.Location = new System.Drawing.Point(161, 12);
			this.btnLoadCharaList.Name = "btnLoadCharaList";
			this.btnLoadCharaList.Size = new System.Drawing.Size(167, 31);
			this.btnLoadCharaList.TabIndex = 5;
			this.btnLoadCharaList.Text = "ID一覧讀入\0\0";
			this.btnLoadCharaList.UseVisualStyleBackColor = true;
			this.btnLoadCharaList.Click += new System.EventHandler(this.btnLoadCharaList_Click);
			// 
			// btnGridView
			// 
			this.btnGridView.Location = new System.Drawing.Point(432, 12);
			this.btnGridView.Name = "btnGridView";
			this.btnGridView.Size = new System.Drawing.Size(75, 31);
			this.btnGridView.TabIndex = 6;
			this.btnGridView.Text = "一覧表示";
			this.btnGridView.UseVisualStyleBackColor = true;
			this.btnGridView.Click += new System.EventHandler(this.btnGridView_Click);
			// 
			// txtLoadFileName
			// 
			this.txtLoadFileName.Location = new System.Drawing.Point(183, 56);
			this.txtLoadFileName.Name = "txtLoadFileName";
			this.txtLoadFileName.ReadOnly = true;
			this.txtLoadFileName.Size = new System.Drawing.Size(324, 19);
			this.txtLoadFileName.TabIndex = 7;
			// 
			// txtLengthField
			// 
			this.txtLengthField.BackColor = System.Drawing.SystemColors.Window;
			this.txtLengthField.Location = new System.Drawing.Point(432, 292);
			this.txtLengthField.Name = "txtLengthField";
			this.txtLengthField.ReadOnly = true;
			this.txtLengthField.Size = new System.Drawing.Size(75, 19);
			this.txtLengthField.TabIndex = 8;
			// 
			// txtNameListPath
			// 
			this.txtNameListPath.Location = new System.Drawing.Point(183, 81);
			this.txtNameListPath.Name = "txtNameListPath";
			this.txtNameListPath.ReadOnly = true;
			this.txtNameListPath.Size = new System.Drawing.Size(324, 19);
			this.txtNameListPath.TabIndex = 9;
			// 
			// btnSaveMSGData
			// 
			this.btnSaveMSGData.Enabled = false;
			this.btnSaveMSGData.Location = new System.Drawing.Point(432, 388);
			this.btnSaveMSGData.Name = "btnSaveMSGData";
			this.btnSaveMSGData.Size = new System.Drawing.Size(75, 36);
			this.btnSaveMSGData.TabIndex = 10;
			this.btnSaveMSGData.Text = "保存";
			this.btnSaveMSGData.UseVisualStyleBackColor = true;
			this.btnSaveMSGData.Click += new System.EventHandler(this.btnSaveMSGData_Click);
			// 
			// btnPrevFile
			// 
			this.btnPrevFile.Location = new System.Drawing.Point(183, 106);
			this.btnPrevFile.Name = "btnPrevFile";
			this.btnPrevFile.Size = new System.Drawing.Size(75, 23);
			this.btnPrevFile.TabIndex = 11;
			this.btnPrevFile.Text = "上一個文件\0";
			this.btnPrevFile.UseVisualStyleBackColor = true;
			this.btnPrevFile.Click += new System.EventHandler(this.btnPrevFile_Click);
			// 
			// btnPrevData
			// 
			this.btnPrevData.Location = new System.Drawing.Point(264, 106);
			this.btnPrevData.Name = "btnPrevData";
			this.btnPrevData.Size = new System.Drawing.Size(75, 23);
			this.btnPrevData.TabIndex = 12;
			this.btnPrevData.Text = "上一個資゙";
			this.btnPrevData.UseVisualStyleBackColor = true;
			this.btnPrevData.Click += new System.EventHandler(this.btnPrevData_Click);
			// 
			// btnNextData
			// 
			this.btnNextData.Location = new System.Drawing.Point(345, 106);
			this.btnNextData.Name = "btnNextData";
			this.btnNextData.Size = new System.Drawing.Size(75, 23);
			this.btnNextData.TabIndex = 13;
			this.btnNextData.Text = "下一個資料";
			this.btnNextData.UseVisualStyleBackColor = true;
			this.btnNextData.Click += new System.EventHandler(this.btnNextData_Click);
			// 
			// btnNextFile
			// 
			this.btnNextFile.Location = new System.Drawing.Point(426, 106);
			this.btnNextFile.Name = "btnNextFile";
			this.btnNextFile.Size = new System.Drawing.Size(75, 23);
			this.btnNextFile.TabIndex = 14;
			this.btnNextFile.Text = "下一個文件\0";
			this.btnNextFile.UseVisualStyleBackColor = true;
			this.btnNextFile.Click += new System.EventHandler(this.btnNextFile_Click);
			// 
			// btnReloadData
			// 
			this.btnReloadData.Location = new System.Drawing.Point(183, 292);
			this.btnReloadData.Name = "btnReloadData";
			this.btnReloadData.Size = new System.Drawing.Size(75, 23);
			this.btnReloadData.TabIndex = 15;
			this.btnReloadData.Text = "重新讀入";
			this.btnReloadData.UseVisualStyleBackColor = true;
			this.btnReloadData.Click += new System.EventHandler(this.btnReloadData_Click);
			// 
			// txtDataID
			// 
			this.txtDataID.BackColor = System.Drawing.SystemColors.Window;
			this.txtDataID.Enabled = false;
			this.txtDataID.Location = new System.Drawing.Point(469, 141);
			this.txtDataID.Name = "txtDataID";
			this.txtDataID.ReadOnly = true;
			this.txtDataID.Size = new System.Drawing.Size(38, 19);
			this.txtDataID.TabIndex = 16;
			// 
			// btnMSGAllBackUp
			// 
			this.btnMSGAllBackUp.Location = new System.Drawing.Point(183, 388);
			this.btnMSGAllBackUp.Name = "btnMSGAllBackUp";
			this.btnMSGAllBackUp.Size = new System.Drawing.Size(75, 36);
			this.btnMSGAllBackUp.TabIndex = 17;
			this.btnMSGAllBackUp.Text = " MSG一括備分\0\0\0\0\0";
			this.btnMSGAllBackUp.UseVisualStyleBackColor = true;
			this.btnMSGAllBackUp.Click += new System.EventHandler(this.btnMSGAllBackUp_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(519, 454);
			this.Controls.Add(this.btnMSGAllBackUp);
			this.Controls.Add(this.txtDataID);
			this.Controls.Add(this.btnReloadData);
			this.Controls.Add(this.btnNextFile);
			this.Controls.Add(this.btnNextData);
			this.Controls.Add(this.btnPrevData);
			this.Controls.Add(this.btnPrevFile);
			this.Controls.Add(this.btnSaveMSGData);
			this.Controls.Add(this.txtNameListPath);
			this.Controls.Add(this.txtLengthField);
			this.Controls.Add(this.txtLoadFileName);
			this.Controls.Add(this.btnGridView);
			this.Controls.Add(this.btnLoadCharaList);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtDataField);
			this.Controls.Add(this.txtNameField);
			this.Controls.Add(this.IDSelectBox);
			this.Controls.Add(this.btnMSGFileOpen);
			this.KeyPreview = true;
			this.Name = "MainForm";
			this.Text = "LOS MSG Editor";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
