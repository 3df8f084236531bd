/*
 * Shows an About window with two tabs: a fixed table of battery module parameters, and a software
 * identification page whose version text is chosen from values in the version class. All of the
 * content is filled in by the Load handler after InitializeComponent has created the controls. The
 * close button shuts the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static TorsaVo.global_var;


namespace TorsaVo
{
    public partial class Help_about : Form
    {
        public Help_about()
        {
            // This call must run before anything touches the controls. It creates them, wires Load
            // and the click handlers, and sets the placeholder text "label1" that Load later
            // overwrites.
            InitializeComponent();
        }

        private void Help_about_Load(object sender, EventArgs e)
        {
            // Manual placement makes the form use the Location set next instead of a position the
            // system chooses. With the main window stored at (100, 200), the offset of 50 on each
            // axis puts this window at (150, 250).
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(global_var.intMainWindow_x + 50, global_var.intMainWindow_y+50);
            lab_about_desc_1.Text = "SW version: ";
            lab_about_desc_2.Text = "Date:  ";
            lab_about_2.Text = version.sw_date;
            // These four checks run in order and are not exclusive, so if two of the compared
            // values are equal, the later matching branch wins. A byteGUIversion above
            // byteGUIversion_set_dev that matches neither the pro value nor the user_param value
            // leaves the placeholder "label1".
            if (version.byteGUIversion < version.byteGUIversion_set_dev)
            {
                lab_about_1.Text = version.sw_version_user;
            }
            if (version.byteGUIversion == version.byteGUIversion_set_dev)
            {
                lab_about_1.Text = version.sw_version_user + version.sw_version_dev;
            }
            if (version.byteGUIversion == version.byteGUIversion_set_pro)
            {
                lab_about_1.Text = version.sw_version_user + version.sw_version_pro;
            }
            if (version.byteGUIversion == version.byteGUIversion_user_param)
            {
                lab_about_1.Text = version.sw_version_user;
            }

            // Unlike the block above, this is an else-if chain, so at most one text applies.
            // byteGUIversion_set_user is tested only here, and a value matching none of the four
            // leaves "label1".
            if (version.byteGUIversion == version.byteGUIversion_set_dev)
                labGUIversion.Text = "Development Version";
            else if (version.byteGUIversion == version.byteGUIversion_set_pro)
                labGUIversion.Text = "Pro Version";
            else if (version.byteGUIversion == version.byteGUIversion_set_user)
                labGUIversion.Text = "User Version";
            else if (version.byteGUIversion == version.byteGUIversion_user_param)
                labGUIversion.Text = "User Version with nonCritical parameters";

            // Each row is one object per column (parameter name, value), added as fixed strings
            // rather than read from the device. Load runs once per form instance, so each new
            // Help_about shows these 29 rows once.
            dataGrid_basicParameter.Rows.Add(new Object[] { "Nominal Voltage(Vdc)", "51.2" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "Nominal Capacity(Wh)", "5120" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "Usable Capacity(Wh)", "5000" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "Depth of discharge(%)", "97" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "Dimension(mm)", "442 * 426 * 160" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "Weight(Kg)", "47.5" });

            dataGrid_basicParameter.Rows.Add(new Object[] { "Discharge Voltage(Vdc)", "44.8" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "Charge Voltage(Vdc)", "58.4" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "Recommended Charge Current", "50" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "Normal Charge/ Discharge Current(A)", "75 *" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "Max.continuous Charge / Discharge Current(A)", "100 *" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "Peak Charge / Discharge Current(A)", "140@15sec" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "Communication", "RS485, CAN" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "Configuration (max. in 1 battery group)", "32pcs" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "Working Temperature", "0°C ~55°C Charge" });
            // An empty name cell continues the parameter in the row above, here splitting the
            // temperature range into a charge line and a discharge line.
            dataGrid_basicParameter.Rows.Add(new Object[] { "", "-20°C ~55°C Discharge" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "Shelf Temperature", "-20°C ~35°C" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "Short current / duration time", "< 2000A / 1ms" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "Cooling type", "Natural" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "IP rating of enclosure", "IP20" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "Humidity", " 5 % ~95 % (RH)No Condensation" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "Altitude(m)", " ≤3000" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "Certification", " IEC62619 / CE / UN38.3" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "Design life", "10 + Years(25°C / 77°F)" });
            dataGrid_basicParameter.Rows.Add(new Object[] { "Reference standards", "IEC62619," });
            // Four rows with empty names continue the list of reference standards started in the
            // row above.
            dataGrid_basicParameter.Rows.Add(new Object[] { "", "IEC63056," });
            dataGrid_basicParameter.Rows.Add(new Object[] { "", "IEC61000 - 6 - 2," });
            dataGrid_basicParameter.Rows.Add(new Object[] { "", "IEC61000 - 6 - 3," });
            dataGrid_basicParameter.Rows.Add(new Object[] { "", "UN38.3" });
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // What happens to this instance afterwards depends on how it was opened: a form shown
            // with Show is disposed when closed, while one shown with ShowDialog is only hidden.
            this.Close();
        }

        private void tabPage1_Click(object sender, EventArgs e)
        {

        }

        private void tabPage2_Click(object sender, EventArgs e)
        {

        }
    }
}
