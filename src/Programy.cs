/*
 * Holds one program: seven T byte arrays and seven C byte arrays, one of each per day name, with
 * six bytes each by default. XmlSerializer writes each array as base64, and LoadData.LoadPrograms
 * repairs the C arrays after loading.
 */
namespace PT32USB
{
    public class Programy
    {
        public byte[] pondeliT { get; set; }
        public byte[] uteriT { get; set; }
        public byte[] stredaT { get; set; }
        public byte[] ctvrtekT { get; set; }
        public byte[] patekT { get; set; }
        public byte[] sobotaT { get; set; }
        public byte[] nedeleT { get; set; }

        public byte[] pondeliC { get; set; }
        public byte[] uteriC { get; set; }
        public byte[] stredaC { get; set; }
        public byte[] ctvrtekC { get; set; }
        public byte[] patekC { get; set; }
        public byte[] sobotaC { get; set; }
        public byte[] nedeleC { get; set; }

        #region Constructor
        /// <summary>
        /// Each instance gets its own new arrays, so changing one program's bytes does not affect
        /// another. The sobota and nedele arrays use different defaults from the other five days.
        /// </summary>
        public Programy()
        {
            pondeliT = new byte[] { 42, 36, 40, 42, 44, 36 };
            uteriT = new byte[] { 42, 36, 40, 42, 44, 36 };
            stredaT = new byte[] { 42, 36, 40, 42, 44, 36 };
            ctvrtekT = new byte[] { 42, 36, 40, 42, 44, 36 };
            patekT = new byte[] { 42, 36, 40, 42, 44, 36 };
            sobotaT = new byte[] { 42, 36, 36, 36, 36, 36 };
            nedeleT = new byte[] { 42, 36, 36, 36, 36, 36 };

            pondeliC = new byte[] { 50, 60, 120, 160, 180, 210 };
            uteriC = new byte[] { 50, 60, 120, 160, 180, 210 };
            stredaC = new byte[] { 50, 60, 120, 160, 180, 210 };
            ctvrtekC = new byte[] { 50, 60, 120, 160, 180, 210 };
            patekC = new byte[] { 50, 60, 120, 160, 180, 210 };
            sobotaC = new byte[] { 70, 210, 210, 210, 210, 210 };
            nedeleC = new byte[] { 70, 210, 210, 210, 210, 210 };
        }
        #endregion
    }
}
