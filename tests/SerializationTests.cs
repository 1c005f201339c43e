/*
 * Defines a small object graph and checks that an XML store writes it and reads it back, both
 * through a string and through a file. The graph is a shelf with attributes, one element, child
 * books and a book-to-book reference. The attribute on each field decides how it is written.
 * XmlReference keeps object identity across the round trip. The second test checks rejections of
 * an unmarked type, an altered reference, stray list text and a braced geometry string.
 */
using System.Collections.Generic;
using System.IO;
using EvroLia.Geometry;
using EvroLia.Serialization;
using Xunit;

namespace Tests
{
    [XmlSerializable("Shelf")]
    public class Shelf
    {
        [XmlAttribute]
        public string Label;

        [XmlAttribute]
        public int Level;

        [XmlAttribute]
        public IntParallelogram Box;

        [XmlElement]
        public Book Featured;

        [XmlChildren]
        public List<Book> Books = new List<Book>();

        /// <summary>
        /// MakeShelf leaves Loans null; only the rejection test fills it.
        /// </summary>
        [XmlElementList]
        public List<Book> Loans;
    }

    [XmlSerializable("Book")]
    public class Book
    {
        [XmlAttribute]
        public string Title;

        [XmlAttribute]
        public char Mark;

        [XmlReference]
        public Book Sequel;
    }

    [XmlSerializable("Novel")]
    public class Novel : Book
    {
        [XmlAttribute]
        public int Pages;
    }

    public class SerializationTests
    {
        private static Shelf MakeShelf()
        {
            var second = new Book { Title = "Two", Mark = 'b' };
            var first = new Book { Title = "One", Mark = 'a', Sequel = second };
            // The label holds & and < so that writing must escape them and reading must restore
            // them.
            var shelf = new Shelf { Label = "A&B <top>", Level = 3, Box = new IntParallelogram(0, 0, 10, 0, 0, 5) };
            // A lone surrogate is no valid XML text and goes through the hex form.
            shelf.Featured = new Novel { Title = "Featured", Mark = '\uD800', Pages = 300 };
            shelf.Books.Add(first);
            shelf.Books.Add(second);
            // A book with no title reads back with a null title.
            shelf.Books.Add(new Book { Mark = 'c' });
            return shelf;
        }

        private static void AssertSameShelf(Shelf back)
        {
            Assert.Equal("A&B <top>", back.Label);
            Assert.Equal(3, back.Level);
            Assert.Equal("0 0 10 0 0 5", back.Box.ToString());
            Assert.Equal("Featured", back.Featured.Title);
            Assert.Equal('\uD800', back.Featured.Mark);
            // Featured is declared as Book but holds a Novel, so Pages comes back only if the
            // subclass is restored.
            Assert.Equal(300, ((Novel)back.Featured).Pages);
            Assert.Equal(new[] { "One", "Two", null }, back.Books.ConvertAll(b => b.Title));
            Assert.Equal('a', back.Books[0].Mark);
            // The first book's sequel is the very object read as the second book, not a copy.
            Assert.Same(back.Books[1], back.Books[0].Sequel);
        }

        [Fact]
        public void ObjectGraphRoundTripsThroughStringAndFile()
        {
            string xml = XmlStore.ToString(MakeShelf());
            AssertSameShelf((Shelf)XmlStore.FromString(xml, typeof(Shelf)));

            // A guid in the name keeps concurrent runs apart, and finally deletes the file even
            // when an assertion fails.
            string file = Path.Combine(Path.GetTempPath(), "evrolia-shelf-" + System.Guid.NewGuid() + ".xml");
            try
            {
                XmlStore.ToFile(file, MakeShelf());
                AssertSameShelf((Shelf)XmlStore.FromFile(file, typeof(Shelf)));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void UnknownReferencesAndTypesAreRejected()
        {
            Assert.False(XmlStore.CanSerialize(typeof(string)));
            // Prefixing the sequel value with 9 makes the reference point to no object that was
            // written.
            string xml = XmlStore.ToString(MakeShelf()).Replace("Sequel=\"", "Sequel=\"9");
            Assert.Throws<SerializationException>(() => XmlStore.FromString(xml, typeof(Shelf)));

            // Stray text in a list element and a parsed text with braces are reported as they are.
            string loans = XmlStore.ToString(new Shelf { Loans = new List<Book> { new Book() } }).Replace("<Loans>", "<Loans>x");
            Assert.Equal("Unexpected node type in XML: Text", Assert.Throws<SerializationException>(() => XmlStore.FromString(loans, typeof(Shelf))).Message);
            Assert.Equal("Missing digit. Value: '1 2 3 4 5 {x}'", Assert.Throws<SerializationException>(() => new IntParallelogram("1 2 3 4 5 {x}")).Message);
        }
    }
}
