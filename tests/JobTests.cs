using System.Collections;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using CalveTec.Models;
using Xunit;

namespace CalveTec.Tests
{
    // The jobs of the "Postavke" and "Sync" tabs, run through Form1 against the stand-ins.
    public class JobTests
    {
        static string[] Grid(Form1 form, string column) =>
            form.Get<DataGridView>("dgvData").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value?.ToString()).ToArray();

        // Payment methods have no button of their own: the full sync calls these directly.
        static void Call(Form1 form, string method)
        {
            Task task = (Task)typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            Ui.WaitFor(() => task.IsCompleted);
            task.GetAwaiter().GetResult();
        }

        [Fact]
        public void Articles()
        {
            using (var standIns = new StandIns())
            using (var form = Ui.Start())
            {
                standIns.PointAt(form);
                form.Press("btnGetArtikli", () => form.Status().StartsWith("Učitano"));
                Assert.Equal("Učitano 3 artikala", form.Status());
                Assert.Equal(new[] { "1001", "1002", "1004" }, Grid(form, "sifra"));
                form.Press("btnImportArtikli", () => Ui.Boxes.Count > 0);
                Assert.Equal(new[] { "Import artikala završen." }, Ui.Boxes);
                Assert.Equal("3 artikala ubačeno u ArtikliImport", form.Status());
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
                Assert.Equal(new[] { "701", "702" }, Grid(form, "AtlasID"));
                form.Press("btnImportKupci", () => Ui.Boxes.Count > 0);
                Assert.Equal("2 kupaca ubačeno.", form.Status());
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
                Assert.Equal(new[] { "G|Gotovina|11", "K|Kartica|12", "V||13" }, standIns.Rows("SELECT acPay, naziv, AtlasID FROM rNacPlac ORDER BY acPay"));
            }
        }

        [Fact]
        public void ImportWithNothingDownloadedSaysSoAndTouchesNoDatabase()
        {
            using (var form = Ui.Start())
            {
                // No server listens on port 1: opening a connection would end in an error box.
                form.Get<TextBox>("txtConnectionString").Text = "Server=127.0.0.1,1;Database=POSDB;User Id=xx;Password=xx;";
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
                standIns.PointAt(form, guid: "nepoznat");
                form.Press("btnGetArtikli", () => Ui.Boxes.Count > 0);
                Assert.Equal("Greška", form.Status());
                Assert.Null(form.Get<DataGridView>("dgvData").DataSource);
            }
        }
    }
}
