/*
 * Fetches a block of stored data from a connected device, either over the FTDI USB link (myDevice)
 * or over a TCP stream (connectStream), turns it into text and lets the user save it to a file;
 * the other methods are small UI handlers. EERead sends a fixed 9-byte request and checks an
 * 8-byte reply header that carries a 24-bit length. It then reads the payload in chunks of at most
 * 128 bytes, advancing a 790-step progress bar, and passes it 8 bytes at a time to graphDataLine.
 * It works with other threads through shared flags: it waits for thAllWriteStarted and
 * thAllReadStarted to clear, holds EEdata_read true while it runs, and ends by aborting thEERead.
 * Control updates and save dialogs are marshalled to the UI thread with Invoke.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using FTD2XX_NET;
using System.IO;
using System.Text;
using System.Threading;

namespace PT32USB
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Splits the value into whole eighths and a remainder, then rebuilds it with the eighths
        /// counted as tens. For example 19 gives div 2 and remainder 3, so the result is 2*10+3 =
        /// 23. Inputs from 206 upward give results above 255 (206 gives 25*10+6 = 256), and
        /// Convert.ToByte then throws OverflowException.
        /// </summary>
        public byte inData_to_time(byte time)
        {
            // Zero would come out as zero anyway; it is simply returned early.
            if (time == 0) return time;
            Int32 data = Convert.ToInt32(time);

            int div = data / 8;
            int res = div * 8;
            data -= res;
            div = div * 10;
            data += div;
            return Convert.ToByte(data);
        }
        /// <summary>
        /// Runs on the thread held in thEERead, which is why every control access goes through
        /// Invoke and why every exit path aborts thEERead itself.
        /// </summary>
        public void EERead()
        {
            // When zle_heslo is set, the method returns without touching EEdata_read or the
            // device.
            if (zle_heslo) return;

            // Set before the waits below, so other code can see that a memory read is pending
            // while earlier transfers finish.
            EEdata_read = true;

            // Polls until any running bulk write and then any running bulk read clear their
            // started flags, so the request below never interleaves with their traffic.
            while (thAllWriteStarted)
            { Thread.Sleep(55); }
            while (thAllReadStarted)
            { Thread.Sleep(100); }
            
            // The same 9-byte request is used for both the USB and the TCP connection.
            byte[] readBuffer = new byte[9] {254, 4, (byte)'V', (byte)'Y', (byte)'P', 253, 254, 13, 10 };

            uint num = 0,j=0;
            // The USB link is preferred; the TCP path runs only when no USB device is connected.
            if (pripojeno)
            {
                // Created lazily and reused, so the save dialog is built only once the end mark is
                // actually found.
                MethodInvoker saveAtEndMark = null;
                myDevice.Write(readBuffer, readBuffer.Length, ref num);//poslani dotazu na cely EEPROM

                // Polls every 20 ms, up to 100 times (about 2 s), until at least 8 header bytes
                // are waiting; after that it reads 8 bytes even if fewer arrived.
                int pocet = 0;
                uint recvB = 0;
                do
                {
                    pocet++;
                    System.Threading.Thread.Sleep(20);
                    myDevice.GetRxBytesAvailable(ref recvB);
                } while (recvB < 8 && pocet < 100);
                byte[] inp = new byte[8];
                myDevice.Read(inp, 8, ref j);

                j = 0;
                int dataSize = 0;
                // A header is accepted when byte 0 is 254, byte 7 is 35 and the big-endian 24-bit
                // length in bytes 1–3 exceeds 7. Otherwise inp stays as the 8 header bytes and is
                // parsed below as they are.
                if (inp[0] == 254 && inp[7] == 35 && ((inp[1] << 16) | (inp[2] << 8) | inp[3]) > 7)//dostal jsem tam spravne hlavicku a konec
                {
                    // Rebuilds the 24-bit length as ((b1*256)+b2)*256+b3 and subtracts 7 to get
                    // the payload size. For example bytes 0, 3, 15 give 783-7 = 776 bytes.
                    dataSize = Convert.ToInt32(inp[1]);
                    dataSize = dataSize * 256;
                    dataSize += Convert.ToInt32(inp[2]);
                    dataSize = dataSize * 256;
                    dataSize += Convert.ToInt32(inp[3]);
                    dataSize -= 7;
                    inp = new byte[dataSize];

                    myDevice.SetTimeouts(500, 0);//pro cteni zaslanych dat zadam novy timeout

                    this.Invoke((MethodInvoker)delegate
                    {
                        // The bar runs from 0 to 790 regardless of payload size; a below is the
                        // number of bytes per step.
                        nacitaniBar.Maximum = 790;
                        nacitaniBar.Visible = true;
                        if (grafControl.Visible)
                            grafControl.NactiBarVisible(true);
                    });

                    // ctene is the chunk size: 128 bytes, or the whole payload when it is smaller.
                    int nactene = 0, pocet_chyb = 0,ctene = dataSize < 128 ? dataSize : 128;
                    double a = dataSize / 790.0;//1% progresu
                    byte[] b = new byte[ctene];
                    do
                    {
                        // Each read may return fewer bytes than asked for; j holds the actual
                        // count, and only those bytes are copied at offset nactene.
                        myDevice.Read(b, (uint)ctene, ref j);
                        for (int c = 0; c < j; c++)
                            inp[nactene + c] = b[c];
                        nactene += (int)j;
                        // Shrinks the next request to what is left, so the final read never runs
                        // past the end of inp. For example, with 300 bytes after two full chunks
                        // (256 read), ctene becomes 44.
                        if ((nactene + ctene) > dataSize)
                            ctene = dataSize - nactene;
                        
                        // Converts bytes read into bar steps. For example 388 of 776 bytes gives a
                        // = 0.98 and vnum = 395, half of 790.
                        double inum = nactene / a;
                        int vnum = (int)inum;
                        this.Invoke((MethodInvoker)delegate
                        {
                            if (nacitaniBar.Value != vnum)
                            {
                                // Increments by the difference so the form's bar and the graph
                                // control's bar move together.
                                int nastav = vnum - nacitaniBar.Value;
                                nacitaniBar.Increment(nastav);
                                if (grafControl.Visible)
                                    grafControl.NactiBarIncrement(nastav);
                            }
                        });

                        // Only reads that return nothing count as errors; after 100 of them the
                        // loop gives up with a partial buffer.
                        if (j == 0)
                            pocet_chyb++;
                        j = 0;
                    } while (nactene < dataSize && pocet_chyb < 100);

                    this.Invoke((MethodInvoker)delegate
                    {
                        nacitaniBar.Visible = false;
                        nacitaniBar.Value = 0;
                        if (grafControl.Visible)
                        {
                            grafControl.NactiBarVisible(false);
                            grafControl.NactiBarValue(0);
                        }
                    });
                    myDevice.SetTimeouts(100, 0);
                }

                StringBuilder str = new StringBuilder();
                // The payload is cut into 8-byte lines. The last two bytes of the buffer are never
                // copied because of the i+o+2 bound, so those slots stay zero.
                for (int i = 0; i < inp.Length; i += 8)
                {
                    byte[] dataLine = new byte[8];
                    for (int o = 0; o < 8; o++)
                    {
                        if ((i + o + 2) < inp.Length)
                        {
                            // The end sequence is 35, 253, 254. It is only recognised starting in
                            // the first six slots of a line, so the two following bytes lie in the
                            // same line.
                            if (inp[i + o] == 35 && o < 6)//konec bez EAAEI
                            {
                                if (inp[i + o + 1] == 253 && inp[i + o + 2] == 254)//nasel jsem EAeAAEI
                                {
                                    // The save writes str as built so far, which holds only lines
                                    // completed before the line that contains the end sequence.
                                    if (saveAtEndMark == null)
                                    {
                                        saveAtEndMark = delegate()
                                        {
                                            if (saveFile.ShowDialog() == DialogResult.OK)
                                            {
                                                file_path = saveFile.FileName;
                                                konstantyControl.zmena = true;
                                                all_loaded = true;
                                                StreamWriter file = new StreamWriter(saveFile.FileName, false);
                                                file.Write(str.ToString());
                                                file.Flush();
                                                file.Close();
                                            }
                                        };
                                    }
                                    this.Invoke(saveAtEndMark);
                                    // Ends the whole thread here, so the save-at-end code after
                                    // the loop does not run in this case.
                                    EEdata_read = false; thEERead.Abort(); return;
                                }
                            }
                            dataLine[o] = inp[i + o];
                        }
                    }
                    // str is passed by reference so graphDataLine can append the text for this
                    // line.
                    graphDataLine(ref str, dataLine);
                }
                // Reached only when no end sequence was found; an empty result shows no dialog.
                if (str.Length != 0)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        if (saveFile.ShowDialog() == DialogResult.OK)
                        {
                            {
                                // A successful save records the path and sets the
                                // konstantyControl.zmena and all_loaded flags, the same as the
                                // other save paths.
                                file_path = saveFile.FileName;
                                konstantyControl.zmena = true;
                                all_loaded = true;
                                StreamWriter file = new StreamWriter(saveFile.FileName, false);
                                file.Write(str.ToString(0,str.Length - 22));//odstraneni "EAeAAEI" na konci a prazde linky
                                file.Flush();
                                file.Close();
                            }
                        }
                    });
                }
            }
            else if (tcpConnect)
            {
                int lenghtData = 0, numData = 0;
                byte[] inp = null;

                // Remembers the caller's timeout so it can be restored after the bulk read and in
                // the IOException handler.
                int readTimeout = connectStream.ReadTimeout;
                try
                {
                    connectStream.Write(readBuffer, 0, readBuffer.Length);
                    connectStream.Flush();
                    wait();
                    // When no data is available after the wait, the method skips straight to the
                    // final sleep and abort.
                    if (connectStream.DataAvailable)//test na zaznam
                    {
                        num = 8;//8 znaku tam musi byt, 6 je hlavicka a 2 je velikost dat
                        inp = new byte[num];
                        // Loops until 8 bytes are read or a read returns 0, because a network read
                        // may return fewer bytes than requested.
                        for (int k = 0, n = 1; k < num && n > 0; k += n)
                            n = connectStream.Read(inp, k, (int)num - k);//cteni do 8 znaku
                        //ted mam prvnich 8 znaku
                        if (inp[0] == 254 && inp[7] == 35 && ((inp[1] << 16) | (inp[2] << 8) | inp[3]) > 7)//test zda jsem dostal data
                        {
                            MethodInvoker saveAtEndMark = null, saveWithoutEndMark = null;
                            lenghtData = Convert.ToInt32(inp[1]);
                            lenghtData = lenghtData * 256;
                            lenghtData += Convert.ToInt32(inp[2]);
                            lenghtData = lenghtData * 256;
                            lenghtData += Convert.ToInt32(inp[3]);
                            lenghtData -= 7;
                            inp = new byte[lenghtData];
                            readTimeout = connectStream.ReadTimeout;
                            int pocet_chyb = 0, ctene = lenghtData < 128 ? lenghtData : 128;

                            this.Invoke((MethodInvoker)delegate
                            {
                                nacitaniBar.Maximum = 790;
                                nacitaniBar.Visible = true;
                                if (grafControl.Visible)
                                    grafControl.NactiBarVisible(true);
                            });

                            double a = lenghtData / 790.0;//1% progresu
                            if (readTimeout < 5000)
                                connectStream.ReadTimeout = 5000;
                            do
                            {
                                // The requested count is capped by ctene, so numData never goes
                                // past lenghtData.
                                int received = connectStream.Read(inp, numData, ctene);
                                numData += received;
                                if ((numData + ctene) > lenghtData)
                                    ctene = lenghtData - numData;
                                
                                double inum = numData / a;
                                int vnum = (int)inum;
                                this.Invoke((MethodInvoker)delegate
                                {
                                    if (nacitaniBar.Value != vnum)
                                    {
                                        int nastav = vnum - nacitaniBar.Value;
                                        nacitaniBar.Increment(nastav);
                                        if (grafControl.Visible)
                                            grafControl.NactiBarIncrement(nastav);
                                    }
                                });

                                // A zero-byte read usually means the peer closed the stream; 100
                                // of them end the loop with whatever was received.
                                if (received == 0)
                                    pocet_chyb++;
                                j = 0;
                            } while (numData < lenghtData && pocet_chyb < 100);
                            connectStream.ReadTimeout = readTimeout;

                            this.Invoke((MethodInvoker)delegate
                            {
                                nacitaniBar.Visible = false;
                                nacitaniBar.Value = 0;
                                if (grafControl.Visible)
                                {
                                    grafControl.NactiBarVisible(false);
                                    grafControl.NactiBarValue(0);
                                }
                            });

                            StringBuilder str = new StringBuilder();
                            for (int i = 0; i < inp.Length; i += 8)
                            {
                                byte[] dataLine = new byte[8];
                                for (int o = 0; o < 8; o++)
                                {
                                    if ((i + o + 2) < inp.Length)
                                    {

                                        if (inp[i + o] == 35 && o < 6)//konec bez EAAEI
                                        {
                                            if (inp[i + o + 1] == 253 && inp[i + o + 2] == 254)//nasel jsem EAeAAEI
                                            {
                                                if (saveAtEndMark == null)
                                                {
                                                    saveAtEndMark = delegate()
                                                    {
                                                        if (saveFile.ShowDialog() == DialogResult.OK)
                                                        {
                                                            file_path = saveFile.FileName;
                                                            konstantyControl.zmena = true;
                                                            all_loaded = true;
                                                            StreamWriter file = new StreamWriter(saveFile.FileName, false);
                                                            file.Write(str.ToString());
                                                            file.Flush();
                                                            file.Close();
                                                        }
                                                    };
                                                }
                                                this.Invoke(saveAtEndMark);
                                                EEdata_read = false; thEERead.Abort(); return;
                                            }
                                        }
                                        dataLine[o] = inp[i + o];
                                    }
                                    else//nedostal jsem konec/chybu => ukoncime/ulozime co dostaneme
                                    {
                                        if (saveWithoutEndMark == null)
                                        {
                                            saveWithoutEndMark = delegate()//vytvoreni pouze jednou
                                            {
                                                if (saveFile.ShowDialog() == DialogResult.OK)
                                                {
                                                    file_path = saveFile.FileName;
                                                    konstantyControl.zmena = true;
                                                    all_loaded = true;
                                                    StreamWriter file = new StreamWriter(saveFile.FileName, false);
                                                    file.Write(str.ToString());
                                                    file.Flush();
                                                    file.Close();
                                                }
                                            };
                                        }
                                        this.Invoke(saveWithoutEndMark);//tato funkce se neprovede pokud vnitrni test probehne
                                        EEdata_read = false; thEERead.Abort(); return;
                                    }
                                }
                                graphDataLine(ref str, dataLine);
                            }
                        }
                    }
                }
                catch (IOException e)
                {
                    // Puts back the original timeout and hides both progress bars before reporting
                    // the bytes received against the bytes expected.
                    connectStream.ReadTimeout = readTimeout;
                    this.Invoke((MethodInvoker)delegate { nacitaniBar.Visible = false; nacitaniBar.Value = 0; grafControl.NactiBarVisible(false); grafControl.NactiBarValue(0); });
                    MessageBox.Show(e.Message + "\n" + numData.ToString() + " == " + lenghtData.ToString());
                    // An I/O failure also stops any running bulk read, clearing its started flag
                    // first so waiting code sees it as finished.
                    if (thAllRead != null)
                    {
                        thAllReadStarted = false;
                        thAllRead.Abort();
                    }
                }
            }
            // Shared tail for the USB path and for TCP runs that did not return early. EEdata_read
            // is cleared half a second after the transfer ends.
            Thread.Sleep(500);
            EEdata_read = false;
            thEERead.Abort();
        }

        private void pripojitButton_EnabledChanged(object sender, EventArgs e)
        {
            // Grey border while disabled and a blue border when enabled, so the flat button's
            // border follows its state.
            if (!pripojitButton.Enabled)
                pripojitButton.FlatAppearance.BorderColor = Color.DarkGray;
            else
            pripojitButton.FlatAppearance.BorderColor = Color.FromArgb(0,162,232);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a fixed download address through the shell, which hands it to the system's
            // default handler.
            System.Diagnostics.ProcessStartInfo sInfo = new System.Diagnostics.ProcessStartInfo("http://www.weldanix.example/firmware/PT32/Setup_PT32.exe");
            System.Diagnostics.Process.Start(sInfo);
        }

        private void label1_Click(object sender, EventArgs e)
        {
            // Creates a new InfoForm in the current language each time and shows it modally,
            // centred over this form.
            iform = new InfoForm(konstanty.language);
            iform.StartPosition = FormStartPosition.CenterParent;
            iform.ShowDialog(this);
        }

        private void label1_MouseEnter(object sender, EventArgs e)
        {
            // Hover highlight; MouseLeave restores a transparent background.
            label1.BackColor = Color.FromArgb(224,224,224);
        }

        private void label1_MouseLeave(object sender, EventArgs e)
        {
            label1.BackColor = Color.Transparent;
        }
        private void portBox_TextChanged(object sender, EventArgs e)
        {
            int number;
            // Clamps the port to 0–65535. For example 70000 becomes 65535 and -5 becomes 0. Text
            // that is not a number, including an empty box, is replaced by konstanty.port. Each
            // reset raises TextChanged again, but the new text is already valid, so it stops
            // there.
            if (Int32.TryParse(portBox.Text, out number))
            {
                if (number > 65535)
                {
                    number = 65535;
                    portBox.Text = number.ToString();
                }
                else if (number < 0)
                {
                    number = 0;
                    portBox.Text = number.ToString();
                }
            }
            else
            {
                portBox.Text = konstanty.port.ToString();
            }
        }
        private void ballonInfo1_Click(object sender, EventArgs e)
        {
            // Opens the security part of the settings, then runs the normal settings-box click
            // handler with null event arguments.
            konstantyControl.ShowSecuritySettings();
            KonstantyBox_Click(KonstantyBox, null);
        }

        private void ipBox_ItemSelectedChange(object sender, string port)
        {
            // Goes through portBox_TextChanged, so a selected port is range-checked like typed
            // input.
            portBox.Text = port;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose, never from the
            // finalizer path; the base class is always called.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
