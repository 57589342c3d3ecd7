/*
 * Tests MainForm end to end against real message files built in fresh temp folders. WriteMSG and
 * Records build those files, and MSGData reads them back to check what was saved. Open sets the
 * private name-list folder and then calls the private loader, so each test starts from a loaded
 * file. Press, Click and Answer drive keys, buttons and modal dialogs. Get, Box, List and Grid
 * reach private controls by field name, so renaming a field breaks these tests at run time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace LOS_MSGEditor.Tests
{
    // Drives MainForm as the program wires it: private loading method, controls and handlers.
    public class MainFormTests
    {
        /// <summary>
        /// Sixty characters in runs of 18, 18, 18 and 6, so each part Records splits off is easy to
        /// recognise and the joined text can be compared whole.
        /// </summary>
        const string Comment = "一一一一一一一一一一一一一一一一一一二二二二二二二二二二二二二二二二二二三三三三三三三三三三三三三三三三三三四四四四四四";

        static string NewDir()
        {
            // Each test gets its own folder because backup and next or previous file stepping look
            // at sibling files in the file's folder.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // Header whose int32 at 4 points at the count (0x10), the offset table 12 bytes later, then Shift_JIS text.
        static string WriteMSG(string dir, string name, params string[] strings)
        {
            // Table entry k is the byte start of string k, and each new entry is the running end.
            // For "甲","乙" (two Shift_JIS bytes each) the table is 0, 2, 4.
            var text = new List<byte>();
            var table = new List<byte>(BitConverter.GetBytes(0));
            foreach (string s in strings)
            {
                text.AddRange(Encoding.GetEncoding(932).GetBytes(s));
                table.AddRange(BitConverter.GetBytes(text.Count));
            }
            // Byte 4 set to 16 makes the little-endian int32 at offset 4 read 16, where the count
            // goes. The 8 zero bytes fill offsets 20 to 27, so the table starts at 28.
            var data = new List<byte>(new byte[16]);
            data[4] = 16;
            // The count is strings.Length + 1, which is the number of table entries, not the
            // number of strings.
            data.AddRange(BitConverter.GetBytes(strings.Length + 1));
            data.AddRange(new byte[8]);
            data.AddRange(table);
            data.AddRange(text);
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, data.ToArray());
            return path;
        }

        // "Error", then per record the name and the comment in four parts.
        static string[] Records(params string[] names)
        {
            var list = new List<string> { "Error" };
            foreach (string name in names)
            {
                // "\\n" is a backslash and an n stored as text, not a newline. The last part has
                // no terminator, so each record takes five strings and record k's name sits at
                // index 1 + 5k.
                list.AddRange(new[] { name, Comment.Substring(0, 18) + "\\n", Comment.Substring(18, 18) + "\\n", Comment.Substring(36, 18) + "\\n", Comment.Substring(54) });
            }
            return list.ToArray();
        }

        static T Get<T>(object o, string name)
        {
            // Fails with a NullReferenceException if no private instance field has that name.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Call(object o, string name, params object[] args)
        {
            // Invoke wraps any exception from the called method in a TargetInvocationException.
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        static MainForm Open(string path, string nameListPath = "", MainForm form = null)
        {
            if (form == null)
            {
                // Shown so that handles exist and the control events fire as they would for a
                // user.
                form = new MainForm();
                form.Show();
            }
            // Set before loading because the load reads the list files from this folder. An empty
            // string is the default for tests that keep the stored names.
            form.GetType().GetField("_nameListPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, nameListPath);
            Call(form, "LoadMSGFile", path);
            return form;
        }

        static void Press(MainForm form, Keys key)
        {
            // Calls the protected key handler directly, so no focus or real keystroke is needed.
            Call(form, "OnKeyDown", new KeyEventArgs(key));
        }

        static void Click(MainForm form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        static TextBox Box(MainForm form, string name)
        {
            return Get<TextBox>(form, name);
        }

        static ListBox List(MainForm form)
        {
            return Get<ListBox>(form, "IDSelectBox");
        }

        // Answers the message box that the action shows.
        static void Answer(DialogResult result, Action action)
        {
            // A Windows Forms timer ticks on the UI thread, so it can only fire while a message
            // loop runs, such as the loop of the modal dialog that action opens.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Modal)
                    {
                        // Stopped before closing so later ticks do nothing and the check below
                        // sees it disabled. It stays enabled only if no modal form appeared.
                        timer.Stop();
                        // Setting DialogResult on a modal form closes it and returns that result
                        // to whoever opened it.
                        f.DialogResult = result;
                        return;
                    }
                }
            };
            timer.Start();
            action();
            Assert.False(timer.Enabled, "no message box was shown");
            timer.Dispose();
        }

        static DataGridView Grid(MainForm form)
        {
            // The grid lives on a separate form held in the GridForm field.
            return Get<DataGridView>(Get<cMSGGridForm>(form, "GridForm"), "ViewGrid");
        }

        static object[] Row(DataGridView grid, int row)
        {
            // Cell values in column order.
            return grid.Rows[row].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
        }

        [Fact]
        public void StartOpensMainWindow()
        {
            string title = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                // Assumes the form opened last is the main window. Closing it ends
                // Application.Run, so the Invoke below returns.
                Form main = Application.OpenForms[Application.OpenForms.Count - 1];
                title = main.Text;
                main.Close();
            };
            timer.Start();
            // EntryPoint is Main; the call blocks in the message loop until the timer closes the
            // window.
            typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);
            Assert.Equal("LOS MSG Editor Ver.1.01", title);
        }

        [Fact]
        public void OpenCharacterFileListsRecordsWithIDs()
        {
            // The list shows IDs 50 and 51 for file 02, while file 01 starts at 0. The leading
            // space in each item marks an unchanged record.
            MainForm form = Open(WriteMSG(NewDir(), "Bfile02.n00", Records("甲", "乙")));
            Assert.Equal("Bfile02.n00", Box(form, "txtLoadFileName").Text);
            Assert.Equal(new[] { " 50   : 甲", " 51   : 乙" }, List(form).Items.Cast<object>().Select(i => i.ToString()));
        }

        [Fact]
        public void SelectShowsRecordAndSteps()
        {
            MainForm form = Open(WriteMSG(NewDir(), "Bfile01.n00", Records("甲", "乙")));
            List(form).SelectedIndex = 0;
            Assert.Equal("甲", Box(form, "txtNameField").Text);
            Assert.Equal(Comment, Box(form, "txtDataField").Text);
            Assert.Equal("0", Box(form, "txtDataID").Text);
            // The length field shows the comment's character count against 72, the most that is
            // accepted.
            Assert.Equal("60 / 72", Box(form, "txtLengthField").Text);

            // PageDown and btnPrevData step the selection forward and back, and each step refills
            // the fields.
            Press(form, Keys.PageDown);
            Assert.Equal("乙", Box(form, "txtNameField").Text);
            Assert.Equal("1", Box(form, "txtDataID").Text);
            Click(form, "btnPrevData");
            Assert.Equal("甲", Box(form, "txtNameField").Text);
        }

        [Fact]
        public void EditIsCommittedWhenMovingOn()
        {
            MainForm form = Open(WriteMSG(NewDir(), "Bfile01.n00", Records("甲", "乙")));
            List(form).SelectedIndex = 0;
            // A changed, in-range field turns light blue. Nothing is stored until the selection
            // moves.
            Box(form, "txtDataField").Text = new string('a', 60);
            Assert.Equal(Color.LightBlue, Box(form, "txtDataField").BackColor);

            List(form).SelectedIndex = 1;
            // Moving on commits the edit: the item gains a '*' and the typed half-width letters
            // are stored as full-width 'ａ'.
            Assert.Equal("*0    : 甲", List(form).Items[0].ToString());
            Assert.Equal(new string('ａ', 60), ((stCharaCommentData)List(form).Items[0]).Comment);
            Assert.True(Get<Button>(form, "btnSaveMSGData").Enabled);
            Assert.Equal("乙", Box(form, "txtNameField").Text);
        }

        [Fact]
        public void ReloadRestoresStoredFields()
        {
            MainForm form = Open(WriteMSG(NewDir(), "Bfile01.n00", Records("甲")));
            List(form).SelectedIndex = 0;
            Box(form, "txtNameField").Text = "丙";
            Assert.Equal(Color.LightBlue, Box(form, "txtNameField").BackColor);

            // Reload puts back the selected record's stored values and clears the change colour.
            Click(form, "btnReloadData");
            Assert.Equal("甲", Box(form, "txtNameField").Text);
            Assert.Equal(Color.White, Box(form, "txtNameField").BackColor);
        }

        [Fact]
        public void SaveRebuildsFileAndKeepsBackup()
        {
            string dir = NewDir();
            string path = WriteMSG(dir, "Bfile01.n00", Records("甲", "乙"));
            // The backup name is built from the old file's last-write time as yyMMddHHmmss plus
            // the file name, so a fixed time gives a known name.
            File.SetLastWriteTime(path, new DateTime(2020, 1, 2, 10, 4, 5));
            byte[] before = File.ReadAllBytes(path);
            var form = new MainForm();
            form.Show();
            // F10 with no file open must do nothing, not throw.
            Press(form, Keys.F10); // nothing to save before a file is open
            Open(path, "", form);
            List(form).SelectedIndex = 1;
            Box(form, "txtNameField").Text = "丙x";
            Box(form, "txtDataField").Text = new string('b', 60);

            Press(form, Keys.F10);
            string[] expected = Records("甲", "丙x");
            // The 60 full-width letters are saved in parts of 18, 18, 18 and 6, with "\\n" after
            // the first three, as Records lays out the original.
            expected[7] = new string('ｂ', 18) + "\\n";
            expected[8] = expected[7];
            expected[9] = expected[7];
            expected[10] = new string('ｂ', 6);
            Assert.Equal(expected, new MSGData(path).MSGStringData.Take(expected.Length));
            // The backup holds the bytes from before the save.
            Assert.Equal(before, File.ReadAllBytes(Path.Combine(dir, "200102100405_Bfile01.n00")));
        }

        [Fact]
        public void SavedShortestCommentOpensAgain()
        {
            string path = WriteMSG(NewDir(), "Bfile01.n00", Records("甲", "乙"));
            MainForm form = Open(path);
            List(form).SelectedIndex = 0;
            // Fifty-five is the shortest accepted comment. It splits as 18, 18, 18 and 1, so the
            // last part is a single character.
            Box(form, "txtDataField").Text = new string('a', 55);
            List(form).SelectedIndex = 1;
            Click(form, "btnSaveMSGData");

            form = Open(path);
            List(form).SelectedIndex = 0;
            Assert.Equal(new string('ａ', 55), Box(form, "txtDataField").Text);
        }

        [Fact]
        public void StepFileAsksAboutUnsavedChanges()
        {
            string dir = NewDir();
            string first = WriteMSG(dir, "Bfile01.n00", Records("甲", "乙"));
            string second = WriteMSG(dir, "Bfile02.n00", Records("丙", "丁"));
            MainForm form = Open(first);
            List(form).SelectedIndex = 0;
            Box(form, "txtNameField").Text = "戊";
            List(form).SelectedIndex = 1;

            // With an uncommitted-save change pending, Cancel keeps the current file.
            Answer(DialogResult.Cancel, () => Click(form, "btnNextFile"));
            Assert.Equal("Bfile01.n00", Box(form, "txtLoadFileName").Text);
            // No moves to the next file without saving, so the first file still holds its old
            // name.
            Answer(DialogResult.No, () => Press(form, Keys.F8));
            Assert.Equal("Bfile02.n00", Box(form, "txtLoadFileName").Text);
            Assert.Equal("甲", new MSGData(first).MSGStringData[1]);

            List(form).SelectedIndex = 0;
            Box(form, "txtNameField").Text = "己";
            List(form).SelectedIndex = 1;
            // F5 goes back one file. Yes saves the current file first, so the second file keeps
            // the new name.
            Answer(DialogResult.Yes, () => Press(form, Keys.F5));
            Assert.Equal("Bfile01.n00", Box(form, "txtLoadFileName").Text);
            Assert.Equal("己", new MSGData(second).MSGStringData[1]);
        }

        [Fact]
        public void IDNameListReplacesShownNames()
        {
            string dir = NewDir();
            // Lines are tab separated: the ID first and the shown name third. Bfile names come
            // from CharacterList.txt and Kfile names from HeirloomList.txt.
            File.WriteAllText(Path.Combine(dir, "CharacterList.txt"), "0\tx\t名将\n");
            File.WriteAllText(Path.Combine(dir, "HeirloomList.txt"), "0\tx\t名宝\n");
            MainForm form = Open(WriteMSG(dir, "Bfile01.n00", Records("甲")), dir);
            List(form).SelectedIndex = 0;
            Assert.Equal("名将", Box(form, "txtNameField").Text);
            // A name taken from the list differs from the stored one, so it is coloured as a
            // change.
            Assert.Equal(Color.LightBlue, Box(form, "txtNameField").BackColor);

            form = Open(WriteMSG(dir, "Kfile01.n00", Records("乙")), dir);
            List(form).SelectedIndex = 0;
            Assert.Equal("名宝", Box(form, "txtNameField").Text);
        }

        [Fact]
        public void GridShowsRecordsAndIsRefreshed()
        {
            MainForm form = Open(WriteMSG(NewDir(), "Bfile01.n00", Records("甲", "乙")));
            Press(form, Keys.F4);
            DataGridView grid = Grid(form);
            // Each row holds a running number from 1, the comment length, the ID, the name and the
            // comment.
            Assert.Equal(new object[] { 1, 60, 0, "甲", Comment }, Row(grid, 0));
            Assert.Equal(new object[] { 2, 60, 1, "乙", Comment }, Row(grid, 1));

            List(form).SelectedIndex = 0;
            Box(form, "txtNameField").Text = "丙";
            Box(form, "txtDataField").Text = new string('c', 65);
            // The refresh reuses the same grid and shows the field values before they are
            // committed, already turned full-width.
            Click(form, "btnGridView");
            Assert.Same(grid, Grid(form));
            Assert.Equal(new object[] { 1, 65, 0, "丙", new string('ｃ', 65) }, Row(grid, 0));
        }

        [Fact]
        public void GeneralFileOpensGridOfEveryMessage()
        {
            string[] messages = Enumerable.Range(0, 11).Select(i => "文" + i).ToArray();
            string path = WriteMSG(NewDir(), "System.n00", messages);
            MainForm form = Open(path);
            // Pressing F10 on a general (non-Bfile/Kfile) file leaves its messages as they were.
            Press(form, Keys.F10); // a general file is not saved
            Assert.Equal(messages, new MSGData(path).MSGStringData.Take(11));
            // Loading a general file opens the grid without F4. The grid's last row is left out of
            // the comparison.
            DataGridView grid = Grid(form);
            Assert.Equal(messages, Enumerable.Range(0, grid.Rows.Count - 1).Select(i => Row(grid, i)[4]));
        }

        [Fact]
        public void GridReopensAfterItsWindowIsClosed()
        {
            MainForm form = Open(WriteMSG(NewDir(), "Bfile01.n00", Records("甲")));
            Press(form, Keys.F4);
            // After closing, F4 must make a new visible grid window, not reuse the closed one.
            Get<cMSGGridForm>(form, "GridForm").Close();
            Press(form, Keys.F4);
            Assert.True(Get<cMSGGridForm>(form, "GridForm").Visible);
            Assert.Equal("甲", Row(Grid(form), 0)[3]);
        }

        [Fact]
        public void GeneralFileGridReopensAfterItsWindowIsClosed()
        {
            MainForm form = Open(WriteMSG(NewDir(), "System.n00", "一", "二", "三", "四", "五"));
            Get<cMSGGridForm>(form, "GridForm").Close();
            Click(form, "btnGridView");
            Assert.True(Get<cMSGGridForm>(form, "GridForm").Visible);
            Assert.Equal("一", Row(Grid(form), 0)[4]);
        }

        [Fact]
        public void BackUpCopiesMessageFilesIntoDatedFolder()
        {
            string dir = NewDir();
            MainForm form = Open(WriteMSG(dir, "Bfile01.n00", Records("甲")));
            WriteMSG(dir, "Kfile01.n01", Records("乙"));
            // Only the message files are copied, so this text file must not appear in the backup.
            File.WriteAllText(Path.Combine(dir, "memo.txt"), "");

            // The backup shows a message that must be answered.
            Answer(DialogResult.OK, () => Click(form, "btnMSGAllBackUp"));
            string day = Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd"));
            Assert.Equal(new[] { "Bfile01.n00", "Kfile01.n01" }, Directory.GetFiles(day).Select(Path.GetFileName).OrderBy(n => n));

            Answer(DialogResult.OK, () => Click(form, "btnMSGAllBackUp"));
            // A second backup on the same day goes to a new folder whose name is the day followed
            // by an underscore.
            Assert.Contains(Directory.GetDirectories(dir), d => d.StartsWith(day + "_"));
        }

        [Fact]
        public void FieldColoursFollowTheRules()
        {
            var form = new MainForm();
            form.Show();
            TextBox data = Box(form, "txtDataField");
            TextBox name = Box(form, "txtNameField");
            // With no record selected, typing does not colour the field.
            name.Text = "甲"; // no record selected yet
            Assert.Equal(Color.White, name.BackColor);
            Open(WriteMSG(NewDir(), "Bfile01.n00", Records("甲", "乙")), "", form);
            List(form).SelectedIndex = 0;
            foreach (int length in new[] { 54, 55, 72, 73 })
            {
                data.Text = new string('a', length);
                // Only 55 to 72 characters are accepted: 54 and 73 turn pink, while 55 and 72 turn
                // blue.
                Assert.Equal(length < 55 || length > 72 ? Color.LightPink : Color.LightBlue, data.BackColor);
            }
            name.Text = "";
            Assert.Equal(Color.LightPink, name.BackColor);
            name.Text = "甲";
            // Typing back the stored name clears the change colour.
            Assert.Equal(Color.White, name.BackColor);

            // Out-of-range comments are not committed.
            List(form).SelectedIndex = 1;
            // The last text had 73 characters and the name matched again, so nothing is marked and
            // save stays off.
            Assert.Equal(" 0    : 甲", List(form).Items[0].ToString());
            Assert.False(Get<Button>(form, "btnSaveMSGData").Enabled);
        }

        [Fact]
        public void MissingListFileKeepsNamesLoadedBefore()
        {
            string listDir = NewDir();
            File.WriteAllText(Path.Combine(listDir, "CharacterList.txt"), "0\tx\t名将\n");
            string path = WriteMSG(NewDir(), "Bfile01.n00", Records("甲"));
            MainForm form = Open(path, listDir);
            // This folder has no list file, so the names loaded by the first call are still used.
            Open(path, NewDir(), form);
            List(form).SelectedIndex = 0;
            Assert.Equal("名将", Box(form, "txtNameField").Text);
        }

        [Fact]
        public void NoPreviousFileBeforeFileOne()
        {
            string dir = NewDir();
            WriteMSG(dir, "Bfile00.n00", Records("甲"));
            MainForm form = Open(WriteMSG(dir, "Bfile01.n00", Records("乙")));
            // File 00 exists, but F5 from file 01 stays put.
            Press(form, Keys.F5);
            Assert.Equal("Bfile01.n00", Box(form, "txtLoadFileName").Text);
        }
    }
}
