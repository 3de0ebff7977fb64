/*
 * Loads the scale list from an XML file at construction and answers queries against it: all scale
 * names, or the degree array of one named scale. Each scale is stored as two attributes, a name
 * and a separated string of degrees, which the nested ScaleXML class converts to and from an int
 * array. ScaleHandler is the deserialized root, and its Scales array is what both query methods
 * read.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Linq;
using ChordCreator.ViewServices;

namespace ChordCreator.Services
{
    public class ScalesPredefiner
    {
        /// <summary>
        /// Relative path, so it is resolved against the process's current working directory.
        /// </summary>
        private const string ScalesFileName = "scales.xml";

        private ScaleHandler handler_;

        public string[] GetScaleNames()
        {
            // Names come out in file order, and duplicates are kept as they appear.
            return handler_.Scales.Select(x => x.Name).ToArray();
        }

        public int[] GetDegreesByScale(string name)
        {
            // Single throws InvalidOperationException when no scale, or more than one scale, has
            // this exact case-sensitive name.
            return handler_.Scales.Where(x => x.Name == name).Select(x => x.Degrees).Single();
        }

        public ScalesPredefiner()
        {
            Initialize();
        }

        /// <summary>
        /// Replaces handler_ on every call, so calling it again reloads the file.
        /// </summary>
        public void Initialize()
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(ScaleHandler));

            if (!File.Exists(ScalesFileName))
            {
                MessageHelper.ShowCriticalError("{0} file not found.", ScalesFileName); 
            }

            using (StreamReader reader = new StreamReader(ScalesFileName))
            {
                handler_ = (ScaleHandler)xmlSerializer.Deserialize(reader);
            }
        }

        private List<ScaleXML> CreateScales()
        {
            var scales = new List<ScaleXML>() {
                new ScaleXML(){ Name = "Major (Ionian)", Degrees = new []{ 1, 3, 5, 6, 8, 10, 12} },
                new ScaleXML(){ Name = "Lydian", Degrees = new []{ 1, 3, 5, 7, 8, 10, 12} },
                new ScaleXML(){ Name = "MixoLydian", Degrees = new []{ 1, 3, 5, 6, 8, 10, 11} },
                new ScaleXML(){ Name = "Minor (Eolian)", Degrees = new []{ 1, 3, 4, 6, 8, 9, 11} },
                new ScaleXML(){ Name = "Frygian", Degrees = new []{ 1, 2, 4, 6, 8, 9, 11} },
                new ScaleXML(){ Name = "Dorian", Degrees = new []{ 1, 3, 4, 6, 8, 10, 11} },
                new ScaleXML(){ Name = "Locrian", Degrees = new []{ 1, 2, 4, 6, 7, 9, 11} }
            };

            return scales;
        }

        public class ScaleXML
        {
            [XmlAttribute]
            public string Name { get; set; }
            [XmlIgnore]
            public int[] Degrees { get; set; }

            [XmlAttribute]
            public string ScaleDegrees
            {
                get 
                {
                    System.Text.StringBuilder builder = new System.Text.StringBuilder();
                    foreach (var item in Degrees)
                    {
                        builder.Append(item);
                        builder.Append(',');
                    }
                    // For {1, 3, 5} the loop builds "1,3,5," and the trim drops the trailing
                    // comma, giving "1,3,5".
                    return builder.ToString().Trim(',');
                }
                set 
                {
                    string line = value.Trim();
                    // Semicolons, dots, commas and whitespace all separate values, and empty
                    // pieces are dropped, so " 1; 3 ,5" yields 1, 3 and 5.
                    string[] pieces = line.Split(new char[] { ';', '.', ',' ,' ','\t','\r','\n' }, StringSplitOptions.RemoveEmptyEntries);
                    List<int> degrees = new List<int>();
                    try
                    {
                        foreach (var item in pieces)
                        {
                            degrees.Add(int.Parse(item));
                        }
                    }
                    catch (System.FormatException)
                    {
                        // A non-numeric piece such as "x" surfaces as an XmlException while the
                        // file is being deserialized.
                        throw new XmlException("Scale degrees should be in a,b,c,d format");
                    }

                    Degrees = degrees.ToArray(); 
                }
            }
        }

        public class ScaleHandler
        {
            [XmlArray]
            public ScaleXML[] Scales { get; set; }
        }

    }
}
