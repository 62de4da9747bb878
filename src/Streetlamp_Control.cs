/*
 * Finds a USB serial device through WMI, opens it at 115200 baud and reads and writes the settings
 * of a controller as 16-byte frames encrypted with AES-128 in ECB mode. Each frame carries a
 * target byte, a type and a command in bytes 0 to 2, a 32-bit value most significant byte first in
 * bytes 3 to 6, and an inverted end-around-carry checksum in byte 15. Once the form is shown it
 * connects, then timer_sequ sends one read request per tick. Replies arrive through DataReceived
 * and are marshalled to the UI thread; lookupserial decrypts and checks them and fills the text
 * boxes. Each write button sends one value frame, and timer_BL_send follows it with a request
 * whose matching reply shows the success label. The same timer also drives a reconnect run and a
 * restart run, told apart by ranges of sequstate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.IO.Ports;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Management;


namespace JaldeVo
{
    /// <summary>
    /// Single form holding the port, the shared state and every handler. The handlers run on the UI
    /// thread because serial replies are marshalled there with Invoke and Windows Forms timer ticks
    /// arrive there too.
    /// </summary>
    public class Streetlamp_Control : System.Windows.Forms.Form
    {
        #region dialogs and info
        /// <summary>
        /// Modal dialog created once with the form and reopened by button_Infos_Click on each
        /// press.
        /// </summary>
        Info info = new Info();
        Select_Serial_Port_Dialog Sel_Serial_Dialog = new Select_Serial_Port_Dialog();
        #endregion

        #region defines and Variables
        private const int MAX_CLIENTS = 1;
        //Class level declarations
        public AsyncCallback pfnWorkerCallBack;
        private Socket m_mainSocket;
        private Socket[] m_workerSocket = new Socket[10];
        private int m_clientCount = 0;

        /// <summary>
        /// Byte image that send_next_file_packet writes out in 256-byte steps; inputdata_cur_offset
        /// is where the next packet starts, and sendBLstart resets it to 0.
        /// </summary>
        byte[] inputdata;
        int inputdata_cur_offset;

        string serRX;
        /// <summary>
        /// Step of the timer_sequ state machine. 0 and 4 to 10 form the read-out run started by
        /// readECUdata, 100 to 103 the reconnect run from startBLmode, and 199 to 209 the restart
        /// run from Start_App_from_BL. Any other value makes a tick do nothing.
        /// </summary>
        int sequstate = 0;
        /// <summary>
        /// Receive mode. lookupserial parses frames only while this is 0; sendBLstart sets it to 1,
        /// after which incoming bytes are left in the port buffer.
        /// </summary>
        int AppBL_State = 0;

        /// <summary>
        /// Reset to 0 by sendBLstart together with the file offset.
        /// </summary>
        private int countbl;
        #endregion

        #region designer fields
        private System.ComponentModel.IContainer components;
        private System.IO.Ports.SerialPort serialPort;
        private System.Windows.Forms.Button button_Infos;
        private System.Windows.Forms.Button button_close;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBox_serial1;
        private System.Windows.Forms.TextBox textBox_swversion;
        private System.Windows.Forms.Timer timer_sequ;
        private System.Windows.Forms.Timer timer_BL_send;
        private System.Windows.Forms.Button button_writeadd;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_DMXadd;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label_success;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox_IPadd_1;
        private System.Windows.Forms.Button button_writeIPadd;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBox_IPadd_2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBox_IPadd_3;
        private System.Windows.Forms.TextBox textBox_IPadd_4;
        private System.Windows.Forms.TextBox textBox_Subnet_4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_Subnet_3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBox_Subnet_2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBox_Subnet_1;
        private System.Windows.Forms.TextBox textBox_Gateway_4;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBox_Gateway_3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBox_Gateway_2;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox textBox_Gateway_1;
        private System.Windows.Forms.Button button_writeSubnet;
        private System.Windows.Forms.Button button_writeGateway;
        private System.Windows.Forms.Button button_writeIPadd_slave;
        private System.Windows.Forms.TextBox textBox_IPslave_4;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox textBox_IPslave_3;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox textBox_IPslave_2;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox textBox_IPslave_1;
        private System.Windows.Forms.Panel panel_slaveAddr;
        #endregion

        #region forms
        /// <summary>
        /// The Shown event, not the constructor, starts the connection, so the form is already on
        /// screen before any WMI lookup, message box or port open happens.
        /// </summary>
        public Streetlamp_Control()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.Shown += Streetlamp_Control_Shown;
        }
        /// <summary>
        /// The order matters: con_serial opens the port before readECUdata starts sending requests.
        /// If opening failed the requests still go out on the timer, and each failed write is
        /// caught silently inside sendAppMsg.
        /// </summary>
        void Streetlamp_Control_Shown(object sender, EventArgs e)
        {
            con_serial();
            readECUdata();
            
        }
        #endregion

        #region Comunication_serial
        /// <summary>
        /// Stores the port name in globalVars, where discon_ser's error text reads it back, then
        /// configures and opens the port. These settings replace the 57600 baud set in
        /// InitializeComponent: 115200 baud, 8 data bits, no parity, one stop bit, no handshake,
        /// and 500 ms read and write timeouts. Any failure, such as a busy or missing port, only
        /// shows a message box, so callers check serialPort.IsOpen afterwards.
        /// </summary>
        private void connect_serial(string serialPortNr)
        {
            globalVars.serialPortNr = serialPortNr;
            try
            {
                // Code page 28591 is ISO-8859-1, which maps each byte 0 to 255 to one character,
                // so any text passing through the port keeps its byte values.
                serialPort.Encoding = Encoding.GetEncoding(28591);

                serialPort.PortName = serialPortNr; //------ from settings 
                serialPort.BaudRate = 115200;
                serialPort.Parity = System.IO.Ports.Parity.None;
                serialPort.StopBits = System.IO.Ports.StopBits.One;
                serialPort.DataBits = 8;
                serialPort.Handshake = System.IO.Ports.Handshake.None;
                serialPort.ReadTimeout = 500;
                serialPort.WriteTimeout = 500;
                serialPort.Open();

            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(globalVars.serialPortNr + " not available!", "Error",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);

            }
        }


        /// <summary>
        /// Closes the port. An exception while closing is reported in a message box and not
        /// rethrown, so button_close_Click still goes on to close the form.
        /// </summary>
        private void discon_ser() //-----------serial disconnect
        {
            try
            {
                serialPort.Close();

            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Cannot close " + globalVars.serialPortNr + "  Port", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// DataReceived is raised on a secondary thread, so Invoke runs lookupserial on the UI
        /// thread, where it can read the port and update controls. Invoke blocks the event thread
        /// until lookupserial finishes.
        /// </summary>
        private void serialPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            this.Invoke(new MethodInvoker(delegate
            {
                lookupserial();
            }));
        }
        /// <summary>
        /// Reads one 16-byte encrypted frame only when at least that many bytes are waiting; with
        /// fewer, nothing is consumed and the bytes wait for a later DataReceived. Byte 1 selects
        /// the branch: 0x31 for answers to the timer_sequ requests, 0x32 for the type send_long
        /// writes with, and 0x30 for the type of the acknowledge request. Byte 2 holds the command
        /// and bytes 3 to 6 the value.
        /// </summary>
        private void lookupserial()
        // called after serial receive, processes the valid messages.
        {
            byte[] myUnEncData = new byte[16];
            byte[] myEncData = new byte[16];
            UInt32 sum = 0;
            Byte i = 0;
            if (AppBL_State == 0)
            {
                if (serialPort.BytesToRead > 15)
                {
                    serialPort.Read(myEncData, 0, 16);
                    // ECB mode decrypts each 16-byte block on its own, so a frame does not depend
                    // on any earlier one.
                    myUnEncData = Decrypt(myEncData);

                    // Everything after the 16 bytes just read is thrown away, including any
                    // further complete frame that had already arrived.
                    serialPort.DiscardInBuffer();
                    if (myUnEncData[1] == 0x31)
                    {

                        // Ones'-complement style sum of bytes 0 to 14, an 8-bit add whose carry is
                        // added back in. Example: a running sum of 0xF0 plus byte 0x20 gives
                        // 0x110, which exceeds 255 and becomes 0x10; since 0x10 is below 0x20 a
                        // carry happened, and the sum becomes 0x11.
                        for (i = 0; i <= 14; i++)
                        {
                            sum += myUnEncData[i];
                            if (sum > 255)
                            {
                                sum -= 256;
                            }
                            if (sum < myUnEncData[i])
                                sum++; // add carry
                        }

                        Byte checksum = (Byte)sum;
                        // For a frame 01 31 A1 followed by zeros the sum is 0xD3, so byte 15 must
                        // be 0x2C.
                        checksum = (byte)~checksum; //invert check sum
                        if (myUnEncData[15] == checksum)
                        {
                            if (myUnEncData[2] == 0xA2)
                            {
                                // Bytes 3 to 6 form a big-endian 32-bit number, so 00 00 01 2C
                                // gives 300. The 256UL factors keep the arithmetic unsigned
                                // 64-bit.
                                UInt64 swversion = myUnEncData[3] * 256UL*256*256 + myUnEncData[4] * 256UL * 256 + myUnEncData[5] * 256UL + myUnEncData[6] ;
                                textBox_swversion.Text = swversion.ToString();

                            }
                            if (myUnEncData[2] == 0xA1)
                            {
                                UInt64 serial = myUnEncData[3] * 256UL*256*256 + myUnEncData[4] * 256UL * 256 + myUnEncData[5] * 256UL + myUnEncData[6];
                                textBox_serial1.Text = serial.ToString();

                            }

                            if (myUnEncData[2] == 0x80)
                            {
                                // The value arrives zero-based, and adding 1 shows it in the 1 to
                                // 496 range the user edits, matching the minus 1 in
                                // button_writeadd_Click. Bytes 00 00 00 63 (99) display as 100.
                                UInt64 DMXaddress = 1 + myUnEncData[3] * 256UL*256*256 + myUnEncData[4] * 256UL * 256 + myUnEncData[5] * 256UL + myUnEncData[6];
                                textBox_DMXadd.Text = DMXaddress.ToString();
                            }

                            if (myUnEncData[2] == 0x85) // IP address
                            {
                                // Each of bytes 3 to 6 is one dotted-quad octet, most significant
                                // first, so C0 A8 01 0A fills the boxes with 192, 168, 1 and 10.
                                textBox_IPadd_1.Text = myUnEncData[3].ToString();
                                textBox_IPadd_2.Text = myUnEncData[4].ToString();
                                textBox_IPadd_3.Text = myUnEncData[5].ToString();
                                textBox_IPadd_4.Text = myUnEncData[6].ToString();

                            }

                            if (myUnEncData[2] == 0x86) // Subnet address
                            {
                                textBox_Subnet_1.Text = myUnEncData[3].ToString();
                                textBox_Subnet_2.Text = myUnEncData[4].ToString();
                                textBox_Subnet_3.Text = myUnEncData[5].ToString();
                                textBox_Subnet_4.Text = myUnEncData[6].ToString();

                            }

                            if (myUnEncData[2] == 0x87) // Gateway address
                            {
                                textBox_Gateway_1.Text = myUnEncData[3].ToString();
                                textBox_Gateway_2.Text = myUnEncData[4].ToString();
                                textBox_Gateway_3.Text = myUnEncData[5].ToString();
                                textBox_Gateway_4.Text = myUnEncData[6].ToString();

                            }

                            if (myUnEncData[2] == 0x88) // slave address
                            {
                                // A valid 0x88 answer makes the slave-address panel visible before
                                // its four boxes are filled.
                                this.panel_slaveAddr.Visible = true;
                                textBox_IPslave_1.Text = myUnEncData[3].ToString();
                                textBox_IPslave_2.Text = myUnEncData[4].ToString();
                                textBox_IPslave_3.Text = myUnEncData[5].ToString();
                                textBox_IPslave_4.Text = myUnEncData[6].ToString();

                            }
                            else
                                sum = 0;
                        }


                    }
                    // Frames of type 0x32 are checksummed but change nothing on screen.
                    if (myUnEncData[1] == 0x32)
                    {
                        for (i = 0; i <= 14; i++)
                        {
                            sum += myUnEncData[i];
                            if (sum > 255)
                            {
                                sum -= 256;
                            }
                            if (sum < myUnEncData[i])
                                sum++; // add carry
                        }

                        Byte checksum = (Byte)sum;
                        checksum = (byte)~checksum; //invert check sum
                        if ((myUnEncData[15] == checksum)&&(myUnEncData[2] != 0x80))
                        {
                            sum = 0;
                        }
                    }
                    // A valid type 0x30 frame with command 0x42 matches the type and command that
                    // timer_BL_send_Tick sends after each write, and it brings back the success
                    // label that the write buttons hid.
                    if (myUnEncData[1] == 0x30)
                    {
                        for (i = 0; i <= 14; i++)
                        {
                            sum += myUnEncData[i];
                            if (sum > 255)
                            {
                                sum -= 256;
                            }
                            if (sum < myUnEncData[i])
                                sum++; // add carry
                        }

                        Byte checksum = (Byte)sum;
                        checksum = (byte)~checksum; //invert check sum
                        if (myUnEncData[15] == checksum)
                        {
                            if (myUnEncData[2] == 0x42)
                            {
                                this.label_success.Text = "Value written to Controller.";
                                this.label_success.Visible = true;
                            }
                            else
                                sum = 0;

                        }
                    }

                }
            }
        }
        #endregion

        #region Bottoms and events

        private void button_Infos_Click(object sender, System.EventArgs e)
        {
            // ShowDialog blocks until the Info dialog is closed.
            info.ShowDialog();
        }

        private void button_close_Click(object sender, System.EventArgs e)
        {
            // The port is closed before the form. con_serial also reaches this path through
            // PerformClick to quit when no device is found.
            discon_ser();
            Close();
        }
        #endregion

        #region comunication
        /// <summary>
        /// Builds a request with byte 0 fixed at 0x01, the given type and command, and a zero
        /// payload. It then adds the inverted checksum, encrypts the frame and writes 16 bytes.
        /// Example: type 0x31 with command 0x80 sums to 0xB2, so byte 15 is 0x4D. Write errors,
        /// including a closed port, are swallowed, so a failed request simply gets no answer.
        /// </summary>
        private void sendAppMsg(Byte Type, Byte command)
        {

            //------------------------------
            // Sending starting sequenz Message to supply
            //----------------------------------
            byte[] SendMessage = new byte[16];
            byte[] encptMessage = new byte[16];
            byte checkSum = 0;
            SendMessage[0] = 0x01;
            SendMessage[1] = Type;
            SendMessage[2] = command;
            SendMessage[3] = 0;
            SendMessage[4] = 0;
            SendMessage[5] = 0;
            SendMessage[6] = 0;
            SendMessage[7] = 0;
            SendMessage[8] = 0;
            SendMessage[9] = 0;
            SendMessage[10] = 0;
            SendMessage[11] = 0;
            SendMessage[12] = 0;
            SendMessage[13] = 0;
            SendMessage[14] = 0;
             
            // Same sum as in lookupserial, done in byte arithmetic. After the wrapping add, a
            // result smaller than the byte just added means it wrapped, so 1 is added back.
            for (Byte tmp = 0; tmp <= 14; tmp++)
            {
                checkSum = (byte)(checkSum + SendMessage[tmp]);
                if (checkSum < SendMessage[tmp])
                    checkSum = (byte)(checkSum + 1); // add carry
            }
            checkSum = (byte)~checkSum; //invert check sum
            SendMessage[15] = checkSum;

            // Encrypt
            try
            {
                encptMessage = Encrypt(SendMessage);
                serialPort.Write(encptMessage, 0, 16);
            }
            catch
            {

            }
        }
        #endregion comunication

        #region eventfunctions
        /// <summary>
        /// Asks WMI for Win32_SerialPort entries and picks a port whose Description contains USB or
        /// CDC; when several match, the last one listed wins. Its DeviceID, such as COM5, is shown
        /// in textBox2. With no match it shows an error and closes the form; otherwise it opens the
        /// port with connect_serial and, if the port really opened, enables the five write buttons.
        /// A ManagementException from the query also ends in closing the form.
        /// </summary>
        private void con_serial()
        {

            ManagementScope connectionScope = new ManagementScope();
            SelectQuery serialQuery = new SelectQuery("SELECT * FROM Win32_SerialPort");
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(connectionScope, serialQuery);
            string portnr = "None";


            try
            {

                foreach (ManagementObject item in searcher.Get())
                {
                    string desc = item["Description"].ToString();
                    string deviceId = item["DeviceID"].ToString();

                    // The single | evaluates both Contains calls, but the result is the same as
                    // with ||.
                    if ((desc.Contains("USB")) | (desc.Contains("CDC")))
                    {
                        portnr = deviceId;
                        this.textBox2.Text = portnr;
                    }
                }    //end of comport collection foreach


                if (portnr == "None")
                {
                    MessageBox.Show("Could not find USB Connection. Please check connection and re-run program.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.button_close.PerformClick(); //close app
                }
                else
                {
                    connect_serial(portnr);
                    if (serialPort.IsOpen)
                    {
                        this.button_writeadd.Enabled = true;
                        this.button_writeIPadd.Enabled = true;
                        this.button_writeSubnet.Enabled = true;
                        this.button_writeGateway.Enabled = true;
                        this.button_writeIPadd_slave.Enabled = true;
                    }
                }

            }
            catch (ManagementException)
            {
                MessageBox.Show("Could not find USB Connection. Please Check Driver.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.button_close.PerformClick(); //close app
            }
        }
        #endregion
        #region Encrypt/Decrypt
        /// <summary>
        /// AES-128 in ECB mode with zero padding. A 16-byte frame encrypts to exactly one 16-byte
        /// block, and ECB does not use the IV. Frames round-trip only when Decrypt holds the same
        /// key bytes.
        /// </summary>
        public static byte[] Encrypt(byte[] input)
        {
            // placeholder key
            byte[] key = new byte[]
            {
                0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,
                0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00
                };
            AesManaged crypto = new AesManaged
            {
                KeySize = 128,
                Key = key,
                BlockSize = 128,
                Mode = CipherMode.ECB,
                Padding = PaddingMode.Zeros,
                IV = new byte[16]


            };

            return crypto.CreateEncryptor(crypto.Key, crypto.IV).TransformFinalBlock(input, 0, input.Length);

        }

        /// <summary>
        /// Same cipher settings as Encrypt but with its own key array, so its output equals
        /// Encrypt's only if both arrays hold the same bytes.
        /// </summary>
        public static byte[] Encrypt_sdk(byte[] input)
        {
            // placeholder key
            byte[] key = new byte[]
            {
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
                };
            AesManaged crypto = new AesManaged
            {
                KeySize = 128,
                Key = key,
                BlockSize = 128,
                Mode = CipherMode.ECB,
                Padding = PaddingMode.Zeros,
                IV = new byte[16]
            };
            return crypto.CreateEncryptor(crypto.Key, crypto.IV).TransformFinalBlock(input, 0, input.Length);
        }

        /// <summary>
        /// Inverse of Encrypt. PaddingMode.Zeros strips nothing on decryption, so a 16-byte input
        /// yields 16 bytes and any trailing zero bytes stay part of the frame.
        /// </summary>
        public static byte[] Decrypt(byte[] input)
        {
            // placeholder key
            byte[] key = new byte[]
            {
                0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,
                0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00
                };
            AesManaged crypto = new AesManaged
            {
                KeySize = 128,
                Key = key,
                BlockSize = 128,
                Mode = CipherMode.ECB,
                Padding = PaddingMode.Zeros,
                IV = new byte[16]
            };

            return crypto.CreateDecryptor(crypto.Key, crypto.IV).TransformFinalBlock(input, 0, input.Length);

        }

        #endregion Encrypt/Decrypt
        #region dbg_functions
        /// <summary>
        /// Hex dump without separators: {0x0A, 0xFF} becomes 0AFF.
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            return BitConverter.ToString(ba).Replace("-", "");
        }
        #endregion

        #region forms_eventhandler
        private void buttom_autocon_Click(object sender, EventArgs e)
        {
            // Reruns only the port search and open; it does not restart the read-out.
            con_serial(); //connect serial
        }

        /// <summary>
        /// Clears the two read-only boxes and arms timer_sequ at 100 ms from state 0. The seven
        /// read requests then go out one per tick: A1 at about 100 ms, then A2, 80, 85, 86, 87 and
        /// 88. At 800 ms, state 10 stops the timer.
        /// </summary>
        private void readECUdata()
        {
            sequstate = 0;
            textBox_serial1.Text = "";
            textBox_swversion.Text = "";

            timer_sequ.Interval = 100;
            timer_sequ.Enabled = true;
        }

        /// <summary>
        /// Each tick handles one state and moves it on. A new interval takes effect by disabling
        /// and re-enabling the timer, so the new period counts from that moment.
        /// </summary>
        private void timer_sequ_Tick(object sender, EventArgs e)
        {
            
            if (sequstate == 0)
            {
                sendAppMsg(0x31, 0xA1); // get Serial
                
                // The read-out continues at state 4, skipping 1 to 3.
                sequstate = 4;
                return;
            }
            if (sequstate == 4)
            {
                sendAppMsg(0x31, 0xA2); // get swversion
               
                sequstate++;
                return;
            }
            if (sequstate == 5)
            {
                sendAppMsg(0x31, 0x80); // get DMX address
                
                sequstate++;
                return;
            }
            if (sequstate == 6)
            {
                sendAppMsg(0x31, 0x85); // get IP address
               
                sequstate++;
                return;
            }
            if (sequstate == 7)
            {
                sendAppMsg(0x31, 0x86); // get Subnet address

                sequstate++;
                return;
            }
            if (sequstate == 8)
            {
                sendAppMsg(0x31, 0x87); // get Gateway address

                sequstate++;
                return;
            }
            if (sequstate == 9)
            {
                sendAppMsg(0x31, 0x88); // get Slave my address

                sequstate++;
                return;
            }

            // Restart run: send APP, close the port, wait, reopen, then quit. From closing at 200
            // to reopening at 208 the waits add up to 1000 + 1000 + 6 × 1200 = 9200 ms before
            // con_serial searches again.
            if (sequstate == 199) // re-start into app
            {
                Send_Start_App_from_BL();
                timer_sequ.Enabled = false;
                timer_sequ.Interval = 100;
                sequstate++;
                timer_sequ.Enabled = true;
                return;
            }
            if (sequstate == 200) // re-start into app
            {
                discon_ser();
                timer_sequ.Enabled = false;
                timer_sequ.Interval = 1000;
                timer_sequ.Enabled = true;
                sequstate++;
                return;

            }
            if (sequstate == 201)
            {
                
                timer_sequ.Enabled = false;
                timer_sequ.Interval = 1000;
                timer_sequ.Enabled = true;
                sequstate++;
                return;

            }
            if (sequstate == 202)
            {

                timer_sequ.Enabled = false;
                timer_sequ.Interval = 1200;
                timer_sequ.Enabled = true;
                sequstate++;
                return;

            }
            if (sequstate == 203)
            {

                timer_sequ.Enabled = false;
                timer_sequ.Interval = 1200;
                timer_sequ.Enabled = true;
                sequstate++;
                return;

            }
            if (sequstate == 204)
            {

                timer_sequ.Enabled = false;
                timer_sequ.Interval = 1200;
                timer_sequ.Enabled = true;
                sequstate++;
                return;

            }
            if (sequstate == 205)
            {

                timer_sequ.Enabled = false;
                timer_sequ.Interval = 1200;
                timer_sequ.Enabled = true;
                sequstate++;
                return;

            }
            if (sequstate == 206)
            {

                timer_sequ.Enabled = false;
                timer_sequ.Interval = 1200;
                timer_sequ.Enabled = true;
                sequstate++;
                return;

            }
            if (sequstate == 207)
            {

                timer_sequ.Enabled = false;
                timer_sequ.Interval = 1200;
                timer_sequ.Enabled = true;
                sequstate++;
                return;

            }
            if (sequstate == 208)
            {

                // con_serial searches afresh here, so it may pick a different COM port than
                // before.
                con_serial();
                timer_sequ.Enabled = false;
                timer_sequ.Interval = 1200;
                timer_sequ.Enabled = true;
                sequstate++;
                return;

            }
            // Final step: stops the timer, resets the state, clears the version box, informs the
            // user, then closes the port and the form. There is no return, but with sequstate back
            // at 0 none of the later checks match.
            if (sequstate == 209)
            {
                timer_sequ.Enabled = false;
                sequstate = 0;
                this.button_close.Enabled = true;
                this.button_writeadd.Enabled = false;
                this.textBox_swversion.Text = "";
                MessageBox.Show("Finished, Updater will close now", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                discon_ser();
                Close();

            }
            // Reconnect run from startBLmode: close the port and wait 1500 ms, reopen through
            // con_serial at 101, let one 100 ms tick pass at 102, then at 103 stop the timer and
            // call sendBLstart.
            if (sequstate == 100)
            {
                discon_ser();
                timer_sequ.Enabled = false;
                timer_sequ.Interval = 1500;
                sequstate++;

                timer_sequ.Enabled = true;
                return;
            }
            if (sequstate == 101)
            {
                timer_sequ.Enabled = false;
                con_serial();
                sequstate++;
                timer_sequ.Interval = 100;
                timer_sequ.Enabled = true;
                return;
            }
            if (sequstate == 102)
            {
                sequstate++;
                return;
            }
            if (sequstate == 103)
            {
                timer_sequ.Enabled = false;
                sequstate = 0;
                sendBLstart();
                return;
            }

            // End of the read-out run: stopping the timer means no more requests go out until
            // readECUdata arms it again.
            if (sequstate == 10)
            {
                sequstate = 0;
                timer_sequ.Enabled = false;
                return;
            }

        }
        /// <summary>
        /// One-shot: it disables itself first so it fires once per write, then sends type 0x30 with
        /// command 0x42 and byte 0 set to 0x01. The write handlers enable it right after send_long.
        /// No Interval is set in InitializeComponent, so the Windows Forms default of 100 ms
        /// separates the two frames.
        /// </summary>
        private void timer_BL_send_Tick(object sender, System.EventArgs e)
        {
            timer_BL_send.Enabled = false;
            sendAppMsg(0x01, 0x30, 0x42);
        }
        /// <summary>
        /// Writes 257 bytes of inputdata from the current offset, then advances the offset by 256
        /// whether or not the write succeeded.
        /// </summary>
        private void send_next_file_packet()
        {
            try
            {
                serialPort.Write(inputdata, inputdata_cur_offset, 257);
                
            }
            catch
            {
                MessageBox.Show("Err writing to serial", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            inputdata_cur_offset += 256;


        }
        /// <summary>
        /// Sends type 0x30 with command 0xE3 and hands over to states 100 to 103 of timer_sequ,
        /// which close and reopen the port and end in sendBLstart.
        /// </summary>
        private void startBLmode()
        {
            //-------------------------------
            // startig Bootloader procedure
            //------------------------------
            sendAppMsg(0x30, 0xE3);



            sequstate = 100;

            timer_sequ.Interval = 100;
            timer_sequ.Enabled = true;

        }
        /// <summary>
        /// Sets AppBL_State to 1, which stops lookupserial from reading frames, and resets the file
        /// offset and counter. It empties the receive buffer so earlier replies are not read later,
        /// then writes the three ASCII bytes S, B, L without framing or encryption. textBox2 then
        /// shows a dash instead of the port name.
        /// </summary>
        private void sendBLstart()
        {
            string myString = "SBL";
            byte[] toSend = System.Text.Encoding.ASCII.GetBytes(myString);
            AppBL_State = 1;
            inputdata_cur_offset = 0;
            countbl = 0;
            serialPort.DiscardInBuffer();
            serialPort.Write(toSend, 0, 3);
            this.textBox2.Text = "-";



        }
        private void Start_App_from_BL()
        {
            // State 199 runs after 2000 ms, and the timer then walks through the restart run.
            sequstate = 199;
            timer_sequ.Interval = 2000;
            timer_sequ.Enabled = true;

        }
        private void Send_Start_App_from_BL()
        {
            string myString = "APP";
            byte[] toSend = System.Text.Encoding.ASCII.GetBytes(myString);
            // The three ASCII bytes A, P, P go out directly, with no frame layout, checksum or
            // encryption.
            serialPort.Write(toSend, 0, 3);

        }
        #endregion
        #region events



        /// <summary>
        /// TryParse leaves tmp at 0 for empty or non-numeric text, which the lower bound rejects.
        /// Accepted values 1 to 496 are sent zero-based: entering 100 sends 99 as bytes 00 00 00
        /// 63, with command 0x80 and byte 0 set to 0x10. label_success is hidden first, so an old
        /// success message is not shown while the new write is pending.
        /// </summary>
        private void button_writeadd_Click(object sender, EventArgs e)
        // writing DMX address
        {
            UInt32 tmp;
            UInt32.TryParse(textBox_DMXadd.Text, out tmp);
            this.label_success.Visible = false;
            if (tmp < 1)
            {
                MessageBox.Show("Please Enter valid DMX address in range 1 to 496");
                return;
            }
            if (tmp > 496)
            {
                MessageBox.Show("Please Enter valid DMX address in range 1 to 496");
                return;
            }
            tmp = tmp - 1;
            send_long(0x10, 0x32, 0x80, tmp);


            this.timer_BL_send.Enabled = true;
        }

        /// <summary>
        /// Same frame as the two-argument sendAppMsg, but byte 0 comes from MotorNr;
        /// timer_BL_send_Tick calls it with 0x01.
        /// </summary>
        private void sendAppMsg(byte MotorNr, byte Type, byte command)
        {

            //------------------------------
            // Sending starting sequenz Message to supply
            //----------------------------------
            byte[] SendMessage = new byte[16];
            byte[] encptMessage = new byte[16];
            byte checkSum = 0;
            SendMessage[0] = MotorNr;
            SendMessage[1] = Type;
            SendMessage[2] = command;
            SendMessage[3] = 0;
            SendMessage[4] = 0;
            SendMessage[5] = 0;
            SendMessage[6] = 0;
            SendMessage[7] = 0;
            SendMessage[8] = 0;
            SendMessage[9] = 0;
            SendMessage[10] = 0;
            SendMessage[11] = 0;
            SendMessage[12] = 0;
            SendMessage[13] = 0;
            SendMessage[14] = 0;
             
            for (Byte tmp = 0; tmp <= 14; tmp++)
            {
                checkSum = (byte)(checkSum + SendMessage[tmp]);
                if (checkSum < SendMessage[tmp])
                    checkSum = (byte)(checkSum + 1); // add carry
            }
            checkSum = (byte)~checkSum; //invert check sum
            SendMessage[15] = checkSum;

            // Encrypt
            try
            {
                encptMessage = Encrypt(SendMessage);
                serialPort.Write(encptMessage, 0, 16);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Frame carrying a 32-bit value in bytes 3 to 6, most significant first.
        /// BitConverter.GetBytes returns bytes in machine order, which is little-endian on x86 and
        /// x64, so tmpword[3] is the top byte there. Example: 0xC0A8010A goes out as C0 A8 01 0A.
        /// Encryption runs outside the try, so only errors from the write are swallowed.
        /// </summary>
        private void send_long(byte MotorNr, byte Type, byte command, UInt32 longvar)
        {

            //------------------------------
            // Sending starting sequenz Message to supply
            //----------------------------------
            byte[] SendMessage = new byte[16];
            byte[] encptMessage = new byte[16];
            byte checkSum = 0;
            byte tmp;
            byte[] tmpword = BitConverter.GetBytes(longvar);

            SendMessage[0] = MotorNr;
            SendMessage[1] = Type;
            SendMessage[2] = command;
            SendMessage[3] = tmpword[3];
            SendMessage[4] = tmpword[2];
            SendMessage[5] = tmpword[1];
            SendMessage[6] = tmpword[0];
            SendMessage[7] = 0;
            SendMessage[8] = 0;
            SendMessage[9] = 0;
            SendMessage[10] = 0;
            SendMessage[11] = 0;
            SendMessage[12] = 0;
            SendMessage[13] = 0;
            SendMessage[14] = 0;
             
            for (tmp = 0; tmp <= 14; tmp++)
            {
                checkSum = (byte)(checkSum + SendMessage[tmp]);
                if (checkSum < SendMessage[tmp])
                    checkSum = (byte)(checkSum + 1); // add carry
            }
            checkSum = (byte)~checkSum; //invert check sum
            SendMessage[15] = checkSum;

            // Encrypt
            encptMessage = Encrypt(SendMessage);

            try
            {
                serialPort.Write(encptMessage, 0, 16);
            }
            catch
            {

            }
        }




        #endregion

        private void button_writeIPadd_Click(object sender, EventArgs e)
        // writing IP address
        {
            UInt32 tmp;
            try
            {
                tmp = Byte.Parse(textBox_IPadd_1.Text) * 0x01000000u +
                      Byte.Parse(textBox_IPadd_2.Text) * 0x00010000u +
                      Byte.Parse(textBox_IPadd_3.Text) * 0x00000100u +
                      Byte.Parse(textBox_IPadd_4.Text);
            }
            catch
            {
                MessageBox.Show("Please Enter valid IP address: four numbers in range 0 to 255");
                return;
            }

            this.label_success.Visible = false;
            send_long(0x10, 0x32, 0x85, tmp);
            this.timer_BL_send.Enabled = true;
        }

        private void button_writeSubnet_Click(object sender, EventArgs e)
        // writing subnet mask
        {
            UInt32 tmp;
            try
            {
                tmp = Byte.Parse(textBox_Subnet_1.Text) * 0x01000000u +
                      Byte.Parse(textBox_Subnet_2.Text) * 0x00010000u +
                      Byte.Parse(textBox_Subnet_3.Text) * 0x00000100u +
                      Byte.Parse(textBox_Subnet_4.Text);
            }
            catch
            {
                MessageBox.Show("Please Enter valid subnet mask: four numbers in range 0 to 255");
                return;
            }

            this.label_success.Visible = false;
            send_long(0x10, 0x32, 0x86, tmp);
            this.timer_BL_send.Enabled = true;
        }

        /// <summary>
        /// Gateway octets are packed the same way and written with command 0x87, the same command
        /// the read-out uses to fetch them.
        /// </summary>
        private void button_writeGateway_Click(object sender, EventArgs e)
        // writing gateway address
        {
            UInt32 tmp;
            try
            {
                tmp = Byte.Parse(textBox_Gateway_1.Text) * 0x01000000u +
                      Byte.Parse(textBox_Gateway_2.Text) * 0x00010000u +
                      Byte.Parse(textBox_Gateway_3.Text) * 0x00000100u +
                      Byte.Parse(textBox_Gateway_4.Text);
            }
            catch
            {
                MessageBox.Show("Please Enter valid gateway address: four numbers in range 0 to 255");
                return;
            }

            this.label_success.Visible = false;
            send_long(0x10, 0x32, 0x87, tmp);
            this.timer_BL_send.Enabled = true;
        }

        /// <summary>
        /// Slave address octets are packed the same way and written with command 0x88, the command
        /// whose valid read answer also makes panel_slaveAddr visible.
        /// </summary>
        private void button_writeIPadd_slave_Click(object sender, EventArgs e)
        // writing slave IP address
        {
            UInt32 tmp;
            try
            {
                tmp = Byte.Parse(textBox_IPslave_1.Text) * 0x01000000u +
                      Byte.Parse(textBox_IPslave_2.Text) * 0x00010000u +
                      Byte.Parse(textBox_IPslave_3.Text) * 0x00000100u +
                      Byte.Parse(textBox_IPslave_4.Text);
            }
            catch
            {
                MessageBox.Show("Please Enter valid slave IP address: four numbers in range 0 to 255");
                return;
            }

            this.label_success.Visible = false;
            send_long(0x10, 0x32, 0x88, tmp);
            this.timer_BL_send.Enabled = true;
        }

        #region designer
        /// <summary>
        /// Disposes the designer container, which owns serialPort and both timers because they were
        /// created with this.components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The 57600 baud and 50 ms interval set here are replaced by
        /// connect_serial and the timer-arming methods before use. The DataReceived and Tick
        /// subscriptions made here are what drive lookupserial and both timer handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Streetlamp_Control));
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.button_Infos = new System.Windows.Forms.Button();
            this.button_close = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox_serial1 = new System.Windows.Forms.TextBox();
            this.textBox_swversion = new System.Windows.Forms.TextBox();
            this.timer_sequ = new System.Windows.Forms.Timer(this.components);
            this.timer_BL_send = new System.Windows.Forms.Timer(this.components);
            this.button_writeadd = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_DMXadd = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label_success = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_IPadd_1 = new System.Windows.Forms.TextBox();
            this.button_writeIPadd = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.textBox_IPadd_2 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBox_IPadd_3 = new System.Windows.Forms.TextBox();
            this.textBox_IPadd_4 = new System.Windows.Forms.TextBox();
            this.textBox_Subnet_4 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_Subnet_3 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox_Subnet_2 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.textBox_Subnet_1 = new System.Windows.Forms.TextBox();
            this.textBox_Gateway_4 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBox_Gateway_3 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBox_Gateway_2 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.textBox_Gateway_1 = new System.Windows.Forms.TextBox();
            this.button_writeSubnet = new System.Windows.Forms.Button();
            this.button_writeGateway = new System.Windows.Forms.Button();
            this.button_writeIPadd_slave = new System.Windows.Forms.Button();
            this.textBox_IPslave_4 = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.textBox_IPslave_3 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.textBox_IPslave_2 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.textBox_IPslave_1 = new System.Windows.Forms.TextBox();
            this.panel_slaveAddr = new System.Windows.Forms.Panel();
            this.panel_slaveAddr.SuspendLayout();
            this.SuspendLayout();
            // 
            // serialPort
            // 
            this.serialPort.BaudRate = 57600;
            this.serialPort.WriteBufferSize = 256;
            this.serialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort_DataReceived);
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            // 
            // button_Infos
            // 
            resources.ApplyResources(this.button_Infos, "button_Infos");
            this.button_Infos.Name = "button_Infos";
            this.button_Infos.UseVisualStyleBackColor = true;
            this.button_Infos.Click += new System.EventHandler(this.button_Infos_Click);
            // 
            // button_close
            // 
            resources.ApplyResources(this.button_close, "button_close");
            this.button_close.Name = "button_close";
            this.button_close.UseVisualStyleBackColor = true;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // textBox_serial1
            // 
            resources.ApplyResources(this.textBox_serial1, "textBox_serial1");
            this.textBox_serial1.Name = "textBox_serial1";
            this.textBox_serial1.ReadOnly = true;
            // 
            // textBox_swversion
            // 
            resources.ApplyResources(this.textBox_swversion, "textBox_swversion");
            this.textBox_swversion.Name = "textBox_swversion";
            this.textBox_swversion.ReadOnly = true;
            // 
            // timer_sequ
            // 
            this.timer_sequ.Interval = 50;
            this.timer_sequ.Tick += new System.EventHandler(this.timer_sequ_Tick);
            // 
            // timer_BL_send
            // 
            this.timer_BL_send.Tick += new System.EventHandler(this.timer_BL_send_Tick);
            // 
            // button_writeadd
            // 
            resources.ApplyResources(this.button_writeadd, "button_writeadd");
            this.button_writeadd.Name = "button_writeadd";
            this.button_writeadd.UseVisualStyleBackColor = true;
            this.button_writeadd.Click += new System.EventHandler(this.button_writeadd_Click);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBox_DMXadd
            // 
            resources.ApplyResources(this.textBox_DMXadd, "textBox_DMXadd");
            this.textBox_DMXadd.Name = "textBox_DMXadd";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label_success
            // 
            resources.ApplyResources(this.label_success, "label_success");
            this.label_success.ForeColor = System.Drawing.Color.LimeGreen;
            this.label_success.Name = "label_success";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // textBox_IPadd_1
            // 
            resources.ApplyResources(this.textBox_IPadd_1, "textBox_IPadd_1");
            this.textBox_IPadd_1.Name = "textBox_IPadd_1";
            // 
            // button_writeIPadd
            // 
            resources.ApplyResources(this.button_writeIPadd, "button_writeIPadd");
            this.button_writeIPadd.Name = "button_writeIPadd";
            this.button_writeIPadd.UseVisualStyleBackColor = true;
            this.button_writeIPadd.Click += new System.EventHandler(this.button_writeIPadd_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // textBox_IPadd_2
            // 
            resources.ApplyResources(this.textBox_IPadd_2, "textBox_IPadd_2");
            this.textBox_IPadd_2.Name = "textBox_IPadd_2";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // textBox_IPadd_3
            // 
            resources.ApplyResources(this.textBox_IPadd_3, "textBox_IPadd_3");
            this.textBox_IPadd_3.Name = "textBox_IPadd_3";
            // 
            // textBox_IPadd_4
            // 
            resources.ApplyResources(this.textBox_IPadd_4, "textBox_IPadd_4");
            this.textBox_IPadd_4.Name = "textBox_IPadd_4";
            // 
            // textBox_Subnet_4
            // 
            resources.ApplyResources(this.textBox_Subnet_4, "textBox_Subnet_4");
            this.textBox_Subnet_4.Name = "textBox_Subnet_4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBox_Subnet_3
            // 
            resources.ApplyResources(this.textBox_Subnet_3, "textBox_Subnet_3");
            this.textBox_Subnet_3.Name = "textBox_Subnet_3";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // textBox_Subnet_2
            // 
            resources.ApplyResources(this.textBox_Subnet_2, "textBox_Subnet_2");
            this.textBox_Subnet_2.Name = "textBox_Subnet_2";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // textBox_Subnet_1
            // 
            resources.ApplyResources(this.textBox_Subnet_1, "textBox_Subnet_1");
            this.textBox_Subnet_1.Name = "textBox_Subnet_1";
            // 
            // textBox_Gateway_4
            // 
            resources.ApplyResources(this.textBox_Gateway_4, "textBox_Gateway_4");
            this.textBox_Gateway_4.Name = "textBox_Gateway_4";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // textBox_Gateway_3
            // 
            resources.ApplyResources(this.textBox_Gateway_3, "textBox_Gateway_3");
            this.textBox_Gateway_3.Name = "textBox_Gateway_3";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // textBox_Gateway_2
            // 
            resources.ApplyResources(this.textBox_Gateway_2, "textBox_Gateway_2");
            this.textBox_Gateway_2.Name = "textBox_Gateway_2";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // textBox_Gateway_1
            // 
            resources.ApplyResources(this.textBox_Gateway_1, "textBox_Gateway_1");
            this.textBox_Gateway_1.Name = "textBox_Gateway_1";
            // 
            // button_writeSubnet
            // 
            resources.ApplyResources(this.button_writeSubnet, "button_writeSubnet");
            this.button_writeSubnet.Name = "button_writeSubnet";
            this.button_writeSubnet.UseVisualStyleBackColor = true;
            this.button_writeSubnet.Click += new System.EventHandler(this.button_writeSubnet_Click);
            // 
            // button_writeGateway
            // 
            resources.ApplyResources(this.button_writeGateway, "button_writeGateway");
            this.button_writeGateway.Name = "button_writeGateway";
            this.button_writeGateway.UseVisualStyleBackColor = true;
            this.button_writeGateway.Click += new System.EventHandler(this.button_writeGateway_Click);
            // 
            // button_writeIPadd_slave
            // 
            resources.ApplyResources(this.button_writeIPadd_slave, "button_writeIPadd_slave");
            this.button_writeIPadd_slave.Name = "button_writeIPadd_slave";
            this.button_writeIPadd_slave.UseVisualStyleBackColor = true;
            this.button_writeIPadd_slave.Click += new System.EventHandler(this.button_writeIPadd_slave_Click);
            // 
            // textBox_IPslave_4
            // 
            resources.ApplyResources(this.textBox_IPslave_4, "textBox_IPslave_4");
            this.textBox_IPslave_4.Name = "textBox_IPslave_4";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // textBox_IPslave_3
            // 
            resources.ApplyResources(this.textBox_IPslave_3, "textBox_IPslave_3");
            this.textBox_IPslave_3.Name = "textBox_IPslave_3";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // textBox_IPslave_2
            // 
            resources.ApplyResources(this.textBox_IPslave_2, "textBox_IPslave_2");
            this.textBox_IPslave_2.Name = "textBox_IPslave_2";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // textBox_IPslave_1
            // 
            resources.ApplyResources(this.textBox_IPslave_1, "textBox_IPslave_1");
            this.textBox_IPslave_1.Name = "textBox_IPslave_1";
            // 
            // panel_slaveAddr
            // 
            this.panel_slaveAddr.Controls.Add(this.label22);
            this.panel_slaveAddr.Controls.Add(this.button_writeIPadd_slave);
            this.panel_slaveAddr.Controls.Add(this.textBox_IPslave_1);
            this.panel_slaveAddr.Controls.Add(this.textBox_IPslave_4);
            this.panel_slaveAddr.Controls.Add(this.label21);
            this.panel_slaveAddr.Controls.Add(this.label19);
            this.panel_slaveAddr.Controls.Add(this.textBox_IPslave_2);
            this.panel_slaveAddr.Controls.Add(this.textBox_IPslave_3);
            this.panel_slaveAddr.Controls.Add(this.label20);
            resources.ApplyResources(this.panel_slaveAddr, "panel_slaveAddr");
            this.panel_slaveAddr.Name = "panel_slaveAddr";
            // 
            // Streetlamp_Control
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel_slaveAddr);
            this.Controls.Add(this.button_writeGateway);
            this.Controls.Add(this.button_writeSubnet);
            this.Controls.Add(this.textBox_Gateway_4);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.textBox_Gateway_3);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.textBox_Gateway_2);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.textBox_Gateway_1);
            this.Controls.Add(this.textBox_Subnet_4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_Subnet_3);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.textBox_Subnet_2);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.textBox_Subnet_1);
            this.Controls.Add(this.textBox_IPadd_4);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.textBox_IPadd_3);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.textBox_IPadd_2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBox_IPadd_1);
            this.Controls.Add(this.button_writeIPadd);
            this.Controls.Add(this.label_success);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBox_DMXadd);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.button_writeadd);
            this.Controls.Add(this.textBox_swversion);
            this.Controls.Add(this.textBox_serial1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.button_close);
            this.Controls.Add(this.button_Infos);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "Streetlamp_Control";
            this.panel_slaveAddr.ResumeLayout(false);
            this.panel_slaveAddr.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
