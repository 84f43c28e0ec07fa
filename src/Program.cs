/*
 * A Windows Forms tool that moves data between an HTTP API and a local SQL Server database. The
 * Get methods download articles, customers, barcodes or payment methods as JSON, keep the list in
 * a field and show it in the grid. The Import methods then empty a staging table, bulk-copy that
 * list into it and run a stored procedure. PosaljiSveRacuneAsync goes the other way: it reads
 * receipts not yet marked as sent, posts each one to the API on its own and marks it sent on
 * success. The four text boxes hold the API address, guid, register and connection string, which
 * every step reads and which are saved to user settings on each change.
 */
using System;
using System.Windows.Forms;
using CalveTec.Models;
using System.Net.Http;
using Newtonsoft.Json;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Text;

namespace CalveTec
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Each Get method replaces its list with the API's data array, and the matching
        /// Create*Table reads it during import. An import therefore writes whatever the last fetch
        /// loaded. Before any fetch the lists are empty, so the imports return before opening a
        /// connection.
        /// </summary>
        private List<Artikal> _artikli = new List<Artikal>();
        private List<Kupac> _kupci = new List<Kupac>();
        private List<Barkod> _barkodovi = new List<Barkod>();
        private List<Placanje> _placanje = new List<Placanje>();

        public Form1()
        {
            InitializeComponent();
        }

        private void toolStripContainer1_ContentPanel_Load(object sender, EventArgs e) { }
        private void dgvData_CellContentClick(object sender, DataGridViewCellEventArgs e) { }
        private void Form1_Load(object sender, EventArgs e) { }

        /// <summary>
        /// The designer sets the initial texts before it attaches the TextChanged handlers. Because
        /// of that, only these assignments and later edits write settings back. The settings
        /// default to empty strings, so the boxes stay empty until values have been saved once.
        /// </summary>
        private void Form1_Load_1(object sender, EventArgs e)
        {
            txtApiUrl.Text = Properties.Settings.Default.apiurl;
            txtGuid.Text = Properties.Settings.Default.guid;
            txtBlagajna.Text = Properties.Settings.Default.blagajna;
            txtConnectionString.Text = Properties.Settings.Default.cnn;
        }

        // --- Artikli
        private async Task GetArtikliAsync()
        {
            // The status label is set before the request and is only updated again on success. If
            // the request fails, the caller's catch decides what the label shows.
            lblStatus.Text = "Preuzimam artikle...";
            using (HttpClient client = new HttpClient())
            {
                // Box values are inserted as typed, with no URL encoding. For example, api text X,
                // guid G and register 3200 give X?action=artikli&guid=G&blagajna=3200. Only the
                // article request sends the register.
                string url = $"{txtApiUrl.Text}?action=artikli&guid={txtGuid.Text}&blagajna={txtBlagajna.Text}";
                // GetStringAsync throws when the response status is not a success. The exception
                // reaches the button handler or the full sync unchanged.
                string json = await client.GetStringAsync(url);
                var response = JsonConvert.DeserializeObject<ApiResponse<Artikal>>(json);
                _artikli = response.data;
                // All fetches share this one grid, so it shows whichever list was loaded last.
                dgvData.DataSource = _artikli;
                lblStatus.Text = $"Učitano {response.data.Count} artikala";
            }
        }

        private async Task ImportArtikliAsync()
        {
            // This is the only import that tells the user about an empty list. The button handler
            // still shows its completion message afterwards.
            if (_artikli == null || _artikli.Count == 0)
            {
                MessageBox.Show("Nema artikala za import. Prvo preuzmi artikle.");
                return;
            }

            DataTable dt = CreateArtikliTable();
            // Truncate, bulk copy and procedure run one after another on one connection with no
            // transaction. If the copy throws, the staging table stays empty and the procedure
            // does not run.
            using (SqlConnection cn = new SqlConnection(txtConnectionString.Text))
            {
                await cn.OpenAsync();
                await new SqlCommand("TRUNCATE TABLE ArtikliImport", cn).ExecuteNonQueryAsync();
                using (SqlBulkCopy bulk = new SqlBulkCopy(cn))
                {
                    bulk.DestinationTableName = "ArtikliImport";
                    // These mappings match columns by name, so the DataTable's column order does
                    // not matter here. The source column ident is filled from the article's sifra.
                    bulk.ColumnMappings.Add("ident", "ident");
                    bulk.ColumnMappings.Add("naziv", "naziv");
                    bulk.ColumnMappings.Add("dobavljac", "dobavljac");
                    bulk.ColumnMappings.Add("mpc", "mpc");
                    bulk.ColumnMappings.Add("nc", "nc");
                    bulk.ColumnMappings.Add("vms", "vms");
                    bulk.ColumnMappings.Add("ak", "ak");
                    bulk.ColumnMappings.Add("acTarSt", "acTarSt");
                    bulk.ColumnMappings.Add("zaliha", "zaliha");
                    bulk.ColumnMappings.Add("AtlasID", "AtlasID");
                    await bulk.WriteToServerAsync(dt);
                }
                // The procedure runs only after the staging table holds the complete fetched set.
                SqlCommand cmdMerge = new SqlCommand("SyncArtikli", cn);
                cmdMerge.CommandType = CommandType.StoredProcedure;
                await cmdMerge.ExecuteNonQueryAsync();
            }
            lblStatus.Text = $"{dt.Rows.Count} artikala ubačeno u ArtikliImport";
        }

        // --- Kupci
        private async Task GetKupciAsync()
        {
            lblStatus.Text = "Preuzimam kupce...";
            using (HttpClient client = new HttpClient())
            {
                // Customers, barcodes and payment methods are requested with only the action and
                // guid.
                string url = $"{txtApiUrl.Text}?action=kupci&guid={txtGuid.Text}";
                string json = await client.GetStringAsync(url);
                var response = JsonConvert.DeserializeObject<ApiResponse<Kupac>>(json);
                _kupci = response.data;
                dgvData.DataSource = _kupci;
                lblStatus.Text = $"Učitano {response.data.Count} kupaca";
            }
        }

        private async Task ImportKupciAsync()
        {
            // An empty list returns silently, and the button still reports the import as finished.
            if (_kupci == null || _kupci.Count == 0) return;

            DataTable dt = CreateKupciTable();
            using (SqlConnection cn = new SqlConnection(txtConnectionString.Text))
            {
                await cn.OpenAsync();
                await new SqlCommand("TRUNCATE TABLE KupciImport", cn).ExecuteNonQueryAsync();
                using (SqlBulkCopy bulk = new SqlBulkCopy(cn))
                {
                    bulk.DestinationTableName = "KupciImport";
                    // With no ColumnMappings, SqlBulkCopy matches columns by position.
                    // CreateKupciTable's column order must therefore follow the order of the
                    // columns in KupciImport.
                    await bulk.WriteToServerAsync(dt);
                }
                SqlCommand cmdMerge = new SqlCommand("SyncKupci", cn);
                cmdMerge.CommandType = CommandType.StoredProcedure;
                await cmdMerge.ExecuteNonQueryAsync();
            }
            lblStatus.Text = $"{dt.Rows.Count} kupaca ubačeno.";
        }

        // --- Barkodovi
        private async Task GetBarkodoviAsync()
        {
            lblStatus.Text = "Preuzimam barkodove...";
            using (HttpClient client = new HttpClient())
            {
                string url = $"{txtApiUrl.Text}?action=barkodovi&guid={txtGuid.Text}";
                string json = await client.GetStringAsync(url);
                var response = JsonConvert.DeserializeObject<ApiResponse<Barkod>>(json);
                _barkodovi = response.data;
                dgvData.DataSource = _barkodovi;
                lblStatus.Text = $"Učitano {response.data.Count} barkodova";
            }
        }
        private async Task GetPlacanjeAsync()
        {
            lblStatus.Text = "Preuzimam id nacina placanja...";
            using (HttpClient client = new HttpClient())
            {
                // The payment-method list also goes into the grid, replacing whatever it showed.
                string url = $"{txtApiUrl.Text}?action=nacini_placanja&guid={txtGuid.Text}";
                string json = await client.GetStringAsync(url);
                var response = JsonConvert.DeserializeObject<ApiResponse<Placanje>>(json);
                _placanje = response.data;
                dgvData.DataSource = _placanje;
                lblStatus.Text = $"Učitano {response.data.Count} nacina placanja";
            }
        }

        private async Task ImportBarkodoviAsync()
        {
            if (_barkodovi == null || _barkodovi.Count == 0) return;

            DataTable dt = CreateBarkodoviTable();
            using (SqlConnection cn = new SqlConnection(txtConnectionString.Text))
            {
                await cn.OpenAsync();
                await new SqlCommand("TRUNCATE TABLE BarkodoviImport", cn).ExecuteNonQueryAsync();
                using (SqlBulkCopy bulk = new SqlBulkCopy(cn))
                {
                    bulk.DestinationTableName = "BarkodoviImport";
                    // Columns are mapped by position, so sifra and barkod must stay the first and
                    // second columns.
                    await bulk.WriteToServerAsync(dt);
                }
                SqlCommand cmdMerge = new SqlCommand("SyncBarkodovi", cn);
                cmdMerge.CommandType = CommandType.StoredProcedure;
                await cmdMerge.ExecuteNonQueryAsync();
            }
            lblStatus.Text = $"{dt.Rows.Count} barkodova ubačeno.";
        }

        private async Task ImportPlacanjeAsync()
        {
            if (_placanje == null || _placanje.Count == 0) return;

            DataTable dt = CreatePlacanjeTable();
            using (SqlConnection cn = new SqlConnection(txtConnectionString.Text))
            {
                await cn.OpenAsync();
                // This import writes PayImport and then runs spPayImport. It is built the same way
                // as the other imports, with columns mapped by position.
                await new SqlCommand("TRUNCATE TABLE PayImport", cn).ExecuteNonQueryAsync();
                using (SqlBulkCopy bulk = new SqlBulkCopy(cn))
                {
                    bulk.DestinationTableName = "PayImport";
                    await bulk.WriteToServerAsync(dt);
                }
                SqlCommand cmdMerge = new SqlCommand("spPayImport", cn);
                cmdMerge.CommandType = CommandType.StoredProcedure;
                await cmdMerge.ExecuteNonQueryAsync();
            }
            lblStatus.Text = $"{dt.Rows.Count} placanja ubačeno.";
        }

        // --- SLANJE RAČUNA (ORDERS)
        private async Task PosaljiSveRacuneAsync()
        {
            // Every header is read first, and then the receipts are sent one at a time. Each
            // receipt is marked Api = 1 as soon as the API accepts it. Receipts that are skipped
            // or rejected keep Api = 0, so the next run picks them up again.
            lblStatus.Text = "Slanje računa u toku...";

            using (SqlConnection cn = new SqlConnection(txtConnectionString.Text))
            {
                await cn.OpenAsync();

                // 1. U listu prvo čupamo SAMO ključeve (Header-e) koji imaju Api = 0
                // Niz ćemo zatvoriti čim pročitamo sve, da nemamo konfliktne transakcije!
                string sqlGlava = @"
                    SELECT
                        g.kljuc, g.blagajna, g.rb as broj_racuna, g.datum, g.mpv as total, k.AtlasID as kupac_id
                    FROM rGlava g
                    LEFT JOIN Kupci k ON RTRIM(g.kupac) = RTRIM(k.Naziv)
                    WHERE ISNULL(g.Api, 0) = 0
                    ORDER BY g.datum";

                // The receipt key is kept beside each Order because the item query, the payment
                // query and the Api update all filter on it.
                List<(string kljuc, Order order)> pendingOrders = new List<(string, Order)>();

                using (SqlCommand cmd = new SqlCommand(sqlGlava, cn))
                using (SqlDataReader dr = await cmd.ExecuteReaderAsync())
                {
                    while (dr.Read())
                    {
                        Order order = new Order();
                        string kljuc = dr["kljuc"].ToString().Trim();
                        // Exists scans the whole list, so each header row is compared with every
                        // receipt already kept.
                        if (pendingOrders.Exists(p => p.kljuc == kljuc)) continue;
                        order.blagajna = dr["blagajna"].ToString().Trim();
                        order.broj_racuna = dr["broj_racuna"].ToString().Trim();
                        // A NULL datum or total makes Convert throw an InvalidCastException.
                        // Because all headers are read before any send, that stops the run before
                        // any receipt is posted.
                        order.datum = Convert.ToDateTime(dr["datum"]).ToString("yyyy-MM-dd");
                        order.total = Convert.ToDecimal(dr["total"]);

                        // kupac_id stays unset when no Kupci row has the same trimmed name. Every
                        // Kupci row whose name matches adds another header row for the same
                        // receipt; only the first is kept, so the first match gives kupac_id.
                        if (dr["kupac_id"] != DBNull.Value)
                            order.kupac_id = Convert.ToInt32(dr["kupac_id"]);

                        // Every order is sent with this fixed status and with empty item and
                        // payment lists that are filled below.
                        order.status = "zavrseno";
                        order.items = new List<OrderItem>();
                        order.payments = new List<Payment>();

                        pendingOrders.Add((kljuc, order));
                    }
                } // <--- Ovdje se niz OBAVEZNO zatvara i oslobađa mrežnu vezu

                // When nothing is pending, the log box keeps the text it already had.
                if (pendingOrders.Count == 0)
                {
                    lblStatus.Text = "Nema novih računa za slanje.";
                    return;
                }

                // preskocenoPraznih counts both receipts with no items and receipts with a missing
                // AtlasID.
                int uspjesnoPoslano = 0;
                int preskocenoPraznih = 0;
                StringBuilder log = new StringBuilder();

                using (HttpClient client = new HttpClient())
                {
                    // 2. Sada ih vrtimo u ovoj foreach petlji
                    foreach (var item in pendingOrders)
                    {
                        string currentKljuc = item.kljuc;
                        Order currentOrder = item.order;
                        // The flag is reset for each receipt. Both the item loop and the payment
                        // loop can set it.
                        bool bezAtlasID = false;

                        // 3. Čupamo sve stavke za ovaj račun
                        string sqlItems = @"
                            SELECT
                                a.AtlasID, p.naziv, p.mpc, p.realMPC, p.kolicina, p.mpv as iznos, p.acTarSt, ISNULL(a.nc, 0) as nc
                            FROM rPozicije p
                            INNER JOIN Artikli a ON a.ident = p.ident
                            WHERE p.kljuc = @kljuc";

                        // The INNER JOIN drops any position whose ident has no Artikli row. Such
                        // positions are neither sent nor counted.
                        using (SqlCommand cmdItems = new SqlCommand(sqlItems, cn))
                        {
                            // AddWithValue infers the parameter type from the .NET string that is
                            // passed in.
                            cmdItems.Parameters.AddWithValue("@kljuc", currentKljuc);
                            using (SqlDataReader drItems = await cmdItems.ExecuteReaderAsync())
                            {
                                while (drItems.Read())
                                {
                                    // An article with no AtlasID can't be sent: its receipt is
                                    // skipped below and keeps Api = 0.
                                    if (drItems["AtlasID"] == DBNull.Value) { bezAtlasID = true; continue; }
                                    currentOrder.items.Add(new OrderItem
                                    {
                                        artikal_id = Convert.ToInt32(drItems["AtlasID"]),
                                        naziv = drItems["naziv"].ToString().Trim(),
                                        cijena = Convert.ToDecimal(drItems["mpc"]),
                                        stvarna_mpc = Convert.ToDecimal(drItems["realMPC"]),
                                        total = Convert.ToDecimal(drItems["iznos"]),
                                        kolicina = Convert.ToDecimal(drItems["kolicina"]),
                                        acTarSt = drItems["acTarSt"].ToString().Trim(),
                                        nc = Convert.ToDecimal(drItems["nc"])
                                    });
                                }
                            }
                        }

                        // 4. SIGURNOSNI UVJET: Preskoči ako nema stavki!
                        if (currentOrder.items.Count == 0 && !bezAtlasID)
                        {
                            // This branch is reached only when the query returned no usable items
                            // and no row lacked an AtlasID. A receipt whose items all lacked an
                            // AtlasID skips this branch and is skipped at the flag check instead.
                            preskocenoPraznih++;
                            log.AppendLine($"[PRESKOČENO] Račun '{currentKljuc}' nema stavki.");
                            continue; // Idi na sljedeći račun
                        }

                        // 5. Čupamo plaćanja
                        string sqlPay = @"
                            SELECT np.AtlasID, b.iznos
                            FROM rGlavaBlg b
                            INNER JOIN rNacPlac np ON np.acPay = b.nacinplacanja
                            WHERE b.kljuc = @kljuc";

                        // A receipt with no matching payment rows is still sent, with an empty
                        // payments list.
                        using (SqlCommand cmdPay = new SqlCommand(sqlPay, cn))
                        {
                            cmdPay.Parameters.AddWithValue("@kljuc", currentKljuc);
                            using (SqlDataReader drPay = await cmdPay.ExecuteReaderAsync())
                            {
                                while (drPay.Read())
                                {
                                    if (drPay["AtlasID"] == DBNull.Value) { bezAtlasID = true; continue; }
                                    currentOrder.payments.Add(new Payment
                                    {
                                        nacin_placanja_id = Convert.ToInt32(drPay["AtlasID"]),
                                        iznos = Convert.ToDecimal(drPay["iznos"])
                                    });
                                }
                            }
                        }

                        // Example: a receipt has two positions, and only one of them has an
                        // AtlasID. Items gets one entry and the flag is true. The payments are
                        // still read, and then the receipt is skipped here and keeps Api = 0.
                        if (bezAtlasID)
                        {
                            preskocenoPraznih++;
                            log.AppendLine($"[PRESKOČENO] Račun '{currentKljuc}' ima artikal ili način plaćanja bez AtlasID.");
                            continue;
                        }

                        // 6. Slanje na API
                        OrderRoot root = new OrderRoot();
                        // The guid is trimmed here, while the fetch URLs use the box text as it
                        // is.
                        root.guid = txtGuid.Text.Trim();
                        // Each request carries a single order, so a rejection affects only that
                        // receipt.
                        root.orders = new List<Order> { currentOrder };

                        string json = JsonConvert.SerializeObject(root, Newtonsoft.Json.Formatting.Indented);
                        StringContent content = new StringContent(json, Encoding.UTF8, "application/json");

                        // PostAsync does not throw on an error status, so a rejection shows up
                        // only in the body. A network failure does throw and ends the loop.
                        // Receipts already marked keep Api = 1, and the log box is not updated.
                        HttpResponseMessage response = await client.PostAsync(txtApiUrl.Text + "?action=orders", content);
                        string result = await response.Content.ReadAsStringAsync();

                        // 7. Status
                        if (result.Contains("\"status\":\"success\""))
                        {
                            // Success is found by exact text, so a body containing "status":
                            // "success" with spaces does not match. In that case the receipt is
                            // logged as rejected and retried on the next run. The update marks
                            // every rGlava row that has this key.
                            using (SqlCommand cmdUpdate = new SqlCommand("UPDATE rGlava SET Api = 1 WHERE kljuc = @kljuc", cn))
                            {
                                cmdUpdate.Parameters.AddWithValue("@kljuc", currentKljuc);
                                await cmdUpdate.ExecuteNonQueryAsync();
                            }
                            uspjesnoPoslano++;
                            log.AppendLine($"[USPJESNO] Račun '{currentKljuc}' poslan.");
                        }
                        else
                        {
                            log.AppendLine($"[GREŠKA] Račun '{currentKljuc}' odbijen! Odgovor: {result}");
                        }
                    }
                }

                // The log is written only after the whole loop has finished.
                txtJson.Text = log.ToString();
                lblStatus.Text = $"Poslano: {uspjesnoPoslano}, Preskočeno: {preskocenoPraznih}";
            }
        }

        // --- Helper metode
        private DataTable CreateArtikliTable()
        {
            // Columns added without a type hold strings. The values in Rows.Add must follow the
            // order in which the columns were added.
            DataTable dt = new DataTable();
            dt.Columns.Add("ident"); dt.Columns.Add("naziv"); dt.Columns.Add("dobavljac");
            dt.Columns.Add("mpc", typeof(decimal));
            dt.Columns.Add("nc", typeof(decimal));
            dt.Columns.Add("vms"); dt.Columns.Add("ak"); dt.Columns.Add("acTarSt");
            dt.Columns.Add("zaliha", typeof(decimal));
            dt.Columns.Add("AtlasID", typeof(int));
            foreach (var a in _artikli)
                dt.Rows.Add(a.sifra, a.naziv, a.dobavljac, a.mpc, a.Nc, a.vms, a.Ak, a.acTarSt, a.zaliha, a.AtlasID);
            return dt;
        }

        private DataTable CreateKupciTable()
        {
            // AtlasID comes first here because the bulk copy maps these columns by position.
            DataTable dt = new DataTable();
            dt.Columns.Add("AtlasID", typeof(int));
            dt.Columns.Add("guid"); dt.Columns.Add("sifra"); dt.Columns.Add("naziv");
            dt.Columns.Add("adresa"); dt.Columns.Add("posta"); dt.Columns.Add("grad");
            dt.Columns.Add("jib"); dt.Columns.Add("pdv"); dt.Columns.Add("telefon"); dt.Columns.Add("email");
            foreach (var k in _kupci)
                dt.Rows.Add(k.AtlasID, k.guid, k.sifra, k.naziv, k.adresa, k.posta, k.grad, k.jib, k.pdv, k.telefon, k.email);
            return dt;
        }

        private DataTable CreateBarkodoviTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("sifra");
            dt.Columns.Add("barkod");
            foreach (var b in _barkodovi)
                dt.Rows.Add(b.sifra, b.barkod);
            return dt;
        }
        private DataTable CreatePlacanjeTable()
        {
            // All three payment columns hold strings, and the bulk copy maps them by position.
            DataTable dt = new DataTable();
            dt.Columns.Add("AtlasID");
            dt.Columns.Add("guid");
            dt.Columns.Add("sifra");
            foreach (var b in _placanje)
                dt.Rows.Add(b.AtlasID, b.guid, b.sifra);
            return dt;
        }

        // --- BUTONI
        private async void btnGetArtikli_Click(object sender, EventArgs e) { try { await GetArtikliAsync(); } catch (Exception ex) { MessageBox.Show(ex.Message); lblStatus.Text = "Greška"; } }
        /// <summary>
        /// With an empty article list, two boxes appear: first the "nothing to import" warning,
        /// then the completion message.
        /// </summary>
        private async void btnImportArtikli_Click(object sender, EventArgs e) { try { await ImportArtikliAsync(); MessageBox.Show("Import artikala završen."); } catch (Exception ex) { MessageBox.Show(ex.Message); } }
        private async void btnGetKupci_Click(object sender, EventArgs e) { try { await GetKupciAsync(); } catch (Exception ex) { MessageBox.Show(ex.Message); lblStatus.Text = "Greška"; } }
        private async void btnImportKupci_Click(object sender, EventArgs e) { try { await ImportKupciAsync(); MessageBox.Show("Import kupaca završen."); } catch (Exception ex) { MessageBox.Show(ex.Message); } }
        private async void btnGetBarkodovi_Click(object sender, EventArgs e) { try { await GetBarkodoviAsync(); } catch (Exception ex) { MessageBox.Show(ex.Message); lblStatus.Text = "Greška"; } }
        private async void btnImportBarkodovi_Click(object sender, EventArgs e) { try { await ImportBarkodoviAsync(); MessageBox.Show("Import barkodova završen."); } catch (Exception ex) { MessageBox.Show(ex.Message); } }

        private async void btnPosaljiRacune_Click(object sender, EventArgs e)
        {
            // Rejected or skipped receipts do not throw, so this message appears even when the log
            // lists errors.
            try { await PosaljiSveRacuneAsync(); MessageBox.Show("Završen pregled i slanje računa!"); }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        private async void btnSyncAll_Click_1(object sender, EventArgs e)
        {
            try
            {
                // The button is disabled so it cannot start a second sync while this one runs. The
                // other buttons stay enabled.
                btnSyncAll.Enabled = false;

                // 1. PRVO ŠALJEMO ORDER-E
                await PosaljiSveRacuneAsync();
                // Receipts are sent before any list is refreshed. Any exception stops the
                // remaining steps, and the steps that already finished keep their database
                // changes.
                await GetArtikliAsync();
                await ImportArtikliAsync();
                await GetKupciAsync();
                await ImportKupciAsync();
                await GetBarkodoviAsync();
                await ImportBarkodoviAsync();
                // In this form, payment methods are fetched and imported as part of this sequence.
                await GetPlacanjeAsync();
                await ImportPlacanjeAsync();

                // 3. TEK KAD SVE PROĐE BEZ GREŠAKE, JAVLJAMO USPJEH
                lblStatus.Text = "SVE ZAVRŠENO!";
                // Rejected receipts are only logged, so this success message can appear while the
                // log shows errors.
                MessageBox.Show("Kompletna sinhronizacija je uspješno završena!", "Uspjeh", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // 4. AKO NEKO OD GORNJIH KORAKA POKUŠA BACITI EXCEPTION (ERROR), IDEMO OVDJE!
                lblStatus.Text = "Greška u sinhronizaciji!";
                MessageBox.Show($"Došlo je do greške tokom kompletne sinhronizacije:\n{ex.Message}", "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // 5. BITNO: Što god se desilo sa greškom ili uspjehom, na kraju uvijek otključavamo gumb
                btnSyncAll.Enabled = true;
            }
        }
        private void txtApiUrl_TextChanged(object sender, EventArgs e)
        {
            // Save runs on every keystroke, and also when Form1_Load_1 fills the box.
            Properties.Settings.Default.apiurl = txtApiUrl.Text;
            Properties.Settings.Default.Save();
        }

        private void txtGuid_TextChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.guid = txtGuid.Text;
            Properties.Settings.Default.Save();
        }

        private void txtBlagajna_TextChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.blagajna = txtBlagajna.Text;
            Properties.Settings.Default.Save();
        }

        private void txtConnectionString_TextChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.cnn = txtConnectionString.Text;
            Properties.Settings.Default.Save();
        }

        
    }
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for its UI thread, for example for
        /// dialogs and the clipboard.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles must be enabled before the first control is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
