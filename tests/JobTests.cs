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
