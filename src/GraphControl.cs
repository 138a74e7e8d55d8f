/*
 * Shows a temperature record as a chart. GraphControl_check parses a text record file into three
 * parallel lists (measured, requested and burner state) that share one timestamp per index, then
 * copies a thinned subset of them into the chart series of the same names. Setting file_path
 * clears the lists and starts pathTimer, whose single tick runs the load when eeprom is true.
 * Zooming by selection and right-clicking rebuild the series from the full lists rather than from
 * the drawn points, so the three lists must stay index-aligned. Printing renders the chart to PNG
 * and lays it out on the page with a title and the time range shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Printing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Imaging;
using System.Globalization;
using System.Drawing.Drawing2D;

namespace PT32USB
{
    public partial class GraphControl : UserControl
    {
        /// <summary>
        /// One sample of a record: its timestamp and a value. The value is a temperature for
        /// namerana and pozadovana, and the 0 or 5 burner marker for kotel.
        /// </summary>
        private class ZdrojDat
        {
            public DateTime datum { get; set; }
            public Double teplota { get; set; }
            public ZdrojDat(DateTime datum, Double teplota)
            {
                this.datum = datum;
                this.teplota = teplota;
            }
        }

        /// <summary>
        /// Stored as the visibility of nacistButton, so it has no field of its own; pathTimer_Tick
        /// loads the file only while this reads true.
        /// </summary>
        public bool eeprom
        {
            set
            {
                this.nacistButton.Visible = value;
            }
            get
            {
                // Control.Visible reports the actual display state, so this reads false while this
                // control or a parent is hidden, even after being set to true.
                return this.nacistButton.Visible;
            }
        }
        /// <summary>
        /// Read only by graphChart_MouseEnter, to decide whether the usage hint is shown.
        /// </summary>
        private bool show_first = true;  
        /// <summary>
        /// Public field behind file_path; the loader reads it through file_path, and an empty
        /// string is taken to mean that no record has been chosen.
        /// </summary>
        public String path = "";
        /// <summary>
        /// Setting the path empties the lists and starts pathTimer, which later triggers the file
        /// load; assigning path directly skips that.
        /// </summary>
        public string file_path
        {
            set
            {
                this.namerana.Clear();
                this.pozadovana.Clear();
                this.kotel.Clear();
                this.path = value;
                this.pathTimer.Start();
            }
            get
            {
                return this.path;
            }
        }

        /// <summary>
        /// Window size and desktop position that BackBox_Click restores on the parent form; this
        /// class never assigns them, so they must be set before the back button is used.
        /// </summary>
        public Size size;
        public Point point;
        /// <summary>
        /// Gains 2 for each loaded record whose burner flag is '1', and is zeroed at the start of a
        /// load and after a failed one.
        /// </summary>
        private int minTopeni;
        /// <summary>
        /// Panel shown while no data is charted and hidden once the chart has points; it is created
        /// in the constructor and recentred on each resize.
        /// </summary>
        private graphInfo GraphInfo;
        /// <summary>
        /// Source of the language code that picks every message text; a code other than "cs", "en",
        /// "de" or "pl" leaves those texts empty.
        /// </summary>
        Konstanty konstanty;
        /// <summary>
        /// Parallel lists holding the full, unthinned record: index i in each belongs to the same
        /// timestamp, which the zoom handlers rely on when they read the same index from all three.
        /// </summary>
        private List<ZdrojDat> namerana, pozadovana, kotel;
        /// <summary>
        /// nacist is set when the user asks for a device read, and zmena when a new file is picked;
        /// neither is read in this class.
        /// </summary>
        public bool nacist, zmena;
        /// <summary>
        /// Mirrors the print document's landscape setting, which the constructor also sets to true;
        /// OrientationChange flips it.
        /// </summary>
        private bool landscape = true;
        /// <summary>
        /// Where the usage hint appears, relative to this control; the fixed start value is
        /// replaced by the chart centre on the first resize.
        /// </summary>
        private Point tooltipPoint;
        
        /// <summary>
        /// A new resource manager per control; any failure, such as an unknown culture code, is
        /// swallowed and leaves the texts unchanged. A loaded chart stays shown.
        /// </summary>
        public void change_language()
        {      
             bool nacteno = graphChart.Visible;
             try
             {
                 foreach (Control control in Controls)
                 {
                     ComponentResourceManager resources = new ComponentResourceManager(typeof(GraphControl));
                     resources.ApplyResources(control, control.Name, new CultureInfo(konstanty.language));
                     // graphInfo is added at runtime, so it translates itself through its own
                     // method with the same language code.
                     if (control is graphInfo)
                     {
                         ((graphInfo)control).change_language(konstanty.language);
                     }
                 }
             }
             catch { }
             graphChart.Visible = nacteno;
        }

        /// <summary>
        /// Sets up the chart styling, the empty lists and the info panel, then patches the print
        /// preview toolbar; the lists exist before any handler can use them.
        /// </summary>
        public GraphControl(ref Konstanty konstanty)
        {
            InitializeComponent();
            // Alpha 120 makes the drag-selection rectangle a translucent gray, so the lines stay
            // visible under it.
            graphChart.ChartAreas[0].CursorX.SelectionColor = System.Drawing.Color.FromArgb(120, 50, 50, 50);
            graphChart.ChartAreas[0].CursorY.SelectionColor = System.Drawing.Color.FromArgb(120, 50, 50, 50);

            namerana = new List<ZdrojDat>();
            pozadovana = new List<ZdrojDat>();
            kotel = new List<ZdrojDat>();

            this.konstanty = konstanty;
            // GraphInfo is still null here, so the panel is always created; the same block in
            // GraphControl_SizeChanged covers later calls.
            if (GraphInfo == null)
            {
                this.GraphInfo = new graphInfo();
                // Centres the panel, leaving 50 px off the bottom: a 900×600 control and a 400×300
                // panel give x = 250 and y = 125.
                int x = this.Size.Width - GraphInfo.Width;
                x /= 2;
                int y = this.Size.Height - GraphInfo.Height - 50;
                y /= 2;
                GraphInfo.Location = new Point(x,y);
                this.Controls.Add(GraphInfo);
                GraphInfo.Visible = true;
            }

            // The preview's own print button prints without a printer choice, so it is replaced by
            // a copy that opens printDialog first. Mono's preview has a ToolBar instead of a
            // ToolStrip and keeps its own buttons.
            foreach (Control c in printPreviewDialog.Controls)
            {
                if (c is ToolStrip) PrintToolStripReSet((ToolStrip)c);
            }

            // Placeholder until GraphControl_SizeChanged moves it to the chart centre.
            this.tooltipPoint = new Point(100, 100);

            // Matches the landscape field's initial true, so the first OrientationChange switches
            // to portrait.
            this.printDocument.DefaultPageSettings.Landscape = true;
        }
        
        /// <summary>
        /// Items[0] depends on the stock PrintPreviewDialog layout.
        /// </summary>
        private void PrintToolStripReSet(ToolStrip ts)
        {
            // The replacement copies the original's text and image and is wired to BeginPrinting.
            // It is put first and the original is removed, so the button keeps its position.
            ToolStripItem printToolStripBtn = ts.Items[0];
            ToolStripItem printToolStripCopyBtn = ts.Items.Add(printToolStripBtn.Text, printToolStripBtn.Image, new EventHandler(BeginPrinting));
            printToolStripCopyBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            printToolStripCopyBtn.Name = "printToolStripButton";
            ts.Items.Insert(0, printToolStripCopyBtn);
            ts.Items.Remove(printToolStripBtn);

            // Adds a button that flips the page orientation, placed at index 3 of the toolbar.
            ToolStripItem orientationToolStripBtn = ts.Items.Add("Změna orientace", PT32USB.Properties.Resources.land, new EventHandler(OrientationChange));
            orientationToolStripBtn.Name = "orientationTooStripButton";
            orientationToolStripBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ts.Items.Insert(3, orientationToolStripBtn);

            // Page-count buttons are gathered first and removed afterwards, because the item
            // collection cannot be changed while foreach walks it; they are matched by a substring
            // of the item name.
            List<ToolStripItem> remove = new List<ToolStripItem>();
            foreach (ToolStripItem it in ts.Items)
            {
                if (it.Name.Contains("onepage") || it.Name.Contains("twopages") || it.Name.Contains("threepages") || it.Name.Contains("fourpages") || it.Name.Contains("sixpages"))
                {
                    remove.Add(it);
                }
            }
            for (int i = 0; i < remove.Count; i++)
            {
                ts.Items.Remove(remove[i]);
            }
        }

        /// <summary>
        /// Changing the shared document's default page settings and invalidating the preview makes
        /// the preview render its pages again in the new orientation.
        /// </summary>
        private void OrientationChange(object sender, EventArgs e)
        {
            landscape = !landscape;
            this.printPreviewDialog.Document.DefaultPageSettings.Landscape = landscape;
            this.printPreviewDialog.PrintPreviewControl.InvalidatePreview();
        }

        private void BeginPrinting(object sender, EventArgs e)
        {
            // printDialog shares printDocument, so the printer chosen here is the one Print()
            // uses; Cancel prints nothing.
            if (this.printDialog.ShowDialog() == DialogResult.OK)
            {
                this.printPreviewDialog.Document.Print();
            }
        }
        /// <summary>
        /// nactiBar1 runs from 0 to 790; ProgressBar.Value throws for a value outside that range,
        /// while Increment below clamps to it.
        /// </summary>
        public void NactiBarValue(int value)
        {
            this.nactiBar1.Value = value;
        }
        public void NactiBarIncrement(int value)
        {
            this.nactiBar1.Increment(value);
        }
        public void NactiBarVisible(bool visible)
        {
            this.nactiBar1.Visible = visible;
        }
        /// <summary>
        /// Hides and disables the first GraphControl among the parent form's controls, then sets
        /// this control and the parent form back to the saved size and moves the form to the saved
        /// point.
        /// </summary>
        private void BackBox_Click(object sender, EventArgs e)
        {
            foreach (Control con in this.ParentForm.Controls)
            {
                if (con is GraphControl)
                {
                    con.Enabled = false;
                    con.Visible = false;
                    this.Size = this.size;
                    this.ParentForm.Size = this.size;
                    this.ParentForm.DesktopLocation = this.point;
                    break;
                }
            }
            // Hides a usage hint that may still be showing over this control.
            if (this.graphInfoTool.Active)
            {
                graphInfoTool.Hide(this);
            }
        }

        private void GraphControl_SizeChanged(object sender, EventArgs e)
        {             
            // Keeps the back and print images and their labels at fixed offsets from the
            // bottom-right corner, and the progress bar 57 px above the bottom; a 1000×700 control
            // puts BackBox at (860, 535).
            BackBox.Location = new Point(this.Size.Width - 140, this.Size.Height - 165);
            labelZpet.Location = new Point(this.Size.Width - 140, this.Size.Height - 78);
            printBox.Location = new Point(this.Size.Width - 275, this.Size.Height - 165);
            printLabel.Location = new Point(this.Size.Width - 275, this.Size.Height - 78);
            nactiBar1.Location = new Point(0, this.Size.Height - 57);
            if (this.graphChart != null)
            {

                // Creates the panel if it is still missing, then recentres it with the same
                // formula as the constructor.
                if (GraphInfo == null)
                {
                    this.GraphInfo = new graphInfo();
                    int x = this.Size.Width - GraphInfo.Width;
                     x /= 2;
                     int y = this.Size.Height - GraphInfo.Height - 50;
                     y /= 2;
                     GraphInfo.Location = new Point(x, y);
                     this.Controls.Add(GraphInfo);
                     GraphInfo.Visible = true;
                }
                int left = this.Size.Width - GraphInfo.Width;
                left /= 2;
                int top = this.Size.Height - GraphInfo.Height - 50;
                top /= 2;
                if(this.GraphInfo!=null)
                GraphInfo.Location = new Point(left, top);
                // The hint point follows the chart centre, in this control's coordinates because
                // graphInfoTool.Show is given this control.
                this.tooltipPoint = new Point(graphChart.Location.X + graphChart.Width/2, graphChart.Location.Y + graphChart.Height/2);
            }
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            if (this.openFile.ShowDialog() == DialogResult.OK)
            {
                // Clearing the lists is what lets GraphControl_check load again, since it parses
                // only when namerana and pozadovana are empty.
                if (this.namerana != null)
                {
                    this.namerana.Clear();
                }
                if (this.pozadovana != null)
                {
                    this.pozadovana.Clear();
                }
                if (this.kotel != null)
                {
                    this.kotel.Clear();
                }
                // zmena signals the new choice; nothing in this handler loads the file.
                this.zmena = true;
                this.path = this.openFile.FileName;
            }
        }

        private void printBox_Click(object sender, EventArgs e)
        {
            // The chart is visible only after a load that produced points, so the preview never
            // starts with an empty Series[0], which the page handler reads.
            if (this.graphChart.Visible)
            {
                this.printPreviewDialog.WindowState = FormWindowState.Maximized;
                this.printPreviewDialog.ShowDialog(this);
            }
            else
            {
                string text = "";
                switch (this.konstanty.language)
                {
                    case "cs":
                        text = "Nejdříve je nutné otevřít soubor s daty, nebo načíst záznam z PT32.";
                        break;
                    case "en":
                        text = "You must first open file with data or load a record from PT32.";
                        break;
                    case "de":
                        text = "Zuerst ist die Datei mit den Daten zu öffnen oder die Aufzeichnung von PT32 einzulesen.";
                        break;
                    case "pl":
                        text = "Najpierw należy otworzyć plik danych lub pobrać rekord z PT32.";
                        break;
                }
                MessageBox.Show(text);
            }
        }

        private void printLabel_Click(object sender, EventArgs e)
        {
            // Forwards the label click to the handler used by the image; the null EventArgs is not
            // used there.
            printBox_Click(this.printBox, null);
        }

        /// <summary>
        /// Draws one page: the title, the chart as a PNG scaled to the page width, and a caption
        /// with the time span of the points currently drawn, so a zoomed chart prints only its
        /// zoomed range.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {			
			Graphics g = e.Graphics;
			
			// SaveImage leaves the stream at its end, so it is rewound before decoding. The stream
			// stays open until after bm is disposed, because a GDI+ image reads from its stream
			// while in use.
			MemoryStream ms = new MemoryStream();
			graphChart.SaveImage(ms, System.Drawing.Imaging.ImageFormat.Png);
            ms.Seek(0, SeekOrigin.Begin);
            Image bm = Image.FromStream(ms,true);

			double PrintHeight=0.0,PrintWidth=0.0,PageHeight=0.0,PageWidth=0.0;
            // Page size comes from the printer's default paper size in hundredths of an inch, with
            // width and height swapped for landscape and 10 taken off the width.
            if (e.PageSettings.Landscape)
            {
                PageHeight = this.printDocument.PrinterSettings.DefaultPageSettings.PaperSize.Width;
                PageWidth = this.printDocument.PrinterSettings.DefaultPageSettings.PaperSize.Height-10;
            }
            else
            {
                PageHeight = this.printDocument.PrinterSettings.DefaultPageSettings.PaperSize.Height;
                PageWidth = this.printDocument.PrinterSettings.DefaultPageSettings.PaperSize.Width-10;
            }
			
			// One factor scales the chart to the page width and is applied to both sides. For A4
			// landscape (827×1169, so PageWidth 1159) and an 800×400 chart, the factor is 1.44875,
			// giving 1159×579.
			PrintHeight = PageWidth / this.graphChart.Width;
			PrintWidth = this.graphChart.Width * PrintHeight ;
			PrintHeight = this.graphChart.Height * PrintHeight;
			
			int Height = (int)PrintHeight;
			int Width = (int)PrintWidth;

            // Each side is clamped on its own, to 40 below the page height and 10 below the page
            // width. In the example the width drops to 1149, and the height stays 579 because it
            // is under 787.
            if (Height > PageHeight - 40)
                Height = (int)PageHeight - 40;

            if (Width > PageWidth - 10)
                Width = (int)PageWidth - 10;

			// The chart starts 40 units down, leaving the band above it for the title drawn at y =
			// 10.
			Rectangle r = new Rectangle(0, 40 , Width, Height);
			
			SolidBrush sb = new SolidBrush(Color.Black);
			
			Font fo = new Font(this.Font.FontFamily, 18, FontStyle.Regular, GraphicsUnit.Pixel);
			
			// The title x is half of PageWidth − 40, such as 559 for a page width of 1159; the
			// text starts at that point rather than being centred on it.
			Width = (int)(PageWidth-40);
			Width /= 2;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            StringFormat drawFormat = new StringFormat(StringFormatFlags.NoWrap);
			g.DrawString("Graf PT32",fo,sb,new Point(Width,10),drawFormat);

            g.DrawImage(bm,r);
			
			// Series[0] is namerana; its first and last drawn points give the range in the
			// caption.
			DateTime dt_start = DateTime.FromOADate(this.graphChart.Series[0].Points[0].XValue);
			DateTime dt_end = DateTime.FromOADate(this.graphChart.Series[0].Points[this.graphChart.Series[0].Points.Count-1].XValue);		
			
			fo.Dispose();
			fo = new Font(this.Font.FontFamily, 10, FontStyle.Regular, GraphicsUnit.Pixel);
			string s1 = "";
            string s2 = "";
            switch (konstanty.language)
            {
                case "cs":
                    s1 = "Graf záznamu od ";
                    s2 = " do ";
                    break;
                case "en":
                    s1 = "Graph of record from ";
                    s2 = " to ";
                    break;
                case "de":
                    s1 = "Aufzeichnungsdiagramm von ";
                    s2 = " bis ";
                    break;
                case "pl":
                    s1 = "Rekord Graf od ";
                    s2 = " do ";
                    break;
            }
			// The caption sits 20 units below the chart image, which ends at Height + 40.
			g.DrawString(s1 + dt_start.ToString() + s2 + dt_end.ToString() + ".",fo,sb,new Point(50,Height+60),drawFormat);
			
			sb.Dispose();
			fo.Dispose();
			bm.Dispose();
			ms.Dispose();
        }

        private void BackBox_MouseEnter(object sender, EventArgs e)
        {
            this.BackBox.Image = PT32USB.Properties.Resources.BackEnter;
        }

        private void BackBox_MouseLeave(object sender, EventArgs e)
        {
            this.BackBox.Image = PT32USB.Properties.Resources.Back;
        }

        private void printBox_MouseEnter(object sender, EventArgs e)
        {
            this.printBox.Image = PT32USB.Properties.Resources.PrintEnter;
        }

        private void printBox_MouseLeave(object sender, EventArgs e)
        {
            this.printBox.Image = PT32USB.Properties.Resources.Print;
        }

        /// <summary>
        /// Paints a vertical gradient from darker gray at the top to the control colour at the
        /// bottom, then draws a legend stroke beside each series label in that series' colour.
        /// </summary>
        private void GraphControl_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = new Rectangle(0, 0, this.Width, this.Height);
            Brush b = new LinearGradientBrush(r, Color.FromArgb(195,195,195),Color.FromArgb(224,224,224), 90.0F);
            g.FillRectangle(b, r);
            b.Dispose();

            Pen pn = new Pen(Color.Red, 3);
            
            Point namp = namLabel.Location;
            Point pozp = pozLabel.Location;
            Point zapp = zapLabel.Location;
            // Each stroke runs from 80 to 5 px left of its label, 11 px below the label's top.
            g.DrawLine(pn, namp.X-80, namp.Y+11, namp.X - 5, namp.Y + 11);

            Pen po = new Pen(Color.DarkBlue, 3);
            g.DrawLine(po, pozp.X -80, pozp.Y + 11, pozp.X - 5, pozp.Y+11);

            Pen pk = new Pen(Color.FromArgb(127,255,255,0), 3); 
            g.DrawLine(pk, zapp.X-80, zapp.Y + 11, zapp.X -5, zapp.Y + 11);

            pk.Dispose();
            po.Dispose();
            pn.Dispose();
        }

        /// <summary>
        /// Turns a drag selection into a rebuild. The selected index range is mapped back to
        /// timestamps, those timestamps are found in the full lists, and the series are refilled
        /// from that slice at a density that fits the chart width.
        /// </summary>
        private void graphChart_AxisViewChanged(object sender, ViewEventArgs e)
        {
            int start = 0;
            int end = 0;
            // A right-to-left drag gives a SelectionStart above SelectionEnd, so the two are
            // swapped to keep start below end.
            if (this.graphChart.ChartAreas[0].CursorX.SelectionStart > this.graphChart.ChartAreas[0].CursorX.SelectionEnd)
            {
                // The selection positions are used as point indices, which works because all three
                // series are X-value indexed.
                start = (int)this.graphChart.ChartAreas[0].CursorX.SelectionEnd;
                end = (int)this.graphChart.ChartAreas[0].CursorX.SelectionStart;
            }
            else
            {
                end = (int)this.graphChart.ChartAreas[0].CursorX.SelectionEnd;
                start = (int)this.graphChart.ChartAreas[0].CursorX.SelectionStart;
            }

            // A span under 10 points is treated as no selection: the view is reset and the drawn
            // points are kept.
            if (end - start < 10)
            {
                this.graphChart.ChartAreas[0].AxisX.ScaleView.ZoomReset();
                this.graphChart.ChartAreas[0].AxisY.ScaleView.ZoomReset();
                return;
            }
            if ((start > 0) && (start < this.pozadovana.Count) && (end > 0) && (end < this.pozadovana.Count))
            {
                // Drawn points may be thinned, so their indices differ from list indices; their
                // dates are used to find the matching positions in the full lists.
                DateTime dt_start = DateTime.FromOADate(this.graphChart.Series[0].Points[start].XValue);
                if (end > this.graphChart.Series[0].Points.Count - 1)
                    end = this.graphChart.Series[0].Points.Count - 1;
                DateTime dt_end = DateTime.FromOADate(this.graphChart.Series[0].Points[end].XValue);
                start = -1;
                end = -1;
                // Both positions are set by exact timestamp match, and the rebuild starts as soon
                // as both have been seen.
                for (int i = 0; i < this.pozadovana.Count; i++)
                {
                    if (DateTime.Compare(this.pozadovana[i].datum, dt_start) == 0)
                        start = i;
                    if (DateTime.Compare(this.pozadovana[i].datum, dt_end) == 0)
                        end = i;
                    if ((end != -1) && start != -1)
                    {
                        this.graphChart.Series["namerana"].Points.Clear();
                        this.graphChart.Series["pozadovana"].Points.Clear();
                        this.graphChart.Series["kotel"].Points.Clear();
                        // Once a slice exceeds chart width − 200, thinning keeps about chart width
                        // − 300 points. A 2000-point slice on an 800 px chart gives prescale 2000
                        // / 500 = 4, so every 4th record is drawn, 500 in all. The record at end
                        // itself is not drawn.
                        int prescale = 1;
                        int count = end - start;
                        if (count > this.graphChart.Width - 200)
                        {
                            prescale = Math.Max(this.graphChart.Width - 300, 1);
                            prescale = count / prescale;
                        }
                        for (int j = 0; j < count; j += prescale)
                        {
                            graphChart.Series["namerana"].Points.AddXY(this.namerana[start + j].datum, new object[] {
                                this.namerana[start + j].teplota
                            });
                            graphChart.Series["pozadovana"].Points.AddXY(this.pozadovana[start + j].datum, new object[] {
                                this.pozadovana[start + j].teplota
                            });
                            graphChart.Series["kotel"].Points.AddXY(this.kotel[start + j].datum, new object[] {
                                this.kotel[start + j].teplota
                            });
                        }
                        // Resetting the zoom shows the refilled points whole, instead of the
                        // chart's own zoom window over them.
                        this.graphChart.ChartAreas[0].AxisX.ScaleView.ZoomReset();
                        this.graphChart.ChartAreas[0].AxisY.ScaleView.ZoomReset();
                        return;
                    }
                }

                // When neither timestamp is found, the whole record is drawn again with the same
                // thinning.
                if (end == -1 && start == -1)
                {
                    this.graphChart.Series["namerana"].Points.Clear();
                    this.graphChart.Series["pozadovana"].Points.Clear();
                    this.graphChart.Series["kotel"].Points.Clear();
                    int prescale = 1;
                    int count = this.pozadovana.Count;
                    if (count > this.graphChart.Width - 200)
                    {
                        prescale = Math.Max(this.graphChart.Width - 300, 1);
                        prescale = count / prescale;
                    }
                    for (int j = 0; j < count; j += prescale)
                    {
                        graphChart.Series["namerana"].Points.AddXY(this.namerana[j].datum, new object[] {
                                this.namerana[j].teplota
                            });
                        graphChart.Series["pozadovana"].Points.AddXY(this.pozadovana[j].datum, new object[] {
                                this.pozadovana[j].teplota
                            });
                        graphChart.Series["kotel"].Points.AddXY(this.kotel[j].datum, new object[] {
                                this.kotel[j].teplota
                            });
                    }
                    this.graphChart.ChartAreas[0].AxisX.ScaleView.ZoomReset();
                    this.graphChart.ChartAreas[0].AxisY.ScaleView.ZoomReset();
                }
            }         
        }

        /// <summary>
        /// A right click redraws the whole record, thinned as on the zoom path, and resets both
        /// axes, undoing any zoom.
        /// </summary>
        private void graphChart_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                this.graphChart.Series["namerana"].Points.Clear();
                this.graphChart.Series["pozadovana"].Points.Clear();
                this.graphChart.Series["kotel"].Points.Clear();
                int prescale = 1;
                int count = this.pozadovana.Count;
                if (count > this.graphChart.Width - 200)
                {
                    prescale = Math.Max(this.graphChart.Width - 300, 1);
                    prescale = count / prescale;
                }
                for (int i = 0; i < count; i += prescale)
                {
                    graphChart.Series["namerana"].Points.AddXY(this.namerana[i].datum, new object[] {
                            this.namerana[i].teplota
                        });
                    graphChart.Series["pozadovana"].Points.AddXY(this.pozadovana[i].datum, new object[] {
                            this.pozadovana[i].teplota
                        });
                    graphChart.Series["kotel"].Points.AddXY(this.kotel[i].datum, new object[] {
                            this.kotel[i].teplota
                        });
                }
                this.graphChart.ChartAreas[0].AxisX.ScaleView.ZoomReset();
                this.graphChart.ChartAreas[0].AxisY.ScaleView.ZoomReset();
            }
        }

        /// <summary>
        /// Shows the mouse usage hint for 5 seconds at tooltipPoint, in the current language.
        /// </summary>
        private void graphChart_MouseEnter(object sender, EventArgs e)
        {
            if (show_first)
            {
                String text = "";
                switch (this.konstanty.language)
                {
                    case "cs":
                        text = "Levým tlačítkem myši - výběr pro zvětšení grafu\nPravým tlačítkem myši - zmenšení grafu";
                        break;
                    case "en":
                        text = "Left mouse button - select to enlarge graph\nRight mouse button - select to reducing graph";
                        break;
                    case "de":
                        text = "Linke Maustaste – Auswahl Diagramm vergrößern\nRechte Maustaste – Auswahl Diagramm verkleinern";
                        break;
                    case "pl":
                        text = "Lewym przyciskiem myszy - powiększenie wykresu\nPrawym przyciskiem myszy – zmniejszenie wykresu ";
                        break;
                }
                graphInfoTool.Show(text, this, this.tooltipPoint, 5000);
            }

        }

        /// <summary>
        /// Loads the record file only when both lists are empty, so a file is parsed once until
        /// openButton_Click or file_path clears them. With no path set, the user is asked, and a
        /// Yes only sets nacist for an outside caller to act on.
        /// </summary>
        private void GraphControl_check()
        {
            // Nothing loads while the control is hidden; pathTimer_Tick is the only caller in this
            // class.
            if (this.Visible)
            {
                if (this.file_path != "")
                {
                    if ((this.namerana.Count == 0) && (this.pozadovana.Count == 0))
                    {
                        graphChart.Series["namerana"].Points.Clear();
                        graphChart.Series["pozadovana"].Points.Clear();
                        graphChart.Series["kotel"].Points.Clear();
                        this.minTopeni = 0;
                        StreamReader sr = new StreamReader(this.file_path);
                        // Counts every line read, whether kept or not, so the error message names
                        // the line's place in the file.
                        int number_line = 0;
                        int day = 0;
                        int month = 0;
                        int year = 0;
                        int hour = 0;
                        int minute = 0;
                        double namerana_temp = 0.0;
                        double pozadovana_temp = 0.0;
                        if (this.namerana != null)
                        {

                            this.namerana.Clear();
                        }
                        if (this.pozadovana != null)
                        {
                            this.pozadovana.Clear();
                        }
                        try
                        {
                            // kotel is not cleared here, unlike the other two lists; it relies on
                            // openButton_Click or file_path having emptied it.
                            while (!sr.EndOfStream)
                            {
                                String line = sr.ReadLine();
                                number_line++;
                                // Record lines are exactly 21 chars starting with '@'; any other
                                // line, an empty one too, is skipped silently.
                                if ((line.Length == 21) && (line[0] == '@'))
                                {
                                    // Fields by character position: 1–2 day, 3–4 month, 5–8 year,
                                    // 9–10 hour, 11–12 minute, 13–16 measured and 17–19 requested
                                    // temperature in tenths, so "0215" gives 21.5 and "205" gives
                                    // 20.5. Position 20 is the burner flag.
                                    day = Int32.Parse(line.Substring(1, 2));
                                    month = Int32.Parse(line.Substring(3, 2));
                                    year = Int32.Parse(line.Substring(5, 4));
                                    hour = Int32.Parse(line.Substring(9, 2));
                                    minute = Int32.Parse(line.Substring(11, 2));
                                    namerana_temp = Double.Parse(line.Substring(13, 4)) / 10;
                                    pozadovana_temp = Double.Parse(line.Substring(17, 3)) / 10;
                                    // The burner marker is 5 when the flag is '1' and 0 for any
                                    // other character.
                                    int kotel = 0;
                                    if (line[20] == '1')
                                    {
                                        this.minTopeni += 2;
                                        kotel = 5;
                                    }

                                    // An impossible date or time throws here and sends the whole
                                    // load to the catch.
                                    DateTime datum = new DateTime(year, month, day, hour, minute, 0);
                                    namerana.Add(new ZdrojDat(datum, namerana_temp));
                                    pozadovana.Add(new ZdrojDat(datum, pozadovana_temp));
                                    this.kotel.Add(new ZdrojDat(datum, kotel));
                                }
                            }
                            // Load thinning uses chart width − 300 for both the threshold and the
                            // divisor, while the zoom paths test against width − 200.
                            int prescale = 1;
                            int count = this.namerana.Count;
                            if (count > this.graphChart.Width - 300)
                            {
                                prescale = Math.Max(this.graphChart.Width - 300, 1);
                                // Integer division; a chart of 300 px or less divides by 1, so
                                // only the first record is drawn.
                                prescale = count / prescale;
                            }
                            for (int i = 0; i < count; i += prescale)
                            {
                                graphChart.Series["namerana"].Points.AddXY(this.namerana[i].datum, new object[] {
                                    this.namerana[i].teplota
                                });
                                graphChart.Series["pozadovana"].Points.AddXY(this.pozadovana[i].datum, new object[] {
                                    this.pozadovana[i].teplota
                                });
                                graphChart.Series["kotel"].Points.AddXY(this.kotel[i].datum, new object[] {
                                    this.kotel[i].teplota
                                });
                            }
                            // A file with no record lines hides the chart and shows GraphInfo
                            // instead.
                            graphChart.Visible = count > 0;
                            if (GraphInfo != null)
                            {
                                GraphInfo.Visible = count == 0;
                            }
                        }
                        catch
                        {
                            // Any parse or date error discards everything read so far, so a file
                            // is charted fully or not at all.
                            graphChart.Series["namerana"].Points.Clear();
                            graphChart.Series["pozadovana"].Points.Clear();
                            graphChart.Series["kotel"].Points.Clear();
                            this.namerana.Clear();
                            this.pozadovana.Clear();
                            this.kotel.Clear();
                            this.minTopeni = 0;
                            String s1 = "", s2 = "", s3 = "";
                            switch (this.konstanty.language)
                            {
                                case "cs":
                                    s1 = "Chyba načítání dat ze souboru.";
                                    s2 = "\nŘádek: ";
                                    s3 = "\nData: ";
                                    break;
                                case "en":
                                    s1 = "Error loading data from a file.";
                                    s2 = "\nLine: ";
                                    s3 = "\nData: ";
                                    break;
                                case "de":
                                    s1 = "Fehler beim Laden der Daten aus der Datei.";
                                    s2 = "\nZeile: ";
                                    s3 = "\nDaten: ";
                                    break;
                                case "pl":
                                    s1 = "Błąd podczas ładowania danych z pliku.";
                                    s2 = "\nLinia: ";
                                    s3 = "\nDane: ";
                                    break;
                            }
                            // The file name comes from openFile. The date fields show whatever was
                            // parsed last, which may be from the previous record.
                            MessageBox.Show(s1 + this.openFile.SafeFileName + s2 + number_line.ToString() + s3 + year.ToString() + "." + month.ToString() + "." + day.ToString() + ":" + hour.ToString() + "." + minute.ToString());
                            graphChart.Visible = false;
                            if (GraphInfo != null)
                            {
                                GraphInfo.Visible = true;
                            }
                        }
                        // Reached on both paths, since the catch does not rethrow.
                        sr.Close();
                    }
                }
                else
                {
                    String s1 ="";
                    switch(this.konstanty.language)
                    {
                        case "cs":
                            s1 = "Ještě jste neprovedli načtení dat.\nChcete je nyní načíst?";
                            break;
                        case "en":
                            s1 = "You did not performed the loading data.\nDo you want to load now?";
                            break;
                        case "de":
                            s1 = "Die Daten wurden noch nicht geladen.\nMöchten Sie diese jetzt laden?";
                            break;
                        case "pl":
                            s1 = "Czy wykonano do pobierania danych.\nCzy chcesz załadować teraz?";
                            break;
                    }
                    if (MessageBox.Show(s1,"Data",MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        this.nacist = true;
                    }
                }
            }
        }

        private void pathTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so the timer fires once for each start, 500 ms after it.
            this.pathTimer.Stop();
            if (this.eeprom)
                this.GraphControl_check();
        }

        private void nacistButton_Click(object sender, EventArgs e)
        {
            // Only raises nacist; reading the device is left to the code that reads this flag.
            this.nacist = true;
        }




    }
}
