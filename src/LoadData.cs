/*
 * Loads and saves the program's settings as XML files in one folder under the user's roaming
 * application data, and reads and writes graph data as single strings in files the caller names.
 * LoadConstants must run first, because it is the only method that sets AppDataPath; before that,
 * the other load and save methods build their paths from an empty string. Each loader follows the
 * same pattern: it writes defaults when the file is missing, reads the file otherwise, and falls
 * back to defaults and overwrites the file when reading fails. Constants and programs are then
 * corrected in memory before being returned.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace PT32USB
{
    class LoadData
    {
        #region Konstanty
        /// <summary>
        /// Returns the stored constants, creating the folder and a default Constants.xml as needed,
        /// then clamps both temperatures and drops malformed IP entries; the corrections are
        /// returned but not written back until SaveConstants is called.
        /// </summary>
        public Konstanty LoadConstants()
        {
            Konstanty konst = null;
            // The folder is stored in the field so that the later load and save methods use the
            // same location.
            AppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            AppDataPath += @"\WELDANIX CZ s.r.o\PT32";
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(AppDataPath);
            // DirectoryInfo.Create also creates any missing parent folders, so the company
            // subfolder and PT32 are made in one call.
            if (!di.Exists)
            {
                di.Create();
            }
            string FileName = di.FullName + @"\Constants.xml";

            if (!System.IO.File.Exists(FileName))
            {
                konst = new Konstanty();
                XmlSerializer ser = new XmlSerializer(typeof(Konstanty));
                System.IO.TextWriter fileOut = new System.IO.StreamWriter(FileName);
                ser.Serialize(fileOut, konst);
                fileOut.Close();
            }
            else
            {
                // The using block disposes the reader before the catch runs, so the file is no
                // longer open when the catch overwrites it.
                try
                {
                    XmlSerializer ser = new XmlSerializer(typeof(Konstanty));
                    using (System.IO.TextReader fileIn = new System.IO.StreamReader(FileName))
                    {
                        konst = (Konstanty)ser.Deserialize(fileIn);
                    }
                }
                catch
                {
                    // Catches every exception, not only malformed XML, so an unreadable file is
                    // also replaced with defaults and the stored values are lost.
                    konst = new Konstanty();
                    XmlSerializer ser = new XmlSerializer(typeof(Konstanty));
                    System.IO.TextWriter fileOut = new System.IO.StreamWriter(FileName);
                    ser.Serialize(fileOut, konst);
                    fileOut.Close();
                }
            }

            #region Opravovani spatne zadanych konstant
            // Clamps into the range CONST2 to CONST3: a value below CONST2 becomes CONST2, a value
            // above CONST3 becomes CONST3, and a value inside the range is unchanged.
            if (konst.ATeplota < konst.CONST2)
            {
                konst.ATeplota = konst.CONST2;
            }
            else if (konst.ATeplota > konst.CONST3)
            {
                konst.ATeplota = konst.CONST3;
            }
            if (konst.A_M_Teplota < konst.CONST2)
            {
                konst.A_M_Teplota = konst.CONST2;
            }
            else if (konst.A_M_Teplota > konst.CONST3)
            {
                konst.A_M_Teplota = konst.CONST3;
            }
            #endregion

            #region Validace IP
            // Iterates over a copy made by ToList, because removing from IPAdresy while
            // enumerating it directly would throw.
            foreach (string s in konst.IPAdresy.ToList())
            {
                // An entry must split into exactly two non-empty parts. A value with no colon, or
                // one ending in a colon, gives one part and is removed; an IPv6 address has
                // several colons, so it gives more than two parts and is removed.
                string[] ip_port = s.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                if (ip_port.Length != 2)
                {
                    konst.IPAdresy.Remove(s);
                    continue;
                }

                System.Net.IPAddress adr = null;
                if (!System.Net.IPAddress.TryParse(ip_port[0], out adr))
                {
                    konst.IPAdresy.Remove(s);
                    continue;
                }
                   
                int port = 0;
                // The port part only has to parse as an Int32; the parsed value is not used.
                if (!Int32.TryParse(ip_port[1], out port))
                {
                    konst.IPAdresy.Remove(s);
                    continue;
                }
            }
            #endregion

            return konst;
        }

        /// <summary>
        /// Writes to the folder that LoadConstants set, replacing any existing Constants.xml.
        /// </summary>
        public void SaveConstants(Konstanty constants)
        {
            string FileName = AppDataPath + @"\Constants.xml";

            XmlSerializer ser = new XmlSerializer(typeof(Konstanty));
            System.IO.TextWriter textWriter = new System.IO.StreamWriter(FileName);
            ser.Serialize(textWriter, constants);
            textWriter.Close();
        }
        #endregion

        #region Programy
        /// <summary>
        /// Returns the stored program list, or the nine defaults from Programs when the file is
        /// missing or cannot be read, after repairing each day's C array as described below. The
        /// XML root is the list itself, not the Programs class.
        /// </summary>
        public System.Collections.Generic.List<Programy> LoadPrograms()
        {
            System.Collections.Generic.List<Programy> programy = null;
            string FileName = AppDataPath + @"\Programs.xml";

            if (!System.IO.File.Exists(FileName))
            {
                // The Programs constructor fills its list with nine Programy, each holding the
                // default arrays.
                programy = new Programs().programy;
                XmlSerializer ser = new XmlSerializer(typeof(System.Collections.Generic.List<Programy>));
                System.IO.TextWriter fileOut = new System.IO.StreamWriter(FileName);
                ser.Serialize(fileOut, programy);
                fileOut.Close();
            }
            else
            {
                try
                {
                    XmlSerializer ser = new XmlSerializer(typeof(System.Collections.Generic.List<Programy>));
                    using (System.IO.TextReader fileIn = new System.IO.StreamReader(FileName))
                    {
                        programy = (System.Collections.Generic.List<Programy>)ser.Deserialize(fileIn);
                    }
                }
                catch
                {
                    programy = new Programs().programy;
                    XmlSerializer ser = new XmlSerializer(typeof(System.Collections.Generic.List<Programy>));
                    System.IO.TextWriter fileOut = new System.IO.StreamWriter(FileName);
                    ser.Serialize(fileOut, programy);
                    fileOut.Close();
                }
            }

            #region Kontrola programu pokud nemaji dobrou dobu nastaveni
            // In each of the seven C arrays, if the first two bytes are both 0, index 1 is set to
            // 1 and then each following 0 is also set to 1 until the first nonzero byte. For
            // example, {0,0,0,5,0,0} becomes {0,1,1,5,0,0}: index 0 stays 0, and the zeros after
            // the 5 are untouched. Each array needs at least two elements, or indexing [1] throws.
            foreach (Programy prog in programy)
            {
                if (prog.pondeliC[0] == 0 && prog.pondeliC[1] == 0)
                {
                    prog.pondeliC[1] = 1;
                    for (int i = 2; i < prog.pondeliC.Length; i++)
                    {
                        if (prog.pondeliC[i] != 0)
                        {
                            break;
                        }
                        prog.pondeliC[i] = 1;
                    }
                }
                // The same rule is repeated for each remaining day array.
                if (prog.uteriC[0] == 0 && prog.uteriC[1] == 0)
                {
                    prog.uteriC[1] = 1;
                    for (int i = 2; i < prog.uteriC.Length; i++)
                    {
                        if (prog.uteriC[i] != 0)
                        {
                            break;
                        }
                        prog.uteriC[i] = 1;
                    }
                }
                if (prog.stredaC[0] == 0 && prog.stredaC[1] == 0)
                {
                    prog.stredaC[1] = 1;
                    for (int i = 2; i < prog.stredaC.Length; i++)
                    {
                        if (prog.stredaC[i] != 0)
                        {
                            break;
                        }
                        prog.stredaC[i] = 1;
                    }
                }
                if (prog.ctvrtekC[0] == 0 && prog.ctvrtekC[1] == 0)
                {
                    prog.ctvrtekC[1] = 1;
                    for (int i = 2; i < prog.ctvrtekC.Length; i++)
                    {
                        if (prog.ctvrtekC[i] != 0)
                        {
                            break;
                        }
                        prog.ctvrtekC[i] = 1;
                    }
                }
                if (prog.patekC[0] == 0 && prog.patekC[1] == 0)
                {
                    prog.patekC[1] = 1;
                    for (int i = 2; i < prog.patekC.Length; i++)
                    {
                        if (prog.patekC[i] != 0)
                        {
                            break;
                        }
                        prog.patekC[i] = 1;
                    }
                }
                if (prog.sobotaC[0] == 0 && prog.sobotaC[1] == 0)
                {
                    prog.sobotaC[1] = 1;
                    for (int i = 2; i < prog.sobotaC.Length; i++)
                    {
                        if (prog.sobotaC[i] != 0)
                        {
                            break;
                        }
                        prog.sobotaC[i] = 1;
                    }
                }
                if (prog.nedeleC[0] == 0 && prog.nedeleC[1] == 0)
                {
                    prog.nedeleC[1] = 1;
                    for (int i = 2; i < prog.nedeleC.Length; i++)
                    {
                        if (prog.nedeleC[i] != 0)
                        {
                            break;
                        }
                        prog.nedeleC[i] = 1;
                    }
                }
            }
            #endregion

            return programy;
        }

        /// <summary>
        /// Overwrites Programs.xml in the folder that LoadConstants set.
        /// </summary>
        public void SavePrograms(System.Collections.Generic.List<Programy> programy)
        {
            string FileName = AppDataPath + @"\Programs.xml";

            XmlSerializer ser = new XmlSerializer(typeof(System.Collections.Generic.List<Programy>));
            System.IO.TextWriter textWriter = new System.IO.StreamWriter(FileName);
            ser.Serialize(textWriter, programy);
            textWriter.Close();
        }
        #endregion

        #region Rezimy
        /// <summary>
        /// Same missing-file and read-failure fallback as the other loaders, without any correction
        /// of the loaded values.
        /// </summary>
        public Rezimy LoadModes()
        {
            Rezimy modes = null;
            string FileName = AppDataPath + @"\Modes.xml";

            if (!System.IO.File.Exists(FileName))
            {
                modes = new Rezimy();
                XmlSerializer ser = new XmlSerializer(typeof(Rezimy));
                System.IO.TextWriter fileOut = new System.IO.StreamWriter(FileName);
                ser.Serialize(fileOut, modes);
                fileOut.Close();
            }
            else
            {
                try
                {
                    XmlSerializer ser = new XmlSerializer(typeof(Rezimy));
                    using (System.IO.TextReader fileIn = new System.IO.StreamReader(FileName))
                    {
                        modes = (Rezimy)ser.Deserialize(fileIn);
                    }
                }
                catch
                {
                    modes = new Rezimy();
                    XmlSerializer ser = new XmlSerializer(typeof(Rezimy));
                    System.IO.TextWriter fileOut = new System.IO.StreamWriter(FileName);
                    ser.Serialize(fileOut, modes);
                    fileOut.Close();
                }
            }

            return modes;
        }

        /// <summary>
        /// Overwrites Modes.xml in the folder that LoadConstants set.
        /// </summary>
        public void SaveModes(Rezimy rezimy)
        {
            string FileName = AppDataPath + @"\Modes.xml";

            XmlSerializer ser = new XmlSerializer(typeof(Rezimy));
            System.IO.TextWriter textWriter = new System.IO.StreamWriter(FileName);
            ser.Serialize(textWriter, rezimy);
            textWriter.Close();
        }
        #endregion

        #region Grafy
        /// <summary>
        /// Returns true only if the file was created and the string was written; any exception,
        /// such as a bad path or denied access, is swallowed and gives false.
        /// </summary>
        public bool SaveGraphData(string fileName, string data)
        {
            bool saved = false;
            try
            {
                using (System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
                {
                    System.IO.BinaryWriter w = new System.IO.BinaryWriter(fs);
                    // BinaryWriter.Write(string) stores a length prefix followed by the UTF-8
                    // bytes, which is the format that OpenGraphData reads back with ReadString.
                    w.Write(data);
                    w.Close();
                    saved = true;
                }
            }
            catch
            {
            }

            return saved;
        }

        /// <summary>
        /// Returns the string written by SaveGraphData, or an empty string if the file cannot be
        /// opened or read. A saved empty string also gives an empty result, so the two cases cannot
        /// be told apart.
        /// </summary>
        public string OpenGraphData(string fileName)
        {
            string data = "";
            try
            {
                using (System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open))
                {
                    System.IO.BinaryReader r = new System.IO.BinaryReader(fs);
                    // Reads only the first length-prefixed string; any bytes after it are ignored.
                    data = r.ReadString();
                }
            }
            catch
            {
            }

            return data;
        } 
        #endregion

        /// <summary>
        /// Set only by LoadConstants, so it stays empty until that call.
        /// </summary>
        string AppDataPath = "";
        #region Constructor

        /// <summary>
        /// Does no setup; the data folder is chosen in LoadConstants.
        /// </summary>
        public LoadData() { }
        #endregion
    }
}
