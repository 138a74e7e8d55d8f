// Stand-in for the thermostat device: holds the unit's state and answers the request frames that
// src/ sends (through the USB stand-in or over TCP) with the reply layouts that src/ parses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace PT32USB.Stubs
{
    public class Thermostat
    {
        static readonly byte[] Trailer = { 0xFD, 0xFE, 0x0D, 0x0A };
        // A program write: 0D 00 n 20, 7 days x 6 (time, temperature) pairs, trailer.
        const int ProgramFrameLength = 4 + 84 + 4;

        public Dictionary<int, byte> Constants = new Dictionary<int, byte>();   // key K1 << 8 | K2
        public byte[][] Programs = new byte[9][];   // 84 bytes each: Monday..Sunday, 6 pairs (time in device encoding, temperature)
        public int Mode;                            // 0 auto, 1 manual, 2 off
        public byte Program = 1;
        public double ModeTemperature = 21;
        public bool Holiday;
        public DateTime HolidayReturn = new DateTime(2024, 1, 1, 12, 0, 0);
        public double HolidayTemperature = 16;
        public DateTime Clock = DateTime.Now;
        public double CurrentTemperature = 21.5;
        public bool Heating;
        public byte[] Version = { 1, 2, 0, 5 };
        public string Password;
        public Dictionary<int, byte[]> Wifi = new Dictionary<int, byte[]>();   // 'W' / 'R' field number -> value bytes
        public List<string> Networks = new List<string> { "Home,80,4", "Office,55,3", "Cafe,40,0", ",25,4" };   // name,signal,code
        public string IpText = "192.168.1.50,255.255.255.0,192.168.1.1,192.168.1.1";
        public List<byte[]> Memory = new List<byte[]>();   // 8-byte records
        public int MemorySize = 0x8000;

        readonly object sync = new object();
        readonly List<byte> programFrame = new List<byte>();

        public Thermostat(string password)
        {
            Password = password;
            Set("JA", 'C'); Set("MI", 10); Set("MX", 70); Set("DR", 'H'); Set("HS", 5); Set("HM", 10);
            Set("PI", 10); Set("PM", 5); Set("PP", 20); Set("PZ", 0); Set("LR", 'N'); Set("LS", 'N');
            Set("TK", 'N'); Set("KT", 0); Set("GO", 0); Set("LK", 'N'); Set("RD", 1); Set("RM", 0); Set("RR", 24);
            for (int i = 0; i < 15; i++) Constants['T' << 8 | i] = 0x21;
            for (int i = 0; i < 4; i++)
            {
                Constants['P' << 8 | i] = 0x21;
                Constants['L' << 8 | i] = 0;
                Constants['H' << 8 | i] = (byte)'-';
            }
            Wifi[0] = new byte[] { 1 };
            Wifi[1] = new byte[] { 1 };
            Wifi[2] = new byte[] { 192, 168, 1, 50 };
            Wifi[3] = new byte[] { 255, 255, 255, 0 };
            Wifi[4] = new byte[] { 192, 168, 1, 1 };
            Wifi[5] = new byte[] { 192, 168, 1, 1 };
            Wifi[6] = new byte[] { 1 };
            Wifi[7] = new byte[] { 0x13, 0x88 };
            Wifi[8] = new byte[] { 4 };
            Wifi[9] = Encoding.ASCII.GetBytes("Home");
            Wifi[10] = Encoding.ASCII.GetBytes("password");
            int[] casy = { 50, 60, 120, 160, 180, 210 };
            byte[] teploty = { 42, 36, 40, 42, 44, 36 };
            for (int p = 0; p < 9; p++)
            {
                Programs[p] = new byte[84];
                for (int d = 0; d < 7; d++)
                    for (int j = 0; j < 6; j++)
                    {
                        int c = d < 5 ? casy[j] : j == 0 ? 70 : 210;
                        Programs[p][d * 12 + j * 2] = (byte)(c / 10 * 8 + c % 10);
                        Programs[p][d * 12 + j * 2 + 1] = d < 5 ? teploty[j] : j == 0 ? (byte)42 : (byte)36;
                    }
            }
        }

        void Set(string key, int value)
        {
            Constants[key[0] << 8 | key[1]] = (byte)value;
        }

        /// <summary>Seeds memory from lines "d.M.yyyy H:mm measured required heating".</summary>
        public void LoadMemory(string path)
        {
            lock (sync)
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] p = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (p.Length < 5) continue;
                    DateTime d = DateTime.ParseExact(p[0] + " " + p[1], "d.M.yyyy H:mm", CultureInfo.InvariantCulture);
                    double measured = double.Parse(p[2], CultureInfo.InvariantCulture);
                    double required = double.Parse(p[3], CultureInfo.InvariantCulture);
                    int t = (int)Math.Round(Math.Abs(measured) * 10);
                    Memory.Add(new byte[] { (byte)d.Day, (byte)(d.Month - 1), (byte)(d.Year - 2000), (byte)d.Hour, (byte)d.Minute,
                        (byte)Math.Round(required * 2), (byte)(t / 10 | (measured < 0 ? 0x80 : 0)), (byte)(t % 10 | (p[4] == "1" ? 0x80 : 0)) });
                }
            }
        }

        /// <summary>Takes one write (one USB Write or one TCP chunk) and returns the reply bytes.</summary>
        public byte[] Process(byte[] data, int count)
        {
            lock (sync)
            {
                if (programFrame.Count > 0 || (count > 0 && data[0] == 0x0D))
                {
                    programFrame.AddRange(data.Take(count));
                    if (programFrame.Count < ProgramFrameLength) return new byte[0];
                    byte[] f = programFrame.ToArray();
                    programFrame.Clear();
                    Array.Copy(f, 4, Programs[f[2] - 1], 0, 84);
                    return Ack(0x0D);
                }
                return count == 0 ? new byte[0] : Frame(data.Take(count).ToArray());
            }
        }

        byte[] Frame(byte[] f)
        {
            switch (f[0])
            {
                case 0x06:
                    return Read(f);
                case 0x07:
                    Clock = new DateTime(2000 + f[1], f[2], f[3], f[4], f[5], f[6]);
                    return Ack(f[0]);
                case 0x02:
                    Program = f[4];
                    ModeTemperature = f[6] / 2.0;
                    Mode = f[5] == 1 ? 0 : f[6] == 0 ? 2 : 1;
                    Holiday = false;
                    return Ack(f[0]);
                case 0x0E:
                    Holiday = true;
                    HolidayReturn = new DateTime(2000 + f[1], f[2] + 1, f[3], f[4], f[5], 0);
                    HolidayTemperature = f[6] / 2.0;
                    return Ack(f[0]);
                case 0x09:
                    Constants[f[1] << 8 | f[2]] = f[3];
                    return Ack(f[0]);
                case 0x10:
                    if (Encoding.ASCII.GetString(f, 1, 6).TrimEnd('\0') != Password)
                        return Reply(4, 0, 0x10, (byte)'E', (byte)'r', (byte)'r', 0);
                    return Ack(f[0]);
                case 0xFE:
                    return MemoryCommand(Encoding.ASCII.GetString(f, 2, 3));
                case (byte)'T':
                    return Reply((byte)'T', (byte)'O', (byte)'K');
                case (byte)'C':
                    if (f[1] == 'I') return Text(f, IpText);
                    if (f[1] == 'S') return Text(f, ScanText());
                    if (f[2] == 2 && Wifi[6][0] == 0)   // joining with fixed addresses: the unit takes them
                        IpText = string.Join(",", new[] { 2, 3, 4, 5 }.Select(i => string.Join(".", Wifi[i])));
                    return new byte[] { (byte)'C', f[1], f[2], (byte)'O', (byte)'K' };
                case (byte)'W':
                    if (f[1] != 0xFF) Wifi[f[1]] = f.Skip(3).Take(f[2]).ToArray();
                    return new byte[] { (byte)'W', f[1], (byte)'O', (byte)'K' };
                case (byte)'R':
                    byte[] v;
                    if (!Wifi.TryGetValue(f[1], out v)) v = new byte[0];
                    return new byte[] { (byte)'R', f[1], (byte)v.Length }.Concat(v).ToArray();
            }
            return new byte[0];
        }

        // Requests 06 00 00 K1 what K2 sub ...
        byte[] Read(byte[] f)
        {
            switch (f[4])
            {
                case 2:   // status
                    int t = (int)Math.Round(Math.Abs(CurrentTemperature) * 10);
                    int flags = (Mode == 0 ? 1 : 0) | (Holiday ? 2 : 0) | (MemorySize > 0 ? 4 : 0) | (CurrentTemperature < 0 ? 0x80 : 0);
                    return Reply(5, (byte)(t / 10), 0, (byte)(t % 10), Program, (byte)flags, (byte)(ModeTemperature * 2),
                        (byte)((Mode == 2 ? 4 : 0) | (Heating ? 0x40 : 0)));
                case 3:   // program n
                    return new byte[] { 5, f[5], 35 }.Concat(Programs[f[5] - 1]).Concat(Trailer).ToArray();
                case 6:   // constant K1 K2; the address bytes I/M/B 0..3 are the Wi-Fi fields 2/3/4
                    byte value;
                    int pole = "IMB".IndexOf((char)f[3]);
                    if (pole >= 0 && f[5] < 4) value = Wifi[pole + 2][f[5]];
                    else Constants.TryGetValue(f[3] << 8 | f[5], out value);
                    return Reply(5, 6, f[3], f[5], 0, value, 0);
            }
            if (f[6] == 3)
                return Reply(5, 3, Version[0], Version[1], Version[2], Version[3], 0, 0);
            if (f[6] == 7)
                return Reply(5, (byte)(HolidayReturn.Year - 2000), (byte)(HolidayReturn.Month - 1), (byte)HolidayReturn.Day,
                    (byte)HolidayReturn.Hour, (byte)HolidayReturn.Minute, (byte)(HolidayTemperature * 2));
            return Ack(f[0]);   // 05 00 18: the LAN closing frame
        }

        byte[] MemoryCommand(string command)
        {
            if (command == "ADR")
            {
                int used = Memory.Count * 8;
                return Reply(0xFE, (byte)'A', (byte)'D', (byte)'R', (byte)(used >> 16), (byte)(used >> 8), (byte)used, 0,
                    (byte)(MemorySize >> 16), (byte)(MemorySize >> 8), (byte)MemorySize);
            }
            if (command == "DEL")
            {
                Memory.Clear();
                return Reply(0xFE, 4, (byte)'D', (byte)'E', (byte)'L');
            }
            // VYP: header FE s2 s1 s0 'V' 'Y' 'P' 23 with s = payload + 7; payload = records, 23, trailer
            byte[] payload = Memory.SelectMany(r => r).Concat(new byte[] { 0x23 }).Concat(Trailer).ToArray();
            int s = payload.Length + 7;
            return new byte[] { 0xFE, (byte)(s >> 16), (byte)(s >> 8), (byte)s, (byte)'V', (byte)'Y', (byte)'P', 0x23 }.Concat(payload).ToArray();
        }

        string ScanText()
        {
            string text = "";
            foreach (string n in Networks)
            {
                string next = text.Length == 0 ? n : text + ";" + n;
                if (next.Length > 255) break;
                text = next;
            }
            return text;
        }

        // 'C' x n len, then len ASCII bytes
        static byte[] Text(byte[] f, string text)
        {
            byte[] b = Encoding.ASCII.GetBytes(text);
            return new byte[] { f[0], f[1], f[2], (byte)b.Length }.Concat(b).ToArray();
        }

        static byte[] Ack(byte command)
        {
            return Reply(4, 0, command, (byte)'O', (byte)'K', 0, 0);
        }

        static byte[] Reply(params byte[] b)
        {
            return b.Concat(Trailer).ToArray();
        }
    }
}
