/*
 * Checks the About box and the device test bench window. The About labels are compared with the
 * version constants. A relay pulse and a one-time automatic update are checked through the log
 * written by a separate relay process, which is started with a port name and a log path. Before
 * clicking, the relay tests wait for a file named COM21 to appear in the run folder. Private
 * controls are reached through reflection. The relay tests kill the relay and call Bench.Stop in
 * finally, so the next test starts with no relay process and no run folder left over.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorsaVo;
using Xunit;

namespace TorsaVo.Tests
{
    public class AboutTestDevicesTests
    {
        /// <summary>
        /// Reads a private instance field by name through reflection and casts it; a wrong name
        /// makes GetField return null and the call throws, so a renamed control fails the test at
        /// once.
        /// </summary>
        static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        /// <summary>The relay stand-in, with COM21 in the run folder.</summary>
        static Process StartRelay(string log) =>
            Process.Start(new ProcessStartInfo(Path.Combine(Bench.StubsFolder, "relay"), "COM21 " + log) { UseShellExecute = false });

        [Fact]
        public void About_shows_the_version_date_and_edition_of_this_build()
        {
            var about = new Help_about();
            about.Show();
            try
            {
                // The first label must hold the user and pro version strings joined with no
                // separator between them.
                Assert.Equal(version.sw_version_user + version.sw_version_pro, Field<Label>(about, "lab_about_1").Text);
                Assert.Equal(version.sw_date, Field<Label>(about, "lab_about_2").Text);
                Assert.Equal("Pro Version", Field<Label>(about, "labGUIversion").Text);
                Assert.NotNull(Properties.Resources.tab_modul_main_page);
            }
            finally { about.Close(); }
        }

        [Fact]
        public void A_relay_pulse_reaches_the_relay_as_the_two_commands()
        {
            // Only the bus is powered up and no main window is created, which is why Stop is later
            // called with null.
            Bench.PowerUp();
            string log = Path.Combine(Bench.RunFolder, "relay.log");
            var relay = StartRelay(log);
            try
            {
                // The click must not come before the relay process has created its COM21 file in
                // the run folder, so that is waited for up to 5 s.
                Assert.True(Bench.Pump(() => File.Exists(Path.Combine(Bench.RunFolder, "COM21")), 5000));
                var bench = new Test_devices();
                bench.Show();
                // One click must produce both commands, an on and an off, seen as the first two
                // lines of the relay log.
                Field<Button>(bench, "btnReleOn").PerformClick();

                Assert.True(Bench.Pump(() => File.Exists(log) && File.ReadAllLines(log).Length >= 2, 5000));
                string[] lines = File.ReadAllLines(log);
                Assert.Contains("#6464#(01)", lines[0]);
                Assert.Contains("#6464#(00)", lines[1]);
                // Every logged command must carry a valid checksum, not only the two lines checked
                // above.
                Assert.All(lines, line => Assert.Contains("checksum=ok", line));

                // the multi-cycle run, started again after a run that did all its cycles, runs its cycles anew
                var run = typeof(Test_devices).GetField("timerMoreUpdateRun", BindingFlags.Instance | BindingFlags.NonPublic);
                // timerMoreUpdateCyclerRun is set to 1000 before the click, so the run starts from
                // a state left by an earlier run; timerMoreUpdateRun must still reach 3 within 2
                // s.
                typeof(Test_devices).GetField("timerMoreUpdateCyclerRun", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(bench, 1000);
                Field<Button>(bench, "btnAutoUpdateTest").PerformClick();
                Assert.True(Bench.Pump(() => (int)run.GetValue(bench) >= 3, 2000), "cycle started");
                bench.Close();
            }
            finally
            {
                Bench.Stop(null);
                relay.Kill();
                // The relay is killed after Stop and waited for, so no relay process outlives the
                // test.
                relay.WaitForExit();
            }
        }

        [Fact]
        public void The_one_time_automatic_update_flashes_through_the_main_windows_service()
        {
            var window = Bench.Start(slaves: 0);
            string log = Path.Combine(Bench.RunFolder, "relay.log");
            var relay = StartRelay(log);
            try
            {
                // the image is chosen once in the Update window, as before a bench run
                UpdateTests.OpenUpdate(window, UpdateTests.Image(0, 2, 7, 1)).Close();
                // The bench is used only once no firmware update is flagged as running and the
                // relay's file exists.
                Assert.True(Bench.Pump(() => !module_state.blnFWupdate && File.Exists(Path.Combine(Bench.RunFolder, "COM21")), 5000));

                var bench = new Test_devices();
                bench.Show();
                Field<Button>(bench, "btnAutoTestOne").PerformClick();

                // The update has up to 90 s; the run counts as finished only when an
                // updateFW_endWindow is open.
                Assert.True(Bench.Pump(() => Application.OpenForms.OfType<updateFW_endWindow>().Any(), 90000), "no end window");
                var end = Application.OpenForms.OfType<updateFW_endWindow>().First();
                Assert.Equal("Update FW OK", Field<Label>(end, "labEndWindow_result").Text);
                // Node 1's version at 0x2000:01 must match the image: its parts 0, 2, 7, 1 appear
                // one byte each in 0x00020701, which read_sdo returns as the decimal string
                // 132865.
                Assert.Equal((0x00020701u).ToString(), new TorsaVo.CanOpen.Sdo().read_sdo(TorsaVo.CanOpen.DataTypes.u32, "0x2000", "0x01", 1000, 1, 0));
                Assert.Equal(2, File.ReadAllLines(log).Length);   // the power-on pulse
            }
            finally
            {
                Bench.Stop(window);
                relay.Kill();
                relay.WaitForExit();
            }
        }
    }
}
