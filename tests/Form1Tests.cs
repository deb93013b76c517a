using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace CSSample.Tests
{
    /// <summary>
    /// Drives Form1 through its own controls, as Program starts it, on the stand-in DDC library and
    /// the monitors of stubs/monitors.txt.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class Form1Tests
    {
        private static readonly string MonitorsFile =
            Path.Combine(TestContext.CurrentContext.TestDirectory, "monitors.txt");

        private Form1 form;

        [SetUp]
        public void SetUp()
        {
            // The helper reads the monitors in InitDDCHelper, which the form's Load calls.
            Environment.SetEnvironmentVariable("DDCHELPER_MONITORS", MonitorsFile);
            form = new Form1();
            form.Show();
            Application.DoEvents();
        }

        [TearDown]
        public void TearDown()
        {
            form.Close();
            form.Dispose();
        }

        private T Find<T>(string Name) where T : Control
        {
            return (T)form.Controls.Find(Name, true).Single();
        }

        /// <summary>
        /// The lines of monitors.txt that start with the given key, one list a monitor.
        /// </summary>
        private static List<List<string>> MonitorLines(string Key)
        {
            List<List<string>> Result = new List<List<string>>();
            foreach (string line in File.ReadAllLines(MonitorsFile))
            {
                if (line == "monitor")
                    Result.Add(new List<string>());
                else if (line.StartsWith(Key + " "))
                    Result[Result.Count - 1].Add(line.Substring(Key.Length + 1));
            }
            return Result;
        }

        /// <summary>
        /// The RAW EDID rows that the monitor's bytes give: "00: " to "70: ", each byte in hex and
        /// a space after it.
        /// </summary>
        private static string[] ExpectedRows(int Monitor)
        {
            return MonitorLines("edid")[Monitor].Select((line, row) => (row * 16).ToString("X2") + ": " + line + " ").ToArray();
        }

        private string[] EDIDRows()
        {
            return Find<ListBox>("lbEDID").Items.Cast<object>().Select(item => item.ToString()).ToArray();
        }

        private void Select(int Monitor)
        {
            Find<ComboBox>("cbMonitors").SelectedIndex = Monitor;
        }

        private void Click(string Name)
        {
            Find<Button>(Name).PerformClick();
        }

        /// <summary>
        /// Clicks a button that shows a message box, and returns the box's text after closing it.
        /// The box is modal, so a timer started before the click finds it among the open forms.
        /// </summary>
        private string ClickForMessage(string Name)
        {
            string Text = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (open == form)
                        continue;
                    // Under Mono the box's text is kept in the private field msgbox_text.
                    Text = (string)open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(open);
                    timer.Stop();
                    open.Close();
                }
            };
            timer.Start();
            Click(Name);
            timer.Stop();
            timer.Dispose();
            return Text;
        }

        /// <summary>
        /// The monitor list holds the three names from their EDIDs, once each and in order, and the
        /// first is selected with its bytes shown.
        /// </summary>
        private void AssertListsMonitorsAndShowsFirst()
        {
            ComboBox monitors = Find<ComboBox>("cbMonitors");
            Assert.That(monitors.Items.Cast<object>().Select(item => item.ToString()),
                Is.EqualTo(new[] { "Northwind 24", "Contoso 27W", "Fabrikam 32" }));
            Assert.That(monitors.SelectedIndex, Is.EqualTo(0));
            Assert.That(EDIDRows(), Is.EqualTo(ExpectedRows(0)));
        }

        [Test]
        public void StartListsMonitorNamesAndShowsFirstEDID()
        {
            AssertListsMonitorsAndShowsFirst();
        }

        [Test]
        public void RefreshListsMonitorsOnceAndSelectsFirst()
        {
            Select(1);
            Click("bkRefresh");
            AssertListsMonitorsAndShowsFirst();
        }

        [Test]
        public void ChoosingMonitorShowsItsEDID()
        {
            Select(2);
            Assert.That(EDIDRows(), Is.EqualTo(ExpectedRows(2)));
        }

        [Test]
        public void GetBrightnessShowsSelectedMonitorsCurrentValue()
        {
            Select(1);
            Click("bkGetBrightness");
            Assert.That(Find<TextBox>("edBright").Text, Is.EqualTo(MonitorLines("brightness")[1][0].Split(' ')[1]));
        }

        [Test]
        public void SetBrightnessKeepsValidValueAndIgnoresOthers()
        {
            TextBox bright = Find<TextBox>("edBright");
            string Max = MonitorLines("brightness")[1][0].Split(' ')[2];
            Select(1);
            bright.Text = "60";
            Click("bkSetBrightness");
            foreach (string entry in new[] { "", "bright", (int.Parse(Max) + 1).ToString(), "-1" })
            {
                bright.Text = entry;
                Click("bkSetBrightness");
                Click("bkGetBrightness");
                Assert.That(bright.Text, Is.EqualTo("60"), "after setting '" + entry + "'");
            }
        }

        [Test]
        public void GetCapabilitiesShowsSelectedMonitorsString()
        {
            Select(1);
            Assert.That(ClickForMessage("bkGetCapabilities"), Is.EqualTo(MonitorLines("capabilities")[1][0]));
        }

        [Test]
        public void GetDisplayTypeShowsTypeOrUnknown()
        {
            Select(1);
            Assert.That(ClickForMessage("bkGetDisplayType"), Is.EqualTo("Organic light emitting diode (LED) display"));
            Select(2);
            Assert.That(ClickForMessage("bkGetDisplayType"), Is.EqualTo("Unknown"));
        }
    }
}
