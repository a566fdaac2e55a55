using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LanviRio;
using Xunit;

namespace LanviRio.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainShowsTheMainWindowWithItsMenusAndCloses()
        {
            Exception error = null;
            Thread ui = new Thread(() =>
            {
                try { typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }); }
                catch (Exception ex) { error = ex; }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();

            Stopwatch sw = Stopwatch.StartNew();
            while (!(Program.mainform != null && Program.mainform.IsHandleCreated && Program.mainform.Visible) && sw.ElapsedMilliseconds < 30000 && error == null)
                Thread.Sleep(50);
            MainForm form = Program.mainform;
            Assert.Null(error);
            string[] menus = (string[])form.Invoke(new Func<string[]>(() =>
                form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray()));
            form.Invoke(new Action(form.Close));

            Assert.True(ui.Join(10000));
            Assert.Null(error);
            Assert.Equal(new[] { "Utility", "Help" }, menus);
        }
    }
}
