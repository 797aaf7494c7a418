/*
 * Checks that settings and the three download lists survive a close and a restart of the
 * application. The test seeds the pending, finished and deleted lists through App.Open and changes
 * settings on the running main form. It then closes the form, inspects the saved settings XML,
 * starts again and compares each value. A second close and start covers the empty password.
 */
using System.IO;
using System.Xml;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void SettingsAndListsSurviveSaveAndLoad()
        {
            string folder = App.NewFolder();
            // Pipe-separated lines: a finished entry holds link, size, time, note and folder,
            // shown as the fullsize, note and downloadtarget columns; a deleted entry holds link,
            // time and note.
            App.Open(null,
                new[] { App.Pending("http://127.0.0.1/a.zip", folder, "jegyzet"), App.Pending("http://127.0.0.1/b.zip", folder) },
                new[] { "http://127.0.0.1/c.zip|3 MB|2026-01-02 10:00:00|kész|" + folder },
                new[] { "http://127.0.0.1/d.zip|2026-01-03 10:00:00|törölt" });
            Assert.Equal(new[] { "http://127.0.0.1/a.zip", "http://127.0.0.1/b.zip" }, App.Links(App.Main.treeList1));
            App.Do(() =>
            {
                App.Main.DataHuPassword = "titkos jelszó";
                App.Main.MaxSimDownloads = 3;
                App.Main.ClipboardFormats = ".iso|.zip";
                App.Main.SchedulerDays[2] = true;
                App.Main.RSSChannels = new[] { "http://127.0.0.1/rss" };
            });
            App.Close();
            XmlDocument saved = new XmlDocument();
            saved.Load(Path.Combine(App.Dir, "DataGet.xml"));
            // The password must not appear as plain text in the saved XML, yet it comes back
            // unchanged after the restart, so it is stored in some other form.
            Assert.NotEqual("titkos jelszó", saved.GetElementsByTagName("DataHuPassword")[0].InnerText);

            App.Start();
            Assert.Equal("titkos jelszó", App.Main.DataHuPassword);
            Assert.Equal(3, App.Main.MaxSimDownloads);
            Assert.Equal(".iso|.zip", App.Main.ClipboardFormats);
            Assert.True(App.Main.SchedulerDays[2]);
            Assert.Equal(new[] { "http://127.0.0.1/rss" }, App.Main.RSSChannels);
            Assert.Equal(new[] { "http://127.0.0.1/a.zip", "http://127.0.0.1/b.zip" }, App.Links(App.Main.treeList1));
            Assert.Equal("jegyzet", App.Value(App.Main.treeList1, 0, "note"));
            Assert.Equal(folder, App.Value(App.Main.treeList1, 1, "downloadtarget"));
            Assert.Equal("3 MB", App.Value(App.Main.treeList2, 0, "fullsize"));
            Assert.Equal("kész", App.Value(App.Main.treeList2, 0, "note"));
            Assert.Equal("törölt", App.Value(App.Main.treeList3, 0, "note"));

            // An empty password is saved too, and read back at the next start.
            App.Do(() => App.Main.DataHuPassword = "");
            App.Close();
            App.Start();
            // The empty value comes back as null, not as an empty string.
            Assert.Null(App.Main.DataHuPassword);
            App.Close();
        }
    }
}
