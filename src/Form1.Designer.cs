namespace CalveTec
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblStatus = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnSyncAll = new System.Windows.Forms.Button();
            this.txtJson = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgvData = new System.Windows.Forms.DataGridView();
            this.txtConnectionString = new System.Windows.Forms.TextBox();
            this.txtBlagajna = new System.Windows.Forms.TextBox();
            this.txtGuid = new System.Windows.Forms.TextBox();
            this.txtApiUrl = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(13, 13);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(47, 13);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "lblStatus";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(16, 38);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(397, 279);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnSyncAll);
            this.tabPage1.Controls.Add(this.txtJson);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(389, 253);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Sync";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnSyncAll
            // 
            this.btnSyncAll.Location = new System.Drawing.Point(7, 7);
            this.btnSyncAll.Name = "btnSyncAll";
            this.btnSyncAll.Size = new System.Drawing.Size(376, 31);
            this.btnSyncAll.TabIndex = 1;
            this.btnSyncAll.Text = "Sync";
            this.btnSyncAll.UseVisualStyleBackColor = true;
            this.btnSyncAll.Click += new System.EventHandler(this.btnSyncAll_Click_1);
            // 
            // txtJson
            // 
            this.txtJson.Location = new System.Drawing.Point(7, 44);
            this.txtJson.Multiline = true;
            this.txtJson.Name = "txtJson";
            this.txtJson.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtJson.Size = new System.Drawing.Size(376, 203);
            this.txtJson.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgvData);
            this.tabPage2.Controls.Add(this.txtConnectionString);
            this.tabPage2.Controls.Add(this.txtBlagajna);
            this.tabPage2.Controls.Add(this.txtGuid);
            this.tabPage2.Controls.Add(this.txtApiUrl);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(389, 253);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Postavke";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dgvData
            // 
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvData.Location = new System.Drawing.Point(8, 177);
            this.dgvData.Name = "dgvData";
            this.dgvData.Size = new System.Drawing.Size(375, 73);
            this.dgvData.TabIndex = 4;
            // 
            // txtConnectionString
            // 
            this.txtConnectionString.Location = new System.Drawing.Point(8, 126);
            this.txtConnectionString.Name = "txtConnectionString";
            this.txtConnectionString.Size = new System.Drawing.Size(375, 20);
            this.txtConnectionString.TabIndex = 3;
            this.txtConnectionString.Text = "Server=.\\SRV07;Database=POSDB;User Id=xx;Password=xx;TrustServerCertificate=True;";
            this.txtConnectionString.TextChanged += new System.EventHandler(this.txtConnectionString_TextChanged);
            // 
            // txtBlagajna
            // 
            this.txtBlagajna.Location = new System.Drawing.Point(8, 81);
            this.txtBlagajna.Name = "txtBlagajna";
            this.txtBlagajna.Size = new System.Drawing.Size(113, 20);
            this.txtBlagajna.TabIndex = 2;
            this.txtBlagajna.Text = "3200";
            this.txtBlagajna.TextChanged += new System.EventHandler(this.txtBlagajna_TextChanged);
            // 
            // txtGuid
            // 
            this.txtGuid.Location = new System.Drawing.Point(7, 43);
            this.txtGuid.Name = "txtGuid";
            this.txtGuid.Size = new System.Drawing.Size(376, 20);
            this.txtGuid.TabIndex = 1;
            this.txtGuid.Text = "valrorel";
            this.txtGuid.TextChanged += new System.EventHandler(this.txtGuid_TextChanged);
            // 
            // txtApiUrl
            // 
            this.txtApiUrl.Location = new System.Drawing.Point(7, 7);
            this.txtApiUrl.Name = "txtApiUrl";
            this.txtApiUrl.Size = new System.Drawing.Size(376, 20);
            this.txtApiUrl.TabIndex = 0;
            this.txtApiUrl.Text = "https://app.valrorel.example/api/api.php";
            this.txtApiUrl.TextChanged += new System.EventHandler(this.txtApiUrl_TextChanged);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(428, 334);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.lblStatus);
            this.Name = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load_1);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox txtApiUrl;
        private System.Windows.Forms.TextBox txtGuid;
        private System.Windows.Forms.TextBox txtBlagajna;
        private System.Windows.Forms.TextBox txtConnectionString;
        private System.Windows.Forms.DataGridView dgvData;
        private System.Windows.Forms.Button btnSyncAll;
        private System.Windows.Forms.TextBox txtJson;

        #endregion

    }
}
