namespace VMwareShortcut
{
    partial class FormMain
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.cmdHelp = new System.Windows.Forms.Button();
            this.cmdAbout = new System.Windows.Forms.Button();
            this.lvList = new System.Windows.Forms.ListView();
            this.Display = new System.Windows.Forms.ColumnHeader();
            this.FileName = new System.Windows.Forms.ColumnHeader();
            this.cmdMake = new System.Windows.Forms.Button();
            this.chkFull = new System.Windows.Forms.CheckBox();
            this.cmdMake2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(700, 12);
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.Size = new System.Drawing.Size(116, 23);
            this.cmdHelp.TabIndex = 11;
            this.cmdHelp.Text = "使い方の説明";
            this.cmdHelp.UseVisualStyleBackColor = true;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // cmdAbout
            // 
            this.cmdAbout.Location = new System.Drawing.Point(576, 12);
            this.cmdAbout.Name = "cmdAbout";
            this.cmdAbout.Size = new System.Drawing.Size(116, 23);
            this.cmdAbout.TabIndex = 10;
            this.cmdAbout.Text = "バージョン情報";
            this.cmdAbout.UseVisualStyleBackColor = true;
            this.cmdAbout.Click += new System.EventHandler(this.cmdAbout_Click);
            // 
            // lvList
            // 
            this.lvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Display,
            this.FileName});
            this.lvList.FullRowSelect = true;
            this.lvList.HideSelection = false;
            this.lvList.Location = new System.Drawing.Point(12, 12);
            this.lvList.MultiSelect = false;
            this.lvList.Name = "lvList";
            this.lvList.Size = new System.Drawing.Size(556, 276);
            this.lvList.TabIndex = 9;
            this.lvList.UseCompatibleStateImageBehavior = false;
            this.lvList.View = System.Windows.Forms.View.Details;
            this.lvList.DoubleClick += new System.EventHandler(this.lvList_DoubleClick);
            // 
            // Display
            // 
            this.Display.Text = "仮想マシン";
            this.Display.Width = 200;
            // 
            // FileName
            // 
            this.FileName.Text = "ファイル名";
            this.FileName.Width = 320;
            // 
            // cmdMake
            // 
            this.cmdMake.Location = new System.Drawing.Point(580, 76);
            this.cmdMake.Name = "cmdMake";
            this.cmdMake.Size = new System.Drawing.Size(312, 23);
            this.cmdMake.TabIndex = 8;
            this.cmdMake.Text = "VMware Workstationで起動するショートカットを作成";
            this.cmdMake.UseVisualStyleBackColor = true;
            this.cmdMake.Click += new System.EventHandler(this.cmdMake_Click);
            // 
            // chkFull
            // 
            this.chkFull.AutoSize = true;
            this.chkFull.Location = new System.Drawing.Point(580, 48);
            this.chkFull.Name = "chkFull";
            this.chkFull.Size = new System.Drawing.Size(212, 16);
            this.chkFull.TabIndex = 7;
            this.chkFull.Text = "VMwareをフルスクリーン表示で起動する";
            this.chkFull.UseVisualStyleBackColor = true;
            // 
            // cmdMake2
            // 
            this.cmdMake2.Location = new System.Drawing.Point(580, 112);
            this.cmdMake2.Name = "cmdMake2";
            this.cmdMake2.Size = new System.Drawing.Size(312, 23);
            this.cmdMake2.TabIndex = 12;
            this.cmdMake2.Text = "VMware Playerで起動するショートカットを作成";
            this.cmdMake2.UseVisualStyleBackColor = true;
            this.cmdMake2.Click += new System.EventHandler(this.cmdMake2_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(906, 303);
            this.Controls.Add(this.cmdMake2);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdAbout);
            this.Controls.Add(this.lvList);
            this.Controls.Add(this.cmdMake);
            this.Controls.Add(this.chkFull);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VMware Workstation ショートカット作成Tool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cmdHelp;
        private System.Windows.Forms.Button cmdAbout;
        private System.Windows.Forms.ListView lvList;
        private System.Windows.Forms.ColumnHeader Display;
        private System.Windows.Forms.ColumnHeader FileName;
        private System.Windows.Forms.Button cmdMake;
        private System.Windows.Forms.CheckBox chkFull;
        private System.Windows.Forms.Button cmdMake2;
    }
}
