using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ChordCreator.Model;
using ChordCreator.ViewServices;

namespace ChordCreator.View.StringsFunctionality
{
    /// <summary>
    /// View class with controls for fred borad creation.
    /// </summary>
    public class StringsControl : UserControl
    {
        #region Consts and fields

        // Some consts for visual representation
        private const int NoteRadius = 10;
        private const string NoNoteComboText = "X";

        // Some local fields to fred reference (need to be set in OnRedraw).
        private Color fretColor_;
        private int beginHeight_;
        private int beginWidth_;
        private int endHeight_;
        private int endWidth_;
        private int height_;
        private int width_;

        private ScaleNote[] currentDisplayedNotes_;
        #endregion

        #region Controls

        // All controls.
        private ComboBox string1_;
        private ComboBox string2_;
        private ComboBox string3_;
        private ComboBox string4_;
        private ComboBox string5_;
        private ComboBox string6_;
        private PictureBox pictureBox1;
        #endregion

        #region Ctors

        public StringsControl()
        {
            // Init contained controls
            InitializeComponent();

            // Fill combo boxes with names of notes from "Note" enum
            string1_.Items.AddRange(Enum.GetNames(typeof(Note)));
            string2_.Items.AddRange(Enum.GetNames(typeof(Note)));
            string3_.Items.AddRange(Enum.GetNames(typeof(Note)));
            string4_.Items.AddRange(Enum.GetNames(typeof(Note)));
            string5_.Items.AddRange(Enum.GetNames(typeof(Note)));
            string6_.Items.AddRange(Enum.GetNames(typeof(Note)));

            // Set common tuning of fred's strings.
            string1_.SelectedItem = Note.E.ToString();
            string2_.SelectedItem = Note.B.ToString();
            string3_.SelectedItem = Note.G.ToString();
            string4_.SelectedItem = Note.D.ToString();
            string5_.SelectedItem = Note.A.ToString();
            string6_.SelectedItem = Note.E.ToString();

            // Init internal image
            pictureBox1.Image = new System.Drawing.Bitmap(pictureBox1.Width, pictureBox1.Height);

            // Draw HUD
            DrawHUD();

            // Show notes from all gamma
            ShowNotes(Enum.GetValues(typeof(Note))
                .Cast<Note>()
                .Select(x => new ScaleNote(1, x)).ToArray());
        }
        #endregion

        #region Drawing

        /// <summary>
        /// Draws HUD of fred reference.
        /// </summary>
        public void DrawHUD()
        {
            if (pictureBox1.Image == null)
                return;
            Graphics g = Graphics.FromImage(pictureBox1.Image);

            // Clear back
            g.Clear(Color.White);

            // Generate borders.
            this.beginHeight_ = pictureBox1.Height / 14;
            this.beginWidth_ = 5;
            this.endHeight_ = pictureBox1.Height - beginHeight_ - pictureBox1.Height / 14;
            this.endWidth_ = pictureBox1.Width - beginWidth_ - pictureBox1.Width / 14;
            // Width inside borders
            this.height_ = endHeight_ - beginHeight_;
            this.width_ = endWidth_ - beginWidth_;

            // Draw lines for strings
            for(int currentLine = beginHeight_ + (height_ / 6) / 2; 
                currentLine < endHeight_ - (height_ / 6) / 2; 
                currentLine += height_ / 6)
            {
                g.DrawLine(Pens.Black,
                    new Point(beginWidth_, currentLine),
                    new Point(endWidth_ + ((width_ / 15) / 2), currentLine));
            }

            // Draw lines and nut
            // Draw nut
            fretColor_ = Color.Black;
            Pen bigWidthPen = new Pen(fretColor_, 3);
            g.DrawLine(bigWidthPen,
                new Point(beginWidth_, beginHeight_), 
                new Point(beginWidth_, endHeight_));
            // Draw frets
            Pen widthPen1 = new Pen(fretColor_, 1);
            Pen widthPen2 = new Pen(fretColor_, 2);
            for (int currentFret = 1; currentFret <= 15; currentFret++)
            {
                int top = beginWidth_ + currentFret * (width_ / 15) + (width_ / 15) / 2;
                var pen = widthPen1;
                if (currentFret == 12)
                    pen = widthPen2;
                g.DrawLine(pen, 
                    new Point(top, beginHeight_), 
                    new Point(top, endHeight_));
            }

            // Draw fred numbers
            Font font = new Font("Times New Roman", 15);
            int offsetForNumber = (width_ / 15) / 4 + (width_ / 15) / 2;
            Brush brush = Brushes.Black;
            g.DrawString("V", font, brush, beginWidth_ + 4 * (width_ / 15) + offsetForNumber, endHeight_);
            g.DrawString("IX", font, brush, beginWidth_ + 8 * (width_ / 15) + offsetForNumber - 3, endHeight_);
            g.DrawString("XII", font, brush, beginWidth_ + 11 * (width_ / 15) + offsetForNumber - 7, endHeight_);
            g.DrawString("XIV", font, brush, beginWidth_ + 13 * (width_ / 15) + offsetForNumber - 7, endHeight_);

            font.Dispose();
            widthPen2.Dispose();
            widthPen1.Dispose();
            bigWidthPen.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// Calculate the note`s center (on fred reference)
        /// </summary>
        internal Point CalcNote(int noteString, int noteFret)
        {
            int offset = 1;
            int noteTop;
            int noteLeft;
            
            if (noteFret == 0)
                noteLeft = beginWidth_;
            else
                noteLeft = beginWidth_ + noteFret * (width_ / 15);
            noteTop = beginHeight_ + (height_ / 6) / 2 + (noteString - 1) * (height_ / 6);

            // Calc estimates middle of the not. 
            int left = noteLeft - NoteRadius + offset;
            int top = noteTop - NoteRadius + offset;
            return new Point(left + NoteRadius, top + NoteRadius);
        }

        /// <summary>
        /// Draw constant picture of note in internal image of control.
        /// </summary>
        internal void DrawNote(Color? fill, Color? gradientFill, ScaleNote note, Point noteCenter)
        {
            Graphics g = Graphics.FromImage(pictureBox1.Image);

            // Select prefferable color.
            Color color = Color.Black;
            if (note != null)
            {
                switch (note.Degree)
                {
                    case 1:
                        color = Color.DarkRed;
                        break;
                    case 3:
                        color = Color.LightGreen;
                        break;
                    case 5:
                        color = Color.DarkGreen;
                        break;
                    case 7:
                        color = Color.DarkBlue;
                        break;
                }
            }
            int offset = 1;

            // Create circular pen
            Pen pen = new Pen(color, offset);

            // Calc estimates middle of the not. 
            int left = noteCenter.X - NoteRadius + offset;
            int top = noteCenter.Y - NoteRadius + offset;
            int diameter = 2 * (NoteRadius - offset);

            // Choose fill method
            if (gradientFill != null)
            {
                // Draw a sircle with color gradient
                var rect = new Rectangle(new Point(left, top), new Size(diameter, diameter));
                Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, fill.Value, 
                    gradientFill.Value, 360);
                g.FillEllipse(brush, left, top, diameter, diameter);
                brush.Dispose();
            }
            else if (fill != null)
            {
                // Just fill circulat with solid brush
                Brush brush = new SolidBrush(fill.Value);
                g.FillEllipse(brush, left, top, diameter, diameter);
                brush.Dispose();
            }

            // Draw note
            if(note != null)
            {
                // Create font for drawing string
                var font = new Font("Times New Roman", 10.0f, FontStyle.Bold);
                // Create brush to fill font (black)
                Brush brush = new SolidBrush(Color.Black);
                // Offsets
                string noteStr = note.Note.ToString();
                int offsetX = left;
                if (noteStr.Length == 1)
                    offsetX += 3;
                int offsetY = top + 2;
                g.DrawString(noteStr, font, brush, offsetX, offsetY);
                brush.Dispose();
                font.Dispose();
            }
            pen.Dispose();
            g.Dispose();
        }
        #endregion 

        #region Event handlers

        private void Redraw()
        {
            DrawHUD();
            if (currentDisplayedNotes_ != null)
                ShowNotes(currentDisplayedNotes_);
        }

        internal void ShowNotes(ScaleNote[] notes)
        {
            if (notes == null)
                return;
            currentDisplayedNotes_ = notes;
            
            // Some pens and brushes for drawing procces.
            Pen yellowPen = new Pen(Color.Yellow, 2);

            // Colors
            ColorPool colors = new ColorPool(false);

            // Manager for stringed notes
            StringedNoteManager manager = new StringedNoteManager();

            // Form data for current notes : "line" of notes with current color.
            foreach (ScaleNote note in notes)
            {
                // Generate noncontinuous color
                Color color = colors.GetColor();
                
                // Iterate string numbers
                for (int currentString = 1; currentString <= 6; currentString++)
                {
                    // Interpret strings control combobox values.
                    Note? currentStringNote = ResolveNoteForString(currentString);

                    // If note on this string is meaningfull:
                    if (currentStringNote != null)
                    {
                        // Calc notch for given note for string.
                        Note stringNote = currentStringNote.Value;
                        int noteOffset = (int)note.Note - (int)stringNote;
                        if (noteOffset < 0)
                            noteOffset += 12;
                        // Iterate through one string
                        for (; noteOffset <= 15; noteOffset += 12)
                        {
                            // Calc given note`s center
                            var noteCenter = CalcNote(currentString, noteOffset);
                            // Add drawn note to 
                            manager.AddDrawedNote(currentString, noteOffset, note, color, noteCenter);
                        }
                    }
                }
            }

            // Draw notes for each "line" of same note (in all possible places)

            // Collection of fully defined notes.
            List<StringedNoteManager.StringedNoteLine> completedLines = new List<StringedNoteManager.StringedNoteLine>();

            // Get first full line
            var currentLineData = manager.GetNextLine();
            // Get colors for stringed lines of notes
            ColorPool pool = new ColorPool(false);
            // We need g for drawing lines of notes
            Graphics g = Graphics.FromImage(pictureBox1.Image);

            while (currentLineData != null)
            {
                // Add current line to completed lines
                completedLines.Add(currentLineData);
                
                // Get first point of current line of notes
                Point lastPoint = currentLineData.NoteCenterList[0];
                // Reasign color.
                Color color = pool.GetColor();
                currentLineData.Color = color;
                // Create pen with this color.
                Pen currentPen = new Pen(color, 3);
                
                // For all centers in current line. Draw lines from center to center bounding notes.
                for (int j = 1; j < currentLineData.NoteCenterList.Count; j++)
                {
                    Point currentPoint = currentLineData.NoteCenterList[j];
                    g.DrawLine(currentPen, lastPoint, currentPoint);
                    lastPoint = currentPoint;
                }
                currentPen.Dispose();
                // Reasign currentLineData and go to next iteration
                currentLineData = manager.GetNextLine();
            }
            g.Dispose();
            yellowPen.Dispose();

            // Draw all notes over the lines
            foreach(var line in completedLines)
            {
                for(int i = 0; i < line.NoteCenterList.Count; i++)
                {
                    DrawNote(line.Color, line.Color, line.NoteList[i], line.NoteCenterList[i]);
                }
            }

            // Rerfesh picture box
            pictureBox1.Refresh();
        }

        /// <summary>
        /// Open note by graphical representation on combobox = interepet in on Note enum item.
        /// </summary>
        /// <returns> null if no note logical peresentation (No note on this string) </returns>
        private Note? ResolveNoteForString(int stringNumber)
        {
            ComboBox cmb;
            switch (stringNumber)
            {
                case 1:
                    cmb = string1_;
                    break;
                case 2:
                    cmb = string2_;
                    break;
                case 3:
                    cmb = string3_;
                    break;
                case 4:
                    cmb = string4_;
                    break;
                case 5:
                    cmb = string5_;
                    break;
                case 6:
                    cmb = string6_;
                    break;
                default:
                    throw new ArgumentException();
            }
            Note note;
            if (cmb.Text == NoNoteComboText || !Enum.TryParse(cmb.Text, out note))
                return null;
            else
                return note;
        }
        #endregion

        #region Event handlers

        private void stringCmbBox__MouseDown(object sender, MouseEventArgs e)
        {
            // Resolve right button press
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // On right button - set or unset combobox to empty value.
                ComboBox cmb = (ComboBox)sender;
                if (cmb.Text != NoNoteComboText)
                {
                    // Keep a typed note selected, to set it back.
                    cmb.SelectedItem = cmb.Text;
                    cmb.Text = NoNoteComboText;
                }
                else
                    cmb.Text = Convert.ToString(cmb.SelectedItem);
                Redraw();
            }
        }

        private void stringCmbBox__SelectedIndexChanged(object sender, EventArgs e)
        {
            Redraw();
        }
        #endregion

        #region Controls definition

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.string1_ = new System.Windows.Forms.ComboBox();
            this.string2_ = new System.Windows.Forms.ComboBox();
            this.string3_ = new System.Windows.Forms.ComboBox();
            this.string4_ = new System.Windows.Forms.ComboBox();
            this.string5_ = new System.Windows.Forms.ComboBox();
            this.string6_ = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // string1_
            // 
            this.string1_.FormattingEnabled = true;
            this.string1_.Location = new System.Drawing.Point(3, 19);
            this.string1_.Name = "string1_";
            this.string1_.Size = new System.Drawing.Size(46, 21);
            this.string1_.TabIndex = 0;
            this.string1_.SelectedIndexChanged += new System.EventHandler(this.stringCmbBox__SelectedIndexChanged);
            this.string2_.SelectedIndexChanged += new System.EventHandler(this.stringCmbBox__SelectedIndexChanged);
            this.string3_.SelectedIndexChanged += new System.EventHandler(this.stringCmbBox__SelectedIndexChanged);
            this.string4_.SelectedIndexChanged += new System.EventHandler(this.stringCmbBox__SelectedIndexChanged);
            this.string5_.SelectedIndexChanged += new System.EventHandler(this.stringCmbBox__SelectedIndexChanged);
            this.string6_.SelectedIndexChanged += new System.EventHandler(this.stringCmbBox__SelectedIndexChanged);
            this.string1_.MouseDown += new System.Windows.Forms.MouseEventHandler(this.stringCmbBox__MouseDown);
            // 
            // string2_
            // 
            this.string2_.FormattingEnabled = true;
            this.string2_.Location = new System.Drawing.Point(3, 46);
            this.string2_.Name = "string2_";
            this.string2_.Size = new System.Drawing.Size(46, 21);
            this.string2_.TabIndex = 1;
            this.string2_.MouseDown += new System.Windows.Forms.MouseEventHandler(this.stringCmbBox__MouseDown);
            // 
            // string3_
            // 
            this.string3_.FormattingEnabled = true;
            this.string3_.Location = new System.Drawing.Point(3, 73);
            this.string3_.Name = "string3_";
            this.string3_.Size = new System.Drawing.Size(46, 21);
            this.string3_.TabIndex = 2;
            this.string3_.MouseDown += new System.Windows.Forms.MouseEventHandler(this.stringCmbBox__MouseDown);
            // 
            // string4_
            // 
            this.string4_.FormattingEnabled = true;
            this.string4_.Location = new System.Drawing.Point(3, 100);
            this.string4_.Name = "string4_";
            this.string4_.Size = new System.Drawing.Size(46, 21);
            this.string4_.TabIndex = 3;
            this.string4_.MouseDown += new System.Windows.Forms.MouseEventHandler(this.stringCmbBox__MouseDown);
            // 
            // string5_
            // 
            this.string5_.FormattingEnabled = true;
            this.string5_.Location = new System.Drawing.Point(3, 127);
            this.string5_.Name = "string5_";
            this.string5_.Size = new System.Drawing.Size(46, 21);
            this.string5_.TabIndex = 4;
            this.string5_.MouseDown += new System.Windows.Forms.MouseEventHandler(this.stringCmbBox__MouseDown);
            // 
            // string6_
            // 
            this.string6_.FormattingEnabled = true;
            this.string6_.Location = new System.Drawing.Point(3, 154);
            this.string6_.Name = "string6_";
            this.string6_.Size = new System.Drawing.Size(46, 21);
            this.string6_.TabIndex = 5;
            this.string6_.MouseDown += new System.Windows.Forms.MouseEventHandler(this.stringCmbBox__MouseDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(55, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(583, 200);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // StringsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.string6_);
            this.Controls.Add(this.string5_);
            this.Controls.Add(this.string4_);
            this.Controls.Add(this.string3_);
            this.Controls.Add(this.string2_);
            this.Controls.Add(this.string1_);
            this.Name = "StringsControl";
            this.Size = new System.Drawing.Size(641, 215);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
