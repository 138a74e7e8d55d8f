/*
 * Loads the stored constants, programs and modes, then builds the main window in the stored
 * language. It creates the five screens, hides them and adds them to the form, wires two events
 * from the constants screen, fills the address and port boxes, and starts the USB timer last. The
 * volatile flags, the timer counter and the device and TCP fields are state that the form's worker
 * threads and the timer work with.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using FTD2XX_NET;

namespace PT32USB
{
    public partial class Form1 : Form
    {
        #region Data
        private LoadData ld;
        private Konstanty konstanty;
        private List<Programy> programy;
        private Rezimy rezimy;
        #endregion

        #region Screens
        private RezimControl rezimControl;
        private ProgramyControl programyControl;
        private KonstantyControl konstantyControl;
        private GraphControl grafControl;
        private JazykControl jazykControl;
        private InfoForm iform;
        #endregion

        #region Communication
        private FTDI myDevice;
        private FTDI.FT_STATUS ftStatus;
        private TcpClient tcpclnt;
        private NetworkStream connectStream;
        private Thread thAllWrite, thAllRead, thEERead;
        // The worker threads wait on these flags in loops, so every read must see the other
        // thread's write.
        private volatile bool thAllWriteStarted, thAllReadStarted, EEdata_read;
        private volatile bool pripojeno, tcpConnect, zle_heslo, eeprom = true;
        private volatile bool alldata, everyMin, writeModes, writePrograms, writeConstants;
        private volatile bool all_loaded, send_password, nactiData, nastaveni_wifi;
        private int casovac, typ;
        #endregion

        /// <summary>
        /// The chart file path is kept in the constants and handed on to the graph screen.
        /// </summary>
        private string file_path
        {
            get { return konstanty.PATH; }
            set
            {
                konstanty.PATH = value;
                // Runs on every set, so grafControl must already exist; the constructor assigns
                // file_path only after creating it.
                grafControl.file_path = value;
            }
        }

        public Form1()
        {
            ld = new LoadData();
            konstanty = ld.LoadConstants();
            programy = ld.LoadPrograms();
            rezimy = ld.LoadModes();
            // Every screen reads its texts from its resources in the chosen language.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(konstanty.language);
            // Must follow the culture line, because the designer texts are loaded here in the
            // current UI culture.
            InitializeComponent();

            myDevice = new FTDI();
            rezimControl = new RezimControl(ref rezimy, ref programy);
            programyControl = new ProgramyControl(ref programy, ref konstanty, ref rezimy);
            konstantyControl = new KonstantyControl(ref konstanty, ref myDevice);
            grafControl = new GraphControl(ref konstanty);
            jazykControl = new JazykControl(ref konstanty);
            // Every screen starts hidden and sits in the form's Controls; the language panel walks
            // that same collection to retranslate its siblings.
            foreach (Control screen in new Control[] { rezimControl, programyControl, konstantyControl, grafControl, jazykControl })
            {
                screen.Visible = false;
                Controls.Add(screen);
            }
            // The mode screen takes its lower and upper limits from two of the loaded constants.
            rezimControl.minT = konstanty.CONST2;
            rezimControl.maxT = konstanty.CONST3;

            konstantyControl.TestComPass += delegate
            {
                // The handler only raises the flag and loads the counter; nothing is sent from
                // here.
                send_password = true;
                casovac = 870;
            };
            konstantyControl.wifiConfig.CanCommunication += delegate
            {
                // Answers true only while no worker is busy: if a write, read or EEPROM read is
                // running, the answer is false.
                konstantyControl.wifiConfig.result = !(thAllWriteStarted || thAllReadStarted || EEdata_read);
            };

            ipBox.DataSource = konstanty.IPAdresy;
            ipBox.Text = konstanty.adresa[0] + "." + konstanty.adresa[1] + "." + konstanty.adresa[2] + "." + konstanty.adresa[3];
            portBox.Text = konstanty.port.ToString();
            // The setter writes back the same value, so its only effect here is to hand a
            // non-empty path to the graph screen.
            if (konstanty.PATH != "")
            {
                file_path = konstanty.PATH;
            }
            // Started after all fields, screens and boxes are ready.
            usbTimer.Start();
        }
    }
}
