/*
 * Sends a request that carries the key bytes K1 and K2 and returns one value byte from the
 * device's reply, or 255 when no matching reply arrives. Mode 0 talks to an FTDI USB device
 * through myDevice and logs the request and reply in hex to sb. Any other mode uses the network
 * stream connectStream and writes nothing to sb.
 */
using FTD2XX_NET;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Resources;

namespace PT32USB
{
    public partial class Form1 : Form
    {
        public byte read_constants(StringBuilder sb, int mode, byte K1, byte K2)
        {
            System.Threading.Thread.Sleep(100);
            // Positions 3 and 5 are overwritten with K1 and K2, so K1=0x10, K2=0x02 sends 6 0 0 10
            // 6 2 0 FD FE D A.
            byte[] sendall = new byte[]{6, 0, 0, 0, 6, 0, 0, 0xFD, 0xFE, 13, 10};
            sendall[3] = K1;
            sendall[5] = K2;
            uint bytesWritten = 0;
            uint readBts = 0;


            byte result = 255;
            try
            {
                if (mode == 0)
                {
                    myDevice.Write(sendall, sendall.Length, ref bytesWritten);
                    int cnt = 0;
                    uint readBytes = 0;
                    do
                    {
                        cnt++;
                        // Polls every 20 ms until at least 6 bytes are waiting, giving up after 30
                        // tries (about 600 ms).
                        System.Threading.Thread.Sleep(20);
                        myDevice.GetRxBytesAvailable(ref readBytes);
                    } while (readBytes < 6 && cnt < 30);

                    // The count is read again, so a reply shorter than 6 bytes after timeout is
                    // still read and logged.
                    myDevice.GetRxBytesAvailable(ref readBts);
                    var rb = new byte[readBts];
                    myDevice.Read(rb, readBts, ref readBts);
                    foreach (byte bt in sendall)
                    {
                        // Format "X" has no padding, so 0x0A logs as "A".
                        sb.Append(bt.ToString("X") + " ");
                    }
                    sb.Append(" PT= ");
                    foreach (byte bt in rb)
                    {
                        sb.Append(bt.ToString("X") + " ");
                    }
                    sb.Append("\n");
                    if (rb.Length >= 6)
                    {
                        // A reply is accepted only if byte 0 is 5 and bytes 2 and 3 echo K1 and
                        // K2, so 5 0 10 2 0 7F returns 0x7F.
                        if (rb[0] == 5 && rb[2] == K1 && rb[3] == K2) result = rb[5];
                    }
                }
                else
                {
                    try
                    {
                        // Leftover bytes (up to 128) are discarded first so the following read
                        // belongs to this request.
                        if (connectStream.DataAvailable)
                        {
                            var buff2 = new byte[128];
                            connectStream.Read(buff2, 0, 128); 
                        }
                        connectStream.Write(sendall, 0, sendall.Length);
                        connectStream.Flush();
                        System.Threading.Thread.Sleep(20);
                        wait();
                        if (connectStream.DataAvailable)
                        {
                            readBts = 128;
                            var rb = new byte[readBts];
                            readBts = (uint)connectStream.Read(rb, 0, (int)readBts);
                            // Only the bytes that arrived count; a shorter reply leaves 255.
                            if (readBts >= 6)
                            {
                                if (rb[0] == 5 && rb[2] == K1 && rb[3] == K2) result = rb[5];
                            }
                           
                        }
                    }
                    catch (IOException ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                        if (thAllRead != null)
                        {
                            thAllReadStarted = false;
                            thAllRead.Abort();
                        }
                    }

                }
            }
            catch
            {
            }
            // Any exception other than an IOException on the network path is caught silently, so
            // the caller also gets 255.
            return result;
        }
    }
}
