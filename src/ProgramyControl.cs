/*
 * A weekly heating-program screen: a drop-down picks which entry of the shared program list is
 * shown, and seven day buttons display that program's switch times and temperatures, Monday
 * through Sunday. Clicking a day reveals the embedded EditProgram control set to that day's index
 * (0 = Monday … 6 = Sunday), with the same list and selected index. Leaving through the back arrow
 * or its label hides this control, raises zmena if either this control or the editor flagged an
 * edit, and works out the current temperature for the active mode. The program list, the constants
 * and the modes object are shared with the caller rather than copied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PT32USB
{
    public partial class ProgramyControl : UserControl
    {
        /// <summary>
        /// Same list object the caller passed in; each entry holds six switch times (…C) and six
        /// temperatures (…T) per weekday. The parameterless constructor leaves it null, so Load and
        /// the day handlers need it assigned first.
        /// </summary>
        public List<Programy> programs;
        /// <summary>
        /// Child editor created by the full constructor and kept hidden until a day button is
        /// clicked.
        /// </summary>
        public EditProgram editProgram;
        /// <summary>
        /// Shared mode state; its program number is 1-based, hence the modes.program-1 indexing in
        /// BackBox_Click, and ateplota receives the computed current temperature.
        /// </summary>
        public Rezimy modes;
        public byte minT = 5, maxT = 39;
        /// <summary>
        /// Passed by ref to the EditProgram constructor; BackBox_Click reads it alongside
        /// editProgram.zmenit and clears both.
        /// </summary>
        bool zmenit;
        /// <summary>
        /// 0-based index into programs of the program being shown and edited; mirrored into
        /// editProgram.selected whenever the drop-down changes.
        /// </summary>
        public int selected;
        /// <summary>
        /// Supplies the culture name used by change_language.
        /// </summary>
        Konstanty konstanty;

        /// <summary>
        /// Set to true on leaving the screen if any edit was flagged; never reset here, so the
        /// owner decides when to clear it.
        /// </summary>
        public bool zmena { get; set; }

        public ProgramyControl()
        {
            InitializeComponent();
            programs = null;
            zmena = false;
        }
        
        /// <summary>
        /// Builds the editor with the same list, constants and selection so its edits land directly
        /// in the shared program data.
        /// </summary>
        public ProgramyControl(ref List<Programy> programy,ref Konstanty konstanty,ref Rezimy modes)
        {
            InitializeComponent();
            programs = programy;
            zmena = false;
            this.konstanty = konstanty;
            this.modes = modes;
            editProgram = new EditProgram(ref programy, ref konstanty, ref zmenit, ref selected);
            editProgram.Parent = this;
            editProgram.Enabled = false;
            editProgram.Visible = false;
            Controls.Add(editProgram);
        }

        //aplikace jazykove verze
        public void change_language()
        {
            // Any exception stops the pass, leaving the remaining controls in their previous
            // language.
            try
            {
                foreach (Control control in Controls)
                {
                    // Resources are applied per control by its Name, so each child must keep the
                    // name used as its resource key.
                    ComponentResourceManager resTexts = new ComponentResourceManager(typeof(ProgramyControl));
                    resTexts.ApplyResources(control, control.Name, new System.Globalization.CultureInfo(konstanty.language));
                    // EditProgram has its own resource set, so it is told to translate its own
                    // children.
                    if (control is EditProgram)
                    {
                        EditProgram edit = control as EditProgram;
                        edit.change_language();
                    }
                }
            }
            catch { return; }
        }
        
        //vraceni se zpet do menu
        private void BackBox_Click(object sender, EventArgs e)
        {
            // Edit flags from either this control or the editor are collected into zmena before
            // both are cleared, so a later visit starts clean.
            if (zmenit) zmena = true;
            if (editProgram.zmenit) zmena = true;
            zmenit = false;
            editProgram.zmenit = false;

            // Hides the first ProgramyControl among the parent form's direct children, which
            // returns the user to whatever the form shows underneath.
            foreach (Control control in this.ParentForm.Controls)
            {
                if (control is ProgramyControl)
                {
                    control.Enabled = false;
                    control.Visible = false;
                    break;
                }
            }

            //nastaveni teploty v rezimu ten podle programu
            System.DateTime time = System.DateTime.Now;
            byte minutyP, minutyU, minutyS, minutyC, minutyPA, minutyO, minutyN;
            int pocatekP, pocatekU, pocatekS, pocatekC, pocatekPA, pocatekO, pocatekN;
            // Times are encoded as hour*10 + minute/10, so 14:37 becomes 143; the six switch times
            // of today are scanned for the first one still in the future, and the slot before it
            // gives the active temperature. Stored temperatures are halved to get the value
            // written to ateplota.
            switch (time.DayOfWeek)
            {
                case System.DayOfWeek.Monday:
                    minutyP = (byte)(time.Minute / 10);
                    byte casP = System.Convert.ToByte(time.Hour * 10 + minutyP);
                    for (pocatekP = 0; pocatekP < 6; pocatekP++)
                    {
                        // Example: with pondeliC starting {60, 80} and the clock at 07:15 (cas
                        // 71), index 0 fails, index 1 matches, so pocatekP becomes 0 and
                        // pondeliT[0] applies.
                        if (casP < programs[modes.program-1].pondeliC[pocatekP] )
                        {
                            pocatekP -= 1;
                            break;
                        }
                    }
                    // -1 means the day's first switch time has not yet come, so the last slot of
                    // the previous day (Sunday for Monday) still holds.
                    if (pocatekP == -1) { modes.ateplota = programs[modes.program-1].nedeleT[5] / 2.0; return; }
                    // 6 means the loop ran out without a break: every switch time has passed, so
                    // today's last slot applies.
                    if (pocatekP == 6) { modes.ateplota = programs[modes.program-1].pondeliT[5] / 2.0; return; }
                    modes.ateplota = programs[modes.program-1].pondeliT[pocatekP] / 2.0;
                    break;
                case System.DayOfWeek.Tuesday:
                    minutyU = (byte)(time.Minute / 10);
                    byte casU = System.Convert.ToByte(time.Hour * 10 + minutyU);
                    for (pocatekU = 0; pocatekU < 6; pocatekU++)
                    {
                        if (casU < programs[modes.program-1].uteriC[pocatekU])
                        {
                            pocatekU -= 1;
                            break;
                        }
                    }
                    // Each later weekday repeats the Monday logic with its own arrays, falling
                    // back to the preceding day's last temperature before its first switch time.
                    if (pocatekU == -1) { modes.ateplota = programs[modes.program-1].pondeliT[5] / 2.0; return; }
                    if (pocatekU == 6) { modes.ateplota = programs[modes.program-1].uteriT[5] / 2.0; return; }
                    modes.ateplota = programs[modes.program-1].uteriT[pocatekU] / 2.0;
                    break;
                case System.DayOfWeek.Wednesday:
                    minutyS = (byte)(time.Minute / 10);
                    byte casS = System.Convert.ToByte(time.Hour * 10 + minutyS);
                    for (pocatekS = 0; pocatekS < 6; pocatekS++)
                    {
                        if (casS < programs[modes.program-1].stredaC[pocatekS] )
                        {
                            pocatekS -= 1;
                            break;
                        }
                    }
                    if (pocatekS == -1) { modes.ateplota = programs[modes.program-1].uteriT[5] / 2.0; return; }
                    if (pocatekS == 6) { modes.ateplota = programs[modes.program-1].stredaT[5] / 2.0; return; }
                    modes.ateplota = programs[modes.program-1].stredaT[pocatekS] / 2.0;
                    break;
                case System.DayOfWeek.Thursday:
                    minutyC = (byte)(time.Minute / 10);
                    byte casC = System.Convert.ToByte(time.Hour * 10 + minutyC);
                    for (pocatekC = 0; pocatekC < 6; pocatekC++)
                    {
                        if (casC < programs[modes.program-1].ctvrtekC[pocatekC])
                        {
                            pocatekC -= 1;
                            break;
                        }
                    }
                    if (pocatekC == -1) { modes.ateplota = programs[modes.program-1].stredaT[5] / 2.0; return; }
                    if (pocatekC == 6) { modes.ateplota = programs[modes.program-1].ctvrtekT[5] / 2.0; return; }
                    modes.ateplota = programs[modes.program-1].ctvrtekT[pocatekC] / 2.0;
                    break;
                case System.DayOfWeek.Friday:
                    minutyPA = (byte)(time.Minute / 10);
                    byte casPA = System.Convert.ToByte(time.Hour * 10 + minutyPA);
                    for (pocatekPA = 0; pocatekPA < 6; pocatekPA++)
                    {
                        if (casPA < programs[modes.program-1].patekC[pocatekPA])
                        {
                            pocatekPA -= 1;
                            break;
                        }
                    }
                    if (pocatekPA == -1) { modes.ateplota = programs[modes.program-1].ctvrtekT[5] / 2.0; return; }
                    if (pocatekPA == 6) { modes.ateplota = programs[modes.program-1].patekT[5] / 2.0; return; }
                    modes.ateplota = programs[modes.program-1].patekT[pocatekPA] / 2.0;
                    break;
                case System.DayOfWeek.Saturday:
                    minutyO = (byte)(time.Minute / 10);
                    byte casO = System.Convert.ToByte(time.Hour * 10 + minutyO);
                    for (pocatekO = 0; pocatekO < 6; pocatekO++)
                    {
                        if (casO < programs[modes.program-1].sobotaC[pocatekO])
                        {
                            pocatekO -= 1;
                            break;
                        }
                    }
                    if (pocatekO == -1) { modes.ateplota = programs[modes.program-1].patekT[5] / 2.0; return; }
                    if (pocatekO == 6) { modes.ateplota = programs[modes.program-1].sobotaT[5] / 2.0; return; }
                    modes.ateplota = programs[modes.program-1].sobotaT[pocatekO] / 2.0;
                    break;
                // Sunday wraps back to Saturday's last slot; Monday's case above wraps to Sunday,
                // closing the week.
                case System.DayOfWeek.Sunday:
                    minutyN = (byte)(time.Minute / 10);
                    byte casN = System.Convert.ToByte(time.Hour * 10 + minutyN);
                    for (pocatekN = 0; pocatekN < 6; pocatekN++)
                    {
                        if (casN < programs[modes.program-1].nedeleC[pocatekN])
                        {
                            pocatekN -= 1;
                            break;
                        }
                    }
                    if (pocatekN == -1) { modes.ateplota = programs[modes.program-1].sobotaT[5] / 2.0; return; }
                    if (pocatekN == 6) { modes.ateplota = programs[modes.program-1].nedeleT[5] / 2.0; return; }
                    modes.ateplota = programs[modes.program-1].nedeleT[pocatekN] / 2.0;
                    break;
            }
        }

        //aktualizace hodnot pod tlacitky uprostred programu
        public void ButtonsRedraw()
        {
            // Each button gets its day's temperature and time arrays plus temp_premise, the
            // previous day's last temperature, which is what holds before that day's first switch
            // (Monday takes Sunday's). Only the data is assigned here; no Redraw is called.
            poButton.temp = programs[selected].pondeliT;
            poButton.time = programs[selected].pondeliC;
            poButton.temp_premise = programs[selected].nedeleT[5];

            utButton.temp = programs[selected].uteriT;
            utButton.time = programs[selected].uteriC;
            utButton.temp_premise = programs[selected].pondeliT[5];

            stButton.temp = programs[selected].stredaT;
            stButton.time = programs[selected].stredaC;
            stButton.temp_premise = programs[selected].uteriT[5];

            ctButton.temp = programs[selected].ctvrtekT;
            ctButton.time = programs[selected].ctvrtekC;
            ctButton.temp_premise = programs[selected].stredaT[5];

            paButton.temp = programs[selected].patekT;
            paButton.time = programs[selected].patekC;
            paButton.temp_premise = programs[selected].ctvrtekT[5];

            soButton.temp = programs[selected].sobotaT;
            soButton.time = programs[selected].sobotaC;
            soButton.temp_premise = programs[selected].patekT[5];

            neButton.temp = programs[selected].nedeleT;
            neButton.time = programs[selected].nedeleC;
            neButton.temp_premise = programs[selected].sobotaT[5];
        }

        private void ProgramyControl_Load(object sender, EventArgs e)
        {
            // Setting the index here raises SelectedIndexChanged, but the handler skips because
            // the index already equals selected, so the buttons are filled by the explicit call
            // below.
            programBox.SelectedIndex = selected;
            
            ButtonsRedraw(); 
        }

        //okraje
        private void ProgramyControl_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            // Paints a vertical gray gradient over the whole control and two separator lines at
            // fixed pixel columns 178 and 640, which do not move with the control's size.
            Pen pen = new Pen(Color.FromArgb(127, 127, 127), 2);
            Rectangle backRect = new Rectangle(0, 0, this.Width, this.Height);
            Brush back = new System.Drawing.Drawing2D.LinearGradientBrush(backRect, Color.FromArgb(195, 195, 195), Color.FromArgb(224, 224, 224), 90);
            graphics.FillRectangle(back, backRect);
            back.Dispose();
            graphics.DrawLine(pen, 178, 12, 178, 433);
            graphics.DrawLine(pen, 640, 12, 640, 433);
            pen.Dispose();
        }
        
        //vstup do programu pro jednotlive dny po - ne
        private void poButton_Click(object sender, EventArgs e)
        {
            // Shows and raises the hidden editor and sets actual to the day index, 0 for Monday;
            // the other day handlers differ only in that index.
            foreach (Control control in this.Controls)
            {
                if (control is EditProgram)
                {
                    control.Enabled = true;
                    control.Visible = true;
                    control.BringToFront();
                    editProgram.actual = 0;
                }
            }
        }

        private void utButton_Click(object sender, EventArgs e)
        {
            foreach (Control control in this.Controls)
            {
                if (control is EditProgram)
                {
                    control.Enabled = true;
                    control.Visible = true;
                    control.BringToFront();
                    editProgram.actual = 1;
                }
            }
        }

        private void stButton_Click(object sender, EventArgs e)
        {
            foreach (Control control in this.Controls)
            {
                if (control is EditProgram)
                {
                    control.Enabled = true;
                    control.Visible = true;
                    control.BringToFront();
                    editProgram.actual = 2;
                }
            }
        }

        private void ctButton_Click(object sender, EventArgs e)
        {
            foreach (Control control in this.Controls)
            {
                if (control is EditProgram)
                {
                    control.Enabled = true;
                    control.Visible = true;
                    control.BringToFront();
                    editProgram.actual = 3;
                }
            }
        }

        private void paButton_Click(object sender, EventArgs e)
        {
            foreach (Control control in this.Controls)
            {
                if (control is EditProgram)
                {
                    control.Enabled = true;
                    control.Visible = true;
                    control.BringToFront();
                    editProgram.actual = 4;
                }
            }
        }

        private void soButton_Click(object sender, EventArgs e)
        {
            foreach (Control control in this.Controls)
            {
                if (control is EditProgram)
                {
                    control.Enabled = true;
                    control.Visible = true;
                    control.BringToFront();
                    editProgram.actual = 5;
                }
            }
        }

        /// <summary>
        /// Same as the other day handlers with index 6; here the loop stops after the first
        /// EditProgram found.
        /// </summary>
        private void neButton_Click(object sender, EventArgs e)
        {
            foreach (Control control in this.Controls)
            {
                if (control is EditProgram)
                {
                    control.Enabled = true;
                    control.Visible = true;
                    control.BringToFront();
                    editProgram.actual = 6;
                    break;
                }
            }
        }
        
        //kdyz se zmeni program ktery se ma editovat, se zmeni i hodnoty
        private void programBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The guard skips redundant work when the index is reassigned unchanged, as happens
            // during Load.
            if (selected != programBox.SelectedIndex)
            {
                selected = programBox.SelectedIndex;
                editProgram.selected = selected;
                // Unlike ButtonsRedraw, each button is repainted right after its data changes so
                // the new program shows immediately.
                poButton.temp = programs[selected].pondeliT;
                poButton.time = programs[selected].pondeliC;
                poButton.temp_premise = programs[selected].nedeleT[5];
                poButton.Redraw();
                utButton.temp = programs[selected].uteriT;
                utButton.time = programs[selected].uteriC;
                utButton.temp_premise = programs[selected].pondeliT[5];
                utButton.Redraw();
                stButton.temp = programs[selected].stredaT;
                stButton.time = programs[selected].stredaC;
                stButton.temp_premise = programs[selected].uteriT[5];
                stButton.Redraw();
                ctButton.temp = programs[selected].ctvrtekT;
                ctButton.time = programs[selected].ctvrtekC;
                ctButton.temp_premise = programs[selected].stredaT[5];
                ctButton.Redraw();
                paButton.temp = programs[selected].patekT;
                paButton.time = programs[selected].patekC;
                paButton.temp_premise = programs[selected].ctvrtekT[5];
                paButton.Redraw();
                soButton.temp = programs[selected].sobotaT;
                soButton.time = programs[selected].sobotaC;
                soButton.temp_premise = programs[selected].patekT[5];
                soButton.Redraw();
                neButton.temp = programs[selected].nedeleT;
                neButton.time = programs[selected].nedeleC;
                neButton.temp_premise = programs[selected].sobotaT[5];
                neButton.Redraw();
            }
        }

        //zpet do menu - textove odkazy
        private void labelZpet_Click(object sender, EventArgs e)
        {
            // The text link reuses the arrow's handler so both paths save the edit flags and
            // compute the temperature the same way.
            BackBox_Click(BackBox, null);
        }
        //barvy tridy menu textovych odkazu
        private void BackBox_MouseEnter(object sender, EventArgs e)
        {
            // Swaps the arrow image as a hover highlight; the label shares these handlers, so
            // hovering the text lights the arrow too.
            BackBox.Image = Properties.Resources.BackEnter;
        }

        private void BackBox_MouseLeave(object sender, EventArgs e)
        {
            BackBox.Image = Properties.Resources.Back;
        }

        //srovnani vypocteneho okraje programu pri zobrazeni controlu
        private void ProgramyControl_VisibleChanged(object sender, EventArgs e)
        {
            // Runs on each show because label widths come from localized resources and can change
            // after a language switch.
            if (Visible)
            {
                // naz is the title label's right edge, edi the Monday button's left edge, box the
                // drop-down width plus a 6-pixel margin.
                int naz = nazevProgram.Location.X + nazevProgram.Width, edi = poButton.Location.X, box = programBox.Width + 6;
                if (edi > naz)
                {
                    // If the drop-down cannot fit between label and button, it moves under the
                    // label, right-aligned to its edge and 3 pixels below. Example: label at X 20
                    // width 150 gives naz 170; button at 190 and box 126 leave a gap of 20, so the
                    // drop-down moves to X 50 for a width of 120.
                    if (edi - naz < box)
                    {
                        programBox.Location = new Point(naz - programBox.Width, nazevProgram.Location.Y + nazevProgram.Height + 3);
                    }
                }
                else
                {
                    // The label already reaches or passes the button, so the drop-down is always
                    // moved below it.
                    programBox.Location = new Point(naz - programBox.Width, nazevProgram.Location.Y + nazevProgram.Height + 3);
                }
            }
        }
    }
}
