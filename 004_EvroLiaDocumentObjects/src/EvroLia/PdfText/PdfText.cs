/*
 * Holds text as an ordered list of lines, each holding positioned characters whose font settings
 * come from one TextProperties store owned by the PdfText. New characters always go to the last
 * line. A line break starts a new line, and the first line is created on the first add. The Xml
 * attributes choose how XmlStore writes each part, with a character's TextProperty stored as a
 * reference.
 */
using System.Collections.Generic;
using EvroLia.DocumentObjects;
using EvroLia.Serialization;

namespace EvroLia.PdfText
{
    [XmlSerializable("PdfText")]
    public class PdfText
    {
        /// <summary>
        /// Registers the types that appear inside a PdfText with XmlStore; a static constructor
        /// runs before the first PdfText is created or a static member is used.
        /// </summary>
        static PdfText()
        {
            XmlStore.RegisterType(typeof(TextProperty));
            XmlStore.RegisterType(typeof(PdfTextLine));
            XmlStore.RegisterType(typeof(PdfCharacter));
        }

        private TextProperties _textPropertyCenter = new TextProperties();
        private List<PdfTextLine> _textLines = new List<PdfTextLine>();

        public PdfText()
        {
        }

        [XmlElement]
        public TextProperties PdfTextProperties
        {
            get
            {
                return _textPropertyCenter;
            }
        }

        [XmlChildren]
        public List<PdfTextLine> TextLines
        {
            get
            {
                return _textLines;
            }
        }

        /// <summary>
        /// Returns true only when a character was stored. Codes 0 to 31 other than '\n' are dropped
        /// with false, and '\n' appends a new line and also returns false. On an empty PdfText a
        /// '\n' first creates the initial line, so the text ends with two empty lines.
        /// </summary>
        public bool AddCharacter(char code, int x, int y, int width, int fontSize, double alpha, FontFamily fontFamily, FontStyle fontStyle, bool visible = true)
        {
            if (code <= 31 && code != '\n')   // < (Space) and \n (Newline) are the only allowed control codes
            {
                return false;
            }
            if (_textLines.Count == 0)
            {
                TextLines.Add(new PdfTextLine());
            }

            if (code == '\n')
            {
                TextLines.Add(new PdfTextLine());
                return false;
            }

            PdfTextLine textLine = _textLines[_textLines.Count - 1];


            // The character keeps the object returned by GetOrAddTextProperty on the shared store
            // instead of its own copy of the font values.
            ITextProperty _textProperty = _textPropertyCenter.GetOrAddTextProperty(fontSize, alpha, fontFamily, fontStyle);
            PdfCharacter character = new PdfCharacter(code, x, y, width, _textProperty, visible);
            textLine.Characters.Add(character);
            return true;
        }

        /// <summary>
        /// Stores the given character as is, with no code filtering or line-break handling,
        /// creating the first line only if none exists.
        /// </summary>
        public void AddCharacter(PdfCharacter character)
        {
            if (_textLines.Count == 0)
            {
                TextLines.Add(new PdfTextLine());
            }
            PdfTextLine textLine = _textLines[_textLines.Count - 1];
            textLine.Characters.Add(character);
        }

        public void AddNewLine()
        {
            TextLines.Add(new PdfTextLine());
        }
    }

    /// <summary>
    /// Data record for one character; the constructor without parameters leaves every field at its
    /// default, and TextProperty is serialized as a reference rather than inline.
    /// </summary>
    [XmlSerializable("PdfCharacter")]
    public class PdfCharacter
    {
        private char _code;
        private int _x;
        private int _y;
        private int _width;
        private bool _visible;
        private ITextProperty _textProperty;

        public PdfCharacter()
        {
        }

        public PdfCharacter(char code, int x, int y, int width, ITextProperty textProperty, bool visible = true)
        {
            _code = code;
            _x = x;
            _y = y;
            _width = width;
            _visible = visible;
            _textProperty = textProperty;
        }

        [XmlAttribute]
        public char Code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
            }
        }

        [XmlAttribute]
        public int X
        {
            get
            {
                return _x;
            }
            set
            {
                _x = value;
            }
        }

        [XmlAttribute]
        public int Y
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
            }
        }

        [XmlAttribute]
        public int Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }

        [XmlAttribute]
        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                _visible = value;
            }
        }

        [XmlReference]
        public ITextProperty TextProperty
        {
            get
            {
                return _textProperty;
            }
            set
            {
                _textProperty = value;
            }
        }
    }
}
