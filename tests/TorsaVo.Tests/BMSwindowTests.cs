/*
 * Opens the BMS window for one module of a bus started by Bench and works its tabs as a user
 * would. Each result is checked on screen and also on the device, through a direct SDO read.
 * Helpers reach private controls and handlers by reflection: Open raises the module table's
 * double-click, Click raises OnClick once the control could really be clicked, ClickYes answers
 * the handler's question box, and Enter commits a parameter cell. Nearly every check goes through
 * Until, because the window updates from its timer and from background reads, so a value has to be
 * polled while the message loop runs. Faults are provoked by writing the alarm and silent files,
 * whose paths Bench hands over in environment variables. Each test ends in Bench.Stop.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorsaVo;
using TorsaVo.CanOpen;
using Xunit;

namespace TorsaVo.Tests
{
    /// <summary>
    /// The BMS window's jobs (live view, states, parameters, saved errors, lifetime) against the
    /// device stand-in, opened from the main window's module table. Tabs: 0 BMS system, 1 module
    /// info, 2 parameters, 3 saved errors, 4 lifetime, 5 diagnosis, 6 service, 7 inverter (master only).
    /// </summary>
    public class BMSwindowTests
    {
        /// <summary>
        /// The window's controls and the handlers the helpers invoke are private instance members,
        /// so every lookup uses these flags.
        /// </summary>
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        static T Field<T>(object form, string name) => (T)form.GetType().GetField(name, Private).GetValue(form);

        /// <summary>
        /// Reads one object entry straight from the device with a 1 s timeout, bypassing the
        /// window, so a check proves the value reached the module and not only the screen.
        /// </summary>
        static string Read(string type, string index, string sub, byte node) => new Sdo().read_sdo(type, index, sub, 1000, node, 0);

        /// <summary>
        /// Pumps messages until the condition holds and fails with the job text otherwise; the
        /// default wait is 10 s.
        /// </summary>
        static void Until(Func<bool> condition, string job, int milliseconds = 10000) =>
            Assert.True(Bench.Pump(condition, milliseconds), job);

        /// <summary>Double-click on a row of the main window's module table (row 0 = master).</summary>
        static BMSmodule Open(mainWindow window, int row)
        {
            // The private double-click handler is invoked with a null sender and column 0 of the
            // row, as the table would raise it.
            typeof(mainWindow).GetMethod("dataGridModules_CellDoubleClick", Private)
                .Invoke(window, new object[] { null, new DataGridViewCellEventArgs(0, row) });
            BMSmodule bms = null;
            // SingleOrDefault throws if two BMS windows are open, so this also checks that the
            // window is reused; the wait ends only when the window shows node row + 1, e.g. row 2
            // opens node 3.
            Until(() => (bms = Application.OpenForms.OfType<BMSmodule>().SingleOrDefault()) != null
                        && Field<byte>(bms, "client_ID") == row + 1, "window shows module " + (row + 1));
            return bms;
        }

        static void Tab(BMSmodule bms, int index)
        {
            Field<TabControl>(bms, "tabControlBMS").SelectedIndex = index;
            // DoEvents lets the tab-change handlers run before the next step reads controls on the
            // new tab.
            Application.DoEvents();
        }

        /// <summary>A click as the user can make it, once the control is visible and enabled.</summary>
        static void Click(Form form, string name)
        {
            var control = Field<Control>(form, name);
            // A label can't take focus, so its CanSelect is false and it only has to be visible;
            // any other control must be visible and enabled, as CanSelect requires.
            Until(() => control.CanSelect || control is Label && control.Visible, name + " can be clicked", 3000);
            // OnClick is protected, so it is invoked through reflection; it raises Click for
            // buttons and labels alike, while PerformClick exists only on buttons.
            typeof(Control).GetMethod("OnClick", Private).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>Clicks a button whose handler asks with a MessageBox, and answers Yes.</summary>
        static void ClickYes(Form form, string name)
        {
            // A Forms timer ticks on the UI thread, so it still fires while the clicked handler's
            // question runs its own modal message loop.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // The question box is taken to be the first open form whose type name doesn't
                    // start with TorsaVo, so the program's own windows are skipped.
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !f.GetType().FullName.StartsWith("TorsaVo"));
                    if (box == null) return;
                    // The timer stops before answering, so only one question is answered even if
                    // the handler asks again.
                    timer.Stop();
                    // Setting DialogResult on the modal box closes it with Yes, and the handler
                    // continues as if the user had confirmed.
                    box.DialogResult = DialogResult.Yes;
                };
                timer.Start();
                // The click returns only after its handler has finished, which means after the
                // timer has answered; using then disposes the timer.
                Click(form, name);
            }
        }

        /// <summary>The value column of the row named in column 0.</summary>
        static string Value(DataGridView grid, string name) => grid.Rows.Cast<DataGridViewRow>()
            .Where(row => (row.Cells[0].Value?.ToString() ?? "").Trim() == name)
            .Select(row => row.Cells[1].Value?.ToString().TrimEnd('\0')).FirstOrDefault();

        /// <summary>Types a value into the parameter grid and presses Enter.</summary>
        static void Enter(BMSmodule bms, int row, string value)
        {
            var grid = Field<DataGridView>(bms, "dataGrid_Parameters");
            // The new value goes into column 2 of the row, which is made the current cell first.
            grid.CurrentCell = grid.Rows[row].Cells[2];
            grid.Rows[row].Cells[2].Value = value;
            // ProcessCmdKey is invoked directly with Return and an empty Message, so the value is
            // committed by the window's Enter handling and not by grid editing.
            typeof(BMSmodule).GetMethod("ProcessCmdKey", Private).Invoke(bms, new object[] { new Message(), Keys.Return });
        }

        /// <summary>
        /// Single fails the check if the pattern matches no log file or more than one; the last
        /// line is the newest row, split on the ';' separator.
        /// </summary>
        static string[] LastRow(string pattern) => File.ReadAllLines(Bench.LogFiles(pattern).Single()).Last().Split(';');

        /// <summary>"Download saved errors", until the window shows the parsed protocol.</summary>
        static DataGridView Download(BMSmodule bms)
        {
            var records = Field<DataGridView>(bms, "dataGridView_download_error");
            Click(bms, "button_data_error");
            // The wait needs both the saved-error group to be visible and at least one record row
            // in the grid.
            Until(() => Field<GroupBox>(bms, "groupSavedError").Visible && records.Rows.Count > 0, "saved errors downloaded");
            return records;
        }

        [Fact]
        public void A_module_row_opens_the_live_view_identification_IO_and_gauge_of_that_module()
        {
            var window = Bench.Start(slaves: 2);
            try
            {
                // One full diagnosis cycle runs first, so the module table and the diagnosis data
                // exist before the window opens.
                Assert.True(Bench.Cycles(1));
                var bms = Open(window, 2);
                Assert.Contains("Node ID = 3    SLAVE  2", bms.Text);

                // cells with balancing, lowest cell, SOC and temperature of the module's last diagnosis
                var cells = Enumerable.Range(1, 16).Select(i => Field<Label>(bms, "lab_cell_" + i)).ToArray();
                // The labels are compared with node 3's latest diagnosis, which is fetched again
                // on each poll because a new cycle can replace it between reads.
                Until(() =>
                {
                    var d = diagnosis_function.diagnosisSlaveAll[3].parsed.actual;
                    // IndexOf returns the first cell holding the lowest voltage, so when several
                    // cells share the minimum the lowest cell number is expected.
                    int min = Array.IndexOf(d.cell_voltage, d.cell_voltage.Min());
                    // A cell label gets "  B" when bit i of balance_state is set; cell_voltage is
                    // divided by 1000 and shown with three decimals, e.g. 3281 gives 3.281 V, and
                    // temperature1 times 0.1 gives e.g. 25.3°C from 253.
                    return Enumerable.Range(0, 16).All(i => cells[i].Text == "Cell " + (i + 1) + ((d.balance_state >> i & 1) == 1 ? "  B" : ""))
                        && Field<Label>(bms, "labCellMin").Text == "Min: " + (d.cell_voltage[min] / 1000.0).ToString("0.000") + " V  (cell " + (min + 1) + ")"
                        && Field<Label>(bms, "soc").Text == d.SOC + " %"
                        && Field<Label>(bms, "labTempPackValue_1").Text == (d.temperature1 * 0.1).ToString("0.0") + "°C";
                }, "live view");
                // At least one cell must be balancing, so the "  B" branch is really exercised.
                Assert.Contains(cells, c => c.Text.EndsWith("B"));

                var alarms = Field<DataGridView>(bms, "dataGridActiveAlarms");
                // An entry in the alarm file must appear in the active-alarm grid as exactly one
                // named row.
                File.WriteAllText(Bench.AlarmFile, "3 5\n");
                Until(() => alarms.Visible && alarms.Rows.Count == 1 && (string)alarms.Rows[0].Cells[0].Value == "Overvoltage cell", "active alarm shown");
                // Emptying the file clears the alarm, and the grid is hidden rather than left
                // empty.
                File.WriteAllText(Bench.AlarmFile, "");
                Until(() => !alarms.Visible, "gone alarm hidden");

                Tab(bms, 5);
                var diagnosis = Field<DataGridView>(bms, "dataGrid_data_diagnostic");
                // Live time is captured once and must later change, which proves the diagnosis tab
                // refreshes instead of showing a snapshot.
                string alive = Value(diagnosis, "Live time");
                Assert.Equal("3", Value(diagnosis, "Node ID"));
                Until(() => Value(diagnosis, "Live time") != alive, "diagnosis list refreshed each cycle");
                // Saving writes exactly one file for node 3, with two lines; the sixth column of
                // the second line is the node ID.
                Click(bms, "btnSaveCompelteDiagnosis");
                string[] saved = File.ReadAllLines(Bench.LogFiles("*_diagnosis_ID_3_*.txt").Single());
                Assert.Equal(2, saved.Length);
                Assert.Equal("3", saved[1].Split(';')[5]);

                Tab(bms, 1);
                // The three reads are only requested here; serial number and product code are
                // polled for, and the DMC code is checked after them.
                Click(bms, "btnIdent_serialNumber");
                Click(bms, "btnIdent_ProductCode");
                Click(bms, "btnIdent_DMC_CODE");
                Until(() => Field<TextBox>(bms, "txtIdent_serialNumber").Text == "20240103"
                            && Field<TextBox>(bms, "txtIdent_productCode").Text == "B10001 (HEX)", "identification 0x1018");
                Assert.Equal("DMC0000000004203", Field<TextBox>(bms, "txtIdent_DMC_CODE").Text);
                Field<TextBox>(bms, "txtTABserialNumber").Text = "TAB-NEW-0003";
                Click(bms, "btnTABserialNumberSET");
                // The TAB serial number typed in is read straight back from 0x2000:09, with the
                // NUL padding of the string trimmed.
                Assert.Equal("TAB-NEW-0003", Read(DataTypes.visible_string, "0x2000", "0x09", 3).TrimEnd('\0'));

                // another row switches the open window; the version tab is read on the switch
                bms = Open(window, 1);
                // Only one BMS window may exist: opening another row switches the open window to
                // that module.
                Assert.Single(Application.OpenForms.OfType<BMSmodule>());
                Assert.Contains("SLAVE  1", bms.Text);
                Until(() => Field<Label>(bms, "fw_version").Text == " 0.2.5  (16)", "versions 0x2000");
                Assert.Equal(" 0.1.2  (3)", Field<Label>(bms, "bootloader_version").Text);
                Assert.Equal("1.1", Field<Label>(bms, "hw_version_logic").Text);

                // inputs 0x2200:03 (node 2: bits 0, 2, 9 and DIP switch 2 set), then one output
                Tab(bms, 6);
                var inputs = Field<DataGridView>(bms, "dataGridServisTab");
                // Clicking this control reads the inputs into the grid and the outputs into the
                // relay labels.
                Click(bms, "FillServiceTabGrid");
                Until(() => Value(inputs, "AD_CONNECT_IN") == "1234", "inputs read");
                Until(() => Field<Label>(bms, "label_do_relay_1").Text == "High" && Field<Label>(bms, "label_do_relay_2").Text == "Low", "outputs read");
                Assert.Equal(new[] { "High", "Low", "High" }, new[] { "DI_IN_CON", "DI_OUT_CON", "DI_WAKEUP" }.Select(n => Value(inputs, n)));
                Assert.True(Field<Panel>(bms, "panSwitch_1_on").Visible && Field<Panel>(bms, "panSwitch_2_off").Visible, "DIP switches");
                Click(bms, "button_do_relay_2_high");
                // Setting relay 2 high must change node 2's output word at 0x2200:02 to 13, and
                // the label follows on a later read.
                Until(() => Read(DataTypes.u16, "0x2200", "0x02", 2) == "13", "output reaches the module");
                Until(() => Field<Label>(bms, "label_do_relay_2").Text == "High", "changed output shown");
                File.WriteAllText(Bench.SilentFile, "2 2200\n");   // the output word can't be read: nothing is written
                Click(bms, "button_do_output_1_high");
                // The button is enabled again once the click has finished; with nothing written,
                // this is the only sign to wait for.
                Until(() => Field<Button>(bms, "button_do_output_1_high").Enabled, "output click done");
                File.Delete(Bench.SilentFile);
                // The word still reads 13, so the click whose read failed wrote nothing.
                Assert.Equal("13", Read(DataTypes.u16, "0x2200", "0x02", 2));

                // gauge: status and date on the switch, reset through warning_form, enable
                Tab(bms, 0);
                var date = Field<Label>(bms, "labGaugeConfigDate");
                // Reset is clicked only after the gauge status has been read and the reset button
                // is enabled.
                Until(() => date.Text == "Config date: 15.3.2024" && Field<Button>(bms, "btnGAugeReset").Enabled, "gauge status 0x2005");
                Click(bms, "btnGAugeReset");
                // The reset asks through warning_form; Yes writes the reset to the module and
                // leads the window to read the gauge again.
                Click(Application.OpenForms.OfType<warning_form>().Single(), "btnYes");
                DateTime today = DateTime.UtcNow;
                // After the reset the label shows today's UTC date as day.month.year without
                // leading zeros, built the same way here.
                Until(() => date.Text == "Config date: " + today.Day + "." + today.Month + "." + today.Year, "gauge reset");
                new Sdo().write(DataTypes.u8, "0x2005", "0x0F", "0", 1000, 2);   // the gauge is switched off
                // Clicking the date label must lead to the switched-off gauge being shown, seen
                // through the enable button becoming enabled.
                Click(bms, "labGaugeConfigDate");
                Until(() => Field<Button>(bms, "btnGAugeEnable").Enabled, "gauge off shown");
                Click(bms, "btnGAugeEnable");
                // Enable must write 1 to 0x2005:0D and swap the buttons: reset becomes enabled and
                // enable becomes disabled.
                Until(() => Read(DataTypes.u16, "0x2005", "0x0D", 2) == "1" && Field<Button>(bms, "btnGAugeReset").Enabled
                            && !Field<Button>(bms, "btnGAugeEnable").Enabled, "gauge enabled");
            }
            finally { Bench.Stop(window); }
        }

        [Fact]
        public void The_master_window_changes_state_and_FET_sets_the_clock_and_shows_the_inverter()
        {
            var window = Bench.Start(slaves: 1);
            try
            {
                Assert.True(Bench.Cycles(1));
                // Row 0 of the module table is the master, node 1.
                var bms = Open(window, 0);
                Assert.Contains("MASTER", bms.Text);

                var state = Field<Label>(bms, "labStateValue");
                var pack = Field<Label>(bms, "labBattStatus_packVoltaga_value");
                Until(() => state.Text == "STANDBY", "state shown");
                Click(bms, "btnState_Maintenance");
                // The state request reaches node 1 as 11 in 0x6001:01; back in STANDBY, 5 is read
                // there.
                Until(() => Read(DataTypes.u8, "0x6001", "0x01", 1) == "11", "state change reaches the module");
                // The FET buttons are shown only in MAINTENANCE, which the refused-MAINTENANCE
                // test checks from the other side.
                Until(() => state.Text == "MAINTENANCE" && Field<Button>(bms, "btnFEToff").Visible, "state read back");
                Click(bms, "btnFEToff");
                // With the FETs off the pack voltage label reads 0.00 V; any other value counts as
                // on.
                Until(() => pack.Text == "0.00 V", "FET off");
                Click(bms, "btnFETon");
                Until(() => pack.Text != "0.00 V", "FET on");
                Click(bms, "btnState_standBy");
                Until(() => Read(DataTypes.u8, "0x6001", "0x01", 1) == "5" && state.Text == "STANDBY", "back to STANDBY");

                new Sdo().write(DataTypes.u32, "0x25FC", "0x00", "1000000000", 1000, 1);   // the module's clock is wrong (2001)
                var moduleTime = Field<Label>(bms, "electonicTime");
                Until(() => moduleTime.Text.Contains("2001"), "module clock shown");
                Field<CheckBox>(bms, "timeUTC").Checked = true;
                Click(bms, "Update_date");
                // With timeUTC checked, the clock at 0x25FC must come within 5 s of the PC's UTC
                // Unix seconds.
                Until(() => Math.Abs(long.Parse(Read(DataTypes.u32, "0x25FC", "0x00", 1)) - DateTimeOffset.UtcNow.ToUnixTimeSeconds()) < 5, "clock set");
                Until(() => moduleTime.Text.Contains(DateTime.UtcNow.Year.ToString()), "new module clock shown");
                // The newest TimeSettings log row must record that UTC time was set.
                Assert.Contains("SET UTC time", string.Join(";", LastRow("*TimeSettings*.csv")));

                var tabs = Field<TabControl>(bms, "tabControlBMS");
                var inverterTab = Field<TabPage>(bms, "tabInverter");
                // On the master the inverter tab is the eighth page, index 7.
                Assert.Equal(7, tabs.TabPages.IndexOf(inverterTab));
                Tab(bms, 7);
                Click(bms, "btnInverterData");
                var inverter = Field<DataGridView>(bms, "dataGridInverter_part1");
                // The inverter values come from 0x1F50:06; with one slave started, two OK modules
                // and none offline are expected.
                Until(() => Value(inverter, "Number of OK modules") == "2", "inverter data 0x1F50:06");
                Assert.Equal("0", Value(inverter, "Number of offline modules"));

                bms = Open(window, 1);   // with the inverter tab selected
                // Switching to a slave while the inverter tab is selected must not close the
                // window; 500 ms of pumping lets the switch finish first.
                Bench.Pump(() => false, 500);
                Assert.False(bms.IsDisposed);
                // tabs still refers to the same control because the window is reused, and the
                // selection has moved to the first tab.
                Assert.Equal(0, tabs.SelectedIndex);
                Assert.False(tabs.TabPages.Contains(inverterTab), "no inverter tab on a slave");
                Assert.False(Field<GroupBox>(bms, "DateTimeGroup").Visible, "no clock on a slave");
            }
            finally { Bench.Stop(window); }
        }

        [Fact]
        public void Parameters_are_read_written_in_MAINTENANCE_refused_outside_it_compared_and_restored()
        {
            var window = Bench.Start(slaves: 0);
            try
            {
                Assert.True(Bench.Cycles(1));
                var bms = Open(window, 0);
                var grid = Field<DataGridView>(bms, "dataGrid_Parameters");
                // Column 2 holds the value that is shown and edited; after the first read, each
                // row's column 2 must equal its column 3.
                Func<int, string> shown = row => grid.Rows[row].Cells[2].Value?.ToString();
                Until(() => grid.Rows.Count == 16 && Enumerable.Range(0, 16).All(r => shown(r) == grid.Rows[r].Cells[3].Value.ToString()), "parameters read");
                // Row 14 is MAX_CHARGE_CURRENT, which the checks below find on the device at
                // 0x6000:0F.
                Assert.Equal("MAX_CHARGE_CURRENT", grid.Rows[14].Cells[1].Value);

                Click(bms, "btnState_Maintenance");
                Until(() => Field<Label>(bms, "labStateValue").Text == "MAINTENANCE", "MAINTENANCE");
                Tab(bms, 2);
                Assert.False(grid.Rows[14].Cells[2].ReadOnly, "editable in MAINTENANCE");
                Enter(bms, 14, "120");
                // The written 120 must reach the device and then show in the grid.
                Until(() => Read(DataTypes.u16, "0x6000", "0x0F", 1) == "120" && shown(14) == "120", "parameter written");
                // Columns 2 to 8 of the newest change row must hold "1", XML, the name, the
                // previous 100, the written 120 twice, and CO_OK.
                Assert.Equal(new[] { "1", "XML", "MAX_CHARGE_CURRENT", "100", "120", "120", "CO_OK" }, LastRow("*parameterChange*.csv").Skip(2).Take(7));

                Click(bms, "btnReadParameter");
                Until(() => shown(14) == "120" && shown(13) == "2800", "parameters read again");
                Click(bms, "btnParameterTest");
                // The parameter test marks row 14, now changed to 120, in yellow and leaves row
                // 13, still 2800, white.
                Assert.Equal(Color.Yellow, grid.Rows[14].Cells[2].Style.BackColor);
                Assert.Equal(Color.White, grid.Rows[13].Cells[2].Style.BackColor);

                Click(bms, "btnParameterDefault");
                // Restoring the defaults sets the device value behind row 14 back to 100.
                Until(() => Read(DataTypes.u16, "0x6000", "0x0F", 1) == "100", "defaults restored");

                Tab(bms, 0);
                Click(bms, "btnState_standBy");
                Until(() => Field<Label>(bms, "labStateValue").Text == "STANDBY", "STANDBY");
                Tab(bms, 2);
                Assert.True(grid.Rows[14].Cells[2].ReadOnly, "read-only outside MAINTENANCE");
                // The cell is read-only outside MAINTENANCE, but Enter sets the value directly, so
                // a write is still requested; its refusal must appear in column 8 of the log.
                Enter(bms, 14, "130");
                Until(() => LastRow("*parameterChange*.csv")[8] == "CO_E_NO_WRITE_PERM", "write refused");
                Assert.Equal("100", shown(14));
                // After the refusal, both the grid and the device keep 100.
                Assert.Equal("100", Read(DataTypes.u16, "0x6000", "0x0F", 1));

                Tab(bms, 5);
                var label = Field<Label>(bms, "labCompare_XML_EDS");
                var tool = Field<DataGridView>(bms, "dataGridTool_6000_XML");
                Click(bms, "button1");
                // button1 compares the parameter lists from the XML and the EDS, and at first
                // finds them equal.
                Assert.Equal("all date are equal", label.Text);
                var parameter = DeviceProfile.array_Parameter[4];
                parameter.DataType = "uint16_t";   // the XML and the EDS differ in one type
                // The entry is read, changed and stored back into the static array, so the next
                // compare sees one differing data type.
                DeviceProfile.array_Parameter[4] = parameter;
                Click(bms, "button1");
                Assert.Equal(Color.Red, label.BackColor);
                // The mismatch turns the label red, and row 4 red in column 5 while column 4 is
                // green.
                Assert.Equal(Color.Red, tool.Rows[4].Cells[5].Style.BackColor);
                Assert.Equal(Color.Green, tool.Rows[4].Cells[4].Style.BackColor);
            }
            finally { Bench.Stop(window); }
        }

        [Fact]
        public void Saved_errors_are_downloaded_browsed_written_cleared_and_retried_and_lifetime_counters_erased()
        {
            var window = Bench.Start(slaves: 1);
            try
            {
                File.WriteAllText(Bench.AlarmFile, "2 5\n");   // a third record on top of the start-up ones
                Assert.True(Bench.Cycles(1));
                // Row 1 is the first slave, node 2.
                var bms = Open(window, 1);
                Tab(bms, 3);
                var records = Download(bms);
                Assert.Equal("Overvoltage cell", Value(records, "Err Name String"));
                Assert.Equal("2", Value(records, "node id"));   // in the 256-byte records only
                // The right arrow moves the view to the next record.
                Click(bms, "button_data_Error_right");
                Assert.Equal("State STARTUP -> STANDBY", Value(records, "Err Name String"));
                // The saved CSV line that starts with errNameString holds the record names in
                // columns 1 to 4; the fourth is empty, and NUL padding is trimmed.
                string[] names = File.ReadAllLines(Bench.LogFiles("*saved_error_ID_2_*.csv").Single()).Single(l => l.StartsWith("errNameString")).Split(';');
                Assert.Equal(new[] { "Overvoltage cell", "State STARTUP -> STANDBY", "Startup", "" }, names.Skip(1).Take(4).Select(n => n.TrimEnd('\0')));

                // Clearing asks first; after Yes, a new download shows an empty name for the first
                // record.
                ClickYes(bms, "Data_error_button");
                records = Download(bms);
                Assert.Equal("", Value(records, "Err Name String"));

                // a failed download shows the wait and is asked again until it succeeds
                File.WriteAllText(Bench.SilentFile, "2\n");
                Click(bms, "button_data_error");
                // With node 2 silent the download fails with an SDO timeout; the retry counter
                // rises and the wait label stays up.
                Until(() => global_var.errorErrorDownloadReguestCounter >= 1, "failed download retried");
                Assert.Equal(error_codes.CO_E_SDO_TIMEOUT, global_var.errorErrorDownloadReguest);
                Assert.Equal("Please wait", Field<Label>(bms, "labWaitErrorDownload").Text);
                File.Delete(Bench.SilentFile);
                // Once the file is gone a retry succeeds, the records show again, and the retry
                // counter goes back to 0.
                Until(() => Field<GroupBox>(bms, "groupSavedError").Visible && records.Rows.Count > 0, "download after the retry");
                Assert.Equal(0, global_var.errorErrorDownloadReguestCounter);

                Tab(bms, 4);
                var counters = Field<DataGridView>(bms, "dataGrid_counters");
                Click(bms, "tabGetCounters");
                // Before erasing, the counters hold -5, 70000.0 and at least 3600 s of charge
                // time.
                Assert.Equal(new[] { "-5", "70000.0" }, new[] { Value(counters, "Minimum Temperature (degC)"), Value(counters, "Maximum Discharge Current (mA)") });
                Assert.True(uint.Parse(Value(counters, "Charge Time (sec)")) >= 3600);
                Click(bms, "tabSaveLifeTime");
                // Saving writes exactly one Lifetime file.
                Assert.Single(Bench.LogFiles("*_Lifetime_data_*.csv"));
                ClickYes(bms, "btnLifetime_erase");
                // Erase asks first; after Yes, the minimum temperature at 0x6004:01 reads 0.
                Until(() => Read(DataTypes.s16, "0x6004", "0x01", 2) == "0", "lifetime erased");
                Click(bms, "tabGetCounters");
                Assert.Equal(new[] { "0", "0.0" }, new[] { Value(counters, "Minimum Temperature (degC)"), Value(counters, "Maximum Discharge Current (mA)") });
                // Charge time is only required to drop below 3600, not to be exactly 0.
                Assert.True(uint.Parse(Value(counters, "Charge Time (sec)")) < 3600);
            }
            finally { Bench.Stop(window); }
        }

        [Fact]
        public void Older_firmware_has_217_byte_error_records_and_a_refused_MAINTENANCE_leaves_the_state()
        {
            // No slaves, firmware 0x20300, and a device that refuses MAINTENANCE.
            var window = Bench.Start(slaves: 0, fw: "0x20300", refuseMaintenance: true);
            try
            {
                Assert.True(Bench.Cycles(1));
                var bms = Open(window, 0);
                Tab(bms, 3);
                var records = Download(bms);
                Assert.Equal("20300", Value(records, "FW Version"));
                // The older records carry FW Version 20300 and have no node id row, so Value
                // returns null for it.
                Assert.Null(Value(records, "node id"));
                Click(bms, "button_data_Error_right");
                Assert.Equal("Startup", Value(records, "Err Name String"));
                Assert.Equal("20300", Value(records, "FW Version"));

                Tab(bms, 0);
                Click(bms, "btnState_Maintenance");
                // The request flag clears once the state write has been sent; one more cycle then
                // reads the state back.
                Until(() => !BMSwindow_functions_variable.blnBMSwindow_reguest_6001_2, "state request sent");
                Assert.True(Bench.Cycles(1));
                Assert.Equal("5", Read(DataTypes.u8, "0x6001", "0x01", 1));
                // The device stays at 5, and the window shows STANDBY instead of the requested
                // state.
                Until(() => Field<Label>(bms, "labStateValue").Text == "STANDBY", "refused state shown");
                Assert.False(Field<Button>(bms, "btnFETon").Visible, "no FET buttons outside MAINTENANCE");
            }
            finally { Bench.Stop(window); }
        }
    }
}
