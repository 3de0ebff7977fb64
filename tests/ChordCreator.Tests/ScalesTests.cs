/*
 * Tests ScalesPredefiner, which reads scales.xml from the current directory, along with Scale and
 * ChordResolver built on its degrees. Helpers point the current directory either at the shipped
 * file or at a fresh temporary folder with given content or none. ConcreteScale repeats the
 * control's way of picking notes by degree. Because the current directory is process-wide, the
 * assembly attribute turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ChordCreator.Model;
using ChordCreator.Services;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ChordCreator.Tests
{
    public class ScalesTests
    {
        internal static void UseShippedScales()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        private static string UseScalesFolder(string scalesXml)
        {
            // A random folder per call keeps runs apart; passing null leaves it without
            // scales.xml.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            if (scalesXml != null)
                File.WriteAllText(Path.Combine(folder, "scales.xml"), scalesXml);
            Environment.CurrentDirectory = folder;
            return folder;
        }

        internal static Scale ConcreteScale(string tonic, string scaleName)
        {
            Scale scale = new Scale(tonic);
            Note[] chromaticScale = scale.GenerateChromaticScale();
            scale.SetConcreteScale(new ScalesPredefiner().GetDegreesByScale(scaleName)
                .Select(x => chromaticScale[x - 1]).ToList());
            return scale;
        }

        [Fact]
        public void ShippedScalesListInFileOrder()
        {
            UseShippedScales();
            ScalesPredefiner predefiner = new ScalesPredefiner();

            Assert.Equal(new[] { "Major (Ionian)", "Lydian", "MixoLydian", "Minor (Eolian)", "Frygian", "Dorian", "Locrian" },
                predefiner.GetScaleNames());
            Assert.Equal(new[] { 1, 3, 4, 6, 8, 9, 11 }, predefiner.GetDegreesByScale("Minor (Eolian)"));
            // Names match case-sensitively, and an unknown name throws.
            Assert.Throws<InvalidOperationException>(() => predefiner.GetDegreesByScale("minor (eolian)"));
        }

        [Fact]
        public void DegreesTakeAnySeparatorAndRejectNonNumbers()
        {
            // Spaces, semicolons, commas and dots all separate degrees, and blanks around them are
            // dropped.
            UseScalesFolder("<ScaleHandler><Scales><ScaleXML Name=\"S\" ScaleDegrees=\" 1; 3 ,5.8\" /></Scales></ScaleHandler>");
            Assert.Equal(new[] { 1, 3, 5, 8 }, new ScalesPredefiner().GetDegreesByScale("S"));

            UseScalesFolder("<ScaleHandler><Scales><ScaleXML Name=\"S\" ScaleDegrees=\"1,x,5\" /></Scales></ScaleHandler>");
            // Parsing happens in the constructor, which reports a non-number as an
            // InvalidOperationException wrapping an XmlException.
            var error = Assert.Throws<InvalidOperationException>(() => new ScalesPredefiner());
            Assert.IsType<XmlException>(error.InnerException);
        }

        [Fact]
        public void MissingFileShowsCriticalError()
        {
            UseScalesFolder(null);
            List<string> shownTexts = new List<string>();
            // The missing-file message box is modal, so this timer, ticking inside the box's
            // message loop, records and closes each open form; without it the constructor call
            // would wait for the box to be closed.
            Timer closer = new Timer() { Interval = 200 };
            closer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The message box of Mono keeps its text in a private field.
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    // Forms without that field give their Text.
                    shownTexts.Add(text == null ? box.Text : (string)text.GetValue(box));
                    box.Close();
                }
            };
            closer.Start();

            // The box is shown first, and then the constructor throws.
            Assert.Throws<FileNotFoundException>(() => new ScalesPredefiner());
            closer.Dispose();

            Assert.Single(shownTexts);
            Assert.StartsWith("scales.xml file not found. Reinstalling may fix this problem.", shownTexts[0]);
        }

        [Fact]
        public void ConcreteScaleNumbersPickedNotes()
        {
            UseShippedScales();
            ScaleNote[] notes = ConcreteScale("D", "Major (Ionian)").GetConcreteScale();

            Assert.Equal("D E Fs G A B Cs", string.Join(" ", notes.Select(x => x.ToString())));
            Assert.Equal(Enumerable.Range(1, 7), notes.Select(x => x.Degree));
        }

        [Fact]
        public void ChordResolverBuildsFormOnEachDegree()
        {
            UseShippedScales();
            Scale scale = ConcreteScale("D", "Major (Ionian)");
            // The odd degrees below 6, that is 1, 3 and 5, give D, Fs and A, a triad form.
            List<ScaleNote> form = scale.GetConcreteScale().Where(x => x.Degree % 2 == 1 && x.Degree < 6).ToList();
            List<ChordScale> chords;

            string text = new ChordResolver(scale).FormOutput(form, out chords);

            // Each line holds one form note for all seven degrees in order, and the trailing
            // newline leaves an empty last piece.
            Assert.Equal(new[] { "D,E,Fs,G,A,B,Cs", "Fs,G,A,B,Cs,D,E", "A,B,Cs,D,E,Fs,G", "" },
                text.Split(new[] { Environment.NewLine }, StringSplitOptions.None));
            Assert.Equal(new[] { "DFsA", "EGB", "FsACs", "GBD", "ACsE", "BDFs", "CsEG" }, chords.Select(x => x.ToString()));
            // The chord on degree 7 wraps past the scale's end: Cs, E and G carry degrees 7, 2 and
            // 4.
            Assert.Equal(new[] { 7, 2, 4 }, chords[6].Notes.Select(x => x.Degree));

            // An empty form still yields seven chords but no text.
            Assert.Equal("", new ChordResolver(scale).FormOutput(new List<ScaleNote>(), out chords));
            Assert.Equal(7, chords.Count);
        }
    }
}
