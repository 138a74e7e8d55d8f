/*
 * Runs on a worker thread to push pending settings to a device over USB through myDevice or over
 * TCP through connectStream, and updates the form from the replies. It first waits while
 * thAllReadStarted or konstantyControl.wifiConfig.odesilam is set, then sizes the progress bar
 * from the pending flags. Depending on pripojeno or tcpConnect and on alldata or everyMin, it
 * queries status, memory use, firmware, password, IP and clock; on USB it can also read the WiFi
 * settings into konstanty. It then writes the programs, modes and constants whose flags are set,
 * clearing each flag as that block starts. Every control change goes through Invoke, and the run
 * ends with ld.SaveConstants and a call to thAllWrite.Abort().
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Net.Sockets;
using System.Timers;
using System.Threading;
using System.Drawing.Drawing2D;
using System.Windows.Forms.DataVisualization.Charting;
namespace PT32USB
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Reads and clears the shared request flags alldata, everyMin, nastaveni_wifi,
        /// writePrograms, writeModes and writeConstants, so they must be set before the thread
        /// starts. Results come back as side effects: fields of konstanty, form fields such as
        /// eeprom and zle_heslo, and controls updated through Invoke. thAllWriteStarted is raised
        /// after the two wait loops and cleared before every thAllWrite.Abort() call in this
        /// method.
        /// </summary>
        public void threadAllDataWrite()
        {
            // With EEdata_read set, the method returns before thAllWriteStarted is raised and
            // before any flag is touched, so all pending request flags stay set.
            if (EEdata_read) return;
            // Spins without sleeping until thAllReadStarted is cleared elsewhere, so this exchange
            // does not begin while a read run still holds the device.
            do
            {
            } while (thAllReadStarted);
            // The same kind of spin for the WiFi configuration sender: the loop stays here while
            // konstantyControl.wifiConfig.odesilam is true.
            do
            {
            } while (konstantyControl.wifiConfig.odesilam);
            // Set only after both waits have passed; every Abort path below clears it first.
            thAllWriteStarted = true;
            // usbInstall is 0 only for a pure USB session (pripojeno set and tcpConnect clear) and
            // 1 in every other case. The WiFi read, the program upload, sendData and
            // read_constants use it to choose between myDevice and connectStream. Inside the
            // pripojeno branch it is 1 only when tcpConnect is also true.
            int usbInstall = pripojeno == true && tcpConnect == false ? 0 : 1;
            // pocet_odesilanych_dat is the number of progress steps expected for this run and
            // becomes the bar's Maximum. Example: a USB session with alldata and writePrograms set
            // and nothing else gives 3 + 54 = 57; also setting writeModes with rezimy.dovolena
            // true makes it 59.
            int pocet_odesilanych_dat = everyMin == true ? 1 : 0;
            // One step for the Increment call made after the IP request in the typ 2 branches.
            if (typ == 2) pocet_odesilanych_dat++;
            // Five steps for the WiFi read. The branch taken below calls Increment three times
            // when only DHCP is on, four times with static addressing and five times when WifiAC
            // is set.
            if (nastaveni_wifi == true) pocet_odesilanych_dat += 5;
            if (pripojeno == true)
            {
                // On USB, alldata counts three steps, for the Increment calls after the status,
                // memory and clock requests; any other USB run counts one.
                if (alldata)
                    pocet_odesilanych_dat += 3;
                else pocet_odesilanych_dat += 1;
            }
            else if (tcpConnect && alldata)
            {
                // Over TCP only alldata adds steps in this part of the budget.
                pocet_odesilanych_dat += 3;
            }
            // One step for the mode frame, plus one for the holiday frame when rezimy.dovolena is
            // set.
            if (writeModes) pocet_odesilanych_dat += rezimy.dovolena == true ? 2 : 1;
            // Nine programs times six Increment calls each gives 54.
            if (writePrograms) pocet_odesilanych_dat += 54;
            if (writeConstants)
            {
                // Base steps for the constants frames. The CONST4 switch adds 3, 5 or 1, the same
                // amounts passed to Increment in the matching cases of the writeConstants block;
                // other CONST4 values add nothing.
                pocet_odesilanych_dat += 27;
                switch (konstanty.CONST4)
                {
                    case 1:
                        pocet_odesilanych_dat += 3;
                        break;
                    case 2:
                        pocet_odesilanych_dat += 5;
                        break;
                    case 3:
                        pocet_odesilanych_dat++;
                        break;
                }
            }
            int zaloha_nacitani = 0;
            // The bar is reset to 0 and given its new Maximum through Invoke before the first
            // frame goes out, because this method runs off the UI thread and may not touch
            // controls directly.
            this.Invoke(new MethodInvoker(delegate ()
            {
                nacitaniBar.Value = zaloha_nacitani;
                nacitaniBar.Maximum = pocet_odesilanych_dat;
            }));
            // Status texts follow konstanty.language. Any code other than cs, en, de or pl leaves
            // all three strings empty, so the connection label then shows only the appended memory
            // and IP parts.
            string usbConnectedText = "", lanConnectedText = "", usageMemoryText = "";
            //language select
            switch (konstanty.language)
            {

                case "cs":
                    usbConnectedText = "Zařízení připojeno přes USB";
                    lanConnectedText = "Zařízení připojeno přes LAN síť";
                    usageMemoryText = ", využitá paměť= ";
                    break;
                case "en":
                    usbConnectedText = "Device is connected via USB";
                    lanConnectedText = "Device is connected via LAN";
                    usageMemoryText = ", usage memory= ";
                    break;
                case "de":
                    usbConnectedText = "Gerät über USB angeschlossen";
                    lanConnectedText = "Gerät über LAN-Netzwerk angeschlossen";
                    usageMemoryText = ", genutzter Speicher= ";
                    break;
                case "pl":
                    usbConnectedText = "Urządzenie jest podłączone przez USB";
                    lanConnectedText = "Podłączony poprzez sieć LAN";
                    usageMemoryText = ", wykorzystana pamięć= ";
                    break;
            }
            // USB branch. alldata and everyMin exclude each other here: with both set, alldata
            // runs and everyMin stays set for a later run.
            if (pripojeno == true)
            {
                if (alldata == true)
                {
                    // The flag is cleared before the exchange, so a request set again while this
                    // run is busy survives to the next run.
                    alldata = false;
                    string connectL = "";
                    UInt32 nWritten = 0;
                    UInt32 nBytes = 0;
                    // Status request. The reply is expected to be at least 11 bytes, starting with
                    // 5, with temperatures and flag bits decoded below.
                    byte[] buffer = { 6, 0, 0, 0, 2, 0, 0, 0xFD, 0xFE, 13, 10 };
                    myDevice.Write(buffer, buffer.Length, ref nWritten);

                    this.Invoke(new MethodInvoker(delegate ()

                    { nacitaniBar.Increment(1); }));
                    // Polls the receive queue every 20 ms until 11 bytes are waiting or 200 polls,
                    // about 4 s, have passed. On timeout whatever has arrived is still read, and
                    // the length test below then skips a short reply.
                    int cas = 0;
                    UInt32 dataLength = 0;
                    do
                    {
                        cas++;
                        System.Threading.Thread.Sleep(20);
                        myDevice.GetRxBytesAvailable(ref dataLength);

                    } while (dataLength < 11 && cas < 200);
                    // The count is queried again so bytes that arrived after the last poll are
                    // included. Read fills the array and writes the count it actually read back
                    // into nBytes.
                    myDevice.GetRxBytesAvailable(ref nBytes);
                    byte[] inBuffer = new byte[nBytes];

                    myDevice.Read(inBuffer, nBytes, ref nBytes);

                    // At least 8 bytes are needed because byte 7 is read below. A reply that does
                    // not start with 5 is ignored, and the display keeps its old values.
                    if (nBytes > 7)
                    {
                        if (inBuffer[0] == 5)
                        {
                            // Current temperature: byte 1 is the whole part, the low nibble of
                            // byte 3 is the tenth, and bit 0x80 of byte 5 is the sign. Example:
                            // byte 1 = 21, byte 3 = 0x35 and bit 0x80 clear give 21.5; with the
                            // bit set, -21.5.
                            Double nowValue = Convert.ToDouble(inBuffer[1]);
                            double pom = Convert.ToDouble(inBuffer[3] & 0x0f);
                            pom /= 10;
                            nowValue += pom;
                            if ((inBuffer[5] & 0x80) == 0x80)
                                nowValue *= -1;

                            // Required temperature: byte 2 plus the high nibble of byte 3 as a
                            // tenth, negated when bit 0x40 of byte 5 is set. With byte 2 = 20 and
                            // byte 3 = 0x35 it is 20.3.
                            double requiValue = Convert.ToDouble(inBuffer[2]);
                            byte desetiny = Convert.ToByte(inBuffer[3] & 0xf0);
                            desetiny = Convert.ToByte(desetiny >> 4);
                            pom = Convert.ToDouble(desetiny);
                            pom /= 10;
                            requiValue += pom;
                            // When bit 0x04 of byte 5 is clear, eeprom becomes false and the
                            // memory buttons are hidden. This test runs before the memory request
                            // below, so that request is skipped in the same run. Nothing in this
                            // method sets eeprom back to true.
                            if ((inBuffer[5] & 0x04) != 0x04)
                            {
                                eeprom = false;
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    this.loadMemory.Visible = false;
                                    this.eraseMemory.Visible = false;
                                    this.grafControl.eeprom = false;
                                }));
                            }
                            if ((inBuffer[5] & 0x40) == 0x40)
                                requiValue *= -1;

                            // Bit 0x40 of byte 7 means an action is active. The TK constant is then
                            // read again: N shows the heating icon, anything else the cooling one.
                            if ((inBuffer[7] & 0x40 & 0xff) == 0x40)
                            {
                                byte inBytel = this.read_constants(new StringBuilder(), usbInstall, 84, 75);
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    new HeatingIconUpdate { owner = formReference, inBytel = inBytel }.ShowAction();
                                    this.actionBox.Visible = true;
                                }));
                            }

                            else if (actionBox.Visible == true)
                            {
                                this.Invoke(new MethodInvoker(delegate () { this.actionBox.Visible = false; }));
                            }

                            // A nonzero required value replaces the current one, so the act value
                            // passed to TemperatureLabelUpdate is the required temperature
                            // whenever that value is not 0.
                            if (requiValue != 0)
                                nowValue = requiValue;
                            // The required temperature is sent in half degrees. Example: 45 gives
                            // 22.5.
                            double poz = Convert.ToDouble(inBuffer[6]);
                            poz /= 2;

                            // Invoke is synchronous, so nowValue and poz are read by the delegate
                            // before this thread goes on to the next request.
                            this.Invoke(new MethodInvoker(delegate ()
                            {
                                this.connectBox.Image = Properties.Resources.Connected;
                                new TemperatureLabelUpdate { owner = formReference, act = nowValue, poz = poz }.ShowTemperatures();
                            }));
                        }
                    }
                    Thread.Sleep(100);
                    connectL = "";
                    // The label text starts from the USB status string. The memory and IP parts
                    // are appended to it, and it is shown once after the typ 2 block.
                    connectL = usbConnectedText;
                    //eeprom usage
                    if (eeprom == true)
                    {
                        // Memory usage request, sent only while eeprom is still true. The wait
                        // asks for 14 bytes but allows only 20 polls, about 0.4 s, against the 200
                        // polls of the everyMin path.
                        buffer = new byte[9] { 0xFE, 4, 65, 68, 82, 0xFD, 0xFE, 13, 10 };
                        myDevice.Write(buffer, buffer.Length, ref nWritten);

                        this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(1); }));
                        cas = 0;
                        dataLength = 0;
                        do
                        {
                            cas++;
                            System.Threading.Thread.Sleep(20);
                            myDevice.GetRxBytesAvailable(ref dataLength);

                        } while (dataLength < 14 && cas < 20);


                        myDevice.GetRxBytesAvailable(ref nBytes);
                        inBuffer = new byte[nBytes];
                        myDevice.Read(inBuffer, nBytes, ref nBytes);

                        double memUsage = 0;
                        // The reply must start with 0xFE and hold at least 11 bytes so that bytes
                        // 4 to 10 exist; nBytes > 10 already implies nBytes > 0.
                        if (nBytes > 0 && inBuffer[0] == 0xFE && nBytes > 10)
                        {
                            // Both values are 24-bit big-endian numbers: size from bytes 8 to 10
                            // and used from bytes 4 to 6. Example: used bytes 0, 8, 0 give 2048
                            // and size bytes 0, 128, 0 give 32768. memUsage is then 6.25, and the
                            // label gets the usage text followed by 6.25%.
                            int size = inBuffer[8];
                            size = size * 256;
                            size += inBuffer[9];
                            size = size * 256;
                            size += inBuffer[10];

                            int used = inBuffer[4];
                            used = used * 256;
                            used += inBuffer[5];
                            used = used * 256;
                            used += inBuffer[6];

                            // 100 * used is computed as int and fits, because used is at most
                            // 16,777,215. The division is done in double, so a size of 0 yields
                            // Infinity, or NaN when used is also 0, rather than throwing. F2
                            // formats with the current culture's decimal separator.
                            memUsage = 100 * used;
                            memUsage = memUsage / size;
                            connectL += usageMemoryText + memUsage.ToString("F2") + "%";
                        }
                    }
                    //END
                    Thread.Sleep(100);
                    // Only typ 2 devices get the password handshake and the IP query in this path.
                    if (typ == 2)
                    {
                        // Sends the single byte 84 with no trailer and polls up to 100 times,
                        // about 2 s, for 7 bytes. The reply is read and discarded, and then the
                        // thread sleeps 5 s before the password frame.
                        buffer = new byte[1] { 84 };
                        myDevice.Write(buffer, buffer.Length, ref nWritten);
                        cas = 0;
                        do
                        {
                            cas++;
                            System.Threading.Thread.Sleep(20);
                            myDevice.GetRxBytesAvailable(ref nBytes);

                        } while (nBytes < 7 && cas < 100);
                        myDevice.GetRxBytesAvailable(ref nBytes);
                        inBuffer = new byte[nBytes];
                        myDevice.Read(inBuffer, nBytes, ref nBytes);
                        System.Threading.Thread.Sleep(5000);
                        // Password frame: byte 0 is the command and bytes 1-6 hold up to six
                        // password characters, with the rest left 0. Only the first six characters
                        // of a longer password are sent.
                        buffer = new byte[11] { 16, 0, 0, 0, 0, 0, 0, 0xFD, 0xFE, 13, 10 };
                        string heslo = konstantyControl.newComPass;
                        for (int i = 0; i < heslo.Length && i < 6; i++)
                        {
                            // Each character is sent as its code. A character above U+00FF makes
                            // Convert.ToByte throw OverflowException.
                            buffer[i + 1] = Convert.ToByte(heslo[i]);
                        }
                        myDevice.Write(buffer, buffer.Length, ref nWritten);
                        // Waits up to 500 polls, about 10 s, for a 7-byte answer to the password
                        // frame.
                        cas = 0;
                        do
                        {
                            cas++;
                            System.Threading.Thread.Sleep(20);
                            myDevice.GetRxBytesAvailable(ref nBytes);
                        } while (nBytes < 7 && cas < 500);
                        myDevice.GetRxBytesAvailable(ref nBytes);
                        inBuffer = new byte[nBytes];
                        myDevice.Read(inBuffer, nBytes, ref nBytes);
                        // Six bytes are needed for indexes 0 to 5. The values of bytes 0, 2, 3, 4
                        // and 5 decide whether enableSetPass receives true or false. A shorter
                        // reply calls neither, and the control keeps its state.
                        if (nBytes > 5)
                        {
                            if (inBuffer[0] == 4 && inBuffer[2] == 16 && inBuffer[3] != 69 && inBuffer[4] != 114 && inBuffer[5] != 114)
                            {
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    konstantyControl.enableSetPass(true);
                                }));
                            }
                            else
                            {
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    konstantyControl.enableSetPass(false);
                                }));
                            }
                        }

                        Thread.Sleep(100);
                        // IP query. The device answers with a 4-byte header whose first two bytes
                        // echo 67 and 73 and whose byte 3 gives the length of the text that
                        // follows.
                        buffer = new byte[3] { 67, 73, 1 };
                        myDevice.Write(buffer, buffer.Length, ref nWritten);
                        this.Invoke(new MethodInvoker(delegate ()
                        { nacitaniBar.Increment(1); }));
                        cas = 0;
                        do
                        {
                            cas++;
                            System.Threading.Thread.Sleep(20);
                            myDevice.GetRxBytesAvailable(ref nBytes);
                        } while (nBytes < 4 && cas < 500);
                        myDevice.GetRxBytesAvailable(ref nBytes);
                        inBuffer = new byte[nBytes];
                        // Only 4 bytes are read even if more have arrived. The text part stays in
                        // the receive queue and counts toward max in the next poll loop.
                        myDevice.Read(inBuffer, 4, ref nBytes);
                        if (nBytes == 4 && inBuffer[0] == 67 && inBuffer[1] == 73)
                        {
                            cas = 0;
                            // max is a single byte, 0 to 255. The loop waits up to 1000 polls,
                            // about 20 s, for that many bytes; if fewer arrive, the text is
                            // dropped and no IP is shown.
                            int max = inBuffer[3];
                            do
                            {
                                cas++;
                                System.Threading.Thread.Sleep(20);
                                myDevice.GetRxBytesAvailable(ref nBytes);
                            } while (nBytes < max && cas < 1000);
                            myDevice.GetRxBytesAvailable(ref nBytes);
                            inBuffer = new byte[nBytes];
                            myDevice.Read(inBuffer, nBytes, ref nBytes);
                            if (nBytes >= max)
                            {
                                // On .NET Framework, Encoding.Default is the system ANSI code
                                // page. Empty fields are removed, so the first non-empty
                                // comma-separated field is shown as the IP.
                                string txt = System.Text.Encoding.Default.GetString(inBuffer);
                                string[] w = txt.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                if (w.Length > 0)
                                {
                                    connectL += ", IP: " + w[0];
                                }
                            }
                        }
                    }
                    // The label is shown once with whatever parts were appended; a request that
                    // timed out simply leaves its part out.
                    this.Invoke(new MethodInvoker(delegate ()
                    {
                        new ConnectionLabelUpdate { owner = formReference, connectL = connectL }.ShowConnection();
                    }));
                    Thread.Sleep(100);
                    // Sends the 3-byte frame 67, 87, 3 and reads whatever reply arrives within
                    // about 2 s, discarding it. This empties the queue before the clock frame.
                    buffer = new byte[3] { 67, 87, 3 };
                    myDevice.Write(buffer, buffer.Length, ref nWritten);
                    cas = 0;
                    do
                    {
                        cas++;
                        System.Threading.Thread.Sleep(20);
                        myDevice.GetRxBytesAvailable(ref nBytes);
                    } while (nBytes < 2 && cas < 100);
                    myDevice.GetRxBytesAvailable(ref nBytes);
                    inBuffer = new byte[nBytes];
                    myDevice.Read(inBuffer, nBytes, ref nBytes);
                    Thread.Sleep(100);

                    // Clock frame from the PC's local time. Byte 1 is the year minus 2000, then
                    // month (1 to 12, not zero-based as in the holiday frame), day, hour, minute
                    // and second. A time of 14:05:09 fills bytes 4 to 6 with 14, 5 and 9.
                    buffer = new byte[11] { 7, 0, 0, 0, 0, 0, 0, 0xFD, 0xFE, 13, 10 };
                    DateTime dt = DateTime.Now;
                    buffer[1] = Convert.ToByte(dt.Year - 2000); ;
                    buffer[2] = Convert.ToByte(dt.Month);
                    buffer[3] = Convert.ToByte(dt.Day);
                    buffer[4] = Convert.ToByte(dt.Hour);
                    buffer[5] = Convert.ToByte(dt.Minute);
                    buffer[6] = Convert.ToByte(dt.Second);
                    myDevice.Write(buffer, buffer.Length, ref nWritten);

                    this.Invoke(new MethodInvoker(delegate () { this.nacitaniBar.Increment(1); }));
                    // The clock reply is waited on for 11 bytes for about 0.4 s. It is read and
                    // dropped so it does not mix into a later exchange.
                    cas = 0;
                    dataLength = 0;
                    do
                    {
                        cas++;
                        System.Threading.Thread.Sleep(20);
                        myDevice.GetRxBytesAvailable(ref dataLength);

                    } while (dataLength < 11 && cas < 20);
                    myDevice.GetRxBytesAvailable(ref nBytes);
                    inBuffer = new byte[nBytes];
                    myDevice.Read(inBuffer, nBytes, ref nBytes);

                }
                else
               if (this.everyMin == true)
                {
                    // everyMin path over USB. It runs the firmware version, status and memory
                    // requests, and for typ 2 the password, IP and 67, 87, 3 frames. Unlike the
                    // alldata path, it sends no clock frame.
                    string connectL = "";
                    UInt32 nWritten = 0;
                    UInt32 nBytes = 0;
                    everyMin = false;
                    // Version request. A valid reply has byte 0 = 5, byte 1 = 3 and the version in
                    // bytes 2 to 5.
                    byte[] outBuffer = { 6, 0, 0, 0, 5, 0, 3, 0xFD, 0xFE, 13, 10 };
                    myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                    this.Invoke(new MethodInvoker(delegate () { this.nacitaniBar.Increment(1); }));
                    int cas = 0;
                    UInt32 dataLength = 0;
                    do
                    {
                        cas++;
                        System.Threading.Thread.Sleep(20);
                        myDevice.GetRxBytesAvailable(ref dataLength);
                    } while (dataLength < 12 && cas < 200);
                    myDevice.GetRxBytesAvailable(ref nBytes);
                    byte[] inBuffer = new byte[nBytes];
                    myDevice.Read(inBuffer, nBytes, ref nBytes);
                    if (nBytes > 6 && inBuffer[0] == 5 && inBuffer[1] == 3)
                    {
                        // Each byte is written in hex without padding. Bytes 1, 0x0A, 0, 5 give
                        // 1A05, and bytes 0x10, 2, 3, 4 give 10234, so the string length depends
                        // on the values. The result goes to firmwareLabel, the constants view and
                        // konstanty.version.
                        string verze = inBuffer[2].ToString("X") + inBuffer[3].ToString("X") + inBuffer[4].ToString("X") + inBuffer[5].ToString("X");
                        this.Invoke(new MethodInvoker(delegate ()
                        {
                            firmwareLabel.Text = "FW: " + verze;
                            firmwareLabel.Visible = true;
                            konstantyControl.labelControl82.Text = verze;
                            konstanty.version = verze;
                        }));

                    }
                    Thread.Sleep(100);
                    // The same array becomes the status request by setting byte 4 to 2 and byte 6
                    // to 0. That makes it identical to the alldata status frame.
                    outBuffer[4] = 2;
                    outBuffer[6] = 0;
                    myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                    this.Invoke(new MethodInvoker(delegate () { this.nacitaniBar.Increment(1); }));
                    cas = 0;
                    dataLength = 0;
                    do
                    {
                        cas++;
                        System.Threading.Thread.Sleep(20);
                        myDevice.GetRxBytesAvailable(ref dataLength);

                    } while (dataLength < 11 && cas < 200);
                    myDevice.GetRxBytesAvailable(ref nBytes);
                    inBuffer = new byte[nBytes];
                    myDevice.Read(inBuffer, nBytes, ref nBytes);
                    if (nBytes > 7)
                    {
                        if (inBuffer[0] == 5)
                        {
                            // Decoded exactly as in the alldata branch: whole parts in bytes 1 and
                            // 2, tenths in the two nibbles of byte 3, signs and the memory flag in
                            // byte 5, the action flag in byte 7, and the set point in half degrees
                            // in byte 6.
                            Double nowValue = Convert.ToDouble(inBuffer[1]);
                            double pom = Convert.ToDouble(inBuffer[3] & 0x0f);
                            pom /= 10;
                            nowValue += pom;
                            if ((inBuffer[5] & 0x80) == 0x80)
                                nowValue *= -1;

                            double requiValue = Convert.ToDouble(inBuffer[2]);
                            byte desetiny = Convert.ToByte(inBuffer[3] & 0xf0);
                            desetiny = Convert.ToByte(desetiny >> 4);
                            pom = Convert.ToDouble(desetiny);
                            pom /= 10;
                            requiValue += pom;
                            if ((inBuffer[5] & 0x04) != 4)
                            {
                                eeprom = false;
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    this.loadMemory.Visible = false;
                                    this.eraseMemory.Visible = false;
                                    this.grafControl.eeprom = false;
                                }));
                            }
                            if ((inBuffer[5] & 0x40) == 0x40)
                                requiValue *= -1;

                            if ((inBuffer[7] & 0x40 & 0xff) == 0x40)
                            {
                                byte inBytel = this.read_constants(new StringBuilder(), usbInstall, 84, 75);
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    new HeatingIconUpdate { owner = formReference, inBytel = inBytel }.ShowAction();
                                    this.actionBox.Visible = true;
                                }));
                            }

                            else if (actionBox.Visible == true)
                            {
                                this.Invoke(new MethodInvoker(delegate () { this.actionBox.Visible = false; }));
                            }

                            if (requiValue != 0)
                                nowValue = requiValue;
                            double poz = Convert.ToDouble(inBuffer[6]);
                            poz /= 2;

                            this.Invoke(new MethodInvoker(delegate ()
                            {
                                this.connectBox.Image = Properties.Resources.Connected;
                                new TemperatureLabelUpdate { owner = formReference, act = nowValue, poz = poz }.ShowTemperatures();
                            }));
                        }
                    }
                    connectL = "";
                    connectL = usbConnectedText;
                    //eeprom usage
                    if (eeprom == true)
                    {
                        // The memory request is the same as in the alldata branch, but here the
                        // wait allows 200 polls, about 4 s, and a 100 ms pause comes first.
                        Thread.Sleep(100);
                        outBuffer = new byte[9] { 0xFE, 4, 65, 68, 82, 0xFD, 0xFE, 13, 10 };
                        myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);

                        this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(1); }));
                        cas = 0;
                        dataLength = 0;
                        do
                        {
                            cas++;
                            System.Threading.Thread.Sleep(20);
                            myDevice.GetRxBytesAvailable(ref dataLength);

                        } while (dataLength < 14 && cas < 200);

                        myDevice.GetRxBytesAvailable(ref nBytes);
                        inBuffer = new byte[nBytes];
                        myDevice.Read(inBuffer, nBytes, ref nBytes);

                        double memUsage = 0;
                        if (nBytes > 0 && inBuffer[0] == 0xFE && nBytes > 10)
                        {
                            int size = inBuffer[8];
                            size = size * 256;
                            size += inBuffer[9];
                            size = size * 256;
                            size += inBuffer[10];

                            int used = inBuffer[4];
                            used = used * 256;
                            used += inBuffer[5];
                            used = used * 256;
                            used += inBuffer[6];

                            memUsage = 100 * used;
                            memUsage = memUsage / size;
                            connectL += usageMemoryText + memUsage.ToString("F2") + "%";
                        }
                    }
                    //END
                    Thread.Sleep(100);
                    if (typ == 2)
                    {
                        // Byte 84 goes out with the 0xFD 0xFE 13 10 trailer, and the wait allows
                        // 500 polls, against the bare byte and 100 polls of the alldata branch. A
                        // 5 s pause follows the discarded reply.
                        outBuffer = new byte[5] { 84, 0xFD, 0xFE, 13, 10 };
                        myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                        cas = 0;
                        do
                        {
                            cas++;
                            System.Threading.Thread.Sleep(20);
                            myDevice.GetRxBytesAvailable(ref nBytes);

                        } while (nBytes < 7 && cas < 500);
                        myDevice.GetRxBytesAvailable(ref nBytes);
                        inBuffer = new byte[nBytes];
                        myDevice.Read(inBuffer, nBytes, ref nBytes);
                        System.Threading.Thread.Sleep(5000);
                        // A 7-byte password frame with no trailer. Up to six characters of
                        // newComPass fill bytes 1 to 6, and the rest stay 0.
                        outBuffer = new byte[7] { 16, 0, 0, 0, 0, 0, 0 };
                        string heslo = konstantyControl.newComPass;
                        for (int i = 0; i < heslo.Length && i < 6; i++)
                        {
                            outBuffer[i + 1] = Convert.ToByte(heslo[i]);
                        }
                        myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                        cas = 0;
                        do
                        {
                            cas++;
                            System.Threading.Thread.Sleep(20);
                            myDevice.GetRxBytesAvailable(ref nBytes);
                        } while (nBytes < 7 && cas < 500);
                        myDevice.GetRxBytesAvailable(ref nBytes);
                        inBuffer = new byte[nBytes];
                        myDevice.Read(inBuffer, nBytes, ref nBytes);
                        if (nBytes > 5)
                        {
                            if (inBuffer[0] == 4 && inBuffer[2] == 16 && inBuffer[3] != 69 && inBuffer[4] != 114 && inBuffer[5] != 114)
                            {
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    konstantyControl.enableSetPass(true);
                                }));
                                // zle_heslo records the result of the check here; the alldata
                                // branch leaves it unchanged.
                                zle_heslo = false;
                            }
                            else
                            {
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    konstantyControl.enableSetPass(false);
                                }));
                                zle_heslo = true;
                            }
                        }
                        Thread.Sleep(100);
                        outBuffer = new byte[3] { 67, 73, 1 };
                        myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                        this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(1); }));
                        cas = 0;
                        do
                        {
                            cas++;
                            System.Threading.Thread.Sleep(20);
                            myDevice.GetRxBytesAvailable(ref nBytes);
                        } while (nBytes < 4 && cas < 1000);
                        myDevice.GetRxBytesAvailable(ref nBytes);
                        inBuffer = new byte[nBytes];
                        myDevice.Read(inBuffer, 4, ref nBytes);
                        if (nBytes == 4 && inBuffer[0] == 67 && inBuffer[1] == 73)
                        {
                            cas = 0;
                            int max = inBuffer[3];
                            do
                            {
                                cas++;
                                System.Threading.Thread.Sleep(20);
                                myDevice.GetRxBytesAvailable(ref nBytes);
                            } while (nBytes < max && cas < 1000);
                            myDevice.GetRxBytesAvailable(ref nBytes);
                            inBuffer = new byte[nBytes];
                            myDevice.Read(inBuffer, nBytes, ref nBytes);
                            if (nBytes >= max)
                            {
                                string txt = System.Text.Encoding.Default.GetString(inBuffer);
                                string[] w = txt.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                if (w.Length > 0)
                                {
                                    connectL += ", IP: " + w[0];
                                    // The first field is split on dots and commas. Its first three
                                    // parts, each followed by a dot, come after portBox's text and
                                    // a space in localIP, so a reply a.b.c.d gives the prefix
                                    // a.b.c. The field needs at least three parts, because
                                    // local[0] to local[2] are indexed.
                                    string[] local = w[0].Split(new char[] { '.', ',' }, StringSplitOptions.RemoveEmptyEntries);
                                    this.Invoke(new MethodInvoker(delegate ()
                                    {
                                        konstantyControl.localIP.Text = konstantyControl.portBox.Text + " " + local[0] + "." + local[1] + "." + local[2] + ".";
                                        // Every occurrence of portBox's text is removed from
                                        // host_IP's text.
                                        konstantyControl.host_IP.Text = konstantyControl.host_IP.Text.Replace(konstantyControl.portBox.Text, "");
                                    }));
                                }
                            }
                        }
                        Thread.Sleep(100);
                        // In this path the 67, 87, 3 frame is sent only for typ 2, after the IP
                        // query, and its reply is discarded.
                        outBuffer = new byte[3] { 67, 87, 3 };
                        myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                        cas = 0;
                        do
                        {
                            cas++;
                            System.Threading.Thread.Sleep(20);
                            myDevice.GetRxBytesAvailable(ref nBytes);
                        } while (nBytes < 2 && cas < 100);
                        myDevice.GetRxBytesAvailable(ref nBytes);
                        inBuffer = new byte[nBytes];
                        myDevice.Read(inBuffer, nBytes, ref nBytes);
                    }
                    this.Invoke(new MethodInvoker(delegate ()
                    {
                        new ConnectionLabelUpdate { owner = formReference, connectL = connectL }.ShowConnection();
                    }));
                }
                // WiFi settings read. It runs after either USB exchange when nastaveni_wifi is
                // set. Every exception inside is swallowed by the empty catch. A failure part-way
                // leaves the later konstanty fields unchanged, and all_loaded is then not set in
                // this run.
                if (nastaveni_wifi == true)
                {
                    nastaveni_wifi = false;
                    try
                    {
                        // Same opening as the typ 2 handshake: byte 84, up to 500 polls (about 10
                        // s) for 7 bytes, reply discarded, then a 5 s pause.
                        byte[] outBuffer = new byte[1] { 84 };
                        UInt32 nWritten = 0;
                        UInt32 nBytes = 0;
                        myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                        int cas = 0;
                        do
                        {
                            cas++;
                            System.Threading.Thread.Sleep(20);
                            myDevice.GetRxBytesAvailable(ref nBytes);

                        } while (nBytes < 7 && cas < 500);
                        myDevice.GetRxBytesAvailable(ref nBytes);

                        byte[] inBuffer = new byte[nBytes];
                        myDevice.Read(inBuffer, nBytes, ref nBytes);
                        System.Threading.Thread.Sleep(5000);
                        //nastaveni wifi READ
                        outBuffer = new byte[11] { 6, 0, 0, 0, 5, 0, 28, 0xFD, 0xFE, 13, 10 };
                        Thread.Sleep(100);
                        // Each field is read with a 2-byte request: 82 and a field number. A valid
                        // reply echoes both bytes and carries its data from byte 3 on. For
                        // strings, byte 2 holds the length.
                        outBuffer = new byte[2] { 82, 0 };
                        // With usbInstall 0 the request goes to myDevice with polling. With 1 it
                        // goes to connectStream, and after wait() up to 128 bytes are read if data
                        // is available.
                        if (usbInstall == 0)
                        {
                            myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                            cas = 0;
                            UInt32 dataLength = 0;
                            do
                            {
                                cas++;
                                System.Threading.Thread.Sleep(20);
                                myDevice.GetRxBytesAvailable(ref dataLength);
                            } while (dataLength < 4 && cas < 200);
                            Thread.Sleep(50);
                            myDevice.GetRxBytesAvailable(ref nBytes);
                            inBuffer = new byte[nBytes];
                            myDevice.Read(inBuffer, nBytes, ref nBytes);
                        }
                        else
                        {
                            connectStream.Write(outBuffer, 0, outBuffer.Length);
                            connectStream.Flush();
                            this.wait();
                            // When no data is available, inBuffer keeps the previous reply. The
                            // echo test below rejects it whenever its second byte differs from the
                            // new field number.
                            if (connectStream.DataAvailable)

                            {
                                nBytes = 128;
                                inBuffer = new byte[nBytes];
                                connectStream.Read(inBuffer, 0, (int)nBytes);
                            }
                        }
                        this.Invoke(new MethodInvoker(delegate () { this.nacitaniBar.Increment(1); }));
                        // Field 0: WifiAC becomes true only when byte 3 is 3 and false for any
                        // other value. A missing or mismatched reply leaves WifiAC as it was.
                        if (inBuffer != null && inBuffer.Length > 3 && inBuffer[0] == outBuffer[0] && inBuffer[1] == outBuffer[1])
                        {
                            konstanty.WifiAC = false;
                            if (inBuffer[3] == 3)
                                konstanty.WifiAC = true;
                        }
                        Thread.Sleep(100);
                        outBuffer = new byte[2] { 82, 6 };
                        if (usbInstall == 0)
                        {
                            myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                            cas = 0;
                            UInt32 dataLength = 0;
                            do
                            {
                                cas++;
                                System.Threading.Thread.Sleep(20);
                                myDevice.GetRxBytesAvailable(ref dataLength);
                            } while (dataLength < 4 && cas < 200);
                            myDevice.GetRxBytesAvailable(ref nBytes);
                            inBuffer = new byte[nBytes];
                            myDevice.Read(inBuffer, nBytes, ref nBytes);
                        }
                        else
                        {
                            connectStream.Write(outBuffer, 0, outBuffer.Length);
                            connectStream.Flush();
                            this.wait();
                            if (connectStream.DataAvailable)

                            {
                                nBytes = 128;
                                inBuffer = new byte[nBytes];
                                connectStream.Read(inBuffer, 0, (int)nBytes);
                            }
                        }
                        this.Invoke(new MethodInvoker(delegate () { this.nacitaniBar.Increment(1); }));
                        if (inBuffer != null && inBuffer.Length > 3 && inBuffer[0] == outBuffer[0] && inBuffer[1] == outBuffer[1])
                        {
                            // Field 6: WiFiDHCP is set when byte 3 is 1 and cleared otherwise. A
                            // reply shorter than 4 bytes or without the echo leaves it unchanged.
                            konstanty.WiFiDHCP = inBuffer[3] == 1 ? true : false;
                        }
                        Thread.Sleep(100);
                        // The settings read next depend on these two results. With neither WifiAC
                        // nor WiFiDHCP set, fields 2 to 5 are read into adresa, maska, brana and
                        // dns. With WifiAC set, fields 9 and 10 are read. With only DHCP, neither
                        // group is read.
                        if (konstanty.WifiAC == false && konstanty.WiFiDHCP == false)
                        {
                            outBuffer = new byte[2] { 82, 2 };
                            if (usbInstall == 0)
                            {
                                myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                                cas = 0;
                                UInt32 dataLength = 0;
                                do
                                {
                                    cas++;
                                    System.Threading.Thread.Sleep(20);
                                    myDevice.GetRxBytesAvailable(ref dataLength);
                                } while (dataLength < 7 && cas < 200);
                                Thread.Sleep(50);
                                myDevice.GetRxBytesAvailable(ref nBytes);
                                inBuffer = new byte[nBytes];
                                myDevice.Read(inBuffer, nBytes, ref nBytes);
                            }
                            else
                            {
                                connectStream.Write(outBuffer, 0, outBuffer.Length);
                                connectStream.Flush();
                                this.wait();
                                if (connectStream.DataAvailable)

                                {
                                    nBytes = 128;
                                    inBuffer = new byte[nBytes];
                                    connectStream.Read(inBuffer, 0, (int)nBytes);
                                }
                            }
                            if (inBuffer != null && inBuffer.Length > 6 && inBuffer[0] == outBuffer[0] && inBuffer[1] == outBuffer[1])
                            {

                                // Copies reply bytes 3 to 6; Length > 6 guarantees they exist. The
                                // arrays are written in place, so konstanty.adresa, maska, brana
                                // and dns must each already hold four elements.
                                for (int i = 0; i < 4; i++)
                                    konstanty.adresa[i] = inBuffer[3 + i];
                            }
                            Thread.Sleep(100);
                            outBuffer = new byte[2] { 82, 3 };
                            if (usbInstall == 0)
                            {
                                myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                                cas = 0;
                                UInt32 dataLength = 0;
                                do
                                {
                                    cas++;
                                    System.Threading.Thread.Sleep(20);
                                    myDevice.GetRxBytesAvailable(ref dataLength);
                                } while (dataLength < 7 && cas < 200);
                                myDevice.GetRxBytesAvailable(ref nBytes);
                                inBuffer = new byte[nBytes];
                                myDevice.Read(inBuffer, nBytes, ref nBytes);
                            }
                            else
                            {
                                connectStream.Write(outBuffer, 0, outBuffer.Length);
                                connectStream.Flush();
                                this.wait();
                                if (connectStream.DataAvailable)

                                {
                                    nBytes = 128;
                                    inBuffer = new byte[nBytes];
                                    connectStream.Read(inBuffer, 0, (int)nBytes);
                                }
                            }
                            this.Invoke(new MethodInvoker(delegate () { this.nacitaniBar.Increment(1); }));
                            if (inBuffer != null && inBuffer.Length > 6 && inBuffer[0] == outBuffer[0] && inBuffer[1] == outBuffer[1])
                            {

                                for (int i = 0; i < 4; i++)
                                    konstanty.maska[i] = inBuffer[3 + i];
                            }
                            Thread.Sleep(100);
                            outBuffer = new byte[2] { 82, 4 };
                            if (usbInstall == 0)
                            {
                                myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                                cas = 0;
                                UInt32 dataLength = 0;
                                do
                                {
                                    cas++;
                                    System.Threading.Thread.Sleep(20);
                                    myDevice.GetRxBytesAvailable(ref dataLength);
                                } while (dataLength < 7 && cas < 200);
                                myDevice.GetRxBytesAvailable(ref nBytes);
                                inBuffer = new byte[nBytes];
                                myDevice.Read(inBuffer, nBytes, ref nBytes);
                            }
                            else
                            {
                                connectStream.Write(outBuffer, 0, outBuffer.Length);
                                connectStream.Flush();
                                this.wait();
                                if (connectStream.DataAvailable)

                                {
                                    nBytes = 128;
                                    inBuffer = new byte[nBytes];
                                    connectStream.Read(inBuffer, 0, (int)nBytes);
                                }
                            }
                            if (inBuffer != null && inBuffer.Length > 6 && inBuffer[0] == outBuffer[0] && inBuffer[1] == outBuffer[1])
                            {

                                for (int i = 0; i < 4; i++)
                                    konstanty.brana[i] = inBuffer[3 + i];
                            }
                            Thread.Sleep(100);
                            outBuffer = new byte[2] { 82, 5 };
                            if (usbInstall == 0)
                            {
                                myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                                cas = 0;
                                UInt32 dataLength = 0;
                                do
                                {
                                    cas++;
                                    System.Threading.Thread.Sleep(20);
                                    myDevice.GetRxBytesAvailable(ref dataLength);
                                } while (dataLength < 7 && cas < 200);
                                myDevice.GetRxBytesAvailable(ref nBytes);
                                inBuffer = new byte[nBytes];
                                myDevice.Read(inBuffer, nBytes, ref nBytes);
                            }
                            else
                            {
                                connectStream.Write(outBuffer, 0, outBuffer.Length);
                                connectStream.Flush();
                                this.wait();
                                if (connectStream.DataAvailable)

                                {
                                    nBytes = 128;
                                    inBuffer = new byte[nBytes];
                                    connectStream.Read(inBuffer, 0, (int)nBytes);
                                }
                            }
                            if (inBuffer != null && inBuffer.Length > 6 && inBuffer[0] == outBuffer[0] && inBuffer[1] == outBuffer[1])
                            {

                                for (int i = 0; i < 4; i++)
                                    konstanty.dns[i] = inBuffer[3 + i];
                            }
                        }
                        //ssid
                        else
                       if (konstanty.WifiAC == true)
                        {
                            // Field 9 is the SSID. Byte 2 gives its length, and the characters
                            // follow from byte 3.
                            outBuffer = new byte[2] { 82, 9 };
                            Thread.Sleep(100);
                            if (usbInstall == 0)
                            {
                                myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                                cas = 0;
                                UInt32 dataLength = 0;
                                do
                                {
                                    cas++;
                                    System.Threading.Thread.Sleep(20);
                                    myDevice.GetRxBytesAvailable(ref dataLength);
                                } while (dataLength < 4 && cas < 200);
                                Thread.Sleep(20);
                                // Over USB a fixed 35-byte array (16 + 14 + 5) is read instead of
                                // the available count. After the three leading bytes that leaves
                                // room for 32 characters, and unfilled bytes stay 0.
                                inBuffer = new byte[16 + 14 + 5];
                                myDevice.Read(inBuffer, 16 + 14 + 5, ref nBytes);
                            }
                            else
                            {
                                connectStream.Write(outBuffer, 0, outBuffer.Length);
                                connectStream.Flush();
                                this.wait();
                                if (connectStream.DataAvailable)

                                {
                                    nBytes = 128;
                                    inBuffer = new byte[nBytes];
                                    connectStream.Read(inBuffer, 0, (int)nBytes);
                                }
                            }
                            this.Invoke(new MethodInvoker(delegate () { this.nacitaniBar.Increment(1); }));
                            if (inBuffer != null && inBuffer[0] == outBuffer[0] && inBuffer[1] == outBuffer[1])
                            {
                                konstanty.SSID = "";
                                // Each byte becomes one char by its code value, so only the range
                                // U+0000 to U+00FF can appear. A length byte of 0 leaves SSID
                                // empty.
                                for (int i = 0; i < Convert.ToInt32(inBuffer[2]); i++)
                                {
                                    konstanty.SSID += Convert.ToChar(inBuffer[3 + i]);
                                }
                            }
                            Thread.Sleep(100);
                            outBuffer = new byte[2] { 82, 10 };
                            if (usbInstall == 0)
                            {
                                myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                                cas = 0;
                                UInt32 dataLength = 0;
                                do
                                {
                                    cas++;
                                    System.Threading.Thread.Sleep(20);
                                    myDevice.GetRxBytesAvailable(ref dataLength);
                                } while (dataLength < 4 && cas < 200);
                                Thread.Sleep(20);
                                inBuffer = new byte[16 + 14 + 5];
                                myDevice.Read(inBuffer, 16 + 14 + 5, ref nBytes);
                            }
                            else
                            {
                                connectStream.Write(outBuffer, 0, outBuffer.Length);
                                connectStream.Flush();
                                this.wait();
                                if (connectStream.DataAvailable)

                                {
                                    nBytes = 128;
                                    inBuffer = new byte[nBytes];
                                    connectStream.Read(inBuffer, 0, (int)nBytes);
                                }
                            }
                            this.Invoke(new MethodInvoker(delegate () { this.nacitaniBar.Increment(1); }));
                            if ((inBuffer != null) && (inBuffer[0] == outBuffer[0]) && (inBuffer[1] == outBuffer[1]))
                            {
                                string klic = "";
                                for (int i = 0; i < Convert.ToInt32(inBuffer[2]); i++)
                                {
                                    klic += Convert.ToChar(inBuffer[3 + i]);
                                }
                                // Field 10 is collected the same way, but it is passed to
                                // konstanty.SetPaswd instead of being assigned directly.
                                konstanty.SetPaswd(klic);
                            }
                        }
                        //end
                        Thread.Sleep(100);
                        // Field 7, the port, is read in every mode. Byte 3 is the high byte and
                        // byte 4 the low byte. Example: 0x1F and 0x90 give 31 << 8 = 7936, plus
                        // 144 = 8080, which is then shown in portBox.
                        outBuffer = new byte[2] { 82, 7 };
                        if (usbInstall == 0)
                        {
                            myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                            cas = 0;
                            UInt32 dataLength = 0;
                            do
                            {
                                cas++;
                                System.Threading.Thread.Sleep(20);
                                myDevice.GetRxBytesAvailable(ref dataLength);
                            } while (dataLength < 5 && cas < 200);
                            myDevice.GetRxBytesAvailable(ref nBytes);
                            inBuffer = new byte[nBytes];
                            myDevice.Read(inBuffer, nBytes, ref nBytes);
                        }
                        else
                        {
                            connectStream.Write(outBuffer, 0, outBuffer.Length);
                            connectStream.Flush();
                            this.wait();
                            if (connectStream.DataAvailable)

                            {
                                nBytes = 128;
                                inBuffer = new byte[nBytes];
                                connectStream.Read(inBuffer, 0, (int)nBytes);
                            }
                        }
                        this.Invoke(new MethodInvoker(delegate () { this.nacitaniBar.Increment(1); }));
                        if (inBuffer != null && inBuffer.Length > 4 && inBuffer[0] == outBuffer[0] && inBuffer[1] == outBuffer[1])
                        {
                            konstanty.port = Convert.ToInt32(inBuffer[3]);
                            konstanty.port = konstanty.port << 8;
                            konstanty.port += Convert.ToInt32(inBuffer[4]);
                        }
                        Thread.Sleep(100);
                        // Marks everything as loaded and flags the constants view as changed, so
                        // WiFiConfigReSet refreshes the controls from konstanty.
                        this.all_loaded = true;
                        this.konstantyControl.zmena = true;
                        this.Invoke(new MethodInvoker(delegate ()
                        {
                            konstantyControl.wifiConfig.WiFiConfigReSet();
                            portBox.Text = konstanty.port.ToString();
                        }));
                        //end nastaveni wifi READ
                        Thread.Sleep(100);
                        // After the WiFi read, the 67, 87, 3 frame is sent and its reply
                        // discarded. This is still inside the try with the empty catch.
                        outBuffer = new byte[3] { 67, 87, 3 };
                        myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                        cas = 0;
                        do
                        {
                            cas++;
                            System.Threading.Thread.Sleep(20);
                            myDevice.GetRxBytesAvailable(ref nBytes);
                        } while (nBytes < 2 && cas < 100);
                        myDevice.GetRxBytesAvailable(ref nBytes);
                        inBuffer = new byte[nBytes];
                        myDevice.Read(inBuffer, nBytes, ref nBytes);

                    }
                    catch
                    {
                    }
                }
            }
            else if (tcpConnect == true)
            {
                // TCP branch. All of it is inside a try. Its general catch reports a connection
                // error, resets the connect controls and aborts the thread; an exception in the
                // USB branch is not caught by it.
                try
                {
                    Thread.Sleep(100);
                    // As over USB, alldata takes precedence, and everyMin stays set when both are
                    // on.
                    if (this.alldata == true)
                    {
                        this.alldata = false;
                        int nBytes2 = 0;
                        Thread.Sleep(50);
                        // Password frame: command 16 with konstanty.com_pass's character codes
                        // from byte 1 on, unfilled bytes 0, and no trailer.
                        Byte[] buffer = new byte[7] { 16, 0, 0, 0, 0, 0, 0 };
                        for (int i = 0; i < konstanty.com_pass.Length; i++)
                        {
                            buffer[i + 1] = Convert.ToByte(konstanty.com_pass[i]);
                        }
                        connectStream.Write(buffer, 0, buffer.Length);
                        connectStream.Flush();
                        this.Invoke(new MethodInvoker(delegate () { this.nacitaniBar.Increment(1); }));
                        // wait() separates each write from the DataAvailable check. If nothing has
                        // arrived by then, the exchange counts as lost.
                        this.wait();
                        Byte[] inBuffer0 = null;
                        if (connectStream.DataAvailable)

                        {
                            nBytes2 = 128;
                            inBuffer0 = new byte[nBytes2];
                            connectStream.Read(inBuffer0, 0, nBytes2);
                            // A reply with 4 in byte 0, 16 in byte 2 and 69, 114, 114 in bytes 3
                            // to 5 is handled as a wrong password. The user is told, zle_heslo is
                            // set, the constants view is reset and the thread ends. Any other
                            // reply counts as accepted.
                            if (inBuffer0[0] == 0x4 && inBuffer0[2] == 16 && inBuffer0[3] == 69 && inBuffer0[4] == 114 && inBuffer0[5] == 114)
                            {
                                string text = "";
                                switch (konstanty.language)
                                {
                                    case "cs":
                                        text = "Špatné heslo komunikace.\nNastavte heslo v konstantách.";
                                        break;
                                    case "en":
                                        text = "Bad communication password.\nSet password in constants.";
                                        break;
                                    case "de":
                                        text = "Schlechte Kommunikation Passwort.\nStellen Sie das Kennwort in den Konstanten";
                                        break;
                                    case "pl":
                                        text = "Słabe hasła komunikacji.\nUstaw hasło w stałych.";
                                        break;
                                }
                                // MessageBox.Show is called from this worker thread, not through
                                // Invoke. It blocks this thread until the user closes it, so the
                                // abort waits for that.
                                MessageBox.Show(text);
                                this.zle_heslo = true;
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    this.konstantyControl.KonstantyReSet();
                                }));
                                this.thAllWriteStarted = false;
                                // On .NET Framework, Abort on the current thread raises
                                // ThreadAbortException at once. The catch for it below takes it,
                                // and the runtime raises it again when that catch ends, so the
                                // thread stops and the return that follows is not reached.
                                this.thAllWrite.Abort();
                                return;
                            }
                            else
                            {
                                zle_heslo = false;
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    konstantyControl.enableSetPass(true);
                                }));
                            }
                        }
                        else
                        {
                            // With no reply at all after wait(), the icon shows disconnected and
                            // the thread ends without trying the status request.
                            this.Invoke(new MethodInvoker(delegate ()
                            {
                                this.connectBox.Image = Properties.Resources.Disconnected;
                            }));
                            this.thAllWriteStarted = false;
                            this.thAllWrite.Abort();
                            return;
                        }
                        System.Threading.Thread.Sleep(100);
                        // The status, memory and clock requests run only when byte 6 of the
                        // password reply is not 32. inBuffer0 cannot be null here, since the
                        // no-data case has already returned.
                        if (inBuffer0 != null && inBuffer0[6] != 32)
                        {
                            string connectL = "";
                            // Any bytes still waiting are read into a throwaway buffer, so the
                            // status reply below is not mixed with leftovers.
                            if (connectStream.DataAvailable)

                            {
                                nBytes2 = 128;
                                Byte[] inBuffer1 = new byte[nBytes2];
                                connectStream.Read(inBuffer1, 0, inBuffer1.Length);
                            }
                            Byte[] outBuffer = new byte[11] { 6, 0, 0, 0, 2, 0, 0, 253, 254, 13, 10 };
                            connectStream.Write(outBuffer, 0, outBuffer.Length);
                            connectStream.Flush();
                            this.wait();

                            if (connectStream.DataAvailable)

                            {
                                nBytes2 = 128;
                                Byte[] inBuffer = new byte[nBytes2];
                                nBytes2 = connectStream.Read(inBuffer, 0, nBytes2);

                                // nBytes2 is the count received.
                                if (nBytes2 > 7)
                                {
                                    if (inBuffer[0] == 5)
                                    {
                                        // Decoded as in the USB branch, but the icon is set to
                                        // LanConnected. The nBytes2 > 7 test relies on Read's
                                        // return value, not on the 128-byte array size.
                                        Double aktualniTep = Convert.ToDouble(inBuffer[1]);
                                        double pom = Convert.ToDouble(inBuffer[3] & 0x0f);
                                        pom /= 10;
                                        aktualniTep += pom;
                                        if ((inBuffer[5] & 0x80) == 0x80)
                                            aktualniTep *= -1;

                                        double pozadTeplota = Convert.ToDouble(inBuffer[2]);
                                        byte desetiny = Convert.ToByte(inBuffer[3] & 0xf0);
                                        desetiny = Convert.ToByte(desetiny >> 4);
                                        pom = Convert.ToDouble(desetiny);
                                        pom /= 10;
                                        pozadTeplota += pom;
                                        if ((inBuffer[5] & 0x04) != 0x04)
                                        {
                                            eeprom = false;
                                            this.Invoke(new MethodInvoker(delegate ()
                                            {
                                                this.loadMemory.Visible = false;
                                                this.eraseMemory.Visible = false;
                                                this.grafControl.eeprom = false;
                                            }));
                                        }
                                        if ((inBuffer[5] & 0x40) == 0x40)
                                            pozadTeplota *= -1;

                                        if ((inBuffer[7] & 0x40 & 0xff) == 0x40)
                                        {
                                            byte inBytel = this.read_constants(new StringBuilder(), usbInstall, 84, 75);
                                            this.Invoke(new MethodInvoker(delegate ()
                                            {
                                                new HeatingIconUpdate { owner = formReference, inBytel = inBytel }.ShowAction();
                                                this.actionBox.Visible = true;
                                            }));
                                        }

                                        else if (actionBox.Visible == true)
                                        {
                                            this.Invoke(new MethodInvoker(delegate () { this.actionBox.Visible = false; }));
                                        }

                                        if (pozadTeplota != 0)
                                            aktualniTep = pozadTeplota;
                                        double poz = Convert.ToDouble(inBuffer[6]);
                                        poz /= 2;

                                        this.Invoke(new MethodInvoker(delegate ()
                                        {
                                            this.connectBox.Image = Properties.Resources.LanConnected;
                                            new TemperatureLabelUpdate { owner = formReference, act = aktualniTep, poz = poz }.ShowTemperatures();
                                        }));
                                    }
                                }
                            }
                            // Over TCP the connection label is refreshed only inside the memory
                            // block, so with eeprom false it keeps its previous text.
                            connectL = lanConnectedText;
                            //eeprom usage
                            if (eeprom == true)
                            {
                                // Memory request as over USB. One read of up to 128 bytes takes
                                // the reply, and the count returned by Read decides whether bytes
                                // 4 to 10 are valid.
                                outBuffer = new byte[9] { 0xFE, 4, 65, 68, 82, 0xFD, 0xFE, 13, 10 };
                                connectStream.Write(outBuffer, 0, outBuffer.Length);
                                connectStream.Flush();

                                this.Invoke(new MethodInvoker(delegate () { this.nacitaniBar.Increment(1); }));

                                this.wait();
                                if (connectStream.DataAvailable)

                                {
                                    nBytes2 = 128;
                                    Byte[] inBuffer = new byte[nBytes2];
                                    nBytes2 = connectStream.Read(inBuffer, 0, inBuffer.Length);
                                    double memUsage = 0;
                                    if (nBytes2 > 0 && inBuffer[0] == 0xFE && nBytes2 > 10)
                                    {
                                        int size = inBuffer[8];
                                        size = size * 256;
                                        size += inBuffer[9];
                                        size = size * 256;
                                        size += inBuffer[10];

                                        int used = inBuffer[4];
                                        used = used * 256;
                                        used += inBuffer[5];
                                        used = used * 256;
                                        used += inBuffer[6];

                                        memUsage = 100 * used;
                                        memUsage = memUsage / size;
                                        connectL += usageMemoryText + memUsage.ToString("F2") + "%";
                                    }
                                }
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    new ConnectionLabelUpdate { owner = formReference, connectL = connectL }.ShowConnection();
                                }));

                                System.Threading.Thread.Sleep(100);
                            }
                            //END
                            System.Threading.Thread.Sleep(100);
                            // A clock frame identical to the USB one; any reply is read and
                            // discarded.
                            outBuffer = new byte[11] { 7, 0, 0, 0, 0, 0, 0, 0xFD, 0xFE, 13, 10 };
                            DateTime dt = DateTime.Now;
                            outBuffer[1] = Convert.ToByte(dt.Year - 2000); ;
                            outBuffer[2] = Convert.ToByte(dt.Month);
                            outBuffer[3] = Convert.ToByte(dt.Day);
                            outBuffer[4] = Convert.ToByte(dt.Hour);
                            outBuffer[5] = Convert.ToByte(dt.Minute);
                            outBuffer[6] = Convert.ToByte(dt.Second);
                            connectStream.Write(outBuffer, 0, outBuffer.Length);
                            connectStream.Flush();
                            this.Invoke(new MethodInvoker(delegate () { this.nacitaniBar.Increment(1); }));

                            this.wait();
                            if (connectStream.DataAvailable)

                            {
                                nBytes2 = 128;
                                Byte[] inBuffer = new byte[nBytes2];
                                connectStream.Read(inBuffer, 0, nBytes2);
                            }
                        }
                    }
                    else
                    if (this.everyMin == true)
                    {
                        // everyMin over TCP: an optional password exchange, then version, status,
                        // memory and clock.
                        string connectL = "";
                        System.Threading.Thread.Sleep(100);
                        int nBytes2 = 0;
                        Byte[] outBuffer = null;
                        everyMin = false;
                        // The password is sent only while send_password is set. It is cleared
                        // before sending and set again after a wrong password or no reply, so the
                        // next timed run tries again. After success it stays clear, and later runs
                        // skip the password unless other code sets the flag.
                        if (send_password)
                        {
                            send_password = false;
                            outBuffer = new byte[7] { 16, 0, 0, 0, 0, 0, 0 };
                            for (int i = 0; i < konstanty.com_pass.Length; i++)
                            {
                                outBuffer[i + 1] = Convert.ToByte(konstanty.com_pass[i]);
                            }
                            connectStream.Write(outBuffer, 0, outBuffer.Length);
                            connectStream.Flush();
                            this.Invoke(new MethodInvoker(delegate () { this.nacitaniBar.Increment(1); }));
                            this.wait();
                            Byte[] inBuffer0 = null;
                            if (connectStream.DataAvailable)
                            {
                                nBytes2 = 128;
                                inBuffer0 = new byte[nBytes2];
                                connectStream.Read(inBuffer0, 0, nBytes2);
                                if (inBuffer0[0] == 0x4 && inBuffer0[2] == 16 && inBuffer0[3] == 69 && inBuffer0[4] == 114 && inBuffer0[5] == 114)
                                {
                                    string text = "";
                                    switch (konstanty.language)
                                    {
                                        case "cs":
                                            text = "Špatné heslo komunikace.\nNastavte heslo v konstantách.";
                                            break;
                                        case "en":
                                            text = "Bad communication password.\nSet password in constants.";
                                            break;
                                        case "de":
                                            text = "Schlechte Kommunikation Passwort.\nStellen Sie das Kennwort in den Konstanten";
                                            break;
                                        case "pl":
                                            text = "Słabe hasła komunikacji.\nUstaw hasło w stałych.";
                                            break;
                                    }
                                    MessageBox.Show(text);
                                    this.send_password = true;
                                    this.zle_heslo = true;
                                    this.Invoke(new MethodInvoker(delegate ()
                                    {
                                        this.konstantyControl.KonstantyReSet();
                                    }));
                                    this.thAllWriteStarted = false;
                                    this.thAllWrite.Abort();
                                    return;
                                }
                                else
                                {
                                    zle_heslo = false;
                                    this.Invoke(new MethodInvoker(delegate ()
                                    {
                                        konstantyControl.enableSetPass(true);
                                    }));
                                }
                            }
                            else
                            {
                                this.send_password = true;
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    this.connectBox.Image = Properties.Resources.Disconnected;
                                }));
                                this.thAllWriteStarted = false;
                                this.thAllWrite.Abort();
                                return;
                            }
                        }
                        System.Threading.Thread.Sleep(100);
                        // The same 11-byte version request as over USB. On no data, inBuffer stays
                        // null and the decoding is skipped.
                        outBuffer = new byte[11] { 6, 0, 0, 0, 5, 0, 3, 0xFD, 0xFE, 13, 10 };
                        connectStream.Write(outBuffer, 0, outBuffer.Length);
                        connectStream.Flush();
                        this.Invoke(new MethodInvoker(delegate () { this.nacitaniBar.Increment(1); }));
                        this.wait();
                        Byte[] inBuffer = null;
                        if (connectStream.DataAvailable)

                        {
                            nBytes2 = 128;
                            inBuffer = new byte[nBytes2];
                            connectStream.Read(inBuffer, 0, nBytes2);
                        }
                        // No length check is needed here: when data was available the array has
                        // 128 bytes, zero-filled past the received count, so indexes 0 to 5 exist.
                        if (inBuffer != null)
                        {
                            if (inBuffer[0] == 5 && inBuffer[1] == 3)
                            {
                                string verze = inBuffer[2].ToString("X") + inBuffer[3].ToString("X") + inBuffer[4].ToString("X") + inBuffer[5].ToString("X");
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    this.firmwareLabel.Text = "FW: " + verze;
                                    this.firmwareLabel.Visible = true;
                                    this.konstantyControl.labelControl82.Text = verze;
                                    konstanty.version = verze;
                                }));
                            }
                        }
                        System.Threading.Thread.Sleep(100);
                        // Status request. Decoding needs Read to report at least 8 bytes and a
                        // first byte of 5.
                        outBuffer = new byte[11] { 6, 0, 0, 0, 2, 0, 0, 0xFD, 0xFE, 13, 10 };
                        connectStream.Write(outBuffer, 0, outBuffer.Length);
                        connectStream.Flush();
                        this.wait();
                        if (connectStream.DataAvailable)

                        {
                            nBytes2 = 128;
                            inBuffer = new byte[nBytes2];
                            nBytes2 = connectStream.Read(inBuffer, 0, nBytes2);
                            if ((nBytes2 > 7) && inBuffer[0] == 5)
                            {
                                Double aktualniTep = Convert.ToDouble(inBuffer[1]);
                                double pom = Convert.ToDouble(inBuffer[3] & 0x0f);
                                pom /= 10;
                                aktualniTep += pom;
                                if ((inBuffer[5] & 0x80) == 0x80)
                                    aktualniTep *= -1;

                                double pozadTeplota = Convert.ToDouble(inBuffer[2]);
                                byte desetiny = Convert.ToByte(inBuffer[3] & 0xf0);
                                desetiny = Convert.ToByte(desetiny >> 4);
                                pom = Convert.ToDouble(desetiny);
                                pom /= 10;
                                pozadTeplota += pom;
                                if ((inBuffer[5] & 0x04) != 0x04)
                                {
                                    eeprom = false;
                                    this.Invoke(new MethodInvoker(delegate ()
                                    {
                                        this.loadMemory.Visible = false;
                                        this.eraseMemory.Visible = false;
                                        this.grafControl.eeprom = false;
                                    }));
                                }
                                if ((inBuffer[5] & 0x40) == 0x40)
                                    pozadTeplota *= -1;

                                if ((inBuffer[7] & 0x40 & 0xff) == 0x40)
                                {
                                    byte inBytel = this.read_constants(new StringBuilder(), usbInstall, 84, 75);
                                    this.Invoke(new MethodInvoker(delegate ()
                                    {
                                        new HeatingIconUpdate { owner = formReference, inBytel = inBytel }.ShowAction();
                                        this.actionBox.Visible = true;
                                    }));
                                }

                                else if (actionBox.Visible == true)
                                {
                                    this.Invoke(new MethodInvoker(delegate () { this.actionBox.Visible = false; }));
                                }

                                if (pozadTeplota != 0)
                                    aktualniTep = pozadTeplota;
                                double poz = Convert.ToDouble(inBuffer[6]);
                                poz /= 2;

                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    this.connectBox.Image = Properties.Resources.LanConnected;
                                    new TemperatureLabelUpdate { owner = formReference, act = aktualniTep, poz = poz }.ShowTemperatures();
                                }));
                            }
                        }
                        System.Threading.Thread.Sleep(100);
                        // The label text restarts from the LAN string on each everyMin run and is
                        // shown only when the memory block runs.
                        connectL = lanConnectedText;
                        //eeprom usage
                        if (eeprom == true)
                        {
                            outBuffer = new byte[9] { 0xFE, 4, 65, 68, 82, 0xFD, 0xFE, 13, 10 };
                            connectStream.Write(outBuffer, 0, outBuffer.Length);
                            connectStream.Flush();
                            this.Invoke(new MethodInvoker(delegate () { this.nacitaniBar.Increment(1); }));

                            this.wait();
                            if (connectStream.DataAvailable)

                            {
                                nBytes2 = 128;
                                inBuffer = new byte[nBytes2];
                                nBytes2 = connectStream.Read(inBuffer, 0, inBuffer.Length);
                                if (nBytes2 > 0 && inBuffer[0] == 0xFE && nBytes2 > 10)
                                {
                                    int size = inBuffer[8];
                                    size = size * 256;
                                    size += inBuffer[9];
                                    size = size * 256;
                                    size += inBuffer[10];

                                    int used = inBuffer[4];
                                    used = used * 256;
                                    used += inBuffer[5];
                                    used = used * 256;
                                    used += inBuffer[6];

                                    double memUsage = 100 * used;
                                    memUsage = memUsage / size;
                                    connectL += usageMemoryText + memUsage.ToString("F2") + "%";
                                }
                            }

                            this.Invoke(new MethodInvoker(delegate ()
                            {
                                new ConnectionLabelUpdate { owner = formReference, connectL = connectL }.ShowConnection();
                            }));
                        }
                        //END
                        System.Threading.Thread.Sleep(100);
                        // Clock frame, then a 50 ms pause after its discarded reply.
                        outBuffer = new byte[11] { 7, 0, 0, 0, 0, 0, 0, 0xFD, 0xFE, 13, 10 };
                        DateTime dt = DateTime.Now;
                        outBuffer[1] = Convert.ToByte(dt.Year - 2000); ;
                        outBuffer[2] = Convert.ToByte(dt.Month);
                        outBuffer[3] = Convert.ToByte(dt.Day);
                        outBuffer[4] = Convert.ToByte(dt.Hour);
                        outBuffer[5] = Convert.ToByte(dt.Minute);
                        outBuffer[6] = Convert.ToByte(dt.Second);
                        connectStream.Write(outBuffer, 0, outBuffer.Length);
                        connectStream.Flush();
                        this.Invoke(new MethodInvoker(delegate () { this.nacitaniBar.Increment(1); }));
                        this.wait();
                        if (connectStream.DataAvailable)

                        {
                            nBytes2 = 128;
                            inBuffer = new byte[nBytes2];
                            connectStream.Read(inBuffer, 0, nBytes2);
                        }
                        Thread.Sleep(50);
                    }
                }
                catch (ThreadAbortException abortException)
                {
                }
                catch (Exception ex)
                {
                    // Any other exception from the TCP exchange lands here, for example an
                    // IOException from connectStream. With thAllWrite set, the user sees the
                    // localized error and the exception message, the form returns to its
                    // disconnected state and the thread ends. With thAllWrite null the method goes
                    // on to the write blocks.
                    if (this.thAllWrite != null)
                    {
                        string poruka = "";
                        string tlacitko = "", stav = "";
                        switch (konstanty.language)
                        {
                            case "cs":
                                poruka = "Chyba připojení.\n";
                                tlacitko = "Připojit";
                                stav = "Zařízení nepřipojeno";
                                break;
                            case "en":
                                poruka = "Connection error.\n";
                                tlacitko = "Connect";
                                stav = "Device not connected";
                                break;
                            case "de":
                                poruka = "Anschlussfehler.\n";
                                tlacitko = "Verbinden";
                                stav = "Gerät nicht angeschlossen";
                                break;
                            case "pl":
                                poruka = "Błąd podłączenia.\n";
                                tlacitko = "Podłącz";
                                stav = "Urządzenie nie podłączone";
                                break;
                        }
                        MessageBox.Show(poruka + ex.Message);
                        this.Invoke(new MethodInvoker(delegate ()
                        {
                            connectBox.Image = Properties.Resources.Disconnected;
                            pripojitButton.Text = tlacitko;
                            this.connectLabel.Text = stav;
                        }));
                        this.thAllWriteStarted = false;
                        this.thAllWrite.Abort();
                        return;
                    }
                }
            }
            // Program upload over the transport chosen by usbInstall. Only IOException is caught;
            // it shows the message and ends the thread when thAllWrite is set.
            if (writePrograms == true)
            {
                System.Threading.Thread.Sleep(100);
                writePrograms = false;
                byte[] outBuffer;
                UInt32 nWritten = 0;
                UInt32 nBytes = 0;
                try
                {
                    // Each program goes out as 6 writes: a 16-byte packet with a 4-byte header and
                    // the Monday pairs, four 16-byte continuation packets, and a final 12-byte
                    // packet that carries the trailer. That makes 92 bytes in all.
                    for (int i = 0; i < 9; i++)
                    {
                        // A 300 ms pause comes before each program. The reply to each program's
                        // last packet is read before the next program begins.
                        System.Threading.Thread.Sleep(300);
                        outBuffer = new byte[16];
                        // Header: byte 0 = 13, byte 1 = 0, byte 2 = program number 1 to 9, byte 3
                        // = 32, then Monday's six pairs. Each pair is convertToByte of the C entry
                        // followed by the T entry as stored.
                        outBuffer[0] = 13;
                        outBuffer[3] = 32;
                        outBuffer[2] = Convert.ToByte(i + 1);
                        outBuffer[4] = convertToByte(programy[i].pondeliC[0]);
                        outBuffer[5] = programy[i].pondeliT[0];
                        outBuffer[6] = convertToByte(programy[i].pondeliC[1]);
                        outBuffer[7] = programy[i].pondeliT[1];
                        outBuffer[8] = convertToByte(programy[i].pondeliC[2]);
                        outBuffer[9] = programy[i].pondeliT[2];
                        outBuffer[10] = convertToByte(programy[i].pondeliC[3]);
                        outBuffer[11] = programy[i].pondeliT[3];
                        outBuffer[12] = convertToByte(programy[i].pondeliC[4]);
                        outBuffer[13] = programy[i].pondeliT[4];
                        outBuffer[14] = convertToByte(programy[i].pondeliC[5]);
                        outBuffer[15] = programy[i].pondeliT[5];
                        if (usbInstall == 0)
                        {
                            myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                        }
                        else
                        {
                            connectStream.Write(outBuffer, 0, outBuffer.Length);
                            connectStream.Flush();
                        }
                        this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(1); }));
                        // The 16-byte array is reused, and each following packet fills it from
                        // byte 0 on, so days are split across packets. This one holds Tuesday's
                        // six pairs and Wednesday's first two.
                        outBuffer[0] = convertToByte(programy[i].uteriC[0]);
                        outBuffer[1] = programy[i].uteriT[0];
                        outBuffer[2] = convertToByte(programy[i].uteriC[1]);
                        outBuffer[3] = programy[i].uteriT[1];
                        outBuffer[4] = convertToByte(programy[i].uteriC[2]);
                        outBuffer[5] = programy[i].uteriT[2];
                        outBuffer[6] = convertToByte(programy[i].uteriC[3]);
                        outBuffer[7] = programy[i].uteriT[3];
                        outBuffer[8] = convertToByte(programy[i].uteriC[4]);
                        outBuffer[9] = programy[i].uteriT[4];
                        outBuffer[10] = convertToByte(programy[i].uteriC[5]);
                        outBuffer[11] = programy[i].uteriT[5];
                        outBuffer[12] = convertToByte(programy[i].stredaC[0]);
                        outBuffer[13] = programy[i].stredaT[0];
                        outBuffer[14] = convertToByte(programy[i].stredaC[1]);
                        outBuffer[15] = programy[i].stredaT[1];
                        if (usbInstall == 0)
                        {
                            myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                        }
                        else
                        {
                            connectStream.Write(outBuffer, 0, outBuffer.Length);
                            connectStream.Flush();
                        }
                        this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(1); }));
                        // The last four Wednesday pairs and the first four Thursday pairs.
                        outBuffer[0] = convertToByte(programy[i].stredaC[2]);
                        outBuffer[1] = programy[i].stredaT[2];
                        outBuffer[2] = convertToByte(programy[i].stredaC[3]);
                        outBuffer[3] = programy[i].stredaT[3];
                        outBuffer[4] = convertToByte(programy[i].stredaC[4]);
                        outBuffer[5] = programy[i].stredaT[4];
                        outBuffer[6] = convertToByte(programy[i].stredaC[5]);
                        outBuffer[7] = programy[i].stredaT[5];
                        outBuffer[8] = convertToByte(programy[i].ctvrtekC[0]);
                        outBuffer[9] = programy[i].ctvrtekT[0];
                        outBuffer[10] = convertToByte(programy[i].ctvrtekC[1]);
                        outBuffer[11] = programy[i].ctvrtekT[1];
                        outBuffer[12] = convertToByte(programy[i].ctvrtekC[2]);
                        outBuffer[13] = programy[i].ctvrtekT[2];
                        outBuffer[14] = convertToByte(programy[i].ctvrtekC[3]);
                        outBuffer[15] = programy[i].ctvrtekT[3];
                        if (usbInstall == 0)
                        {
                            myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                        }
                        else
                        {
                            connectStream.Write(outBuffer, 0, outBuffer.Length);
                            connectStream.Flush();
                        }
                        this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(1); }));
                        // The last two Thursday pairs and all six Friday pairs.
                        outBuffer[0] = convertToByte(programy[i].ctvrtekC[4]);
                        outBuffer[1] = programy[i].ctvrtekT[4];
                        outBuffer[2] = convertToByte(programy[i].ctvrtekC[5]);
                        outBuffer[3] = programy[i].ctvrtekT[5];
                        outBuffer[4] = convertToByte(programy[i].patekC[0]);
                        outBuffer[5] = programy[i].patekT[0];
                        outBuffer[6] = convertToByte(programy[i].patekC[1]);
                        outBuffer[7] = programy[i].patekT[1];
                        outBuffer[8] = convertToByte(programy[i].patekC[2]);
                        outBuffer[9] = programy[i].patekT[2];
                        outBuffer[10] = convertToByte(programy[i].patekC[3]);
                        outBuffer[11] = programy[i].patekT[3];
                        outBuffer[12] = convertToByte(programy[i].patekC[4]);
                        outBuffer[13] = programy[i].patekT[4];
                        outBuffer[14] = convertToByte(programy[i].patekC[5]);
                        outBuffer[15] = programy[i].patekT[5];
                        if (usbInstall == 0)
                        {
                            myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                        }
                        else
                        {
                            connectStream.Write(outBuffer, 0, outBuffer.Length);
                            connectStream.Flush();
                        }
                        this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(1); }));
                        // Saturday's six pairs and Sunday's first two.
                        outBuffer[0] = convertToByte(programy[i].sobotaC[0]);
                        outBuffer[1] = programy[i].sobotaT[0];
                        outBuffer[2] = convertToByte(programy[i].sobotaC[1]);
                        outBuffer[3] = programy[i].sobotaT[1];
                        outBuffer[4] = convertToByte(programy[i].sobotaC[2]);
                        outBuffer[5] = programy[i].sobotaT[2];
                        outBuffer[6] = convertToByte(programy[i].sobotaC[3]);
                        outBuffer[7] = programy[i].sobotaT[3];
                        outBuffer[8] = convertToByte(programy[i].sobotaC[4]);
                        outBuffer[9] = programy[i].sobotaT[4];
                        outBuffer[10] = convertToByte(programy[i].sobotaC[5]);
                        outBuffer[11] = programy[i].sobotaT[5];
                        outBuffer[12] = convertToByte(programy[i].nedeleC[0]);
                        outBuffer[13] = programy[i].nedeleT[0];
                        outBuffer[14] = convertToByte(programy[i].nedeleC[1]);
                        outBuffer[15] = programy[i].nedeleT[1];
                        if (usbInstall == 0)
                        {
                            myDevice.Write(outBuffer, outBuffer.Length, ref nWritten);
                        }
                        else
                        {
                            connectStream.Write(outBuffer, 0, outBuffer.Length);
                            connectStream.Flush();
                        }
                        this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(1); }));
                        // Sunday's last four pairs take bytes 0 to 7, followed by the 253, 254,
                        // 13, 10 trailer. Only 12 bytes are written, so bytes 12 to 15 left over
                        // from the previous packet are not sent.
                        outBuffer[0] = convertToByte(programy[i].nedeleC[2]);
                        outBuffer[1] = programy[i].nedeleT[2];
                        outBuffer[2] = convertToByte(programy[i].nedeleC[3]);
                        outBuffer[3] = programy[i].nedeleT[3];
                        outBuffer[4] = convertToByte(programy[i].nedeleC[4]);
                        outBuffer[5] = programy[i].nedeleT[4];
                        outBuffer[6] = convertToByte(programy[i].nedeleC[5]);
                        outBuffer[7] = programy[i].nedeleT[5];
                        outBuffer[8] = 253;
                        outBuffer[9] = 254;
                        outBuffer[10] = 13;
                        outBuffer[11] = 10;
                        byte[] inBuffer = null;
                        if (usbInstall == 0)
                        {
                            // Over USB, the reply to the last packet is waited on for only 10
                            // polls, about 0.2 s, and then discarded.
                            myDevice.Write(outBuffer, 12, ref nWritten);
                            int cas = 0;
                            UInt32 dataLength = 0;
                            do
                            {
                                cas++;
                                System.Threading.Thread.Sleep(20);
                                myDevice.GetRxBytesAvailable(ref dataLength);
                            } while (dataLength < 11 && cas < 10);
                            myDevice.GetRxBytesAvailable(ref nBytes);
                            inBuffer = new byte[nBytes];
                            myDevice.Read(inBuffer, nBytes, ref nBytes);
                            System.Threading.Thread.Sleep(100);
                        }
                        else
                        {
                            connectStream.Write(outBuffer, 0, 12);
                            connectStream.Flush();
                            // Over TCP, the reply is read into a 128-byte array if available after
                            // wait(), and discarded.
                            this.wait();
                            if (connectStream.DataAvailable)

                            {
                                nBytes = 128;
                                inBuffer = new byte[nBytes];
                                connectStream.Read(inBuffer, 0, (int)nBytes);
                            }
                            System.Threading.Thread.Sleep(100);
                        }
                        this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(1); }));
                    }
                }
                catch (System.IO.IOException ex)
                {
                    MessageBox.Show(ex.Message);
                    if (this.thAllWrite != null)
                    {
                        this.thAllWriteStarted = false;
                        this.thAllWrite.Abort();
                        return;
                    }
                }
            }
            if (writeModes == true)
            {
                System.Threading.Thread.Sleep(100);
                writeModes = false;
                // Mode frame: byte 3 = 84, byte 4 the program number, byte 5 a mode byte and byte
                // 6 a temperature in half degrees.
                byte[] buffer = new byte[11] { 2, 0, 0, 84, 0, 0, 0, 0xFD, 0xFE, 13, 10 };
                buffer[4] = rezimy.program;
                // rezim 0 sends mode byte 1 with ateplota, rezim 1 sends 0 with mteplota, and
                // rezim 2 or any other value sends zeros in both bytes. Example: a temperature of
                // 21.5 gives 43. Convert.ToByte throws OverflowException when the doubled value is
                // outside 0 to 255.
                switch (rezimy.rezim)
                {
                    case 0:
                        buffer[5] = 1;
                        buffer[6] = Convert.ToByte(rezimy.ateplota * 2);
                        // The required label is set right away from the value sent, without
                        // waiting for a device reply.
                        this.Invoke(new MethodInvoker(delegate () { required.Text = rezimy.ateplota.ToString("F1") + "°C"; }));
                        break;

                    case 1:
                        buffer[6] = Convert.ToByte(rezimy.mteplota * 2);
                        this.Invoke(new MethodInvoker(delegate () { required.Text = rezimy.mteplota.ToString("F1") + "°C"; }));
                        break;
                    case 2:
                        break;
                }
                // sendData receives the frame and usbInstall; the progress step follows each call.
                sendData(buffer, usbInstall);
                this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(1); }));
                // Holiday frame: the return date with the year as an offset from 2000 and a
                // zero-based month, then hour, minute (minuta holds tens of minutes) and the
                // holiday temperature in half degrees.
                // Example: 15 Jan 2025 gives 25, 0, 15.
                if (rezimy.dovolena == true)
                {
                    Thread.Sleep(100);
                    buffer = new byte[11] { 14, 0, 0, 0, 0, 0, 0, 0xFD, 0xFE, 13, 10 };
                    buffer[1] = Convert.ToByte(rezimy.navrat.Year - 2000);
                    buffer[2] = Convert.ToByte(rezimy.navrat.Month - 1);
                    buffer[3] = Convert.ToByte(rezimy.navrat.Day);
                    buffer[4] = Convert.ToByte(rezimy.hodina);
                    buffer[5] = Convert.ToByte(rezimy.minuta * 10);
                    buffer[6] = Convert.ToByte(rezimy.dteplota * 2);
                    sendData(buffer, usbInstall);

                    this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(1); }));
                }
            }
            if (writeConstants == true)
            {
                // Constants upload. Each frame has 11 bytes: command 9, a two-byte key in bytes 1
                // and 2, the value in byte 3, spaces in bytes 4 to 6, and the 253, 254, 13, 10
                // trailer. The same array is reused, and only the bytes that change are set before
                // each sendData.
                System.Threading.Thread.Sleep(50);
                writeConstants = false;
                byte[] buffer = new byte[11] { 9, 74, 65, 67, 32, 32, 32, 253, 254, 13, 10 };
                // CONST1 selects byte 3 of the first frame. Values outside 0 to 5 leave the
                // initial 67, the same as case 0.
                switch (konstanty.CONST1)
                {
                    case 0:
                        buffer[3] = 67;
                        break;
                    case 1:
                        buffer[3] = 80;
                        break;
                    case 2:
                        buffer[3] = 65;
                        break;
                    case 3:
                        buffer[3] = 78;
                        break;
                    case 4:
                        buffer[3] = 82;
                        break;
                    case 5:
                        buffer[3] = 83;
                        break;
                }
                sendData(buffer, usbInstall);
                this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(1); }));
                buffer[1] = (byte)'M';
                buffer[2] = (byte)'I';
                // CONST2 and CONST3 are sent doubled, so 5.5 becomes 11. A doubled value outside 0
                // to 255 makes Convert.ToByte throw OverflowException.
                buffer[3] = Convert.ToByte(konstanty.CONST2 * 2);
                sendData(buffer, usbInstall);
                buffer[1] = (byte)'M';
                buffer[2] = (byte)'X';
                buffer[3] = Convert.ToByte(konstanty.CONST3 * 2);
                sendData(buffer, usbInstall);
                buffer[1] = (byte)'M';
                buffer[2] = (byte)'X';
                buffer[3] = Convert.ToByte(konstanty.CONST3 * 2);
                sendData(buffer, usbInstall);
                this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(3); }));
                buffer[1] = (byte)'D';
                buffer[2] = (byte)'R';
                // CONST4 chooses the regulation frames. Any value other than 1 to 3 sends no DR
                // frame and makes no progress step here.
                switch (konstanty.CONST4)
                {
                    case 1:
                        buffer[3] = (byte)'H';
                        sendData(buffer, usbInstall);
                        buffer[1] = (byte)'H';
                        buffer[2] = (byte)'S';
                        // Hysteresis is sent in tenths: 0.5 becomes 5, and values above 25.5
                        // overflow the byte.
                        buffer[3] = Convert.ToByte(konstanty.CONST5Hystereza * 10);
                        sendData(buffer, usbInstall);
                        buffer[1] = (byte)'H';
                        buffer[2] = (byte)'M';
                        buffer[3] = Convert.ToByte(konstanty.CONSTDoba);
                        sendData(buffer, usbInstall);
                        this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(3); }));
                        break;
                    case 2:
                        buffer[3] = (byte)'P';
                        sendData(buffer, usbInstall);
                        buffer[1] = (byte)'H';
                        buffer[2] = (byte)'S';
                        buffer[3] = 0;
                        sendData(buffer, usbInstall);
                        // Byte 1 stays 'P' for the next three frames, and only byte 2 changes.
                        // CONST6Pasmo is sent in tenths, like the hysteresis.
                        buffer[1] = (byte)'P';
                        buffer[2] = (byte)'I';
                        buffer[3] = Convert.ToByte(konstanty.CONST6Interval);
                        sendData(buffer, usbInstall);
                        buffer[2] = (byte)'M';
                        buffer[3] = Convert.ToByte(konstanty.CONSTDoba);
                        sendData(buffer, usbInstall);
                        buffer[2] = (byte)'P';
                        buffer[3] = Convert.ToByte(konstanty.CONST6Pasmo * 10);
                        sendData(buffer, usbInstall);
                        this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(5); }));
                        break;
                    case 3:
                        buffer[3] = (byte)'D';
                        sendData(buffer, usbInstall);
                        this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(1); }));
                        break;
                }
                buffer[1] = (byte)'P';
                buffer[2] = (byte)'Z';
                // CONST7 goes out as 1 or 0. CONST8, CONST9 and CONST16 go out as the characters A
                // or N.
                buffer[3] = Convert.ToByte(konstanty.CONST7 ? 1 : 0);
                sendData(buffer, usbInstall);
                buffer[1] = (byte)'L';
                buffer[2] = (byte)'R';
                buffer[3] = Convert.ToByte(konstanty.CONST8 ? (byte)'A' : (byte)'N');
                sendData(buffer, usbInstall);
                buffer[1] = (byte)'L';
                buffer[2] = (byte)'S';
                buffer[3] = Convert.ToByte(konstanty.CONST9 ? (byte)'A' : (byte)'N');
                sendData(buffer, usbInstall);
                this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(3); }));
                buffer[1] = (byte)'T';
                buffer[2] = (byte)'K';
                // CONST10 equal to 2 sends K; any other value sends N.
                buffer[3] = Convert.ToByte(konstanty.CONST10 == 2 ? (byte)'K' : (byte)'N');
                sendData(buffer, usbInstall);
                buffer[1] = (byte)'K';
                buffer[2] = (byte)'T';
                buffer[3] = Convert.ToByte(konstanty.CONST11);
                sendData(buffer, usbInstall);
                this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(2); }));
                // typ 1 adds the GO frame and two digit strings. Each character of CONST_Cislo and
                // CONST13 goes out in its own frame, with byte 2 as its index and byte 3 as the
                // digit's value; a space stays 32. Example: '4', '2', ' ' give 4, 2 and 32 at
                // indexes 0, 1 and 2.
                if (typ == 1)
                {
                    buffer[1] = (byte)'G';
                    buffer[2] = (byte)'O';
                    buffer[3] = Convert.ToByte(konstanty.CONST_TEL);
                    sendData(buffer, usbInstall);
                    this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(1); }));
                    buffer[1] = (byte)'T';
                    for (int i = 0; i < konstanty.CONST_Cislo.Length; i++)
                    {
                        buffer[2] = Convert.ToByte(i);
                        // Characters below '0' other than space give a negative value, and
                        // Convert.ToByte then throws OverflowException.
                        buffer[3] = Convert.ToByte(konstanty.CONST_Cislo[i] == ' ' ? ' ' : konstanty.CONST_Cislo[i] - '0');
                        sendData(buffer, usbInstall);
                    }
                    buffer[1] = (byte)'P';
                    for (int i = 0; i < konstanty.CONST13.Length; i++)
                    {
                        buffer[2] = Convert.ToByte(i);
                        buffer[3] = Convert.ToByte(konstanty.CONST13[i] == ' ' ? ' ' : konstanty.CONST13[i] - '0');
                        sendData(buffer, usbInstall);
                    }
                    this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(4); }));
                }
                buffer[1] = (byte)'L';
                buffer[2] = (byte)'K';
                buffer[3] = Convert.ToByte(konstanty.CONST16 ? (byte)'A' : (byte)'N');
                sendData(buffer, usbInstall);
                // CONST17 is sent only when CONST16 is set. Its frames keep 'L' in byte 1 and put
                // the character's index in byte 2, with the value as its offset from '0'.
                if (konstanty.CONST16)
                {
                    for (int i = 0; i < konstanty.CONST17.Length; i++)
                    {
                        buffer[2] = Convert.ToByte(i);
                        buffer[3] = Convert.ToByte(konstanty.CONST17[i]-'0');
                        sendData(buffer, usbInstall);
                    }
                }
                this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(4); }));
                // CONST18 is kept as "d.M.yyyy" text, whatever the culture. It is sent as day,
                // zero-based month, and year offset from 2000.
                DateTime today = DateTime.ParseExact(konstanty.CONST18, "d.M.yyyy", System.Globalization.CultureInfo.InvariantCulture);
                buffer[1] = (byte)'R';
                buffer[2] = (byte)'D';
                buffer[3] = Convert.ToByte(today.Day);
                sendData(buffer, usbInstall);
                buffer[2] = (byte)'M';
                buffer[3] = Convert.ToByte(today.Month - 1);
                sendData(buffer, usbInstall);
                buffer[2] = (byte)'R';
                buffer[3] = Convert.ToByte(today.Year - 2000);
                sendData(buffer, usbInstall);
                this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(3); }));
                buffer[1] = (byte)'H';
                // With A_CONST19 set, every character of CONST19 is sent as its digit value.
                // Without it, exactly four frames carry the code of '-' (45). Byte 2 is the index
                // in both cases.
                int n = konstanty.A_CONST19 ? konstanty.CONST19.Length : 4;
                for (int i = 0; i < n; i++)
                {
                    buffer[2] = Convert.ToByte(i);
                    buffer[3] = Convert.ToByte(konstanty.A_CONST19 ? konstanty.CONST19[i] - '0' : '-');
                    sendData(buffer, usbInstall);
                }
                this.Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(4); }));
            }
            // Saving runs on the UI thread after every branch. It also stores any konstanty fields
            // updated by the WiFi read or the version reply.
            this.Invoke(new MethodInvoker(delegate ()
            {
                ld.SaveConstants(konstanty);
            }));
            // Normal end: the flag is cleared and then the thread aborts itself, so nothing after
            // this call runs.
            thAllWriteStarted = false;
            this.thAllWrite.Abort();
        }
    }
}
