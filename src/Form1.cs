/*
 * Connects a Windows Forms front end to a device over FTDI USB or TCP and keeps device settings
 * and local copies in step. usbTimer_Tick drives it: while nothing is connected it scans for USB
 * devices, and once connected it counts ticks and starts threadAllDataWrite when the count runs
 * out or an editor control reports a change. After that it saves changed modes, programs and
 * constants through ld and starts EERead when asked. The button handlers set flags for the tick to
 * act on (nactiData, alldata), start threads directly, or open and close the TCP link. The flags
 * thAllReadStarted, thAllWriteStarted and EEdata_read tell every path whether an exchange is
 * already running, and casovac holds the tick count they share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using FTD2XX_NET;

namespace PT32USB
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The branches are chosen by pripojeno and tcpConnect: search for a USB device, watch an
        /// open USB device, or serve a TCP link. After the branch comes a block that saves changes
        /// locally. It runs in every state, so edits made while disconnected are still saved
        /// through ld. The write flags are read from the zmena flags before that block clears them,
        /// so a change can be scheduled for the device and saved locally in the same tick.
        /// </summary>
        private void usbTimer_Tick(object sender, EventArgs e)
        {
            uint numDevices;
            FTDI.FT_DEVICE_INFO_NODE[] devices;
            uint i;
            String name;
            byte status;
            Boolean write = false;
            int length;
            byte[] receiveData;
            
            // Built lazily below and handed to Invoke; it stays null unless a disconnect has to
            // show the memory buttons.
            MethodInvoker method = null; 

            // Hides the progress bar only when no read thread, write thread or EEPROM read is
            // active.
            if (!thAllReadStarted && !thAllWriteStarted && !EEdata_read)
            {
                if (nacitaniBar.Visible)
                {
                    nacitaniBar.Visible = false;
                }   
            }

            // The graph control asks for a memory read by setting nacist. The request goes through
            // loadMemory_Click, which only sets nactiData when a connection exists and zle_heslo
            // is false; otherwise it shows a message box.
            if (grafControl.nacist)
            {
                grafControl.nacist = false;
                loadMemory_Click(null, null);
            }
            // Setting all_loaded together with konstantyControl.zmena means the constants are
            // saved locally at the end of this tick but raise no write flags, so nothing is sent
            // to the device.
            if (grafControl.zmena)
            {
                grafControl.zmena = false;
                file_path = grafControl.file_path;
                konstantyControl.zmena = true;
                all_loaded = true;
            }

            // casovac is reused here as a scan divider: the device list is read on every fifth
            // tick, and the counter goes back to 0 each time.
            if (!pripojeno && !tcpConnect)
            {
                casovac++;
                if (casovac >= 5)
                {
                    casovac = 0;

                    numDevices = 0;
                    ftStatus = myDevice.GetNumberOfDevices(ref numDevices);

                    // With no devices, or a failed count, nothing happens until the next scan.
                    if (ftStatus == FTD2XX_NET.FTDI.FT_STATUS.FT_OK && numDevices > 0)
                    {
                        devices = new FTDI.FT_DEVICE_INFO_NODE[numDevices];

                        if (myDevice.GetDeviceList(devices) == FTDI.FT_STATUS.FT_OK)
                        {
                            for (i = 0; i < numDevices; i++)
                            {
                                // Only devices whose FTDI description contains "PT32" or "BPT724"
                                // are considered. The first one that opens ends the loop through
                                // the break below.
                                if (devices[i].Description.Contains("PT32") || devices[i].Description.Contains("BPT724"))
                                {

                                    // A "GST" description gives typ 1 unless it also contains
                                    // "BPT724", and "WIFI" gives typ 2 and sets nastaveni_wifi.
                                    // Any other match leaves typ as it was, which is 0 after a
                                    // disconnect.
                                    if (devices[i].Description.Contains("GST") && !devices[i].Description.Contains("BPT724"))
                                    {
                                        typ = 1;
                                        konstantyControl.typ = 1;
                                    }
                                    else if (devices[i].Description.Contains("WIFI"))
                                    {
                                        typ = 2;
                                        konstantyControl.typ = 2;
                                        nastaveni_wifi = true;
                                    }

                                    // When opening by serial number fails, the loop goes on to the
                                    // next matching device in the list.
                                    if (myDevice.OpenBySerialNumber(devices[i].SerialNumber) == FTDI.FT_STATUS.FT_OK)
                                    {
                                        pripojeno = true;
                                        zle_heslo = false;

                                        // The line is set to 115200 baud, 8 data bits, 1 stop bit,
                                        // no parity and no flow control. The read timeout is 100
                                        // ms.
                                        myDevice.SetBaudRate(115200);
                                        myDevice.SetDataCharacteristics(FTD2XX_NET.FTDI.FT_DATA_BITS.FT_BITS_8, FTD2XX_NET.FTDI.FT_STOP_BITS.FT_STOP_BITS_1, FTD2XX_NET.FTDI.FT_PARITY.FT_PARITY_NONE);
                                        myDevice.SetFlowControl(FTD2XX_NET.FTDI.FT_FLOW_CONTROL.FT_FLOW_NONE, 0, 0);
                                        myDevice.SetTimeouts(100, 0);

                                        connectBox.Image = PT32USB.Properties.Resources.Connected;

                                        name = "";
                                        // For a language code other than the four handled here,
                                        // the label gets an empty string.
                                        switch (konstanty.language)
                                        {
                                            case "cs":
                                                name = "Zařízení připojeno přes USB";
                                                break;
                                            case "en":
                                                name = "Device is connected via USB";
                                                break;
                                            case "de":
                                                name = "Gerät über USB angeschlossen";
                                                break;
                                            case "pl":
                                                name = "Urządzenie jest podłączone przez USB";
                                                break;
                                        }
                                        connectLabel.Text = name;
                                        // The connected branch adds 1 per tick and writes when the
                                        // count reaches 880. Starting from 870, the first periodic
                                        // write comes ten ticks after connecting instead of 880.
                                        casovac = 870;

                                        // The TCP connect controls are disabled while USB is open,
                                        // so only one link can be started at a time.
                                        pripojitButton.Enabled = false;
                                        ipBox.Enabled = false;
                                        portBox.Enabled = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            else if (pripojeno && !tcpConnect)
            {
                status = 0;

                // A failed modem-status query is taken as the device being gone. The handle is
                // closed, and the UI and typ return to the disconnected state.
                if (myDevice.GetModemStatus(ref status) != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                {
                    myDevice.Close();
                    pripojeno = false;

                    connectBox.Image = PT32USB.Properties.Resources.Disconnected;
                    switch (konstanty.language)
                    {
                        case "cs":
                            connectLabel.Text = "Zařízení nepřipojeno";
                            break;
                        case "en":
                            connectLabel.Text = "Device not connected";
                            break;
                        case "de":
                            connectLabel.Text = "Gerät nicht angeschlossen";
                            break;
                        case "pl":
                            connectLabel.Text = "Urządzenie nie podłączone";
                            break;
                    }
                    current.Visible = false;
                    actionBox.Visible = false;
                    currentLabel.Visible = false;
                    requiredLabel.Visible = false;
                    required.Visible = false;
                    firmwareLabel.Visible = false;
                    konstantyControl.lock_visible = true;
                    
                    pripojitButton.Enabled = true;
                    ipBox.Enabled = true;
                    portBox.Enabled = true;
                    typ = 0;
                    konstantyControl.typ = 0;
                    // eeprom is a one-shot flag. The first disconnect reveals loadMemory and
                    // eraseMemory and sets grafControl.eeprom, and later disconnects skip this
                    // while eeprom stays true.
                    if (!eeprom)
                    {
                        eeprom = true;
                        
                        if (method == null)
                        {
                            method = delegate()
                            {
                                loadMemory.Visible = true;
                                eraseMemory.Visible = true;
                                grafControl.eeprom = true;
                            };
                        }
                        this.Invoke(method);
                    }
                }

                else
                {
                    // This whole branch is skipped while an EEPROM read runs, so no write thread
                    // is started in the middle of a read.
                    if (!EEdata_read)
                    {
                        usbTimer.Stop();

                        // alldata is not cleared here. While it stays set, every tick sets all
                        // three write flags again, and a new write thread starts only when none is
                        // running.
                        if (alldata)
                        {
                            writeModes = true;
                            writeConstants = true;
                            writePrograms = true;
                            if (!thAllWriteStarted && !EEdata_read)
                            {
                                thAllWrite = new Thread(new ThreadStart(threadAllDataWrite));
                                thAllWrite.Start();
                            }
                        }
                        else
                        {
                            // casovac counts ticks while connected. On reaching 880 it resets, and
                            // everyMin plus write request the periodic exchange. For example, 870
                            // after connecting gives the write on the tenth tick.
                            casovac++;
                            write = false;
                            if (casovac >= 880)
                            {
                                casovac = 0;
                                everyMin = true;
                                write = true;
                            }
                            // Only changes not flagged with all_loaded become device writes. A
                            // constants change also copies CONST2 and CONST3 into
                            // rezimControl.minT and maxT, so the mode editor uses the new values.
                            if (!all_loaded)
                            {
                                if (rezimControl.zmena)
                                {
                                    write = true;
                                    writeModes = true;
                                }
                                if (programyControl.zmena)
                                {
                                    write = true;
                                    writePrograms = true;
                                }
                                if (konstantyControl.zmena)
                                {
                                    rezimControl.minT = konstanty.CONST2;
                                    rezimControl.maxT = konstanty.CONST3;
                                    write = true;
                                    writeConstants = true;
                                }
                            }
                            // If a write thread is already running, none starts this tick. The
                            // write flags set above stay set, but the zmena flags are still
                            // cleared below.
                            if (!thAllWriteStarted)
                            {
                                if (write)
                                {
                                    thAllWrite = new Thread(new ThreadStart(threadAllDataWrite));
                                    thAllWrite.Start();
                                }
                            }
                        }
                        usbTimer.Start();
                    }
                }
            }
            else if (tcpConnect && !pripojeno)
            {
                // Same scheduling as the USB branch. No liveness check is made on the TCP link
                // here; it is closed only through pripojitButton_Click.
                if (!EEdata_read)
                {
                    usbTimer.Stop();
                    if (alldata)
                    {
                        writeModes = true;
                        writeConstants = true;
                        writePrograms = true;
                        if (!thAllWriteStarted && !EEdata_read)
                        {
                            thAllWrite = new Thread(new ThreadStart(threadAllDataWrite));
                            thAllWrite.Start();
                        }
                    }
                    else
                    {
                        // Unsolicited bytes waiting on the TCP stream are drained and discarded,
                        // so they are not taken as the answer to the next request. At most 128
                        // bytes are drained per tick, and none while a thread waits for a reply.
                        if (!thAllWriteStarted && !thAllReadStarted && connectStream.DataAvailable)
                        {
                            // Read takes at most 128 bytes, so a larger backlog is drained over
                            // several ticks. Read errors are ignored.
                            length = 128;
                            receiveData = new byte[length];
                            try
                            {
                                connectStream.Read(receiveData, 0, length);
                            }
                            catch
                            {
                            }
                        }
                        casovac++;
                        write = false;
                        if (casovac >= 880)
                        {
                            casovac = 0;
                            everyMin = true;
                            write = true;
                        }
                        if (!all_loaded)
                        {
                            if (rezimControl.zmena)
                            {
                                write = true;
                                writeModes = true;
                            }
                            if (programyControl.zmena)
                            {
                                write = true;
                                writePrograms = true;
                            }
                            if (konstantyControl.zmena)
                            {
                                rezimControl.minT = konstanty.CONST2;
                                rezimControl.maxT = konstanty.CONST3;
                                write = true;
                                writeConstants = true;
                            }
                        }
                        if (!thAllWriteStarted)
                        {
                            if (write)
                            {
                                thAllWrite = new Thread(new ThreadStart(threadAllDataWrite));
                                thAllWrite.Start();
                            }
                        }
                    }
                    usbTimer.Start();
                }
            }
            // Skipped during an EEPROM read, so changes made then are saved on the first tick
            // after the read ends. Each saved flag is cleared first, so one change is saved once.
            if (!EEdata_read)
            {
                if (rezimControl.zmena)
                {
                    rezimControl.zmena = false;
                    ld.SaveModes(rezimControl.modes);
                }
                if (programyControl.zmena)
                {
                    programyControl.zmena = false;
                    ld.SavePrograms(programyControl.programs);
                }
                if (konstantyControl.zmena)
                {
                    konstantyControl.zmena = false;
                    ld.SaveConstants(konstantyControl.constants);
                }
                // all_loaded covers only one tick: changes flagged after this are treated as user
                // edits again.
                if (all_loaded)
                {
                    all_loaded = false;
                }
                // nactiData is set by loadMemory_Click, directly or through grafControl.nacist,
                // and is consumed here once to start a single EERead thread.
                if (nactiData)
                {
                    nactiData = false;
                    if (!EEdata_read)
                    {
                        thEERead = new Thread(new ThreadStart(EERead));
                        thEERead.Start();
                    }
                }
            }
        }

        private void graphDataLine(ref StringBuilder str, byte[] data)
        {
            if (data.Length != 8)
            {
                return;
            }

            str.Append("@" + data[0].ToString("D2"));
            str.Append((data[1] + 1).ToString("D2"));
            str.Append((data[2] + 2000).ToString("D4"));
            str.Append(data[3].ToString("D2"));
            str.Append(data[4].ToString("D2"));

            double temp;
            int ttemp;
            // Bit 7 of data[6] marks a negative temperature; the magnitude is in its low seven
            // bits and the sign is written as the first character.
            if ((data[6] & 0x80) != 0x80)
            {
                // The low nibble of data[7] is the tenths digit, added to the whole part in
                // data[6] and scaled by 10. Example: data[6]=21 and data[7]=0x05 give 21.5, so
                // "+215".
                temp = data[7] & 0x0F;
                temp /= 10;
                temp += data[6];
                temp *= 10;
                ttemp = (int)temp;
                str.Append("+" + ttemp.ToString("D3"));
            }
            else
            {
                temp = data[7] & 0x0F;
                temp /= 10;
                // The sign bit is masked off first: data[6]=0x83 with tenths 5 gives 3.5, written
                // as "-035".
                temp += data[6] & 0x7F;
                temp *= 10;
                ttemp = (int)temp;
                str.Append("-" + ttemp.ToString("D3"));
            }

            // data[5] counts half units: 91 gives 45.5, written in tenths as "455".
            double hum = data[5];
            hum /= 2;
            hum *= 10;
            int hhum = (int)hum;
            str.Append(hhum.ToString("D3"));

            // Bit 7 of data[7] is a flag separate from the tenths nibble read above, so both share
            // one byte.
            if ((data[7] & 0x80) == 0x80)
            {
                str.Append("1\n");
            }
            else
            {
                str.Append("0\n");
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Searches only the form's direct child controls and shows the first RezimControl found,
        /// enabled and brought to the front. The Programy, Konstanty and Jazyk handlers below do
        /// the same for their control types.
        /// </summary>
        private void RezimBox_Click(object sender, EventArgs e)
        {
            foreach (Control control in this.Controls)
            {
                if (control is RezimControl)
                {
                    control.Enabled = true;
                    control.Visible = true;
                    control.BringToFront();
                    break;
                }
            }
        }

        private void ProgramyBox_Click(object sender, EventArgs e)
        {
            foreach (Control control in this.Controls)
            {
                if (control is ProgramyControl)
                {
                    control.Enabled = true;
                    control.Visible = true;
                    control.BringToFront();
                    break;
                }
            }
        }

        private void KonstantyBox_Click(object sender, EventArgs e)
        {
            foreach (Control control in this.Controls)
            {
                if (control is KonstantyControl)
                {
                    control.Enabled = true;
                    control.Visible = true;
                    control.BringToFront();
                    break;
                }
            }
        }

        /// <summary>
        /// Stores the form's position and size in grafControl (point, size), then moves the form to
        /// (0,0) and stretches it and the graph control to the primary screen's working area.
        /// </summary>
        private void GraphBox_Click(object sender, EventArgs e)
        {
            Rectangle r;
            foreach (Control control in this.Controls)
            {
                if (control is GraphControl)
                {
                    control.Enabled = true;
                    control.Visible = true;
                    control.BringToFront();
                    grafControl.point = this.DesktopLocation;
                    this.DesktopLocation = new Point(0, 0);
                    r = Screen.PrimaryScreen.WorkingArea;
                    grafControl.size = this.Size;
                    this.Size = new Size(r.Width, r.Height);
                    grafControl.Size = this.Size;
                    // A stored PATH that no longer exists is cleared. The constants are marked
                    // changed together with all_loaded, so the next tick saves the empty path
                    // locally without writing to the device.
                    if (File.Exists(konstanty.PATH))
                    {
                        file_path = konstanty.PATH;
                    }
                    else
                    {
                        konstanty.PATH = "";
                        konstantyControl.zmena = true;
                        all_loaded = true;
                        file_path = "";
                    }
                    break;
                }
            }
        }

        private void JazykBox_Click(object sender, EventArgs e)
        {
            foreach (Control control in this.Controls)
            {
                if (control is JazykControl)
                {
                    control.Enabled = true;
                    control.Visible = true;
                    control.BringToFront();
                    break;
                }
            }
        }

        /// <summary>
        /// The label handlers pass the matching picture box as sender so they act exactly like a
        /// click on the icon.
        /// </summary>
        private void rezimLabel_Click(object sender, EventArgs e)
        {
            RezimBox_Click(RezimBox, null);
        }

        private void programyLabel_Click(object sender, EventArgs e)
        {
            ProgramyBox_Click(ProgramyBox, null);
        }

        private void konstantyLabel_Click(object sender, EventArgs e)
        {
            KonstantyBox_Click(KonstantyBox, null);
        }

        private void jazykLabel_Click(object sender, EventArgs e)
        {
            JazykBox_Click(JazykBox, null);
        }

        private void grafLabel_Click(object sender, EventArgs e)
        {
            GraphBox_Click(GraphBox, null);
        }

        /// <summary>
        /// Toggles the TCP link. When disconnected it validates the address, connects and stores
        /// the address in the history. When connected it refuses while an exchange runs, otherwise
        /// it sends a final frame and tears the link down.
        /// </summary>
        private void pripojitButton_Click(object sender, EventArgs e)
        {
            StringBuilder debugstring;
            String error, ip_format, popis;
            String tlacitko, stav;
            IPAddress ip;
            String address;
            String[] split;
            String[] ipSplit;
            int i;
            String previousAddress, previousEntry;
            String PTadr;
            int ptport;
            byte[] b;
            UInt32 ans;
            byte[] ret;
            
            MethodInvoker method = null;

            if (!tcpConnect)
            {
                // Each stage appends its name and " - OK" on success. The error box then shows how
                // far the attempt got, for example "STR - OK", "IP - OK", then "TcpClient"
                // followed by the exception text.
                debugstring = new StringBuilder();
                
                Cursor.Current = Cursors.WaitCursor;
                error = "";
                ip_format = "";
                popis = "";
                switch (konstanty.language)
                {
                    case "cs":
                        error = "IP adresa má chybný formát.";
                        ip_format = "Chyba připojení.\n";
                        popis = "\nPopis:\n";
                        break;
                    case "en":
                        error = "IP address is malformed.";
                        ip_format = "Connection error.\n";
                        popis = "\nDescription:\n";
                        break;
                    case "de":
                        error = "IP-Adresse hat falsches Format.";
                        ip_format = "Anschlussfehler.\n";
                        popis = "\nBeschreibung:\n";
                        break;
                    case "pl":
                        error = "Adres IP jest źle sformułowany. ";
                        ip_format = "Błąd podłączenia.\n";
                        popis = "\nOpis:\n";
                        break;

                }
                try
                {
                    ip = null;
                    address = ipBox.Text;
                    split = address.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                    debugstring.Append("STR");
                    address = int.Parse(split[0]).ToString();
                    for (i = 1; i < 4; i++)
                    {
                        address += "." + int.Parse(split[i]).ToString();
                    }
                    debugstring.AppendLine(" - OK");
                    debugstring.Append("IP");
                    if (IPAddress.TryParse(address, out ip))
                    {
                        debugstring.AppendLine(" - OK");
                        tcpclnt = new TcpClient();
                        debugstring.Append("TcpClient");
                        // Connect blocks the UI thread until it succeeds or throws. A bad port
                        // text also throws here through int.Parse.
                        tcpclnt.Connect(ip, int.Parse(portBox.Text));
                        debugstring.AppendLine(" - OK");
                        if (tcpclnt.Connected)
                        {

                            debugstring.Append("Stream");
                            // ReadTimeout makes each later blocking Read give up after 5 seconds
                            // instead of waiting indefinitely.
                            tcpclnt.ReceiveBufferSize = 2147483645;
                            tcpclnt.SendBufferSize = 128;
                            connectStream = tcpclnt.GetStream();
                            connectStream.ReadTimeout = 5000;
                            debugstring.AppendLine(" - OK");
                            // typ 3 marks the TCP link for this form and for konstantyControl. The
                            // disconnect path sets both back to 0.
                            typ = 3;
                            zle_heslo = false;
                            konstantyControl.typ = 3;
                            tcpConnect = true;
                            tlacitko = "";
                            stav = "";
                            switch (konstanty.language)
                            {
                                case "cs":
                                    tlacitko = "Odpojit";
                                    stav = "Zařízení připojeno přes LAN síť";
                                    break;
                                case "en":
                                    tlacitko = "Disconnect";
                                    stav = "Device is connected via LAN";
                                    break;
                                case "de":
                                    tlacitko = "Trennen";
                                    stav = "Gerät über LAN-Netzwerk angeschlossen";
                                    break;
                                case "pl":
                                    tlacitko = "Odłączyć";
                                    stav = "Podłączony poprzez sieć LAN";
                                    break;
                            }
                            pripojitButton.Text = tlacitko;
                            connectLabel.Text = stav;
                            ipSplit = ip.ToString().Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

                            // The stored address is rebuilt from the four bytes in
                            // konstanty.adresa and compared with the new one. If only the port
                            // differs, nothing below runs and the new port is not stored.
                            previousAddress = konstanty.adresa[0] + "." + konstanty.adresa[1] + "." + konstanty.adresa[2] + "." +
                                   konstanty.adresa[3];
                            if (!previousAddress.Equals(address))
                            {
                                //--adresa v Ey + port
                                previousEntry = previousAddress + ":" + konstanty.port.ToString();
                                ptport = int.Parse(portBox.Text);
                                PTadr = address + ":" + ptport;
                                // Both entries are removed before the old one is put at the front,
                                // so neither appears twice. Dropping the last entry at exactly ten
                                // keeps a list of ten or fewer at that size.
                                konstanty.IPAdresy.Remove(previousEntry);
                                konstanty.IPAdresy.Remove(PTadr);
                                if (konstanty.IPAdresy.Count == 10)
                                {
                                    konstanty.IPAdresy.RemoveAt(konstanty.IPAdresy.Count - 1);
                                }
                                konstanty.IPAdresy.Insert(0, previousEntry);
                                for (i = 0; i < ipSplit.Length; i++)
                                {
                                    // The stored address and port change at the same time. With
                                    // all_loaded, the next tick saves them locally but does not
                                    // send them to the device.
                                    konstanty.adresa[i] = Convert.ToByte(ipSplit[i]);
                                }
                                konstanty.port = ptport;
                                konstantyControl.zmena = true;
                                all_loaded = true;
                                ipBox.DataSource = konstanty.IPAdresy;
                            }
                            ipBox.Enabled = false;
                            portBox.Enabled = false;
                            connectBox.Image = PT32USB.Properties.Resources.LanConnected;
                            // send_password is a flag for other code. casovac at 870 brings the
                            // first periodic exchange ten ticks later, as on USB.
                            send_password = true;
                            casovac = 870;
                        }
                    }
                    else
                    {
                        MessageBox.Show(error);
                    }
                    Cursor.Current = Cursors.Default;
                }
                catch (Exception exc)
                {
                    Cursor.Current = Cursors.Default;
                    // Closes the client only if the link never reached the connected state; a
                    // completed connection stays open.
                    if (tcpclnt != null && !tcpConnect)
                        tcpclnt.Close();
                    MessageBox.Show(ip_format + debugstring.ToString() + popis + exc.Message);
                }
            }
            else
            {
                // The first disconnect also reveals the memory buttons, the same as a USB removal
                // in usbTimer_Tick.
                if (!eeprom)
                {
                    eeprom = true;

                    if (method == null)
                    {
                        method = delegate() {
                            loadMemory.Visible = true;
                            eraseMemory.Visible = true;
                            grafControl.eeprom = true;
                        };
                    }
                    this.Invoke(method);
                }
                popis = "";
                ip_format = "";
                error = "";

                switch (konstanty.language)
                {
                    case "cs":
                        popis = "Právě probíhá komunikace s termostatem.\nOpakujte operaci po jejím dokončení.";
                        ip_format = "Připojit";
                        error = "Zařízení nepřipojeno";
                        break;
                    case "en":
                        popis = "At present is running communication with the thermostat.";
                        ip_format = "Connect";
                        error = "Device not connected";
                        break;
                    case "de":
                        popis = "Kommunikation mit dem Thermostat läuft gerade.";
                        ip_format = "Verbinden";
                        error = "Gerät nicht angeschlossen";
                        break;
                    case "pl":
                        popis = "Teraz trwa komunikacja z termostatem.";
                        ip_format = "Podłącz";
                        error = "Urządzenie nie podłączone";
                        break;
                }

                // Refuses to disconnect while any read, write or EEPROM read is running, since
                // those use connectStream.
                if (thAllWriteStarted || thAllReadStarted || EEdata_read)
                {
                    MessageBox.Show(popis);
                    return;
                }

                if (tcpclnt != null && connectStream != null && connectStream.CanWrite && connectStream.CanRead)
                {
                    // An 11-byte frame is sent before closing. Its reply, if one arrives within
                    // wait's limit, is read into a 128-byte buffer and discarded. Errors during
                    // this exchange are ignored so the teardown below always runs.
                    b = new byte[] { 6, 0x00, 0x00, 0x00, 0x05, 0, 0x18, 253, 254, 0x0D, 0x0A };

                        ans = 0;
                        try
                        {
                            connectStream.Write(b, 0, b.Length);
                            connectStream.Flush();
                            // tady čekat na odpověď
                            wait();

                            if (connectStream.DataAvailable)
                            {
                                ans = 128;
                                ret = new byte[ans];
                                connectStream.Read(ret, 0, (int)ans);
                            }
                        }
                        catch
                        {
                        }
                }
                // The stream and the client are closed also when the other side has already
                // dropped the connection.
                if (tcpclnt != null)
                {
                    connectStream.Close();
                    tcpclnt.Close();
                }
                
                // Restores the disconnected UI. casovac is left as it is and becomes the scan
                // divider again on the next tick.
                ipBox.Enabled = true;
                portBox.Enabled = true;
                current.Visible = false;
                actionBox.Visible = false;
                currentLabel.Visible = false;
                requiredLabel.Visible = false;
                required.Visible = false;
                pripojitButton.Text = ip_format;
                
                typ = 0;
                konstantyControl.typ = 0;
                tcpConnect = false;
                connectLabel.Text = error;
                firmwareLabel.Visible = false;
                konstantyControl.lock_visible = true;
                connectBox.Image = PT32USB.Properties.Resources.Disconnected;
            }
        }

        /// <summary>
        /// Sends an erase request over whichever link is open. It returns without a message when
        /// zle_heslo is set. It refuses, with a message, while any exchange or the WiFi
        /// configuration send (odesilam) is running.
        /// </summary>
        private void eraseMemory_Click(object sender, EventArgs e)
        {
            Boolean vse;
            String message;
            byte[] req_erase;
            UInt32 eraset;
            int cnt;
            UInt32 rxcnt;
            int length;
            byte[] rxData;
            byte[] retans;

            if (zle_heslo)
            {
                return;
            }
            if (tcpConnect || pripojeno)
            {
                vse = true;
                if (thAllReadStarted)
                {
                    vse = false;
                }
                if (EEdata_read)
                {
                    vse = false;
                }
                if (thAllWriteStarted)
                {
                    vse = false;
                }
                if (konstantyControl.wifiConfig.odesilam)
                {
                    vse = false;
                }
                if (!vse)
                {
                    message = "";
                    switch (konstanty.language)
                    {
                        case "cs":
                            message = "Právě probíhá komunikace s termostatem.\nOpakujte operaci po jejím dokončení.";
                            break;
                        case "en":
                            message = "At present is running communication with the thermostat.";
                            break;
                        case "de":
                            message = "Kommunikation mit dem Thermostat läuft gerade.";
                            break;
                        case "pl":
                            message = "Teraz trwa komunikacja z termostatem.";
                            break;
                    }

                    MessageBox.Show(message);
                    return;
                }
                // The request is 0xFE, 0x04 and the ASCII letters "DEL"; the same five bytes go
                // over USB and TCP.
                req_erase = new byte[] { 0xFE, 0x04, (byte)'D', (byte)'E', (byte)'L' };
                eraset = 0;
                cnt = 0;
                if (pripojeno)
                {
                    myDevice.Write(req_erase, req_erase.Length, ref eraset);
                    cnt = 0;
                    rxcnt = 0;
                    // Polls every 20 ms until 8 bytes are waiting or 200 polls have passed, about
                    // 4 seconds. Whatever is there is then read, possibly nothing.
                    do
                    {
                        cnt++;
                        Thread.Sleep(20);
                        myDevice.GetRxBytesAvailable(ref rxcnt);
                    }
                    while (rxcnt < 8 && cnt < 200);

                    rxData = new byte[rxcnt];
                    myDevice.Read(rxData, rxcnt, ref rxcnt);

                    // A reply of more than three bytes starting with 0xFE counts as success.
                    // Setting casovac to 870 then brings the periodic exchange ten ticks later. An
                    // empty read fails the length check, so no index is out of range.
                    if (rxData.Length > 3 && rxData[0] == 0xFE)
                    {
                        casovac = 870;
                    }
                }
                else
                {
                    try
                    {
                        retans = null;
                        // Stale bytes are drained before the request so that an earlier message is
                        // not taken as the erase reply.
                        if (connectStream.DataAvailable)
                        {
                            length = 128;
                            retans = new byte[length];
                            connectStream.Read(retans, 0, length);
                        }
                        retans = null;

                        connectStream.Write(req_erase, 0, req_erase.Length);
                        connectStream.Flush();
                        // tady čekat na odpověď
                        wait();

                        if (connectStream.DataAvailable)
                        {
                            length = 128;
                            retans = new byte[length];
                            connectStream.Read(retans, 0, length);
                        }
                        // retans stays null when no reply arrived.
                        if (retans != null && retans[0] == 0xFE)
                        {
                            casovac = 870;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            } else
            {
                message = "";
                switch (konstanty.language)
                {
                    case "cs":
                        message = "Je nutné nejdříve připojit zařízení.";
                        break;
                    case "en":
                        message = "You must first connect the device.";
                        break;
                    case "de":
                        message = "Zuerst muss das Gerät angeschlossen werden.";
                        break;
                    case "pl":
                        message = "Należy najpierw podłączyć urządzenie. ";
                        break;
                }
                MessageBox.Show(message);
            }
        }

        /// <summary>
        /// Only sets nactiData; the EERead thread is started by the next usbTimer_Tick once no
        /// EEPROM read is running.
        /// </summary>
        private void loadMemory_Click(object sender, EventArgs e)
        {
            if (tcpConnect || pripojeno)
            {
                if (zle_heslo)
                {
                    return;
                }
                nactiData = true;
            } else
            {
                String message = "";
                switch (konstanty.language)
                {
                    case "cs":
                        message = "Je nutné nejdříve připojit zařízení.";
                        break;
                    case "en":
                        message = "You must first connect the device.";
                        break;
                    case "de":
                        message = "Zuerst muss das Gerät angeschlossen werden.";
                        break;
                    case "pl":
                        message = "Należy najpierw podłączyć urządzenie. ";
                        break;
                }
                MessageBox.Show(message);
            }
        }

        /// <summary>
        /// Only sets alldata; usbTimer_Tick turns it into writes of modes, constants and programs
        /// on later ticks.
        /// </summary>
        private void buttonAllData_Click(object sender, EventArgs e)
        {
            if (tcpConnect || pripojeno)
            {
                if (zle_heslo)
                {
                    return;
                }
                alldata = true;
            } else
            {
                String message = "";
                switch (konstanty.language)
                {
                    case "cs":
                        message = "Je nutné nejdříve připojit zařízení.";
                        break;
                    case "en":
                        message = "You must first connect the device.";
                        break;
                    case "de":
                        message = "Zuerst muss das Gerät angeschlossen werden.";
                        break;
                    case "pl":
                        message = "Należy najpierw podłączyć urządzenie. ";
                        break;
                }
                MessageBox.Show(message);
            }
        }

        /// <summary>
        /// Starts the read thread at once if none is running; repeated clicks while one runs do
        /// nothing.
        /// </summary>
        private void buttonReadAllData_Click(object sender, EventArgs e)
        {
            if (tcpConnect || pripojeno)
            {
                if (zle_heslo)
                {
                    return;
                }
                if (!thAllReadStarted)
                {
                    thAllRead = new Thread(new ThreadStart(threadAllDataRead));
                    thAllRead.Start();
                }
            } else
            {
                String message = "";
                switch (konstanty.language)
                {
                    case "cs":
                        message = "Je nutné nejdříve připojit zařízení.";
                        break;
                    case "en":
                        message = "You must first connect the device.";
                        break;
                    case "de":
                        message = "Zuerst muss das Gerät angeschlossen werden.";
                        break;
                    case "pl":
                        message = "Należy najpierw podłączyć urządzenie. ";
                        break;
                }
                MessageBox.Show(message);
            }
        }

        /// <summary>
        /// Polls every 20 ms for up to 300 polls, about 6 seconds, and returns as soon as
        /// connectStream has data. It gives no result, so callers check DataAvailable again.
        /// </summary>
        private void wait()
        {
            int cnt = 0;
            do
            {
                cnt++;
                Thread.Sleep(20);
            }
            while (!connectStream.DataAvailable && cnt < 300);
        }

        /// <summary>
        /// Splits a decimal value into tens and units and returns tens*8 + units. Example: 47 gives
        /// 4.7, so tens 4 and units 7, and the result is 32 + 7 = 39. Convert.ToInt32 rounds the
        /// units, so a product such as 7.0000000000000002 still gives 7. The largest byte input,
        /// 255, gives 205, so Convert.ToByte never overflows.
        /// </summary>
        private byte convertToByte(byte time)
        {
            double r = Convert.ToDouble(time);
            r /= 10;
            int prevod = (int)r;
            r = r - prevod;
            r *= 10;
            prevod *= 8;
            prevod += Convert.ToInt32(r);
            return Convert.ToByte(prevod);
        }

        /// <summary>
        /// Sends one frame and discards the reply. Mode 0 uses the USB device; any other mode uses
        /// connectStream.
        /// </summary>
        private void sendData(byte[] data, int mode)
        {
            UInt32 sendbytes = 0;
            UInt32 rxcnt = 0;
            byte[] rxData2;

            if (mode == 0)
            {
                myDevice.Write(data, data.Length, ref sendbytes);
                int cnt = 0;
                UInt32 rxcnt2 = 0;
                // Waits up to 10 polls of 20 ms, about 200 ms, for at least 11 bytes. It then
                // reads everything available, which may be fewer bytes, and pauses 50 ms before
                // returning.
                do
                {
                    cnt++;
                    Thread.Sleep(20);
                    myDevice.GetRxBytesAvailable(ref rxcnt2);
                }
                while (rxcnt2 < 11 && cnt < 10);

                myDevice.GetRxBytesAvailable(ref rxcnt);
                byte[] rxData = new byte[rxcnt];
                myDevice.Read(rxData, rxcnt, ref rxcnt);
                Thread.Sleep(50);
            }
            else
            {
                try
                {
                    // Drains up to 128 stale bytes so the wait below reacts to the reply to this
                    // frame and not to older data.
                    if (connectStream.DataAvailable)
                    {
                        rxcnt = 128;
                        rxData2 = new byte[rxcnt];
                        connectStream.Read(rxData2, 0, (int)rxcnt);
                    }

                    connectStream.Write(data, 0, data.Length);
                    connectStream.Flush();
                    // tady čekat na odpověď
                    wait();

                    if (connectStream.DataAvailable)
                    {
                        rxcnt = 128;
                        rxData2 = new byte[rxcnt];
                        connectStream.Read(rxData2, 0, (int)rxcnt);
                    }
                }
                catch (System.IO.IOException ex)
                {
                    // Only an IOException is handled here. It clears thAllWriteStarted and then
                    // aborts the write thread, so a later tick can start a new one. Other
                    // exceptions reach the caller.
                    MessageBox.Show(ex.Message);
                    if (thAllWrite != null)
                    {
                        thAllWriteStarted = false;
                        thAllWrite.Abort();
                    }
                }
            }
        }

        private void Form1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Fills the whole form with a vertical gradient from grey 195 to grey 224 before
            // drawing the orange 2-pixel lines.
            Rectangle r = new Rectangle(0, 0, Width, Height);
            Brush b = new System.Drawing.Drawing2D.LinearGradientBrush(r, Color.FromArgb(195, 195, 195), Color.FromArgb(224, 224, 224),
                                                        90.0F);
            g.FillRectangle(b, r);
            b.Dispose();
            var q = new Pen(Color.FromArgb(255, 127, 39), 2);
            int x, xx, y, z, zz;
            // x is just right of the connect button. xx is 18 pixels above loadMemory. z and zz
            // bound the connection area from the IP label to below the button. The lines form a
            // rule above loadMemory and three sides of a frame around the connection controls,
            // starting at x=20.
            x = pripojitButton.Location.X + pripojitButton.Width + 7;
            xx = loadMemory.Location.Y - 18;
            y = Width - 38;
            z = ipLabel.Location.Y - 4;
            zz = pripojitButton.Location.Y + pripojitButton.Height + 5;
            g.DrawLine(q, x, xx, y, xx);
            g.DrawLine(q, x, z, x, zz);
            g.DrawLine(q, 20, z, x, z);
            g.DrawLine(q, 20, zz, x, zz);
            q.Dispose();
        }

        /// <summary>
        /// Hover images are swapped on the icons. The matching label handlers below change the icon
        /// too, so pointing at either highlights the same picture box.
        /// </summary>
        private void JazykBox_MouseEnter(object sender, EventArgs e)
        {
            JazykBox.Image = PT32USB.Properties.Resources.JazykEnter;
        }

        private void JazykBox_MouseLeave(object sender, EventArgs e)
        {
            JazykBox.Image = PT32USB.Properties.Resources.Jazyk;
        }

        private void GraphBox_MouseEnter(object sender, EventArgs e)
        {
            GraphBox.Image = PT32USB.Properties.Resources.GrafEnter;
        }

        private void GraphBox_MouseLeave(object sender, EventArgs e)
        {
            GraphBox.Image = PT32USB.Properties.Resources.Graf;
        }

        private void KonstantyBox_MouseEnter(object sender, EventArgs e)
        {
            KonstantyBox.Image = PT32USB.Properties.Resources.KonstantyEnter;
        }

        private void KonstantyBox_MouseLeave(object sender, EventArgs e)
        {
            KonstantyBox.Image = PT32USB.Properties.Resources.Konstanty;
        }

        private void ProgramyBox_MouseEnter(object sender, EventArgs e)
        {
            ProgramyBox.Image = PT32USB.Properties.Resources.ProgramyEnter;
        }

        private void ProgramyBox_MouseLeave(object sender, EventArgs e)
        {
            ProgramyBox.Image = PT32USB.Properties.Resources.PROGRAMY;
        }

        private void RezimBox_MouseEnter(object sender, EventArgs e)
        {
            RezimBox.Image = PT32USB.Properties.Resources.RezimEnter;
        }

        private void RezimBox_MouseLeave(object sender, EventArgs e)
        {
            RezimBox.Image = PT32USB.Properties.Resources.REZIM;
        }

        private void rezimLabel_MouseEnter(object sender, EventArgs e)
        {
            RezimBox.Image = PT32USB.Properties.Resources.RezimEnter;
        }

        private void rezimLabel_MouseLeave(object sender, EventArgs e)
        {
            RezimBox.Image = PT32USB.Properties.Resources.REZIM;
        }

        private void programyLabel_MouseEnter(object sender, EventArgs e)
        {
            ProgramyBox.Image = PT32USB.Properties.Resources.ProgramyEnter;
        }

        private void programyLabel_MouseLeave(object sender, EventArgs e)
        {
            ProgramyBox.Image = PT32USB.Properties.Resources.PROGRAMY;
        }

        private void konstantyLabel_MouseEnter(object sender, EventArgs e)
        {
            KonstantyBox.Image = PT32USB.Properties.Resources.KonstantyEnter;
        }

        private void konstantyLabel_MouseLeave(object sender, EventArgs e)
        {
            KonstantyBox.Image = PT32USB.Properties.Resources.Konstanty;
        }

        private void jazykLabel_MouseEnter(object sender, EventArgs e)
        {
            JazykBox.Image = PT32USB.Properties.Resources.JazykEnter;
        }

        private void jazykLabel_MouseLeave(object sender, EventArgs e)
        {
            JazykBox.Image = PT32USB.Properties.Resources.Jazyk;
        }
    }
}
