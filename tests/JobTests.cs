/*
 * Runs each sync job of Form1 end to end against the local API and SQL Server processes that
 * StandIns starts, then checks the status label, the message boxes, the grid, and the rows left in
 * the database or the orders kept by the API. Each test creates its StandIns before the form and
 * disposes both, so every test starts from fresh copies of the sample data. PointAt must run
 * before any button is pressed, because the jobs take their targets from the settings TextBoxes.
 * The jobs are awaited tasks, so every check waits on a condition such as a status prefix or a box
 * count before asserting.
 */
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CalveTec.Tests
{
    // The jobs of the "Postavke" and "Sync" tabs, run through Form1 against the stand-ins.
    public class JobTests
    {
        /// <summary>
        /// Reads one grid column as strings in row order, with empty cells as null. Tests therefore
        /// compare both the downloaded rows and their order.
        /// </summary>
        static string[] Grid(Form1 form, string column) =>
            form.Get<DataGridView>("dgvData").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value?.ToString()).ToArray();

        // Payment methods have no button of their own: the full sync calls these directly.
        static void Call(Form1 form, string method)
        {
            // The private instance method is found by name and returns a Task. The Task is awaited
            // by pumping messages, because its continuations are posted to this thread's
            // WindowsFormsSynchronizationContext, and a blocking wait would keep them from ever
            // running.
            Task task = (Task)typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            Ui.WaitFor(() => task.IsCompleted);
            // GetResult rethrows the job's own exception rather than an AggregateException, so a
            // failing job fails the test with its real message.
            task.GetAwaiter().GetResult();
        }

        [Fact]
        public void Articles()
        {
            using (var standIns = new StandIns())
            using (var form = Ui.Start())
            {
                standIns.PointAt(form);
                // The status begins with Učitano only once the download has finished; the full
                // text, checked next, carries the count.
                form.Press("btnGetArtikli", () => form.Status().StartsWith("Učitano"));
                Assert.Equal("Učitano 3 artikala", form.Status());
                Assert.Equal(new[] { "1001", "1002", "1004" }, Grid(form, "sifra"));
                // The import ends with a message box, so the wait is on the box and the status is
                // read afterwards.
                form.Press("btnImportArtikli", () => Ui.Boxes.Count > 0);
                Assert.Equal(new[] { "Import artikala završen." }, Ui.Boxes);
                Assert.Equal("3 artikala ubačeno u ArtikliImport", form.Status());
                // Four rows, not three: 1003 was never downloaded yet is still there, so the
                // import leaves rows it did not receive in place.
                Assert.Equal(new[] { "1001|Kafa espresso|2.8|1.3|120|501", "1002|Sok narandža 0,25|3.5|1.9|48|502", "1003|Voda 0,5|1.2|0.6|200|503", "1004|Čaj menta|2.2|0.8|60|504" },
                    standIns.Rows("SELECT ident, naziv, mpc, nc, zaliha, AtlasID FROM Artikli ORDER BY ident"));
            }
        }

        [Fact]
        public void Customers()
        {
            using (var standIns = new StandIns())
            using (var form = Ui.Start())
            {
                standIns.PointAt(form);
                form.Press("btnGetKupci", () => form.Status().StartsWith("Učitano"));
                Assert.Equal("Učitano 2 kupaca", form.Status());
                // Customers show in the grid by their AtlasID, in the order the API sent them.
                Assert.Equal(new[] { "701", "702" }, Grid(form, "AtlasID"));
                form.Press("btnImportKupci", () => Ui.Boxes.Count > 0);
                Assert.Equal("2 kupaca ubačeno.", form.Status());
                // 702's empty pdv may be NULL or an empty string, since Rows joins a DBNull as
                // nothing too.
                Assert.Equal(new[] { "701|K1|Firma d.o.o.|Titova 5|Sarajevo|200000000001", "702|K2|Obrt Mujo|Obala 12|Mostar|" },
                    standIns.Rows("SELECT AtlasID, sifra, Naziv, adresa, grad, pdv FROM Kupci ORDER BY AtlasID"));
            }
        }

        [Fact]
        public void Barcodes()
        {
            using (var standIns = new StandIns())
            using (var form = Ui.Start())
            {
                standIns.PointAt(form);
                form.Press("btnGetBarkodovi", () => form.Status().StartsWith("Učitano"));
                Assert.Equal("Učitano 3 barkodova", form.Status());
                Assert.Equal(new[] { "3870001000011", "3870001000028", "3870001000042" }, Grid(form, "barkod"));
                form.Press("btnImportBarkodovi", () => Ui.Boxes.Count > 0);
                Assert.Equal("3 barkodova ubačeno.", form.Status());
                // Each barcode is stored under the ident taken from its downloaded sifra.
                Assert.Equal(new[] { "1001|3870001000011", "1002|3870001000028", "1004|3870001000042" },
                    standIns.Rows("SELECT ident, barkod FROM Barkodovi ORDER BY barkod"));
            }
        }

        [Fact]
        public void PaymentMethods()
        {
            using (var standIns = new StandIns())
            using (var form = Ui.Start())
            {
                standIns.PointAt(form);
                Call(form, "GetPlacanjeAsync");
                Assert.Equal("Učitano 3 nacina placanja", form.Status());
                Assert.Equal(new[] { "G", "K", "V" }, Grid(form, "sifra"));
                Call(form, "ImportPlacanjeAsync");
                Assert.Equal("3 placanja ubačeno.", form.Status());
                // AtlasIDs 11 to 13 come from the download; FullSync counts rNacPlac rows with
                // AtlasID above 10 to check this same import.
                Assert.Equal(new[] { "G|Gotovina|11", "K|Kartica|12", "V||13" }, standIns.Rows("SELECT acPay, naziv, AtlasID FROM rNacPlac ORDER BY acPay"));
            }
        }

        [Fact]
        public void ImportWithNothingDownloadedSaysSoAndTouchesNoDatabase()
        {
            // Only one box appears while nothing is downloaded, so no connection is ever tried.
            using (var form = Ui.Start())
            {
                // No server listens on port 1: opening a connection would end in an error box.
                form.Get<TextBox>("txtConnectionString").Text = "Server=127.0.0.1,1;Database=POSDB;User Id=xx;Password=xx;";
                // Exactly two boxes: the warning, then the usual completion box. A connection
                // attempt to the dead port would have added an error box and broken this count.
                form.Press("btnImportArtikli", () => Ui.Boxes.Count == 2);
                Assert.Equal(new[] { "Nema artikala za import. Prvo preuzmi artikle.", "Import artikala završen." }, Ui.Boxes);
            }
        }

        [Fact]
        public void DownloadWithAnUnknownGuidShowsTheErrorBox()
        {
            using (var standIns = new StandIns())
            using (var form = Ui.Start())
            {
                // An unknown guid makes the API answer with status error instead of a data list.
                standIns.PointAt(form, guid: "nepoznat");
                form.Press("btnGetArtikli", () => Ui.Boxes.Count > 0);
                Assert.Equal("Greška", form.Status());
                // A failed download binds nothing to the grid.
                Assert.Null(form.Get<DataGridView>("dgvData").DataSource);
            }
        }

        [Fact]
        public void SendReceipts()
        {
            using (var standIns = new StandIns())
            using (var form = Ui.Start())
            {
                standIns.PointAt(form);
                // A second customer with R1's trimmed name; R5 (read first) sells an article with no
                // AtlasID, R6 is paid with a method that has none.
                standIns.Rows("INSERT INTO Kupci (AtlasID, Naziv) VALUES (709, 'Firma d.o.o. '); " +
                    "INSERT INTO Artikli (ident, naziv, AtlasID) VALUES ('1009', 'Čaj', NULL); INSERT INTO rNacPlac VALUES ('C', 'Ček', NULL); " +
                    "INSERT INTO rGlava VALUES ('R5', '3200', 5, '2026-12-01 08:00:00', 2, NULL, 0), ('R6', '3200', 6, '2026-12-01 08:30:00', 2.5, NULL, 0); " +
                    "INSERT INTO rPozicije VALUES ('R5', '1009', 'Čaj', 2, 2, 1, 2, 'E'), ('R6', '1001', 'Kafa', 2.5, 2.5, 1, 2.5, 'E'); " +
                    "INSERT INTO rGlavaBlg VALUES ('R5', 'G', 2), ('R6', 'C', 2.5)");
                // Pressing sends every unsent receipt of blagajna 3200 and ends with one summary
                // box.
                form.Press("btnPosaljiRacune", () => Ui.Boxes.Count > 0);
                Assert.Equal(new[] { "Završen pregled i slanje računa!" }, Ui.Boxes);
                // Two sent (R1, R2) and three skipped (R3, R5, R6). R4 already has Api 1 and
                // counts as neither, so receipts already marked are not looked at again.
                Assert.Equal("Poslano: 2, Preskočeno: 3", form.Status());
                Assert.Contains("[PRESKOČENO] Račun 'R3' nema stavki.", form.Get<TextBox>("txtJson").Text);
                Assert.Contains("[PRESKOČENO] Račun 'R5' ima artikal ili način plaćanja bez AtlasID.", form.Get<TextBox>("txtJson").Text);
                Assert.Contains("[PRESKOČENO] Račun 'R6' ima artikal ili način plaćanja bez AtlasID.", form.Get<TextBox>("txtJson").Text);
                // Only accepted receipts get Api 1; skipped ones keep 0 and stay eligible for a
                // later run.
                Assert.Equal(new[] { "R1|1", "R2|1", "R3|0", "R4|1", "R5|0", "R6|0" }, standIns.Rows("SELECT kljuc, Api FROM rGlava WHERE blagajna = @p0 ORDER BY kljuc", "3200"));
                // R1 still resolves to customer 701 although 709 has the same name once trimmed,
                // R2 has no customer and sends null, and datum keeps only the date part of the
                // stored time.
                var sent = JArray.Parse(@"[
                    { 'blagajna': '3200', 'broj_racuna': '1', 'datum': '2026-12-01', 'total': 7.5, 'kupac_id': 701, 'status': 'zavrseno',
                      'items': [ { 'artikal_id': 501, 'naziv': 'Kafa', 'cijena': 2.5, 'stvarna_mpc': 2.5, 'total': 5.0, 'kolicina': 2.0, 'acTarSt': 'E', 'nc': 1.2 },
                                 { 'artikal_id': 502, 'naziv': 'Sok', 'cijena': 2.5, 'stvarna_mpc': 2.5, 'total': 2.5, 'kolicina': 1.0, 'acTarSt': 'E', 'nc': 1.5 } ],
                      'payments': [ { 'nacin_placanja_id': 1, 'iznos': 7.5 } ] },
                    { 'blagajna': '3200', 'broj_racuna': '2', 'datum': '2026-12-01', 'total': 1.2, 'kupac_id': null, 'status': 'zavrseno',
                      'items': [ { 'artikal_id': 503, 'naziv': 'Voda 0,5', 'cijena': 1.2, 'stvarna_mpc': 1.2, 'total': 1.2, 'kolicina': 1.0, 'acTarSt': 'E', 'nc': 0.6 } ],
                      'payments': [ { 'nacin_placanja_id': 2, 'iznos': 1.2 } ] } ]");
                // DeepEquals needs every key and value to match, so an extra field or a changed
                // number fails; the message prints the whole store to show what arrived.
                Assert.True(JToken.DeepEquals(sent, standIns.Store["valrorel"]["orders"]), standIns.Store.ToString());
            }
        }

        [Fact]
        public void FullSync()
        {
            using (var standIns = new StandIns())
            using (var form = Ui.Start())
            {
                standIns.PointAt(form);
                // The full sync runs every download, import and the receipt send, and then shows
                // one box.
                form.Press("btnSyncAll", () => Ui.Boxes.Count > 0);
                Assert.Equal(new[] { "Kompletna sinhronizacija je uspješno završena!" }, Ui.Boxes);
                Assert.Equal("SVE ZAVRŠENO!", form.Status());
                // The button is usable again once the sync has ended.
                Assert.True(form.Get<Button>("btnSyncAll").Enabled);
                Assert.Equal(2, standIns.Store["valrorel"]["orders"].Count());
                // Expected counts: four articles, with 1003 kept; three payment methods with
                // imported AtlasIDs; and one receipt still at Api 0, R3, which has no items.
                Assert.Equal(new[] { "4|2|3|3|1" }, standIns.Rows("SELECT (SELECT COUNT(*) FROM Artikli), (SELECT COUNT(*) FROM Kupci), " +
                    "(SELECT COUNT(*) FROM Barkodovi), (SELECT COUNT(*) FROM rNacPlac WHERE AtlasID > 10), (SELECT COUNT(*) FROM rGlava WHERE Api = 0)"));
            }
        }

        [Fact]
        public void FullSyncWithAnUnknownGuidKeepsTheReceiptsAndStopsWithTheErrorBox()
        {
            using (var standIns = new StandIns())
            using (var form = Ui.Start())
            {
                standIns.PointAt(form, guid: "nepoznat");
                form.Press("btnSyncAll", () => Ui.Boxes.Count > 0);
                // Single means the error box is the only one, so a failure ends the sync without
                // the success box.
                Assert.StartsWith("Došlo je do greške tokom kompletne sinhronizacije:", Ui.Boxes.Single());
                Assert.Equal("Greška u sinhronizaciji!", form.Status());
                // The rejection is logged with the API's error JSON.
                Assert.Contains("[GREŠKA] Račun 'R1' odbijen! Odgovor: {\"status\":\"error\"", form.Get<TextBox>("txtJson").Text);
                // R4 is left out because it was already marked. R1 to R3 stay at 0, so a rejected
                // receipt is never marked as sent.
                Assert.Equal(new[] { "R1|0", "R2|0", "R3|0" }, standIns.Rows("SELECT kljuc, Api FROM rGlava WHERE kljuc <> @p0 ORDER BY kljuc", "R4"));
                // The button is enabled again after a failed sync too.
                Assert.True(form.Get<Button>("btnSyncAll").Enabled);
            }
        }
    }
}
