/*
 * Shows message data in a grid, one row per record. The MSGData constructor goes through LoadData,
 * which either groups entries into character or heirloom records or lists general entries as they
 * are. The array constructor and ReloadData show records that are already built. _Rdata or _Mdata
 * keeps the records behind the rows.
 */
using System;
using System.Windows.Forms;

namespace LOS_MSGEditor
{
    public partial class cMSGGridForm : Form
    {
        public cMSGGridForm(MSGData data)
        {
            InitializeComponent();
            LoadData(data);
        }

        public void LoadData(MSGData data)
        {
            switch (data.Type)
            {
                case MSGType.武将:
                case MSGType.家宝:
                    int fileNo;
                    // FileName must be at least seven characters long or Substring throws. If the
                    // two characters at index 5 are not a number, fileNo stays 0.
                    int.TryParse(data.FileName.Substring(5, 2), out fileNo);

                    // Five entries make one record, so a Count of 23 gives 4 rows and the last 3
                    // entries are not shown.
                    int count = data.Count / 5;
                    _Rdata = new stCharaCommentData[count];

                    for (int i = 0; i < count; i++)
                    {
                        _Rdata[i] = new stCharaCommentData(data, i, fileNo);
                        ViewGrid.Rows.Add(_Rdata[i].DataNo, _Rdata[i].Length, _Rdata[i].ID, _Rdata[i].Name, _Rdata[i].Comment);
                    }

                    // Column 3 is the name column. It is relabelled for file names starting with
                    // "Kfile".
                    if (data.FileName.Substring(0, 5) == "Kfile")
                    {
                        ViewGrid.Columns[3].HeaderText = "家宝名";
                    }

                    break;

                default:
                    // General messages have no ID or name, so both columns are hidden.
                    ViewGrid[2, 0].OwningColumn.Visible = false;
                    ViewGrid[3, 0].OwningColumn.Visible = false;

                    _Mdata = new stETCCommentData[data.Count];

                    for (int i = 0; i < data.Count - 1; i++)
                    {
                        _Mdata[i] = new stETCCommentData(data, i);
                        ViewGrid.Rows.Add(_Mdata[i].DataNo, _Mdata[i].Length, "", "", _Mdata[i].Comment);
                    }

                    break;
            }
        }

        public cMSGGridForm(stCharaCommentData[] data)
        {
            InitializeComponent();
            _Rdata = data;

            for (int i = 0; i < data.Length; i++)
            {
                ViewGrid.Rows.Add(_Rdata[i].DataNo, _Rdata[i].Length, _Rdata[i].ID, _Rdata[i].Name, _Rdata[i].Comment);
            }
        }

        public void ReloadData(stCharaCommentData[] data)
        {
            _Rdata = data;
            // Rows are cleared first so the old records do not stay above the new ones.
            ViewGrid.Rows.Clear();

            for (int i = 0; i < data.Length; i++)
            {
                ViewGrid.Rows.Add(_Rdata[i].DataNo, _Rdata[i].Length, _Rdata[i].ID, _Rdata[i].Name, _Rdata[i].Comment);
            }
        }
    }

    public enum MSGType
    {
        一般, 武将, 家宝
    }
}
