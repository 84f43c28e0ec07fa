/*
 * Checks that Form1 shows its two tabs, loads the stored user settings into the setting TextBoxes,
 * and that whatever is typed there is present at the next start. Parallel runs are turned off for
 * the whole assembly, because every test drives a form on its own thread through the shared static
 * Ui.Boxes list and the same stored settings.
 */
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalveTec.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// The four setting TextBoxes whose contents must survive a restart.
        /// </summary>
        static readonly string[] Fields = { "txtApiUrl", "txtGuid", "txtBlagajna", "txtConnectionString" };

        [Fact]
        public void StartShowsTabsAndTheStoredSettingsEvenEmptyOnes()
        {
            Ui.Settings["apiurl"] = "http://127.0.0.1:1/api.php";
            // An empty stored guid must come back as an empty TextBox, not as some other value.
            Ui.Settings["guid"] = "";
            Ui.Settings.Save();
            using (var form = Ui.Start())
            {
                Assert.Equal(new[] { "Sync", "Postavke" }, new[] { form.Get<TabPage>("tabPage1").Text, form.Get<TabPage>("tabPage2").Text });
                Assert.True(form.Get<Label>("lblStatus").Visible);
                Assert.Equal("http://127.0.0.1:1/api.php", form.Get<TextBox>("txtApiUrl").Text);
                Assert.Equal("", form.Get<TextBox>("txtGuid").Text);
            }
        }

        [Fact]
        public void TypedSettingsAreThereAtTheNextStart()
        {
            using (var form = Ui.Start())
                foreach (var name in Fields)
                    form.Get<TextBox>(name).Text = name + " typed";
            // Reload rereads the stored settings, so the second form sees only what the first form
            // saved.
            Ui.Settings.Reload();
            using (var form = Ui.Start())
                foreach (var name in Fields)
                    Assert.Equal(name + " typed", form.Get<TextBox>(name).Text);
        }
    }
}
