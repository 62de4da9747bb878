// Stand-in for System.IO.Ports.SerialPort, whose Mono build cannot open a pseudo-terminal and never
// raises DataReceived. Compiled into the program only when not building on Windows; holds only the
// members the form calls. It reads and writes the device file PortName; a background thread puts what
// arrives into a buffer and raises DataReceived off the UI thread, as the real one does.
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace System.IO.Ports
{
    internal class SerialDataReceivedEventArgs : EventArgs
    {
    }

    internal delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    internal class SerialPort : Component
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc")]
        private static extern int poll([In, Out] PollFd[] fds, UIntPtr nfds, int timeout);

        private const short POLLIN = 1;
        private readonly List<byte> received = new List<byte>();
        private volatile FileStream reader;
        private FileStream writer;

        public event SerialDataReceivedEventHandler DataReceived;

        public Encoding Encoding { get; set; }
        public string PortName { get; set; }
        public int BaudRate { get; set; }
        public Parity Parity { get; set; }
        public StopBits StopBits { get; set; }
        public int DataBits { get; set; }
        public Handshake Handshake { get; set; }
        public int ReadTimeout { get; set; }
        public int WriteTimeout { get; set; }
        public int WriteBufferSize { get; set; }

        public SerialPort(IContainer container)
        {
            container.Add(this);
        }

        public bool IsOpen
        {
            get { return writer != null; }
        }

        public int BytesToRead
        {
            get { lock (received) return received.Count; }
        }

        public void Open()
        {
            reader = new FileStream(PortName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            writer = new FileStream(PortName, FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
            new Thread(ReadLoop) { IsBackground = true }.Start(reader);
        }

        // Waits for data by poll() so that Close can end the thread: a blocked read would go on
        // taking bytes from the device after the port is closed.
        private void ReadLoop(object stream)
        {
            FileStream input = (FileStream)stream;
            PollFd[] fds = { new PollFd { fd = (int)input.SafeFileHandle.DangerousGetHandle(), events = POLLIN } };
            byte[] buffer = new byte[256];
            while (input == reader)
            {
                if (poll(fds, (UIntPtr)1, 100) <= 0 || input != reader)
                    continue;
                int count = input.Read(buffer, 0, buffer.Length);
                if (count <= 0)
                    break;
                lock (received)
                {
                    for (int i = 0; i < count; i++)
                        received.Add(buffer[i]);
                }
                SerialDataReceivedEventHandler handler = DataReceived;
                if (handler != null)
                    handler(this, new SerialDataReceivedEventArgs());
            }
            input.Dispose();
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            lock (received)
            {
                count = Math.Min(count, received.Count);
                received.CopyTo(0, buffer, offset, count);
                received.RemoveRange(0, count);
                return count;
            }
        }

        public void DiscardInBuffer()
        {
            lock (received) received.Clear();
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            if (writer == null)
                throw new InvalidOperationException("The port is closed.");
            writer.Write(buffer, offset, count);
            writer.Flush();
        }

        public void Close()
        {
            if (reader == null)
                return;
            reader = null;
            writer.Dispose();
            writer = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }
    }
}
