/*
 * Holds a device's settings as one object that XmlSerializer writes and reads under a Constants
 * root, with the fields filled with defaults by the constructor. The constructor picks a language
 * code from the current culture, then generates a random 24-character key into PWD. It encrypts
 * the default Wi-Fi passwords with that key and copies the first local IPv4 address into the
 * network fields. PASWD and APPASWD are only readable through GetPaswd and GetAPPaswd, which
 * decrypt them with the PWD stored beside them. Replacing PWD without re-running SetPaswd and
 * SetAPPaswd leaves both unreadable.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Security.Cryptography;
using Microsoft.VisualBasic;
using System.Globalization;

namespace PT32USB
{
    /// <summary>
    /// XmlSerializer needs the public parameterless constructor below, and it runs that constructor
    /// before overwriting properties with the saved values, so a loaded object ends up with the
    /// stored PWD, not the freshly generated one.
    /// </summary>
    [Serializable]
    [XmlRoot("Constants")]
    public class Konstanty
    {
        /// <summary>
        ///     0 - cesky jazyk
        ///     1 - polsky  jazyk
        ///     2 - anglicky jazyk
        ///     3 - němčina jazyk
        ///     4 - španělsky jazyk
        ///     5 - maďarsky jazyk
        ///     6 - ruský jazyk
        ///     7 - nizozemštině jazyk
        ///     8 - švédský jazyk
        ///     9 - dánský jazyk
        ///     10 - slovenský jazyk
        /// </summary>
        public int CONST1 { get; set; }

        /// <summary>
        /// std = 5
        /// </summary>
        public double CONST2 { get; set; }
        public double CONST3 { get; set; }
        public int CONST4 { get; set; }
        public double CONST5Hystereza { get; set; }
        public int CONST6Interval { get; set; }
        public double CONST6Pasmo { get; set; }
        public int CONSTDoba { get; set; }
        public bool CONST7 { get; set; }
        public bool CONST8 { get; set; }
        public bool CONST9 { get; set; }
        public int CONST10 { get; set; }
        public int CONST11 { get; set; }
        public string CONST12 { get; set; }
        /// <summary>
        /// telefonni cislo
        /// </summary>
        public int CONST_TEL { get; set; }
        public string CONST_Cislo { get; set; }
        /// <summary>
        /// PIN Master
        /// </summary>
        public string CONST13 { get; set; }
        public bool CONST16 { get; set; }
        /// <summary>
        /// heslo pro rezim vakace
        /// </summary>
        public string CONST17 { get; set; }

        public string CONST18 { get; set; }
        public string CONST19 { get; set; }
        public bool A_CONST19 { get; set; }
        public double A_M_Teplota { get; set; }
        public double ATeplota { get; set; }
        public int AProgram { get; set; }
        public int _REZIM_ { get; set; }
        public bool DOVOLENA { get; set; }
        public double TeplotaD { get; set; }
        /// <summary>
        ///     12;22;1.1.2014
        /// </summary>
        public int DCas1 { get; set; }
        /// <summary>
        ///     12;22;1.1.2014
        /// </summary>  
        public int DCas2 { get; set; }
        /// <summary>
        ///     12;22;1.1.2014
        /// </summary>
        public int DDatumD { get; set; }
        /// <summary>
        ///     12;22;1.1.2014
        /// </summary>
        public int DDatumM { get; set; }
        /// <summary>
        ///     12;22;1.1.2014
        /// </summary>
        public int DDatumR { get; set; }
        public string SSID { get; set; }
        public string APSSID { get; set; }
        /// <summary>
        /// Key string for Encrypt and Decrypt; it is serialized along with the ciphertexts so that
        /// a reloaded object can still decrypt them.
        /// </summary>
        public string PWD { get; set; }
        /// <summary>
        /// Base64 ciphertext, not plain text; set it through SetPaswd.
        /// </summary>
        public string PASWD { get; set; }
        public string APPASWD { get; set; }

        public int WifiC { get; set; }
        public bool WiFiDHCP { get; set; }
        public bool WifiAC { get; set; }
        /// <summary>
        ///     0.0.0.0
        /// </summary>
        public byte[] adresa { get; set; }
        /// <summary>
        ///     0.0.0.0
        /// </summary>
        public byte[] maska { get; set; }
        /// <summary>
        ///     0.0.0.0
        /// </summary>
        public byte[] dns { get; set; }
        /// <summary>
        ///     0.0.0.0
        /// </summary>
        public byte[] brana { get; set; }
        public int port { get; set; }
        public string PATH { get; set; }
        public string com_pass { get; set; }


        /// <summary>
        /// Serialized as a History element holding one IP element per string.
        /// </summary>
        [XmlArray("History")]
        [XmlArrayItem(ElementName = "IP")]
        public List<string> IPAdresy { get; set; }


        /// <summary>
        /// Throws if PASWD is not valid Base64 or was encrypted under a different PWD.
        /// </summary>
        public string GetPaswd()
        {
            return Decrypt(PASWD, PWD);
        }

        /// <summary>
        /// PWD must already be set, because the key is read at call time.
        /// </summary>
        public void SetPaswd(string value)
        {
            PASWD = Encrypt(value, PWD);
        }

        public string GetAPPaswd()
        {
            return Decrypt(APPASWD, PWD);
        }

        public void SetAPPaswd(string value)
        {
            APPASWD = Encrypt(value, PWD);
        }



        /// <summary>
        /// Order matters here: PWD is generated before the two Set calls that encrypt with it.
        /// </summary>
        public Konstanty()
        {

            //default settings for language


            language = CultureInfo.CurrentCulture.Name.Substring(0, 2);

            // Any two-letter code outside the five supported ones becomes "en", so the switch
            // below never sees another value.
            if (language != "cs" && language != "en" && language != "de" && language != "pl" && language != "sk")
            {
                language = "en";
            }

            // konstanty regulátora

            switch (language)
            {
                // "sk" passes the filter above but has no case here, so CONST1 keeps its default
                // of 0.
                case "cs":
                    CONST1 = 0;
                   
                    break;

                case "de":
                    CONST1 = 3;
                    
                    break;

                case "en":
                    CONST1 = 2;
                    break;

                case "pl":
                    CONST1 = 1;
                    break;

            }
            

            CONST2 = 5;
            CONST3 = 39;
            CONST4 = 2;
            CONST5Hystereza = 0.5;
            CONST6Interval = 10;
            CONST6Pasmo = 2;
            CONSTDoba = 2;
            CONST7 = false;
            CONST8 = false;
            CONST9 = false;
            CONST10 = 1;
            CONST11 = 100;
            CONST_TEL = 0;
            CONST_Cislo = "420123456789";
            CONST13 = "1234";
            CONST16 = false;
            CONST17 = "0000";
            CONST18 = "1.1.2020";
            CONST19 = "0000";



            // konstanty aktivace

            A_CONST19 = false;
            A_M_Teplota = 19.0;
            ATeplota = 21.0;
            AProgram = 1;


            // konstanty rezimu
             
            _REZIM_ = 0;
            DOVOLENA = false;
            TeplotaD = 19;
            DCas1 = 12;
            DCas2 = 0;
            DDatumD = 1;
            DDatumM = 1;
            DDatumR = 2014;
            SSID = "PT32_WIFI";
            APSSID = "PT32_WIFI";

            //generate a random password

            var randomPwd = new StringBuilder();
            var rng = RandomNumberGenerator.Create();
            var randomByte = new byte[1];
            char character;

            // Bytes that map to punctuation are discarded rather than counted, so the loop runs
            // until exactly 24 accepted characters exist.
            while (randomPwd.Length < 24)
            {
                rng.GetBytes(randomByte);
                // A byte modulo 74 gives 0..73, so codes span 48..121, i.e. '0' through 'y'; for
                // example byte 200 gives 48 + 52 = 100, 'd'. The check below keeps only digits and
                // letters, so 'z' is never produced.
                character = Convert.ToChar(48 + randomByte[0] % 74);
                if (char.IsDigit(character) || char.IsUpper(character) || char.IsLower(character))
                {

                    randomPwd.Append(character);
                }

            }

            // Twenty-four ASCII characters encode to 24 bytes, a key length TripleDES accepts.
            PWD = randomPwd.ToString();
          
            SetPaswd("12345678");
            SetAPPaswd("12345678");
            WifiC = 0;
            WiFiDHCP = true;
            WifiAC = true;
            adresa = new byte[4];
            maska = new byte[4] {255, 255, 255, 0};
            brana = new byte[4];
            dns = new byte[4] {8, 8, 8, 8};

            // Only the first IPv4 address is used; if none is found, adresa and brana stay
            // all-zero.
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    // A dotted IPv4 string splits into four parts, matching the four-byte arrays.
                    var ip2 = ip.ToString().Split(new[] {'.'}, StringSplitOptions.RemoveEmptyEntries);

                    for (var i = 0; i < ip2.Length; i++)
                    {
                        adresa[i] = Convert.ToByte(ip2[i]);
                        brana[i] = Convert.ToByte(ip2[i]);
                        if (i == ip2.Length - 1)
                        {
                            brana[i] = 1;
                        }
                    }
                    // Stops after the first IPv4 address so later adapters do not overwrite it.
                    break;
                }
            }


            port = 4000;
            PATH = "";

            com_pass = "<COM_PASSWORD>";
            IPAdresy = new List<string>();


        }

        /// <summary>
        /// Encodes the text with Encoding.Default, encrypts it with TripleDES in ECB mode with
        /// PKCS7 padding, and returns Base64. The key bytes must be 16 or 24 long or setting Key
        /// throws.
        /// </summary>
        public string Encrypt(string input, string key)
            {
                byte[] inputArray = Encoding.Default.GetBytes(input);
                TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();
                tripleDES.Key = Encoding.Default.GetBytes(key);
                tripleDES.Mode = CipherMode.ECB;
                tripleDES.Padding = PaddingMode.PKCS7;
                ICryptoTransform cTransform = tripleDES.CreateEncryptor();
                byte[] resultArray = cTransform.TransformFinalBlock(inputArray, 0, inputArray.Length);
                tripleDES.Clear();
                return Convert.ToBase64String(resultArray, 0, resultArray.Length);
            }

            /// <summary>
            /// Reverses Encrypt: Base64 decode, decrypt with the same key and padding, then decode
            /// with Encoding.Default. A wrong key normally fails on the padding check and throws.
            /// </summary>
            public string Decrypt(string input, string key)
            {
                byte[] inputArray = Convert.FromBase64String(input);
                TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();
                tripleDES.Key = Encoding.Default.GetBytes(key);
                tripleDES.Mode = CipherMode.ECB;
                tripleDES.Padding = PaddingMode.PKCS7;
                ICryptoTransform cTransform = tripleDES.CreateDecryptor();
                byte[] resultArray = cTransform.TransformFinalBlock(inputArray, 0, inputArray.Length);
                tripleDES.Clear();
                return Encoding.Default.GetString(resultArray);
            }

        /// <summary>
        /// Two-letter code chosen in the constructor; it is serialized, so a loaded file keeps its
        /// saved value.
        /// </summary>
        public string language { get; set; }
        /// <summary>
        /// firmware verze a stav topeni z posledniho cteni, neukladaji se
        /// </summary>
        [XmlIgnore]
        public string version { get; set; }
        /// <summary>
        /// Like version, excluded from XML, so it resets to 0 on every load.
        /// </summary>
        [XmlIgnore]
        public int light { get; set; }
    }
}
