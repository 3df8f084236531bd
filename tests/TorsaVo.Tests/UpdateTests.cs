/*
 * Drives a firmware update of the master through the UI. A firmware image is written to disk and
 * the Update form is opened from the menu. The form's private loading and version-compare steps
 * are called by reflection instead of going through the file dialog, and then the flash is
 * confirmed and awaited until the end window opens. Results are read from private labels of that
 * window and from object 0x2000:01 over SDO. Refusals are checked for slaves on the bus and for a
 * master that refuses MAINTENANCE state.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TorsaVo;
using TorsaVo.CanOpen;
using Xunit;

namespace TorsaVo.Tests
{
    public class UpdateTests
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// Reads a private instance field, such as a form's control, by name. A wrong name makes
        /// GetField return null, and the call then throws.
        /// </summary>
        static T Field<T>(object form, string name) => (T)form.GetType().GetField(name, Private).GetValue(form);

        static T OpenForm<T>(int milliseconds) where T : Form
        {
            Bench.Pump(() => Application.OpenForms.OfType<T>().Any(), milliseconds);
            // Returns null when no form of that type opened in time, so callers assert on the
            // result.
            return Application.OpenForms.OfType<T>().FirstOrDefault();
        }

        /// <summary>A firmware image as the loader reads it: 202752 bytes, the version in the
        /// four bytes before the last four (most significant at length-5), texts before it.</summary>
        internal static string Image(byte major, byte minor, byte patch, byte build)
        {
            var image = new byte[202752];
            int length = image.Length;
            // The build time, date and compiler text sit 84, 72 and 60 bytes before the end, with
            // the compiler text padded to 47 characters.
            Encoding.ASCII.GetBytes("12:00:00").CopyTo(image, length - 84);
            Encoding.ASCII.GetBytes("Dec 13 2026").CopyTo(image, length - 72);
            Encoding.ASCII.GetBytes("bench compiler".PadRight(47)).CopyTo(image, length - 60);
            // Image(0, 2, 6, 17) is later shown as V 00.02.06-17.
            image[length - 5] = major; image[length - 6] = minor; image[length - 7] = patch; image[length - 8] = build;
            string path = Path.Combine(Bench.RunFolder, "firmware.bin");
            File.WriteAllBytes(path, image);
            return path;
        }

        /// <summary>Menu "Update FW", then the image as chosen in the file dialog.</summary>
        internal static Update OpenUpdate(mainWindow window, string image)
        {
            window.MainMenuStrip.Items.Cast<ToolStripItem>().First(item => item.Text == "Update FW").PerformClick();
            var update = OpenForm<Update>(5000);
            Assert.NotNull(update);
            updateFW_variables.strUpdateFW_PathFileName = image;
            // Setting the path and calling both private steps does what choosing the file in the
            // dialog would. The image must be loaded before the versions are compared.
            typeof(Update).GetMethod("fun_load_FWbin_file_for_updateFW", Private).Invoke(update, null);
            typeof(Update).GetMethod("fun_compare_botw_version_and_enable_update", Private).Invoke(update, null);
            return update;
        }

        static updateFW_endWindow Flash(Update update)
        {
            var button = Field<Button>(update, "BL_update");
            // The update button is expected to be visible only after the version comparison.
            Assert.True(button.Visible);
            button.PerformClick();
            var confirmation = OpenForm<update_confirmation>(5000);
            Field<Button>(confirmation, "btnYes").PerformClick();
            // Flashing can take long, so the end window is awaited for up to two minutes, and null
            // means it never opened.
            return OpenForm<updateFW_endWindow>(120000);
        }

        [Fact]
        public void An_update_of_the_master_through_the_menu_flashes_the_new_version()
        {
            var window = Bench.Start(slaves: 0);
            try
            {
                var update = OpenUpdate(window, Image(0, 2, 6, 17));
                // Before flashing, the master reports 0x00020510, that is 00, 02, 05 and 0x10 =
                // 16.
                Assert.Equal("V 00.02.05-16", updateFW_variables.ElectronicFWVersion);

                var end = Flash(update);

                Assert.NotNull(end);
                Assert.Equal("Update FW OK", Field<Label>(end, "labEndWindow_result").Text);
                Assert.Equal("V 00.02.06-17", Field<Label>(end, "labEndWindow_value_03").Text);
                Assert.Equal("1", Field<Label>(end, "labEndWindow_value_04").Text);
                // The version object is read back as a decimal u32. 0x00020611 is 00.02.06, build
                // 0x11 = 17.
                Assert.Equal((0x00020611u).ToString(), new Sdo().read_sdo(DataTypes.u32, "0x2000", "0x01", 1000, 1, 0));
                // the modules are searched again after the update
                Assert.True(Bench.Pump(() => start_procedure.blnStartProcedureFinish && !module_state.blnFWupdate, 20000));

                // a node that doesn't answer 0x2000:01 after the erase and the upload still ends
                end.Close();
                update = OpenUpdate(window, Image(0, 2, 7, 18));
                // Node 1 is silenced for 0x2000 only during this second flash, and the entry is
                // removed before the checks, so the final SDO read gets an answer.
                File.WriteAllText(Bench.SilentFile, "1 2000\n");
                end = Flash(update);
                File.Delete(Bench.SilentFile);
                Assert.NotNull(end);
                Assert.Equal((0x00020712u).ToString(), new Sdo().read_sdo(DataTypes.u32, "0x2000", "0x01", 1000, 1, 0));
            }
            finally { Bench.Stop(window); }
        }

        [Fact]
        public void With_slaves_on_the_bus_the_update_is_refused()
        {
            var window = Bench.Start(slaves: 2);
            try
            {
                window.MainMenuStrip.Items.Cast<ToolStripItem>().First(item => item.Text == "Update FW").PerformClick();
                Assert.NotNull(OpenForm<Update_warnning>(5000));
                // The warning opens instead of the Update form.
                Assert.Empty(Application.OpenForms.OfType<Update>());
            }
            finally { Bench.Stop(window); }
        }

        [Fact]
        public void A_refused_MAINTENANCE_state_stops_the_update()
        {
            var window = Bench.Start(slaves: 0, refuseMaintenance: true);
            try
            {
                var end = Flash(OpenUpdate(window, Image(0, 2, 6, 17)));

                Assert.NotNull(end);
                Assert.Equal("Update FW NOT OK", Field<Label>(end, "labEndWindow_result").Text);
                Assert.True(updateFW_variables.floatDurationUpdateFW >= 0, "duration of the attempts");
                // With the state refused, the old version 00.02.05-16 stays on the master.
                Assert.Equal((0x00020510u).ToString(), new Sdo().read_sdo(DataTypes.u32, "0x2000", "0x01", 1000, 1, 0));
                Assert.Equal("1", new Sdo().read_sdo(DataTypes.u8, "0x1F51", "0x01", 1000, 1, 0));   // never in the bootloader
            }
            finally { Bench.Stop(window); }
        }
    }
}
