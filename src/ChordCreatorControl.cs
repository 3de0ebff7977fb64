/*
 * Lets the user pick a tonic and a predefined scale, tick some of the scale's notes as a chord
 * form, and see that form built on every degree. Both combo boxes share one handler. That handler
 * rebuilds scale_, refills the note checklist, clears old chords and redraws the fretboard with
 * the scale's notes. The create button passes the ticked notes and scale_ to ChordResolver and
 * lists the chords it returns. Choosing a listed chord redraws the fretboard with only that
 * chord's notes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ChordCreator.Model;
using ChordCreator.Services;
using ChordCreator.View.StringsFunctionality;

namespace ChordCreator
{
    /// <summary>
    /// Main control: choice of scale, chord form, and chords of this form on each degree of scale.
    /// </summary>
    public class ChordCreatorControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Must exist before the scale combo gets a selection, because that selection runs the
        /// handler that asks this object for degrees.
        /// </summary>
        private readonly ScalesPredefiner predefiner_;
        private Scale scale_;
        #endregion

        #region Controls

        private StringsControl stringsControl_;
        private Label tonicLbl_;
        private ComboBox tonicCmb_;
        private Label scaleLbl_;
        private ComboBox scaleCmb_;
        private Label notesLbl_;
        private CheckedListBox notesChkList_;
        private Button createBtn_;
        private Label chordsLbl_;
        private TextBox chordsTxt_;
        private ListBox chordsLst_;
        #endregion

        #region Ctors

        public ChordCreatorControl()
        {
            // Init contained controls
            InitializeComponent();

            // Fill combo boxes with notes and predefined scales
            predefiner_ = new ScalesPredefiner();
            tonicCmb_.Items.AddRange(Enum.GetNames(typeof(Note)));
            scaleCmb_.Items.AddRange(predefiner_.GetScaleNames());

            // Open on first scale from C
            tonicCmb_.SelectedItem = Note.C.ToString();
            // Setting the tonic above fires the shared handler while no scale is selected, so the
            // handler returns early; this line fires it again and builds the first scale.
            scaleCmb_.SelectedIndex = 0;
        }
        #endregion

        #region Event handlers

        private void scaleCmb__SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tonicCmb_.SelectedItem == null || scaleCmb_.SelectedItem == null)
                return;

            // Pick notes of scale degrees out of chromatic scale from tonic.
            scale_ = new Scale(tonicCmb_.SelectedItem.ToString());
            Note[] chromaticScale = scale_.GenerateChromaticScale();
            // Degrees are 1-based chromatic positions: Minor (Eolian) gives 1,3,4,6,8,9,11, which
            // from D picks D E F G A As C.
            scale_.SetConcreteScale(predefiner_.GetDegreesByScale(scaleCmb_.SelectedItem.ToString())
                .Select(x => chromaticScale[x - 1])
                .ToList());

            ScaleNote[] notes = scale_.GetConcreteScale();
            notesChkList_.Items.Clear();
            notesChkList_.Items.AddRange(notes);
            chordsTxt_.Clear();
            chordsLst_.Items.Clear();
            stringsControl_.DrawHUD();
            stringsControl_.ShowNotes(notes);
        }

        private void createBtn__Click(object sender, EventArgs e)
        {
            // Items are the ScaleNote objects added by the selection handler, so the cast holds;
            // with nothing ticked the call still runs and gives empty chord text.
            List<ScaleNote> chordForm = notesChkList_.CheckedItems.Cast<ScaleNote>().ToList();
            List<ChordScale> chords;
            chordsTxt_.Text = new ChordResolver(scale_).FormOutput(chordForm, out chords);
            chordsLst_.Items.Clear();
            chordsLst_.Items.AddRange(chords.ToArray());
        }

        private void chordsLst__SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the list leaves SelectedItem null, so the cast yields null and the
            // fretboard is left as it is.
            ChordScale chord = chordsLst_.SelectedItem as ChordScale;
            if (chord == null)
                return;
            stringsControl_.DrawHUD();
            stringsControl_.ShowNotes(chord.Notes);
        }
        #endregion

        #region Controls definition

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.stringsControl_ = new ChordCreator.View.StringsFunctionality.StringsControl();
            this.tonicLbl_ = new System.Windows.Forms.Label();
            this.tonicCmb_ = new System.Windows.Forms.ComboBox();
            this.scaleLbl_ = new System.Windows.Forms.Label();
            this.scaleCmb_ = new System.Windows.Forms.ComboBox();
            this.notesLbl_ = new System.Windows.Forms.Label();
            this.notesChkList_ = new System.Windows.Forms.CheckedListBox();
            this.createBtn_ = new System.Windows.Forms.Button();
            this.chordsLbl_ = new System.Windows.Forms.Label();
            this.chordsTxt_ = new System.Windows.Forms.TextBox();
            this.chordsLst_ = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // stringsControl_
            // 
            this.stringsControl_.Location = new System.Drawing.Point(3, 3);
            this.stringsControl_.Name = "stringsControl_";
            this.stringsControl_.TabIndex = 0;
            // 
            // tonicLbl_
            // 
            this.tonicLbl_.AutoSize = true;
            this.tonicLbl_.Location = new System.Drawing.Point(9, 228);
            this.tonicLbl_.Name = "tonicLbl_";
            this.tonicLbl_.Text = "Tonic:";
            // 
            // tonicCmb_
            // 
            this.tonicCmb_.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tonicCmb_.Location = new System.Drawing.Point(12, 246);
            this.tonicCmb_.Name = "tonicCmb_";
            this.tonicCmb_.Size = new System.Drawing.Size(60, 21);
            this.tonicCmb_.TabIndex = 1;
            this.tonicCmb_.SelectedIndexChanged += new System.EventHandler(this.scaleCmb__SelectedIndexChanged);
            // 
            // scaleLbl_
            // 
            this.scaleLbl_.AutoSize = true;
            this.scaleLbl_.Location = new System.Drawing.Point(85, 228);
            this.scaleLbl_.Name = "scaleLbl_";
            this.scaleLbl_.Text = "Scale:";
            // 
            // scaleCmb_
            // 
            this.scaleCmb_.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scaleCmb_.Location = new System.Drawing.Point(88, 246);
            this.scaleCmb_.Name = "scaleCmb_";
            this.scaleCmb_.Size = new System.Drawing.Size(160, 21);
            this.scaleCmb_.TabIndex = 2;
            this.scaleCmb_.SelectedIndexChanged += new System.EventHandler(this.scaleCmb__SelectedIndexChanged);
            // 
            // notesLbl_
            // 
            this.notesLbl_.AutoSize = true;
            this.notesLbl_.Location = new System.Drawing.Point(9, 278);
            this.notesLbl_.Name = "notesLbl_";
            this.notesLbl_.Text = "Chord form (tick notes of scale):";
            // 
            // notesChkList_
            // 
            this.notesChkList_.CheckOnClick = true;
            this.notesChkList_.Location = new System.Drawing.Point(12, 296);
            this.notesChkList_.Name = "notesChkList_";
            this.notesChkList_.Size = new System.Drawing.Size(236, 214);
            this.notesChkList_.TabIndex = 3;
            // 
            // createBtn_
            // 
            this.createBtn_.Location = new System.Drawing.Point(12, 522);
            this.createBtn_.Name = "createBtn_";
            this.createBtn_.Size = new System.Drawing.Size(236, 30);
            this.createBtn_.TabIndex = 4;
            this.createBtn_.Text = "Create chords";
            this.createBtn_.Click += new System.EventHandler(this.createBtn__Click);
            // 
            // chordsLbl_
            // 
            this.chordsLbl_.AutoSize = true;
            this.chordsLbl_.Location = new System.Drawing.Point(265, 228);
            this.chordsLbl_.Name = "chordsLbl_";
            this.chordsLbl_.Text = "Chords (a line a chord note, a column a degree of scale):";
            // 
            // chordsTxt_
            // 
            this.chordsTxt_.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 10F);
            this.chordsTxt_.Location = new System.Drawing.Point(268, 246);
            this.chordsTxt_.Multiline = true;
            this.chordsTxt_.Name = "chordsTxt_";
            this.chordsTxt_.ReadOnly = true;
            this.chordsTxt_.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.chordsTxt_.Size = new System.Drawing.Size(330, 306);
            this.chordsTxt_.TabIndex = 5;
            this.chordsTxt_.WordWrap = false;
            // 
            // chordsLst_
            // 
            this.chordsLst_.Location = new System.Drawing.Point(614, 246);
            this.chordsLst_.Name = "chordsLst_";
            this.chordsLst_.Size = new System.Drawing.Size(138, 306);
            this.chordsLst_.TabIndex = 6;
            this.chordsLst_.SelectedIndexChanged += new System.EventHandler(this.chordsLst__SelectedIndexChanged);
            // 
            // ChordCreatorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chordsLst_);
            this.Controls.Add(this.chordsTxt_);
            this.Controls.Add(this.chordsLbl_);
            this.Controls.Add(this.createBtn_);
            this.Controls.Add(this.notesChkList_);
            this.Controls.Add(this.notesLbl_);
            this.Controls.Add(this.scaleCmb_);
            this.Controls.Add(this.scaleLbl_);
            this.Controls.Add(this.tonicCmb_);
            this.Controls.Add(this.tonicLbl_);
            this.Controls.Add(this.stringsControl_);
            this.Name = "ChordCreatorControl";
            this.Size = new System.Drawing.Size(764, 566);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
