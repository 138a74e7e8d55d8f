/*
 * Handles the scan button of WifiConfig. It sends the thermostat a scan request over myDevice,
 * polls first for the four-byte header and then for the list that header announces, and fills
 * wifiSeznamBox with one item per network. listKodov and listSkrytychSiti are kept in step with
 * those items. The handler does nothing while ObsazenaKomunikace reports the link busy, and it
 * marks its own exchange with odesilam until the finally block clears it.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace PT32USB
{
    public partial class WifiConfig
    {
        /// <summary>
        /// Asks the thermostat for the networks it sees: 'C','S',1 is answered by 'C','S',1,n and
        /// n ASCII bytes "name,signal,code;..." (signal 0..100, code as listKodov holds it, an
        /// empty name for a hidden network).
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            if (ObsazenaKomunikace())
                return;
            // Set only after the busy check and cleared in the finally block, so every exit path
            // releases it, including the early return when the thermostat does not answer.
            odesilam = true;
            try
            {
                // The three lists are cleared together because item i of wifiSeznamBox matches
                // listKodov[i] and listSkrytychSiti holds item indexes; selected = -1 and a
                // disabled connectButton mean no network is chosen yet.
                wifiSeznamBox.Items.Clear();
                listKodov.Clear();
                listSkrytychSiti.Clear();
                selected = -1;
                connectButton.Enabled = false;
                Cursor.Current = Cursors.WaitCursor;

                uint numBytesWritten = 0, numBytesAvailable = 0;
                byte[] bytes = { (byte)'C', (byte)'S', 0x01 };
                myDevice.Write(bytes, bytes.Length, ref numBytesWritten);
                // The scan takes a few seconds: up to 1000 rounds of 20 ms for the header.
                int pocitej = 0;
                do
                {
                    pocitej++;
                    Thread.Sleep(20);
                    myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                }
                while (numBytesAvailable < 4 && pocitej < 1000);
                byte[] buff = new byte[4];
                // numBytesAvailable is reused as the count actually read, so a header that never
                // arrived leaves it below 4 and takes the no-answer branch.
                myDevice.Read(buff, 4, ref numBytesAvailable);
                if ((numBytesAvailable < 4) || (buff[0] != (byte)'C') || (buff[1] != (byte)'S'))
                {
                    String hlaska = "";
                    switch (konstanty.language)
                    {
                        case "cs":
                            hlaska = "Termostat neodpověděl.";
                            break;
                        case "en":
                            hlaska = "The thermostat did not answer.";
                            break;
                        case "de":
                            hlaska = "Das Thermostat hat nicht geantwortet.";
                            break;
                        case "pl":
                            hlaska = "Termostat nie odpowiedział.";
                            break;
                    }
                    MessageBox.Show(hlaska);
                    return;
                }
                // The length is a single byte, so the announced list is at most 255 bytes.
                int delka = buff[3];
                pocitej = 0;
                do
                {
                    pocitej++;
                    Thread.Sleep(20);
                    myDevice.GetRxBytesAvailable(ref numBytesAvailable);
                }
                while (numBytesAvailable < delka && pocitej < 1000);
                buff = new byte[delka];
                // If the wait timed out, fewer bytes may be read; the decoding below uses
                // numBytesAvailable, the count read, rather than delka.
                myDevice.Read(buff, (uint)delka, ref numBytesAvailable);

                string skryta = "";
                switch (konstanty.language)
                {
                    case "cs":
                        skryta = "(skrytá síť)";
                        break;
                    case "en":
                        skryta = "(hidden network)";
                        break;
                    case "de":
                        skryta = "(verstecktes Netzwerk)";
                        break;
                    case "pl":
                        skryta = "(ukryta sieć)";
                        break;
                }
                // nazev,signal,kod;... - the signal picks one of the three signalList images
                foreach (string sit in Encoding.Default.GetString(buff, 0, (int)numBytesAvailable).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] casti = sit.Split(',');
                    // An entry with fewer than three fields adds to neither list, so the items and
                    // listKodov stay aligned.
                    if (casti.Length < 3) continue;
                    int signal = int.Parse(casti[1]);
                    if (casti[0].Length == 0)
                    {
                        // Taken before Add, the item count equals the index the new item receives.
                        listSkrytychSiti.Add(wifiSeznamBox.Items.Count);
                        casti[0] = skryta;
                    }
                    // signal / 34 picks the image: 20 gives 0, 50 gives 1 and 100 gives 2, while
                    // Math.Min keeps any larger value at 2.
                    wifiSeznamBox.Items.Add(casti[0], Math.Min(signal / 34, 2));
                    listKodov.Add(int.Parse(casti[2]));
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                odesilam = false;
            }
        }
    }
}
