namespace LOS_MSGEditor
{
    partial class cMSGGridForm
    {
        private stCharaCommentData[] _Rdata;
        private stETCCommentData[] _Mdata;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.ViewGrid = new System.Windows.Forms.DataGridView();
            this.DataNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Length = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SubHeader1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SubHeader2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StringData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.ViewGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // ViewGrid
            // 
            this.ViewGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ViewGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DataNo,
            this.Length,
            this.SubHeader1,
            this.SubHeader2,
            this.StringData});
            this.ViewGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ViewGrid.Location = new System.Drawing.Point(0, 0);
            this.ViewGrid.Name = "ViewGrid";
            this.ViewGrid.RowTemplate.Height = 21;
            this.ViewGrid.Size = new System.Drawing.Size(1074, 547);
            this.ViewGrid.TabIndex = 0;
            // 
            // DataNo
            // 
            this.DataNo.FillWeight = 8F;
            this.DataNo.HeaderText = "No";
            this.DataNo.MaxInputLength = 5;
            this.DataNo.Name = "DataNo";
            this.DataNo.ReadOnly = true;
            this.DataNo.Width = 32;
            // 
            // Length
            // 
            this.Length.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Length.FillWeight = 8F;
            this.Length.HeaderText = "文字長";
            this.Length.MaxInputLength = 5;
            this.Length.Name = "Length";
            this.Length.ReadOnly = true;
            this.Length.Width = 66;
            // 
            // SubHeader1
            // 
            this.SubHeader1.FillWeight = 8F;
            this.SubHeader1.HeaderText = "DataIDNo";
            this.SubHeader1.MaxInputLength = 5;
            this.SubHeader1.Name = "SubHeader1";
            this.SubHeader1.ReadOnly = true;
            this.SubHeader1.Width = 48;
            // 
            // SubHeader2
            // 
            this.SubHeader2.FillWeight = 80F;
            this.SubHeader2.HeaderText = "武将名";
            this.SubHeader2.MaxInputLength = 32;
            this.SubHeader2.Name = "SubHeader2";
            this.SubHeader2.Width = 72;
            // 
            // StringData
            // 
            this.StringData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.StringData.HeaderText = "内容";
            this.StringData.Name = "StringData";
            // 
            // cMSGGridForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1074, 547);
            this.Controls.Add(this.ViewGrid);
            this.Name = "cMSGGridForm";
            this.Text = "GridForm";
            ((System.ComponentModel.ISupportInitialize)(this.ViewGrid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView ViewGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Length;
        private System.Windows.Forms.DataGridViewTextBoxColumn SubHeader1;
        private System.Windows.Forms.DataGridViewTextBoxColumn SubHeader2;
        private System.Windows.Forms.DataGridViewTextBoxColumn StringData;
    }
}
