using System;
using System.Windows.Forms;

namespace LOS_MSGEditor
{
    public partial class cMSGGridForm : Form
    {
        /// <summary>
        /// Builds the grid straight from a loaded message file; the column layout depends on
        /// data.Type.
        /// </summary>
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
                    int I;
                    int.TryParse(data.FileName.Substring(5, 2), out I);

                    // Every five records make one grid row, so a Count of 12 gives 2 rows and the
                    // last 2 records are dropped.
                    int J = data.Count / 5;
                    _Rdata = new stCharaCommentData[J];

                    for (int II = 0; II < data.Count / 5; II++)
                    {
                        _Rdata[II] = new stCharaCommentData(data, II, I);
                        ViewGrid.Rows.Add(_Rdata[II].DataNo, _Rdata[II].Length, _Rdata[II].ID, _Rdata[II].Name, _Rdata[II].Comment);
                    }

                    // Heirloom files start with "Kfile", so the name column header changes from
                    // 武将名 to 家宝名.
                    if (data.FileName.Substring(0, 5) == "Kfile")
                    {
                        ViewGrid.Columns[3].HeaderText = "家宝名";
                    }

                    break;

                default:
                    // Reading cell [2, 0] needs at least one row, which the grid's blank new-row
                    // provides when AllowUserToAddRows is true.
                    ViewGrid[2, 0].OwningColumn.Visible = false;
                    ViewGrid[3, 0].OwningColumn.Visible = false;

                    _Mdata = new stETCCommentData[data.Count];

                    for (int II = 0; II < data.Count - 1; II++)
                    {
                        _Mdata[II] = new stETCCommentData(data, II);
                        ViewGrid.Rows.Add(_Mdata[II].DataNo, _Mdata[II].Length, "", "", _Mdata[II].Comment);
                    }

                    break;
            }
        }

        public cMSGGridForm(stCharaCommentData[] data)
        {
            InitializeComponent();
            _Rdata = data;

            for (int I = 0; I < data.Length; I++)
            {
                ViewGrid.Rows.Add(_Rdata[I].DataNo, _Rdata[I].Length, _Rdata[I].ID, _Rdata[I].Name, _Rdata[I].Comment);
            }
        }

        public void ReloadData(stCharaCommentData[] data)
        {
            _Rdata = data;
            // Clear first so rows from the earlier set are not kept.
            ViewGrid.Rows.Clear();

            for (int I = 0; I < data.Length; I++)
            {
                ViewGrid.Rows.Add(_Rdata[I].DataNo, _Rdata[I].Length, _Rdata[I].ID, _Rdata[I].Name, _Rdata[I].Comment);
            }
        }
    }

    public enum MSGType
    {
        一般, 武将, 家宝
    }
}
