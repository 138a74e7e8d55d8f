using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace PT32USB
{
    /// <summary>
    /// Day editor of the programs screen. It edits the six switch times (hour*10 + tens of
    /// minutes) and six temperatures (half degrees) of one day of programs[selected], in place in
    /// the arrays the day buttons draw.
    /// </summary>
    public partial class EditProgram : UserControl
    {
        public bool zmenit;
        public int selected;
        private List<Programy> programs;
        private Konstanty konstanty;
        private NumericUpDown[] hodiny, minuty, teploty;
        private byte[] denT, denC;
        private int den;

        #region Konstruktor
        public EditProgram(ref List<Programy> programy, ref Konstanty konstanty, ref bool zmenit, ref int selected)
        {
            InitializeComponent();
            programs = programy;
            this.konstanty = konstanty;
            this.zmenit = zmenit;
            this.selected = selected;
            hodiny = new NumericUpDown[] { hodBox1, hodBox2, hodBox3, hodBox4, hodBox5, hodBox6 };
            minuty = new NumericUpDown[] { minBox1, minBox2, minBox3, minBox4, minBox5, minBox6 };
            teploty = new NumericUpDown[] { teplBox1, teplBox2, teplBox3, teplBox4, teplBox5, teplBox6 };
        }
        #endregion

        /// <summary>
        /// The edited day, 0 = Monday .. 6 = Sunday. The day buttons set it after showing the
        /// editor, so setting it loads that day into the boxes.
        /// </summary>
        public int actual
        {
            get { return den; }
            set
            {
                den = value;
                Nacti();
            }
        }

        public void change_language()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditProgram));
            CultureInfo culture = new CultureInfo(konstanty.language);
            foreach (Control control in Controls)
            {
                resources.ApplyResources(control, control.Name, culture);
            }
            NazevDne();
        }

        private void NazevDne()
        {
            // DayNames starts with Sunday, den with Monday.
            string nazev = new CultureInfo(konstanty.language).DateTimeFormat.DayNames[(den + 1) % 7];
            denLabel.Text = char.ToUpper(nazev[0]) + nazev.Substring(1);
        }

        private void Nacti()
        {
            Programy p = programs[selected];
            switch (den)
            {
                case 0: denT = p.pondeliT; denC = p.pondeliC; break;
                case 1: denT = p.uteriT; denC = p.uteriC; break;
                case 2: denT = p.stredaT; denC = p.stredaC; break;
                case 3: denT = p.ctvrtekT; denC = p.ctvrtekC; break;
                case 4: denT = p.patekT; denC = p.patekC; break;
                case 5: denT = p.sobotaT; denC = p.sobotaC; break;
                default: denT = p.nedeleT; denC = p.nedeleC; break;
            }
            decimal minT = (decimal)konstanty.CONST2, maxT = Math.Max(minT, (decimal)konstanty.CONST3);
            for (int i = 0; i < 6; i++)
            {
                hodiny[i].Value = Math.Min(denC[i] / 10, 23);
                minuty[i].Value = Math.Min(denC[i] % 10, 5) * 10;
                teploty[i].Minimum = minT;
                teploty[i].Maximum = maxT;
                teploty[i].Value = Math.Max(minT, Math.Min(maxT, denT[i] / 2m));
            }
            NazevDne();
        }

        //ulozeni dne serazeneho podle casu, skryti a prekresleni tlacitek dnu
        private void okButton_Click(object sender, EventArgs e)
        {
            var radky = Enumerable.Range(0, 6)
                .Select(i => new { c = (byte)(hodiny[i].Value * 10 + minuty[i].Value / 10), t = (byte)(teploty[i].Value * 2) })
                .OrderBy(r => r.c).ToArray();
            for (int i = 0; i < 6; i++)
            {
                if (denC[i] != radky[i].c || denT[i] != radky[i].t) zmenit = true;
                denC[i] = radky[i].c;
                denT[i] = radky[i].t;
            }
            Enabled = false;
            Visible = false;
            ProgramyControl programyControl = Parent as ProgramyControl;
            if (programyControl != null)
            {
                programyControl.ButtonsRedraw();
                programyControl.Invalidate(true);
            }
        }
    }
}
