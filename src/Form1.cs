/*
 * Lists attached monitors through the DDCHelperLT native library, shows the selected monitor's
 * 128-byte EDID block as hex, and reads or changes monitor settings. When the form loads, it
 * initializes the helper and runs the same refresh as the Refresh button. The refresh walks
 * EnumGetFirst and then EnumGetNext, storing each handle in Displays and the name taken from its
 * EDID in cbMonitors. Displays and the combo box items share indexes, so each other handler turns
 * the selected index into a handle. The brightness, capabilities and display-type buttons each
 * pass that handle to native calls and show the result.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace CSSample
{
    public partial class Form1 : Form
    {
        [DllImport("DDCHelperLT.dll")]
        private static extern uint InitDDCHelper();

        [DllImport("DDCHelperLT.dll")]
        private static extern uint DeinitDDCHelper();

        [DllImport("DDCHelperLT.dll")]
        private static extern uint EnumGetFirst(ref uint Display);

        [DllImport("DDCHelperLT.dll")]
        private static extern uint EnumGetNext(ref uint Display);

        /// <summary>
        /// The callee writes into the memory EDID points to; callers here pass a pinned 128-byte
        /// array.
        /// </summary>
        [DllImport("DDCHelperLT.dll")]
        private unsafe static extern uint ReadEDID(uint Device, void* EDID);

        /// <summary>
        /// Fills buffer up to MaxLen characters; bkGetCapabilities_Click sizes the buffer from
        /// GetMonitorCapabilitesStrLen.
        /// </summary>
        [DllImport("DDCHelperLT.dll")]
        private static extern uint GetMonitorCapabilitesStr(uint Device, [Out]StringBuilder buffer, uint MaxLen);

        [DllImport("DDCHelperLT.dll")]
        private static extern uint GetMonitorCapabilitesStrLen(uint Device);

        [DllImport("DDCHelperLT.dll")]
        private static extern uint GetMonitorTechnologyType(uint Device);

        [DllImport("DDCHelperLT.dll")]
        private static extern uint GetMonitorBrightness(uint Device, ref uint MinBrightness, ref uint CurBrightness, ref uint MaxBrightness);

        [DllImport("DDCHelperLT.dll")]
        private static extern uint SetMonitorBrightness(uint Device, uint NewBrightness);

        [DllImport("DDCHelperLT.dll")]
        private unsafe static extern uint GetEDIDOption(void* EDID, uint OptionIndex, StringBuilder buffer, uint MaxLen);

        /// <summary>
        /// Codes compared against the GetMonitorTechnologyType result in bkGetDisplayType_Click;
        /// any other value is reported as Unknown.
        /// </summary>
        private const int TECHNOLOGY_MASKCRT = 1;
        private const int TECHNOLOGY_GRILLCRT = 2;
        private const int TECHNOLOGY_TFT = 3;
        private const int TECHNOLOGY_LCOS = 4;
        private const int TECHNOLOGY_PLASMA = 5;
        private const int TECHNOLOGY_OLED = 6;
        private const int TECHNOLOGY_EL = 7;
        private const int TECHNOLOGY_MEM = 8;
        private const int TECHNOLOGY_FED = 9;

        /// <summary>
        /// Option indexes for GetEDIDOption; of these, only EDID_MONITORNAME is passed, to label
        /// each monitor in cbMonitors.
        /// </summary>
        private const int EDID_PNPID = 1;
        private const int EDID_MANUFACTURER = 2;
        private const int EDID_OPTIMALRESX = 3;
        private const int EDID_OPTIMALRESY = 4;
        private const int EDID_SERIALNUMBER = 5;
        private const int EDID_MONITORNAME = 6;
        private const int EDID_MINHFREQ = 7;
        private const int EDID_MAXHFREQ = 8;
        private const int EDID_MINVFREQ = 9;
        private const int EDID_MAXVFREQ = 10;
        private const int EDID_GAMMA = 11;
        private const int EDID_MANUFACTUREDATE = 12;
        private const int EDID_INPUTTYPE = 13;
        private const int EDID_HSIZE = 14;
        private const int EDID_VSIZE = 15;
        private const int EDID_ASPECTRATIO = 16;
        private const int EDID_POWERMAN = 17;
        private const int EDID_VERSION = 18;
        private const int EDID_DISPLAYTYPE = 19;

        /// <summary>
        /// Monitor handles in enumeration order. Index i here matches item i in cbMonitors, so the
        /// two lists must be filled together. There is room for ten entries at first, and the array
        /// doubles when the enumeration fills it.
        /// </summary>
        private uint[] Displays = new uint[10];
        /// <summary>
        /// Number of handles stored by the last refresh; during enumeration it is also the slot the
        /// next call writes into.
        /// </summary>
        private uint MyDisplayCount;
    
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the 128-byte EDID block and widens each byte to a char, so every character lies in
        /// 0 to 255 and DumpEDID can split each one into two hex digits. The fixed statement pins
        /// the array so the native call writes straight into it.
        /// </summary>
        private unsafe string ReadStringEDID(uint Display)
        {
            byte[] data = new byte[128];
            StringBuilder sb = new StringBuilder(128);
            fixed (byte* ptr = data)
            {
                ReadEDID(Display, ptr);
                for (int i = 0; i < 128; i++)
                    sb.Append((char)data[i]);
            }
            return sb.ToString();
        }

        private unsafe void bkRefresh_Click(object sender, EventArgs e)
        {
            // Restarting the count at zero overwrites old handles from the start, which keeps
            // Displays aligned with the cleared combo box.
            MyDisplayCount = 0;
            cbMonitors.Items.Clear();
            // The code treats a zero return as success; when the first call returns non-zero, the
            // list stays empty and no EDID is shown.
            if (EnumGetFirst(ref Displays[MyDisplayCount]) == 0)
            {
                byte[] data = new byte[128];
                StringBuilder sb;
                string Name;
                ReadStringEDID(Displays[MyDisplayCount]);
                // The EDID is read into a pinned buffer because GetEDIDOption takes a pointer to
                // the raw bytes and writes the monitor name into sb, at most 128 characters.
                fixed (byte* ptr = data)
                {
                    ReadEDID(Displays[MyDisplayCount], ptr);
                    sb = new StringBuilder(128);
                    GetEDIDOption(ptr, EDID_MONITORNAME, sb, 128);
                    Name = sb.ToString();
                }
                cbMonitors.Items.Add(Name);
                MyDisplayCount++;

                // Each zero return stores a handle in the next slot; the first non-zero return
                // ends the loop, and the slot it was given is not counted.
                while (EnumGetNext(ref Displays[MyDisplayCount]) == 0)
                {
                    ReadStringEDID(Displays[MyDisplayCount]);
                    fixed (byte* ptr = data)
                    {
                        ReadEDID(Displays[MyDisplayCount], ptr);
                        sb = new StringBuilder(128);
                        GetEDIDOption(ptr, EDID_MONITORNAME, sb, 128);
                        Name = sb.ToString();
                    }
                    cbMonitors.Items.Add(Name);
                    MyDisplayCount++;
                    // The next EnumGetNext writes to Displays[MyDisplayCount], so a full array
                    // grows first.
                    if (MyDisplayCount == Displays.Length)
                        Array.Resize(ref Displays, Displays.Length * 2);
                }
                // Selecting the first monitor and dumping its EDID shows data right after a
                // refresh.
                cbMonitors.SelectedIndex = 0;
                DumpEDID(Displays[0]);
            }            
        }

        /// <summary>
        /// The helper is initialized before the first enumeration, so the monitor list is filled as
        /// soon as the form opens.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            InitDDCHelper();
            bkRefresh_Click(sender, e);
        }

        private void cbMonitors_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 means no monitor is selected and would be out of range for Displays.
            if (cbMonitors.SelectedIndex < 0)
                return;
            DumpEDID(Displays[cbMonitors.SelectedIndex]);
        }

        /// <summary>
        /// Fills lbEDID with eight rows of sixteen bytes, each row prefixed by its offset.
        /// </summary>
        private void DumpEDID(uint Display)
        {
            char[] NumberChars = new char[] {'0', '1', '2', '3', '4', '5', '6', '7',
                                             '8', '9', 'A', 'B', 'C', 'D', 'E', 'F'};
            StringBuilder sb = new StringBuilder(100);
            string EDID;

            EDID = ReadStringEDID(Display);
            lbEDID.Items.Clear();

            for (int i = 0; i < 128; i += 16)
            {
                // i advances by 16 and stays below 128, so i >> 4 is the row number and i & 0xF is
                // always zero; for i = 32 the prefix is "20: ".
                sb.Append(NumberChars[i >> 4]);
                sb.Append(NumberChars[i & 0xF]);
                sb.Append(": ");
                for (int j = 0; j < 16; j++)
                {
                    // Each character holds one byte, so its high nibble and then its low nibble
                    // index NumberChars; a byte of 167 prints as "A7 ".
                    sb.Append(NumberChars[EDID[i + j] >> 4]);
                    sb.Append(NumberChars[EDID[i + j] & 0xF]);
                    sb.Append(' ');
                }
                lbEDID.Items.Add(sb.ToString());
                // Resetting the length reuses the builder for the next row.
                sb.Length = 0;
            }
        }

        private void bkGetBrightness_Click(object sender, EventArgs e)
        {
            int selIdx = cbMonitors.SelectedIndex;
            if (selIdx < 0)
                return;
            // Only the current value reaches edBright; the minimum and maximum outputs are not
            // displayed.
            uint MinBright = 0, CurBright = 0, MaxBright = 0;

            GetMonitorBrightness(Displays[selIdx], ref MinBright, ref CurBright, ref MaxBright);
            edBright.Text = CurBright.ToString();
        }

        private void bkSetBrightness_Click(object sender, EventArgs e)
        {
            int selIdx = cbMonitors.SelectedIndex;
            if (selIdx < 0)
                return;
            int value;
            // Text that isn't an integer leaves the monitor unchanged and shows no message.
            if (!int.TryParse(edBright.Text, out value))
                return;
            SetMonitorBrightness(Displays[selIdx], (uint)value);
        }

        private void bkGetCapabilities_Click(object sender, EventArgs e)
        {
            int selIdx = cbMonitors.SelectedIndex;
            if (selIdx < 0)
                return;
            // The buffer gets one character more than the reported length, and the same count goes
            // in as MaxLen, so the helper is told the builder's full capacity; a reported length
            // of 200 gives a capacity and MaxLen of 201.
            uint capsLen = GetMonitorCapabilitesStrLen(Displays[selIdx]);
            StringBuilder sb = new StringBuilder((int)capsLen + 1);
            GetMonitorCapabilitesStr(Displays[selIdx], sb, capsLen + 1);
            MessageBox.Show(sb.ToString());
        }

        private void bkGetDisplayType_Click(object sender, EventArgs e)
        {
            int selIdx = cbMonitors.SelectedIndex;
            if (selIdx < 0)
                return;
            // Result stays Unknown for any value outside 1 to 9.
            string Result = "Unknown";
            uint Val = GetMonitorTechnologyType(Displays[selIdx]);

            switch (Val)
            {
                case TECHNOLOGY_MASKCRT : { Result = "Shadow-mask cathode ray tube (CRT)"; break; }
                case TECHNOLOGY_GRILLCRT : { Result = "Aperture-grill CRT"; break; }
                case TECHNOLOGY_TFT : { Result = "Thin-film transistor (TFT) display"; break; }
                case TECHNOLOGY_LCOS : { Result = "Liquid crystal on silicon (LCOS) display"; break; }
                case TECHNOLOGY_PLASMA : { Result = "Plasma display"; break; }
                case TECHNOLOGY_OLED : { Result = "Organic light emitting diode (LED) display"; break; }
                case TECHNOLOGY_EL : { Result = "Electroluminescent display"; break; }
                case TECHNOLOGY_MEM : { Result = "Microelectromechanical display"; break; }
                case TECHNOLOGY_FED : { Result = "Field emission device (FED) display"; break; }
            }
            
            MessageBox.Show(Result);
        }                
    }
}
