/*
 * Shows the settings held in modes and lets the user edit them; in mode 0 it also works out the
 * ateplota value that the selected schedule in programs gives for the current weekday and time.
 * RezimReSet copies modes into the controls at construction and, with the two-argument
 * constructor, each time the control is shown. The change handlers then check each edit and write
 * it straight back into modes, raising the private zmenit flag. Leaving through the back picture
 * or label copies zmenit into the public zmena flag and hides the control, so the host can see
 * whether anything was edited. Setting a control's value in code fires the same handlers as user
 * input, so each handler compares with modes before flagging a change, and RezimReSet clears
 * zmenit last. The dovolena choice decides which inputs are enabled: the date, hour, minute and
 * dteplota group, or the mode, program and teplotaBox group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using PT32USB.Properties;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace PT32USB
{
    public partial class RezimControl : UserControl
    {
        /// <summary>
        /// Holds the values every handler reads and writes. An accepted edit is stored here at
        /// once, not when the control is left.
        /// </summary>
        public Rezimy modes;
        /// <summary>
        /// Schedules indexed by programBox.SelectedIndex, which is modes.program minus one. The
        /// parameterless constructor never assigns it.
        /// </summary>
        public List<Programy> programs;


        /// <summary>
        /// Public change report. BackBox_Click sets it from zmenit, and RezimReSet sets it directly
        /// when it has to replace an out-of-range mode or program. Only the parameterless
        /// constructor clears it.
        /// </summary>
        public bool zmena {get;set;}
        /// <summary>
        /// Inclusive bounds checked by the Leave handlers and the plus and minus buttons for both
        /// teplotaBox and dteplotaBox. They are public, so the host may change them.
        /// </summary>
        public double minT = 5;
        public double maxT = 39;

        /// <summary>
        /// Private dirty flag raised by the edit handlers. RezimReSet clears it so that loading
        /// values does not count as an edit, and BackBox_Click hands it over to zmena and then
        /// clears it.
        /// </summary>
        private bool zmenit;
        #region Konstruktory
        /// <summary>
        /// Builds the control with a fresh Rezimy and no schedules, and attaches no VisibleChanged
        /// handler, so showing it later does not reload the controls. Each SelectedIndex assignment
        /// below fires that combo's handler against the fresh modes.
        /// </summary>
        public RezimControl()
        {
            InitializeComponent();
            modes = new Rezimy();
            rezimBox.SelectedIndex = 0;
            dovolenaBox.SelectedIndex = 1;
            programBox.SelectedIndex = 0;
            zmena = false;
        }
        /// <summary>
        /// The passed list is kept as programs, so later changes to that list show up here.
        /// VisibleChanged is attached only in this constructor.
        /// </summary>
        public RezimControl(ref Rezimy rezimy, ref List<Programy> programy)
        {
            InitializeComponent();
            // ValidatingType makes each MaskedTextBox try to parse its text as double. The Leave
            // handlers below still do their own parsing and range checks.
            teplotaBox.ValidatingType = typeof(double);
            dteplotaBox.ValidatingType = typeof(double);
            programs = programy;
            modes = rezimy;
            // Reloading on every show brings in values that changed in modes while the control was
            // hidden.
            this.VisibleChanged += new EventHandler(RezimControl_VisibleChanged);
			//nacitani programu
            RezimReSet();
        }
        /// <summary>
        /// Zmena jazyka programu
        /// </summary>
        /// <param name="culture"></param>
        public void change_language(string culture)
        {

            // Any failure is swallowed, for example the exception CultureInfo throws for an
            // unknown culture name. The controls then keep whatever was applied before the
            // failure.
            try
            {
                ComponentResourceManager myResources;
                // prochazi vsechny controly v programu
                foreach (System.Windows.Forms.Control cont in this.Controls)
                {
                    // ApplyResources reapplies every localized property stored under the control's
                    // name for that culture, not only its text. It walks only the direct children
                    // in this.Controls.
                    myResources = new ComponentResourceManager(typeof(RezimControl));
                    myResources.ApplyResources(cont, cont.Name, new CultureInfo(culture));
                }
                // Combo item strings are stored under their own resource keys, so they are
                // replaced one by one. The first item uses the key Name.Items and later ones
                // Name.Items1, Name.Items2 and so on, the same keys InitializeComponent reads.
                ComponentResourceManager compRes = new ComponentResourceManager(typeof(RezimControl));
                dovolenaBox.Items[0] = compRes.GetString("dovolenaBox.Items", new CultureInfo(culture));
                dovolenaBox.Items[1] = compRes.GetString("dovolenaBox.Items1", new CultureInfo(culture));
                // The mode and program combos are reloaded the same way.
                foreach (ComboBox box in new ComboBox[] { rezimBox, programBox })
                    for (int i = 0; i < box.Items.Count; i++)
                        box.Items[i] = compRes.GetString(box.Name + ".Items" + (i == 0 ? "" : i.ToString()), new CultureInfo(culture));
            }
            catch { }
        }


        /// <summary>
        /// Only showing reloads the controls. Hiding them, as BackBox_Click does, leaves them
        /// unchanged.
        /// </summary>
        private void RezimControl_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                RezimReSet();
            }
        }
        #endregion
		
		
        //nastaveni hodnot na zaklade nove aktualizovanych dat v kontroleru
        public void RezimReSet()
        {
            // rezim nastaveni
            try
            {
                // A mode outside the three items makes the assignment throw
                // ArgumentOutOfRangeException, which is handled below.
                rezimBox.SelectedIndex = modes.rezim;
            }
            catch
            {
                // Fallback to mode 0. The repair is reported through zmena directly, because
                // zmenit is cleared at the end of this method. Index 0 is selected before
                // modes.rezim is updated, so rezimBox_SelectedIndexChanged sees a difference and
                // runs its mode-0 branch.
                if (rezimBox.Items.Count > 0)
                {
                    rezimBox.SelectedIndex = 0;
                    modes.rezim = 0;
                    zmena = true;
                }
            }
            //dovolena
            if (modes.dovolena == true)
            {
                // Index 0 is the entry for dovolena on. Setting it fires
                // dovolenaBox_SelectedIndexChanged, which finds modes.dovolena already matching
                // and records nothing. This enable pattern repeats the one in that handler, and
                // the two must be kept in step.
                dovolenaBox.SelectedIndex = 0;
                rezimBox.Enabled = false;
                programBox.Enabled = false;
                teplotaBox.Enabled = false;

                teplotaMinus.Enabled = false;
                teplotaPlus.Enabled = false;
                teplotaDMinus.Enabled = true;
                teplotaDPlus.Enabled = true;

                dteplotaBox.Enabled = true;
                datumDovolene.Enabled = true;
                hodinBox.Enabled = true;
                minutBox.Enabled = true;
            }
            // neni dovolena
            else
            {
                // Index 1 is the entry for dovolena off. The enable states again match the off
                // branch of dovolenaBox_SelectedIndexChanged.
                dovolenaBox.SelectedIndex = 1;
                rezimBox.Enabled = true;

                teplotaMinus.Enabled = true;
                teplotaPlus.Enabled = true;
                teplotaDMinus.Enabled = false;
                teplotaDPlus.Enabled = false;

                dteplotaBox.Enabled = false;
                datumDovolene.Enabled = false;
                hodinBox.Enabled = false;
                minutBox.Enabled = false;
                // vyvolavani podle jednotlivych rezimu
                switch (modes.rezim)
                {
                    //automat
                    case 0:

                        // Written with one decimal in the current culture. The Leave and button
                        // handlers accept a comma or a dot when they read the text back.
                        teplotaBox.Text = modes.ateplota.ToString("F1");
                        programBox.Enabled = true;
                        teplotaBox.Enabled = true;
                        break;
                    // manualni
                    case 1:
                        teplotaBox.Text = modes.mteplota.ToString("F1");
                        programBox.Enabled = false;
                        teplotaBox.Enabled = true;

                        break;
                    // vypnuto
                    case 2:
                        // In mode 2 the text keeps its previous value and the box is only
                        // disabled.
                        teplotaBox.Enabled = false;
                        programBox.Enabled = false;
                        break;
                }
            }
            //nacteni programu
            try
            {
                // program is one-based and the combo index zero-based, so program 1 selects item
                // 0. A stored 0 gives index -1, which clears the selection without an exception. A
                // value above the nine items throws and is handled below.
                programBox.SelectedIndex = modes.program-1;
            }
            catch
            {
                // Same repair as for the mode: item 0 is selected, program 1 is stored and zmena
                // is set. Because the item is selected before the program is stored,
                // programBox_SelectedIndexChanged also runs and recomputes teplotaBox and
                // modes.ateplota from that schedule.
                if (programBox.Items.Count > 0)
                {
                    programBox.SelectedIndex = 0;
                    modes.program = 1;
                    zmena = true;
                }
            }
            // The picker and the hour and minute boxes fire their change handlers here. Each one
            // finds its value equal to modes and records nothing.
            datumDovolene.Value = modes.navrat;
            dteplotaBox.Text = modes.dteplota.ToString("F1");
            // D2 pads to two digits, so hour 7 shows as 07.
            hodinBox.Text = modes.hodina.ToString("D2");
            // minuta holds tens of minutes, so a stored 3 is shown as "30" here.
            // minutBox_TextChanged reads one- and two-digit entries differently.
            minutBox.Text = modes.minuta.ToString("D1") + "0";

            // Loading the values into the controls fires their change handlers. Clearing their flag
            // at the end means a plain reload is not reported as a change.
            zmenit = false;
        }

        #region Ovládání control

        /// <summary>
        /// Navrat do hlavni obrazovky
        /// </summary>
        private void BackBox_Click(object sender, EventArgs e)
        {
            // Edits made since the last reload reach zmena only now, when the user leaves.
            if (zmenit == true)
            {
                zmena = true;
            }
            zmenit = false;
            // Hides the first RezimControl among the parent form's direct children; with only one
            // on the form, that is this control. When it is shown again,
            // RezimControl_VisibleChanged reloads it.
            foreach (System.Windows.Forms.Control control in this.ParentForm.Controls)
            {
                if (control is RezimControl)
                {
                    control.Enabled = false;
                    control.Visible = false;
                    break;
                }
            }
        }

        #endregion


        //
        // metody eventu
        //

        #region metody eventů

        /// <summary>
        /// kontrola zmeny rezimu ovladaciho panelu
        /// </summary>
        private void rezimBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fires for user picks and for code assignments. When RezimReSet selects the stored
            // mode, the indexes match and nothing happens.
            if (rezimBox.SelectedIndex != modes.rezim)
            {
                zmenit = true;
                // The combo index is the mode number itself: 0, 1 or 2.
                modes.rezim = Convert.ToByte(rezimBox.SelectedIndex);
                DateTime datum = DateTime.Now;
                double teplota = 0;
                // caster ends as the index (0 to 5) of the schedule slot in force now, or -1 when
                // now is earlier than the day's first entry.
                int caster = 0;
                int minut = 0;
                switch (modes.rezim )
                {
                    // Switching to mode 0 replaces the shown value with the one the selected
                    // program gives for this moment. The seven weekday cases below differ only in
                    // which arrays they read.
                    case 0:
                        //kontrola dne
                        switch (datum.DayOfWeek)
                        {
                            // v pondeli
                            case DayOfWeek.Monday:
                                // vypocet do ktereho casoveho intervalu patri aktualni cas
                                minut = datum.Minute/10;
                                // cas packs the time as hours times ten plus tens of minutes. For
                                // example, 14:37 gives 14*10 + 3 = 143, and the largest value,
                                // 23:59, gives 235, which still fits in a byte.
                                byte cas = Convert.ToByte(datum.Hour * 10 + minut);
                                caster = 0;
                                // Finds the first of the six entries greater than cas and steps
                                // back one, which gives the last entry not greater than cas.
                                // Example: entries 60, 80, 120, 160, 220, 230 and cas 143 stop at
                                // index 3, so caster becomes 2.
                                while (caster < 6)
                                {
                                    if (cas < programs[programBox.SelectedIndex].pondeliC[caster])
                                    {
                                        caster--;
                                        break;
                                    }
                                    caster++;
                                }
                                // No entry was greater than cas, so the loop ended at 6; the sixth
                                // slot, index 5, is still in force.
                                if (caster >= 6)
                                {
                                    caster = 5;
                                }
                                // nastaveni promene teploty na hodnotu
                                if (caster < 0 && programBox.SelectedIndex >= 0)
                                {
                                    // Before Monday's first entry the previous day's last slot is
                                    // still running, so Sunday's sixth nedeleT value is used.
                                    teplota = programs[programBox.SelectedIndex].nedeleT[5];
                                }
                                else
                                {
                                    teplota = programs[programBox.SelectedIndex].pondeliT[caster];
                                }
                                // Schedule values are kept at twice the shown value, so a stored
                                // 43 shows as 21.5.
                                teplota = teplota / 2;
                                teplotaBox.Text = teplota.ToString("F1");
                                break;
                            // v utery
                            case DayOfWeek.Tuesday:
                                // vypocet do ktereho casoveho intervalu patri aktualni cas
                                minut = datum.Minute/10;
                                cas = Convert.ToByte(datum.Hour * 10 + minut);
                                caster = 0;
                                while (caster < 6)
                                {
                                    if (cas < programs[programBox.SelectedIndex].uteriC[caster])
                                    {
                                        caster--;
                                        break;
                                    }
                                    caster++;
                                }
                                if (caster >= 6)
                                {
                                    caster = 5;
                                }
                                // nastaveni promene teploty na hodnotu
                                if (caster < 0 && programBox.SelectedIndex >= 0)
                                {
                                    // Before Tuesday's first entry, Monday's last pondeliT slot
                                    // still applies.
                                    teplota = programs[programBox.SelectedIndex].pondeliT[5];
                                }
                                else
                                {
                                    teplota = programs[programBox.SelectedIndex].uteriT[caster];
                                }
                                teplota = teplota / 2;
                                teplotaBox.Text = teplota.ToString("F1");
                                break;
                            // ve stredu
                            case DayOfWeek.Wednesday:
                                minut = datum.Minute/10;
                                // vypocet do ktereho casoveho intervalu patri aktualni cas
                                cas = Convert.ToByte(datum.Hour * 10 + minut);
                                caster = 0;
                                while (caster < 6)
                                {
                                    if (cas < programs[programBox.SelectedIndex].stredaC[caster])
                                    {
                                        caster--;
                                        break;
                                    }
                                    caster++;
                                }
                                if (caster >= 6)
                                {
                                    caster = 5;
                                }
                                // nastaveni promene teploty na hodnotu
                                if (caster < 0 && programBox.SelectedIndex >= 0)
                                {
                                    // Before Wednesday's first entry, Tuesday's last uteriT slot
                                    // still applies.
                                    teplota = programs[programBox.SelectedIndex].uteriT[5];
                                }
                                else
                                {
                                    teplota = programs[programBox.SelectedIndex].stredaT[caster];
                                }
                                teplota = teplota / 2;
                                teplotaBox.Text = teplota.ToString("F1");
                                break;
                            // ve ctvrtek
                            case DayOfWeek.Thursday:
								// vypocet do ktereho casoveho intervalu patri aktualni cas
                                minut = datum.Minute/10;
                                cas = Convert.ToByte(datum.Hour * 10 + minut);
                                caster = 0;
                                while (caster < 6)
                                {
                                    if (cas < programs[programBox.SelectedIndex].ctvrtekC[caster])
                                    {
                                        caster--;
                                        break;
                                    }
                                    caster++;
                                }
                                if (caster >= 6)
                                {
                                    caster = 5;
                                }
                                // nastaveni promene teploty na hodnotu
                                if (caster < 0 && programBox.SelectedIndex >= 0)
                                {
                                    // Before Thursday's first entry, Wednesday's last stredaT slot
                                    // still applies.
                                    teplota = programs[programBox.SelectedIndex].stredaT[5];
                                }
                                else
                                {
                                    teplota = programs[programBox.SelectedIndex].ctvrtekT[caster];
                                }
                                teplota = teplota / 2;
                                teplotaBox.Text = teplota.ToString("F1");
                                break;
                            // v patek
                            case DayOfWeek.Friday:
                                // vypocet do ktereho casoveho intervalu patri aktualni cas
                                minut = datum.Minute/10;
                                cas = Convert.ToByte(datum.Hour * 10 + minut);
                                caster = 0;
                                while (caster < 6)
                                {
                                    if (cas < programs[programBox.SelectedIndex].patekC[caster])
                                    {
                                        caster--;
                                        break;
                                    }
                                    caster++;
                                }
                                if (caster >= 6)
                                {
                                    caster = 5;
                                }
                                // nastaveni promene teploty na hodnotu
                                if (caster < 0 && programBox.SelectedIndex >= 0)
                                {
                                    // Before Friday's first entry, Thursday's last ctvrtekT slot
                                    // still applies.
                                    teplota = programs[programBox.SelectedIndex].ctvrtekT[5];
                                }
                                else
                                {
                                    teplota = programs[programBox.SelectedIndex].patekT[caster];
                                }
                                teplota = teplota / 2;
                                teplotaBox.Text = teplota.ToString("F1");
                                break;
                            // v sobotu
                            case DayOfWeek.Saturday:
                                // vypocet do ktereho casoveho intervalu patri aktualni cas
                                minut = datum.Minute / 10;
                                cas = Convert.ToByte(datum.Hour * 10 + minut);
                                caster = 0;
                                while (caster < 6)
                                {
                                    if (cas < programs[programBox.SelectedIndex].sobotaC[caster])
                                    {
                                        caster--;
                                        break;
                                    }
                                    caster++;
                                }
                                if (caster >= 6)
                                {
                                    caster = 5;
                                }
                                // nastaveni promene teploty na hodnotu
                                if (caster < 0 && programBox.SelectedIndex >= 0)
                                {
                                    // Before Saturday's first entry, Friday's last patekT slot
                                    // still applies.
                                    teplota = programs[programBox.SelectedIndex].patekT[5];
                                }
                                else
                                {
                                    teplota = programs[programBox.SelectedIndex].sobotaT[caster];
                                }
                                teplota = teplota / 2;
                                teplotaBox.Text = teplota.ToString("F1");
                                break;
                            // v nedeli
                            case DayOfWeek.Sunday:
                                // vypocet do ktereho casoveho intervalu patri aktualni cas
                                minut = datum.Minute / 10;
                                cas = Convert.ToByte(datum.Hour * 10 + minut);
                                caster = 0;
                                while (caster < 6)
                                {
                                    if (cas < programs[programBox.SelectedIndex].nedeleC[caster])
                                    {
                                        caster--;
                                        break;
                                    }
                                    caster++;
                                }
                                if (caster >= 6)
                                {
                                    caster = 5;
                                }
                                // nastaveni promene teploty na hodnotu
                                if (caster < 0 && programBox.SelectedIndex >= 0)
                                {
                                    // Before Sunday's first entry, Saturday's last sobotaT slot
                                    // still applies.
                                    teplota = programs[programBox.SelectedIndex].sobotaT[5];
                                }
                                else
                                {
                                    teplota = programs[programBox.SelectedIndex].nedeleT[caster];
                                }
                                teplota = teplota / 2;
                                teplotaBox.Text = teplota.ToString("F1");
                                break;

                        }
                        // The scheduled value is stored directly. It does not pass through the
                        // minT..maxT check that teplotaBox_Leave applies to typed values.
                        modes.ateplota = teplota;
                        programBox.Enabled = true;
                        teplotaBox.Enabled = true;
                        break;
                    // manualni
                    case 1:
                        // Mode 1 brings back the last mteplota. The schedule is not read, and
                        // programBox is locked.
                        teplotaBox.Text = modes.mteplota.ToString("F1");
                        programBox.Enabled = false;
                        teplotaBox.Enabled = true;
                        break;
                    // vypnuto
                    case 2:
                        // Mode 2 keeps the old text and disables the box. The plus and minus
                        // buttons keep their enabled state.
                        teplotaBox.Enabled = false;
                        programBox.Enabled = false;
                        break;
                }
            }
        }

        /// <summary>
        /// kontrola zmeny nastaveni dovolene
        /// </summary>
        private void dovolenaBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // modes.dovolena and zmenit change only on a real toggle, so RezimReSet selecting the
            // stored state records nothing. The enable states below are applied in every case.
            if (dovolenaBox.SelectedIndex == 0 && modes.dovolena == false)
            {
                modes.dovolena = true;
                zmenit = true;
            }
            else if (dovolenaBox.SelectedIndex == 1 && modes.dovolena == true)
            {
                modes.dovolena = false;
                zmenit = true;
            }
            // dovolena je zapnuta
            if (dovolenaBox.SelectedIndex == 0)
            {
                // Turning dovolena on locks the mode, program and teplotaBox inputs and opens the
                // date, hour, minute and dteplotaBox inputs, the same layout RezimReSet builds.
                rezimBox.Enabled = false;
                programBox.Enabled = false;
                teplotaBox.Enabled = false;

                teplotaMinus.Enabled = false;
                teplotaPlus.Enabled = false;
                teplotaDMinus.Enabled = true;
                teplotaDPlus.Enabled = true;

                dteplotaBox.Enabled = true;
                datumDovolene.Enabled = true;
                hodinBox.Enabled = true;
                minutBox.Enabled = true;
            }
            //dovolena je vypnuta
            else
            {
                // Turning it off reopens the mode inputs and refills teplotaBox from the stored
                // value of the current mode. Mode 2 leaves the text as it was.
                rezimBox.Enabled = true;

                teplotaMinus.Enabled = true;
                teplotaPlus.Enabled = true;
                teplotaDMinus.Enabled = false;
                teplotaDPlus.Enabled = false;

                dteplotaBox.Enabled = false;
                datumDovolene.Enabled = false;
                hodinBox.Enabled = false;
                minutBox.Enabled = false;
                // vyvolavani podle jednotlivych rezimu
                switch (modes.rezim)
                {
                    //automat
                    case 0:

                        teplotaBox.Text = modes.ateplota.ToString("F1");
                        programBox.Enabled = true;
                        teplotaBox.Enabled = true;
                        break;
                    // manualni
                    case 1:
                        teplotaBox.Text = modes.mteplota.ToString("F1");
                        programBox.Enabled = false;
                        teplotaBox.Enabled = true;

                        break;
                    // vypnuto
                    case 2:
                        teplotaBox.Enabled = false;
                        programBox.Enabled = false;
                        break;
                }
            }
        }

        /// <summary>
        /// kontrola aktualizace programu
        /// </summary>
        private void programBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // kontrola zmeny nastaveni programu
            if (programBox.SelectedIndex != modes.program-1)
            {
                // RezimReSet selects program minus one, so its normal load fails the check above
                // and changes nothing.
                zmenit = true;
                // Stored one-based: item 0 becomes program 1.
                modes.program = Convert.ToByte(programBox.SelectedIndex+1);
                // Unlike the mode handler, this recomputes teplotaBox and modes.ateplota whatever
                // mode is current. The enable logic opens programBox only in mode 0.
                DateTime datum = DateTime.Now;
                double teplota = 0;
                int caster = 0;
                
                //kontrola dne
                switch (datum.DayOfWeek)
                {
                    // v pondeli
                    case DayOfWeek.Monday:
                        // Same slot search as in rezimBox_SelectedIndexChanged, using cas built
                        // from hours times ten plus tens of minutes.
                        int minut = datum.Minute/10;
                        // vypocet do ktereho casoveho intervalu patri aktualni cas
                        byte cas = Convert.ToByte(datum.Hour * 10 + minut);
                        caster = 0;
                        while (caster < 6)
                        {
                            if (cas < programs[programBox.SelectedIndex].pondeliC[caster])
                            {
                                caster--;
                                break;
                            }
                            caster++;
                        }
                        if (caster >= 6)
                        {
                            caster = 5;
                        }
                        // nastaveni promene teploty na hodnotu
                        if (caster < 0 && programBox.SelectedIndex >= 0)
                        {
                            teplota = programs[programBox.SelectedIndex].nedeleT[5];
                        }
                        else
                        {
                            teplota = programs[programBox.SelectedIndex].pondeliT[caster];
                        }
                        teplota = teplota / 2;
                        teplotaBox.Text = teplota.ToString("F1");
                        // Parsing the shown text stores exactly the one-decimal value on screen.
                        // double.Parse uses the current culture, the same one ToString used a line
                        // earlier, so the separator matches.
                        modes.ateplota = double.Parse(teplotaBox.Text);
                        break;
                    // v utery
                    case DayOfWeek.Tuesday:
						// vypocet do ktereho casoveho intervalu patri aktualni cas
                        minut = datum.Minute/10;
                        cas = Convert.ToByte(datum.Hour * 10 + minut);
                        caster = 0;
                        while (caster < 6)
                        {
                            if (cas < programs[programBox.SelectedIndex].uteriC[caster])
                            {
                                caster--;
                                break;
                            }
                            caster++;
                        }
                        if (caster >= 6)
                        {
                            caster = 5;
                        }
                        // nastaveni promene teploty na hodnotu
                        if (caster < 0 && programBox.SelectedIndex >= 0)
                        {
                            // Before Tuesday's first entry, Monday's last slot is used.
                            teplota = programs[programBox.SelectedIndex].pondeliT[5];
                        }
                        else
                        {
                            teplota = programs[programBox.SelectedIndex].uteriT[caster];
                        }
                        teplota = teplota / 2;
                        teplotaBox.Text = teplota.ToString("F1");
                        modes.ateplota = double.Parse(teplotaBox.Text);
                        break;
                    // ve stredu
                    case DayOfWeek.Wednesday:
                        // vypocet do ktereho casoveho intervalu patri aktualni cas
                        minut = datum.Minute/10;
                        cas = Convert.ToByte(datum.Hour * 10 + minut);
                        caster = 0;
                        while (caster < 6)
                        {
                            if (cas < programs[programBox.SelectedIndex].stredaC[caster])
                            {
                                caster--;
                                break;
                            }
                            caster++;
                        }
                        if (caster >= 6)
                        {
                            caster = 5;
                        }
                        // nastaveni promene teploty na hodnotu
                        if (caster < 0 && programBox.SelectedIndex >= 0)
                        {
                            // Before Wednesday's first entry, Tuesday's last slot is used.
                            teplota = programs[programBox.SelectedIndex].uteriT[5];
                        }
                        else
                        {
                            teplota = programs[programBox.SelectedIndex].stredaT[caster];
                        }
                        teplota = teplota / 2;
                        teplotaBox.Text = teplota.ToString("F1");
                        modes.ateplota = double.Parse(teplotaBox.Text);
                        break;
                    // ve ctvrtek
                    case DayOfWeek.Thursday:
                        // vypocet do ktereho casoveho intervalu patri aktualni cas
                        minut = datum.Minute/10;
                        cas = Convert.ToByte(datum.Hour * 10 + minut);
                        caster = 0;
                        while (caster < 6)
                        {
                            if (cas < programs[programBox.SelectedIndex].ctvrtekC[caster])
                            {
                                caster--;
                                break;
                            }
                            caster++;
                        }
                        if (caster >= 6)
                        {
                            caster = 5;
                        }
                        // nastaveni promene teploty na hodnotu
                        if (caster < 0 && programBox.SelectedIndex >= 0)
                        {
                            // Before Thursday's first entry, Wednesday's last slot is used.
                            teplota = programs[programBox.SelectedIndex].stredaT[5];
                        }
                        else
                        {
                            teplota = programs[programBox.SelectedIndex].ctvrtekT[caster];
                        }
                        teplota = teplota / 2;
                        teplotaBox.Text = teplota.ToString("F1");
                        modes.ateplota = double.Parse(teplotaBox.Text);
                        break;
                    // v patek
                    case DayOfWeek.Friday:
                        // vypocet do ktereho casoveho intervalu patri aktualni cas
                        minut = datum.Minute/10;
                        cas = Convert.ToByte(datum.Hour * 10 + minut);
                        caster = 0;
                        while (caster < 6)
                        {
                            if (cas < programs[programBox.SelectedIndex].patekC[caster])
                            {
                                caster--;
                                break;
                            }
                            caster++;
                        }
                        if (caster >= 6)
                        {
                            caster = 5;
                        }
                        // nastaveni promene teploty na hodnotu
                        if (caster < 0 && programBox.SelectedIndex >= 0)
                        {
                            // Before Friday's first entry, Thursday's last slot is used.
                            teplota = programs[programBox.SelectedIndex].ctvrtekT[5];
                        }
                        else
                        {
                            teplota = programs[programBox.SelectedIndex].patekT[caster];
                        }
                        teplota = teplota / 2;
                        teplotaBox.Text = teplota.ToString("F1");
                        modes.ateplota = double.Parse(teplotaBox.Text);
                        break;
                    // v sobotu
                    case DayOfWeek.Saturday:
                        // vypocet do ktereho casoveho intervalu patri aktualni cas
                        minut = datum.Minute / 10;
                        cas = Convert.ToByte(datum.Hour * 10 + minut);
                        caster = 0;
                        while (caster < 6)
                        {
                            if (cas < programs[programBox.SelectedIndex].sobotaC[caster])
                            {
                                caster--;
                                break;
                            }
                            caster++;
                        }
                        if (caster >= 6)
                        {
                            caster = 5;
                        }
                        // nastaveni promene teploty na hodnotu
                        if (caster < 0 && programBox.SelectedIndex >= 0)
                        {
                            // Before Saturday's first entry, Friday's last slot is used.
                            teplota = programs[programBox.SelectedIndex].patekT[5];
                        }
                        else
                        {
                            teplota = programs[programBox.SelectedIndex].sobotaT[caster];
                        }
                        teplota = teplota / 2;
                        teplotaBox.Text = teplota.ToString("F1");
                        modes.ateplota = double.Parse(teplotaBox.Text);
                        break;
                    // v nedeli
                    case DayOfWeek.Sunday:
                        // vypocet do ktereho casoveho intervalu patri aktualni cas
                        minut = datum.Minute / 10;
                        cas = Convert.ToByte(datum.Hour * 10 + minut);
                        caster = 0;
                        while (caster < 6)
                        {
                            if (cas < programs[programBox.SelectedIndex].nedeleC[caster])
                            {
                                caster--;
                                break;
                            }
                            caster++;
                        }
                        if (caster >= 6)
                        {
                            caster = 5;
                        }
                        // nastaveni promene teploty na hodnotu
                        if (caster < 0 && programBox.SelectedIndex >= 0 )
                        {
                            // Before Sunday's first entry, Saturday's last slot is used.
                            teplota = programs[programBox.SelectedIndex].sobotaT[5];
                        }
                        else
                        {
                            teplota = programs[programBox.SelectedIndex].nedeleT[caster];
                        }
                        teplota = teplota / 2;
                        teplotaBox.Text = teplota.ToString("F1");
                        modes.ateplota = double.Parse(teplotaBox.Text);
                        break;

                }
            }
        }

        /// <summary>
        /// kontrola navratu z dovolene
        /// </summary>
        private void datumDovolene_ValueChanged(object sender, EventArgs e)
        {
            // An equal value, as when RezimReSet loads modes.navrat, records nothing.
            if (modes.navrat != datumDovolene.Value)
            {
                zmenit = true;
                modes.navrat = datumDovolene.Value;
            }
        }

        /// <summary>
        /// set min Dovolene
        /// </summary>
        private void minutBox_TextChanged(object sender, EventArgs e)
        {
            // A single digit is read as tens of minutes: typing 3 stores minuta 3, which
            // RezimReSet later shows as 30. Only 0 to 5 are accepted.
            byte vysledek;
            //cislice
            if (minutBox.Text.Length == 1)
            {
                if (byte.TryParse(minutBox.Text, out vysledek))
                {
                    if (vysledek >= 0 && vysledek < 6)
                    {
                        if (vysledek != modes.minuta)
                        {
                            modes.minuta = vysledek;
                            zmenit = true;
                        }
                        else
                        {
                            // Same value as stored, so there is nothing to record.
                            return;
                        }
                    }
                    else
                    {
                        // A digit out of range, such as 7, is replaced by the stored value in
                        // two-digit form. That assignment fires this handler again, which finds
                        // the stored value and returns.
                        minutBox.Text = modes.minuta.ToString("D1") + "0";
                        return;
                    }
                }
            }
            else if (minutBox.Text.Length == 2)
            {
                // Two digits are read as minutes. Values from 60 up restore the stored value.
                if (byte.TryParse(minutBox.Text, out vysledek))
                {
                    if (vysledek < 60)
                    {
                        //desitky
                        if (vysledek % 10 == 0)
                        {
                            // A multiple of ten such as 30 stores its tens digit, 3.
                            vysledek = Convert.ToByte(vysledek / 10);
                            if (vysledek != modes.minuta)
                            {
                                modes.minuta = vysledek;
                                zmenit = true;
                            }
                            else
                            {
                                return;
                            }
                        }
                        // nejake hodnoty
                        else
                        {
                            // Any other value is cut to its tens digit: 47 stores 4, and the box
                            // is rewritten to 40.
                            vysledek = Convert.ToByte(vysledek / 10);
                            if (vysledek != modes.minuta)
                            {
                                modes.minuta = vysledek;
                                zmenit = true;
                            }
                            // Rewriting the text re-enters this handler with a multiple of ten
                            // equal to minuta, so it returns at once.
                            minutBox.Text = vysledek.ToString("D1") + "0";
                            return;
                        }
                    }
                    else
                    {
                        minutBox.Text = modes.minuta.ToString("D1") + "0";
                        return;
                    }
                }
            }
            else if (minutBox.Text.Length > 2)
            {
                // Longer text is replaced by the stored value. Empty text, or one or two
                // characters that do not parse, stays in the box and leaves modes unchanged.
                minutBox.Text = modes.minuta.ToString("D1") + "0";
                return;
            }
        }

        /// <summary>
        /// Unlike the minute box, any text that is not a whole hour from 0 to 23 is replaced at
        /// once. That includes an empty box, which is refilled with the stored hour.
        /// </summary>
        private void hodinBox_TextChanged(object sender, EventArgs e)
        {
            byte vysledek;
            //cislice
            if (byte.TryParse(hodinBox.Text, out vysledek))
            {
                // Only hours 0 to 23 are accepted. Anything else is replaced by the stored value.
                if (vysledek >= 0 && vysledek <= 23)
                {
                    if (vysledek != modes.hodina)
                    {
                        modes.hodina = vysledek;
                        zmenit = true;
                        return;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // Example: typing 24 puts back the stored hour, such as 07. The reset text
                    // parses to the stored hour, so the re-entered handler returns without
                    // recording.
                    hodinBox.Text = modes.hodina.ToString("D2");
                    return;
                }
            }
            else
            {
                hodinBox.Text = modes.hodina.ToString("D2");
                return;
            }
            
        }

        #endregion

        #region kontrola výpočtu teplat a prechodu mezi polem

        /// <summary>
        /// Navrat do hlavni obrazovky
        /// </summary>
        private void labelZpet_Click(object sender, EventArgs e)
        {
            // Passing BackBox as the sender makes the label click follow the same path as the
            // picture click.
            BackBox_Click(BackBox, null);
        }

        /// <summary>
        /// Kontroluje vypocet mistnosti
        /// </summary>
        private void teplotaBox_Leave(object sender, EventArgs e)
        {
            // Runs when focus leaves the box. Text that does not parse leaves both the box and
            // modes unchanged.
            double vysledek = 0;
            // A comma is replaced with a dot before parsing with the invariant culture, so input
            // with either separator parses the same in every culture.
            if (double.TryParse(teplotaBox.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out vysledek))
            {
                // Rounds down to a half step by the tenths digit: 1 to 4 become 0, 6 to 9 become
                // 5, and 0 and 5 stay. Example: 21.7 has whole part 21 and tenths 7, giving 21.5;
                // 21.3 gives 21.0. Digits after the tenths are dropped.
                Double Temp = vysledek;
                int temp2 = (int)Temp;
                Temp -= temp2;
                Temp *= 10;

                temp2 = (int)Temp;
                bool vse = false;
                if (temp2 > 0 && temp2 < 5)
                {
                    temp2 = 0;
                    vse = true;
                }
                else if (temp2 > 5)
                {
                    temp2 = 5;
                    vse = true;
                }
                Temp = temp2 / 10.0;
                temp2 = (int)vysledek;
                Temp += temp2;

                vysledek = Temp;
                // The box is rewritten only when rounding changed the tenths digit, so 21.05 keeps
                // its text although 21.0 is the value checked and stored.
                if (vse  == true)
                {
                    teplotaBox.Text = vysledek.ToString("F1");
                }
                // In range, the value goes to ateplota in mode 0 or to mteplota in mode 1; mode 2
                // stores nothing. Out of range, the stored value for the current mode is shown
                // again, and in mode 2 the text is left.
                if (vysledek <=maxT && vysledek >= minT)
                {
                    switch (modes.rezim)
                    {
                        case 0: //automaticky
                            // Compared first so that leaving the box without an edit does not mark
                            // a change.
                            if (modes.ateplota != vysledek)
                            {
                                 modes.ateplota = vysledek;
                                 zmenit = true;
                                return;
                            }
                            else
                            {
                                return;
                            }
                        case 1: //manualni
                            if (modes.mteplota != vysledek)
                            {
                                modes.mteplota = vysledek;
                                zmenit = true;
                                return;
                            }
                            else
                            {
                                return;
                            }
                    }
                }
                else
                { 
                    // zmena pri chybne zadanem cisle
                    switch (modes.rezim)
                    {
                        case 0: //automaticky
                            teplotaBox.Text = modes.ateplota.ToString("F1");
                            return;
                        case 1: //manualni
                            teplotaBox.Text = modes.mteplota.ToString("F1");
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Kontroluje vypocet mistnosti
        /// </summary>
        private void dteplotaBox_Leave(object sender, EventArgs e)
        {
            // Same parsing and half-step rounding as teplotaBox_Leave, but the target is always
            // modes.dteplota, whatever the mode.
            double vysledek = 0;
            if (double.TryParse(dteplotaBox.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out vysledek))
            {
                Double Temp = vysledek;
                int temp2 = (int)Temp;
                Temp -= temp2;
                Temp *= 10;

                temp2 = (int)Temp;
                bool vse = false;
                if (temp2 > 0 && temp2 < 5)
                {
                    temp2 = 0;
                    vse = true;
                }
                else if (temp2 > 5)
                {
                    temp2 = 5;
                    vse = true;
                }
                Temp = temp2 / 10.0;
                temp2 = (int)vysledek;
                Temp += temp2;

                vysledek = Temp;
                if (vse == true)
                {
                    dteplotaBox.Text = vysledek.ToString("F1");
                }
                // Outside minT..maxT the stored dteplota is shown again.
                if (vysledek <= maxT && vysledek >= minT)
                {
                    if (modes.dteplota != vysledek)
                    {
                        modes.dteplota = vysledek;
                        zmenit = true;
                        return;
                    }
                    else
                    {
                        return;
                    }
                }
                else // zmena pri chybne zadanem cisle
                {
                    dteplotaBox.Text = modes.dteplota.ToString("F1");
                    return;
                }

            }
        }

        /// <summary>
        /// Kontroluje vypocet mistnosti
        /// </summary>
        private void teplotaMinus_Click(object sender, EventArgs e)
        {
            // Reads the value from the box text rather than from modes. Nothing happens if the
            // text does not parse.
            double vysledek = 0;
            if (double.TryParse(teplotaBox.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out vysledek))
            {
                // Marks a change as soon as the text parses, even when the value is already at
                // minT and nothing moves.
                zmenit = true;
                // Steps down by 0.5 only above minT, and stores the result only if it is still
                // within minT..maxT. Example: 21.5 becomes 21.0, which is shown and then stored
                // for the current mode.
                if (vysledek > minT)
                {
                    vysledek -= 0.5;
                    teplotaBox.Text = vysledek.ToString("F1");
                    if (vysledek <= maxT && vysledek >= minT)
                    {
                        // Mode 2 has no case, so the text changes but no stored value does.
                        switch (modes.rezim)
                        {
                            case 0: //automaticky
                               if (modes.ateplota != vysledek)
                                {
                                    modes.ateplota = vysledek;
                                    zmenit = true;
                                    return;
                                }
                                else
                                {
                                    return;
                                }
                            case 1: //manualni
                                if (modes.mteplota != vysledek)
                                {
                                    modes.mteplota = vysledek;
                                    zmenit = true;
                                    return;
                                }
                                else
                                {
                                    return;
                                }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Kontroluje vypocet mistnosti
        /// </summary>
        private void teplotaPlus_Click(object sender, EventArgs e)
        {
            // Mirror of teplotaMinus_Click: steps up by 0.5 while the value is below maxT, so 21.0
            // becomes 21.5.
            double vysledek = 0;
            if (double.TryParse(teplotaBox.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out vysledek))
            {
                // Marks a change as soon as the text parses, even when the value is already at
                // maxT.
                zmenit = true;
                if (vysledek < maxT)
                {
                    vysledek += 0.5;
                    teplotaBox.Text = vysledek.ToString("F1");
                    if (vysledek <= maxT && vysledek >= minT)
                    {
                        // Mode 2 has no case here either, so only the text changes.
                        switch (modes.rezim)
                        {
                            case 0: //automaticky
                                if (modes.ateplota != vysledek)
                                {
                                    modes.ateplota = vysledek;
                                    zmenit = true;
                                    return;
                                }
                                else
                                {
                                    return;
                                }
                            case 1: //manualni
                                if (modes.mteplota != vysledek)
                                {
                                    modes.mteplota = vysledek;
                                    zmenit = true;
                                    return;
                                }
                                else
                                {
                                    return;
                                }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Kontroluje vypocet mistnosti
        /// </summary>
        private void teplotaDMinus_Click(object sender, EventArgs e)
        {
            // Same as teplotaMinus_Click, but for dteplotaBox, storing into modes.dteplota
            // whatever the mode.
            double vysledek = 0;
            if (double.TryParse(dteplotaBox.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out vysledek))
            {
                zmenit = true;
                if (vysledek > minT)
                {
                    vysledek -= 0.5;
                    dteplotaBox.Text = vysledek.ToString("F1");
                    if (vysledek <= maxT && vysledek >= minT)
                    {
                        if (modes.dteplota != vysledek)
                        {
                            modes.dteplota = vysledek;
                            zmenit = true;
                            return;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Kontroluje vypocet mistnosti
        /// </summary>
        private void teplotaDPlus_Click(object sender, EventArgs e)
        {
            // Same as teplotaPlus_Click, but for dteplotaBox, storing into modes.dteplota.
            double vysledek = 0;
            if (double.TryParse(dteplotaBox.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out vysledek))
            {
                zmenit = true;
                if (vysledek < maxT)
                {
                    vysledek += 0.5;
                    dteplotaBox.Text = vysledek.ToString("F1");
                    if (vysledek <= maxT && vysledek >= minT)
                    {
                        if (modes.dteplota != vysledek)
                        {
                            modes.dteplota = vysledek;
                            zmenit = true;
                            return;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
            }
        }
        #endregion
		
        #region zmena ovladačů controlu

        //
        //zmena ovladacu navratu zpet
        //
        private void BackBox_MouseEnter(object sender, EventArgs e)
        {
            // InitializeComponent also wires labelZpet's mouse events here, so hovering the label
            // highlights the picture too.
            BackBox.Image = Resources.BackEnter ;
        }
        private void BackBox_MouseLeave(object sender, EventArgs e)
        {
            // Puts the normal image back when the pointer leaves the picture or the label.
            BackBox.Image = Resources.Back;
        }

        /// <summary>
        /// Kreslení dialogu
        /// </summary>
        private void RezimControl_Paint(object sender, PaintEventArgs e)
        {
            // Fills the whole control with a vertical gradient, from (195,195,195) at the top to
            // (224,224,224) at the bottom, the BackColor set in InitializeComponent.
            Graphics g = e.Graphics;
            Rectangle rectangle = new Rectangle(0, 0, Width, Height);
            Brush b = new LinearGradientBrush(rectangle,
                   Color.FromArgb(195, 195, 195),
                   Color.FromArgb(224, 224, 224), 90);
            g.FillRectangle(b, rectangle);
            // The brush holds a GDI+ resource and is released after each paint.
            b.Dispose();
        }
        /// <summary>
        /// The border colour follows the enabled state: blue when enabled, DarkGray when disabled.
        /// This matches the colour InitializeComponent gives these buttons at start.
        /// </summary>
        private void teplotaMinus_EnabledChanged(object sender, EventArgs e)
        {
            if (teplotaMinus.Enabled == true)
            {
                teplotaMinus.FlatAppearance.BorderColor = Color.FromArgb(0, 162, 232);
            }
            else
            {
                teplotaMinus.FlatAppearance.BorderColor = Color.DarkGray;
            }
        }

        /// <summary>
        /// Same colour rule for the plus button.
        /// </summary>
        private void teplotaPlus_EnabledChanged(object sender, EventArgs e)
        {
            if (teplotaPlus.Enabled == true)
            {
                teplotaPlus.FlatAppearance.BorderColor = Color.FromArgb(0, 162, 232);
            }
            else
            {
                teplotaPlus.FlatAppearance.BorderColor = Color.DarkGray;
            }
        }

        /// <summary>
        /// The dovolena buttons turn orange when enabled and DarkGray when disabled;
        /// InitializeComponent starts them DarkGray.
        /// </summary>
        private void teplotaDMinus_EnabledChanged(object sender, EventArgs e)
        {
            if (teplotaDMinus.Enabled == true)
            {
                teplotaDMinus.FlatAppearance.BorderColor = Color.FromArgb(255, 128, 0);
            }
            else
            {
                teplotaDMinus.FlatAppearance.BorderColor = Color.DarkGray;
            }
        }

        /// <summary>
        /// Same colour rule for the dovolena plus button.
        /// </summary>
        private void teplotaDPlus_EnabledChanged(object sender, EventArgs e)
        {
            if (teplotaDPlus.Enabled == true)
            {
                teplotaDPlus.FlatAppearance.BorderColor = Color.FromArgb(255, 128, 0);
            }
            else
            {
                teplotaDPlus.FlatAppearance.BorderColor = Color.DarkGray;
            }
        }
        #endregion
    }
}
