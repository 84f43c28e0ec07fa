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
            this.btnGetArtikli = new System.Windows.Forms.Button();
            this.btnImportArtikli = new System.Windows.Forms.Button();
            this.btnGetKupci = new System.Windows.Forms.Button();
            this.btnImportKupci = new System.Windows.Forms.Button();
            this.btnGetBarkodovi = new System.Windows.Forms.Button();
            this.btnImportBarkodovi = new System.Windows.Forms.Button();
            this.btnPosaljiRacune = new System.Windows.Forms.Button();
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
            this.tabControl1.Size = new System.Drawing.Size(590, 279);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnPosaljiRacune);
            this.tabPage1.Controls.Add(this.btnSyncAll);
            this.tabPage1.Controls.Add(this.txtJson);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(582, 253);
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
            // btnPosaljiRacune
            // 
            this.btnPosaljiRacune.Location = new System.Drawing.Point(389, 7);
            this.btnPosaljiRacune.Name = "btnPosaljiRacune";
            this.btnPosaljiRacune.Size = new System.Drawing.Size(187, 31);
            this.btnPosaljiRacune.TabIndex = 2;
            this.btnPosaljiRacune.Text = "Pošalji račune";
            this.btnPosaljiRacune.UseVisualStyleBackColor = true;
            this.btnPosaljiRacune.Click += new System.EventHandler(this.btnPosaljiRacune_Click);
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
            this.tabPage2.Controls.Add(this.btnImportBarkodovi);
            this.tabPage2.Controls.Add(this.btnGetBarkodovi);
            this.tabPage2.Controls.Add(this.btnImportKupci);
            this.tabPage2.Controls.Add(this.btnGetKupci);
            this.tabPage2.Controls.Add(this.btnImportArtikli);
            this.tabPage2.Controls.Add(this.btnGetArtikli);
            this.tabPage2.Controls.Add(this.dgvData);
            this.tabPage2.Controls.Add(this.txtConnectionString);
            this.tabPage2.Controls.Add(this.txtBlagajna);
            this.tabPage2.Controls.Add(this.txtGuid);
            this.tabPage2.Controls.Add(this.txtApiUrl);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(582, 253);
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
            // btnGetArtikli
            // 
            this.btnGetArtikli.Location = new System.Drawing.Point(392, 7);
            this.btnGetArtikli.Name = "btnGetArtikli";
            this.btnGetArtikli.Size = new System.Drawing.Size(184, 28);
            this.btnGetArtikli.TabIndex = 5;
            this.btnGetArtikli.Text = "Preuzmi artikle";
            this.btnGetArtikli.UseVisualStyleBackColor = true;
            this.btnGetArtikli.Click += new System.EventHandler(this.btnGetArtikli_Click);
            // 
            // btnImportArtikli
            // 
            this.btnImportArtikli.Location = new System.Drawing.Point(392, 40);
            this.btnImportArtikli.Name = "btnImportArtikli";
            this.btnImportArtikli.Size = new System.Drawing.Size(184, 28);
            this.btnImportArtikli.TabIndex = 6;
            this.btnImportArtikli.Text = "Import artikala";
            this.btnImportArtikli.UseVisualStyleBackColor = true;
            this.btnImportArtikli.Click += new System.EventHandler(this.btnImportArtikli_Click);
            // 
            // btnGetKupci
            // 
            this.btnGetKupci.Location = new System.Drawing.Point(392, 73);
            this.btnGetKupci.Name = "btnGetKupci";
            this.btnGetKupci.Size = new System.Drawing.Size(184, 28);
            this.btnGetKupci.TabIndex = 7;
            this.btnGetKupci.Text = "Preuzmi kupce";
            this.btnGetKupci.UseVisualStyleBackColor = true;
            this.btnGetKupci.Click += new System.EventHandler(this.btnGetKupci_Click);
            // 
            // btnImportKupci
            // 
            this.btnImportKupci.Location = new System.Drawing.Point(392, 106);
            this.btnImportKupci.Name = "btnImportKupci";
            this.btnImportKupci.Size = new System.Drawing.Size(184, 28);
            this.btnImportKupci.TabIndex = 8;
            this.btnImportKupci.Text = "Import kupaca";
            this.btnImportKupci.UseVisualStyleBackColor = true;
            this.btnImportKupci.Click += new System.EventHandler(this.btnImportKupci_Click);
            // 
            // btnGetBarkodovi
            // 
            this.btnGetBarkodovi.Location = new System.Drawing.Point(392, 139);
            this.btnGetBarkodovi.Name = "btnGetBarkodovi";
            this.btnGetBarkodovi.Size = new System.Drawing.Size(184, 28);
            this.btnGetBarkodovi.TabIndex = 9;
            this.btnGetBarkodovi.Text = "Preuzmi barkodove";
            this.btnGetBarkodovi.UseVisualStyleBackColor = true;
            this.btnGetBarkodovi.Click += new System.EventHandler(this.btnGetBarkodovi_Click);
            // 
            // btnImportBarkodovi
            // 
            this.btnImportBarkodovi.Location = new System.Drawing.Point(392, 172);
            this.btnImportBarkodovi.Name = "btnImportBarkodovi";
            this.btnImportBarkodovi.Size = new System.Drawing.Size(184, 28);
            this.btnImportBarkodovi.TabIndex = 10;
            this.btnImportBarkodovi.Text = "Import barkodova";
            this.btnImportBarkodovi.UseVisualStyleBackColor = true;
            this.btnImportBarkodovi.Click += new System.EventHandler(this.btnImportBarkodovi_Click);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(622, 334);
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
        private System.Windows.Forms.Button btnGetArtikli;
        private System.Windows.Forms.Button btnImportArtikli;
        private System.Windows.Forms.Button btnGetKupci;
        private System.Windows.Forms.Button btnImportKupci;
        private System.Windows.Forms.Button btnGetBarkodovi;
        private System.Windows.Forms.Button btnImportBarkodovi;
        private System.Windows.Forms.Button btnPosaljiRacune;

        #endregion

    }
}
