using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using JaldeVo;
using Xunit;

namespace JaldeVo.Tests
{
    // Drives the real window as Program starts it; the controller's stand-in is plugged in by socat.
    [Collection("window")]
    public class WindowTests : IDisposable
    {
        /// <summary>
        /// The name starts with ttyACM, so the Management stub lists it as a USB serial device.
        /// </summary>
        const string Link = "/dev/ttyACMtest";
        readonly Process controller;

        public WindowTests()
        {
            string device = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StreetlampDevice.exe");
            controller = Process.Start("socat", "pty,raw,echo=0,link=" + Link + ",ignoreeof EXEC:\"mono " + device + "\"");
            // Blocks until socat has made the link, so the window never searches for ports before
            // the device exists. Times out as a failed test after 10 seconds.
            WaitFor(() => File.Exists(Link));
        }

        public void Dispose()
        {
            // WriteToUnpluggedControllerKeepsTheWindow has already killed the process, and Kill on
            // an exited process throws.
            if (!controller.HasExited)
                controller.Kill();
            controller.WaitForExit();
            File.Delete(Link);
        }

        internal static void WaitFor(Func<bool> condition)
        {
            // The test thread is the form's UI thread, so DoEvents must pump messages here, or the
            // form's own work would never run. The last check decides pass or fail after the
            // timeout.
            DateTime until = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(condition());
        }

        internal static Control Find(Form form, string name)
        {
            // Searches child controls recursively and takes the first match. A missing name throws
            // IndexOutOfRangeException.
            return form.Controls.Find(name, true)[0];
        }

        // Runs the action and closes the modal dialog it opens; returns that dialog, or null.
        internal static Form CloseDialog(Action action)
        {
            Form dialog = null;
            // A WinForms timer ticks through the message loop that ShowDialog pumps, so it fires
            // while action is still blocked inside the dialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal)
                    {
                        dialog = form;
                        // Stops before closing so that a later tick cannot close a second form.
                        timer.Stop();
                        form.Close();
                        return;
                    }
                }
            };
            timer.Start();
            action();
            // If the action opened no modal form, the timer never matched, and null is returned.
            timer.Dispose();
            return dialog;
        }

        // Opens a window and waits until it has read the controller's last value, the slave IP address.
        static Form Open()
        {
            // The form is shown without Application.Run. WaitFor's DoEvents supplies its message
            // loop.
            Form form = new Streetlamp_Control();
            form.Show();
            WaitFor(() => Find(form, "panel_slaveAddr").Visible);
            return form;
        }

        static void Close(Form form)
        {
            ((Button)Find(form, "button_close")).PerformClick();
        }

        [Fact]
        public void StartReadsTheControllersValues()
        {
            Form form = Open();
            // Pairs of control name and expected text. The device holds 9 for the DMX address and
            // the window shows 10. 0xC0A8000A gives first octet 192 and fourth octet 10.
            string[] expected = { "textBox2", Link, "textBox_serial1", "4711", "textBox_swversion", "103", "textBox_DMXadd", "10",
                "textBox_IPadd_1", "192", "textBox_IPadd_4", "10", "textBox_Subnet_3", "255", "textBox_Subnet_4", "0",
                "textBox_Gateway_4", "1", "textBox_IPslave_4", "11" };
            for (int i = 0; i < expected.Length; i += 2)
                Assert.Equal(expected[i + 1], Find(form, expected[i]).Text);
            Assert.True(Find(form, "button_writeadd").Enabled);
            Close(form);
        }

        [Theory]
        [InlineData("button_writeadd", "textBox_DMXadd", "37")]
        [InlineData("button_writeIPadd", "textBox_IPadd_", "10.1.2.3")]
        [InlineData("button_writeSubnet", "textBox_Subnet_", "255.255.240.0")]
        [InlineData("button_writeGateway", "textBox_Gateway_", "10.1.2.254")]
        [InlineData("button_writeIPadd_slave", "textBox_IPslave_", "10.1.2.4")]
        public void WriteReachesTheController(string button, string boxes, string value)
        {
            string[] parts = value.Split('.');
            string[] names = new string[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                names[i] = parts.Length == 1 ? boxes : boxes + (i + 1);
            Form form = Open();
            for (int i = 0; i < parts.Length; i++)
                Find(form, names[i]).Text = parts[i];
            ((Button)Find(form, button)).PerformClick();
            WaitFor(() => Find(form, "label_success").Visible);
            Assert.Equal("Value written to Controller.", Find(form, "label_success").Text);
            Close(form);

            // A fresh window reads again from the device, which keeps values while its process
            // runs. Matching texts therefore prove the write arrived.
            form = Open();
            for (int i = 0; i < parts.Length; i++)
                Assert.Equal(parts[i], Find(form, names[i]).Text);
            Close(form);
        }

        [Fact]
        public void WriteToUnpluggedControllerKeepsTheWindow()
        {
            Form form = Open();
            controller.Kill();
            controller.WaitForExit();
            ((Button)Find(form, "button_writeadd")).PerformClick();
            // Gives any answer handling time to run before checking that no success was reported.
            Thread.Sleep(300);
            Application.DoEvents();
            Assert.False(Find(form, "label_success").Visible);
            // Any modal dialog that closing opens is dismissed. The window must still end
            // disposed.
            CloseDialog(() => Close(form));
            Assert.True(form.IsDisposed);
        }

        [Theory]
        [InlineData("button_writeadd", "textBox_DMXadd", "0", "10")]
        [InlineData("button_writeadd", "textBox_DMXadd", "497", "10")]
        [InlineData("button_writeIPadd", "textBox_IPadd_3", "256", "0")]
        public void OutOfRangeValueSendsNothing(string button, string box, string value, string stored)
        {
            Form form = Open();
            Find(form, box).Text = value;
            // An out-of-range value must raise a modal message on the click.
            Assert.NotNull(CloseDialog(() => ((Button)Find(form, button)).PerformClick()));
            Thread.Sleep(300);
            Application.DoEvents();
            Assert.False(Find(form, "label_success").Visible);
            Close(form);

            form = Open();
            Assert.Equal(stored, Find(form, box).Text);
            Close(form);
        }

        [Fact]
        public void InfoOpensItsDialog()
        {
            Form form = Open();
            // The Info button must open an Info form modally.
            Assert.IsType<Info>(CloseDialog(() => ((Button)Find(form, "button_Infos")).PerformClick()));
            Close(form);
        }

        [Fact]
        public void CloseClosesTheWindow()
        {
            Form form = Open();
            Close(form);
            Assert.True(form.IsDisposed);
        }
    }

    /// <summary>
    /// No socat link is created here, so no ttyACM device is listed for the window to use.
    /// </summary>
    [Collection("window")]
    public class NoControllerTests
    {
        [Fact]
        public void NoUsbPortClosesTheProgram()
        {
            Form form = new Streetlamp_Control();
            // The error message appears modally while Show runs, so Show itself is the action
            // whose dialog gets closed.
            Form message = WindowTests.CloseDialog(form.Show);
            Assert.Equal("Error", message.Text);
            Assert.True(form.IsDisposed);
        }
    }
}
