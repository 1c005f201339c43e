/*
 * Writes images to a file through an operator built from an inline project description. Open must
 * come first: it creates the operator, sets its FileName parameter and initializes it. Write then
 * passes each image to that operator, and returns false while no operator exists. Dispose frees
 * the operator before the base class disposes.
 */
using System;

namespace RecoStar.Parameter.Imaging {

  public class ImageFileWriter : ImageFile {

    public ImageFileWriter() {
      m_Project = null;
      m_Operator = null;
    }

    public bool Open(string imageFileName) {
      if (!CreateOperator())
        return false;
      if (!SetParameter("FileName", imageFileName))
        return false;
      return m_Operator.Init();
    }

    public bool Write(PImageWorkItem image) {
      // Reading the field into a local keeps the null check and the Work call on the same
      // reference.
      POperator writer = m_Operator;
      if (writer == null)
        return false;
      return writer.Work(image, false);
    }

    private bool CreateOperator() {
      return CreateOperator("<?xml version='1.0' encoding='ISO-8859-1'?><_Project ><_Collection Name='Libraries'><_Library Type='Dll' BaseName='Recognition'/><_Library Type='Dll' BaseName='Batchprocess'/></_Collection><batchprocess:MultipleImageWriteOperator Name='Operator' /></_Project>\n");
    }

    protected override void Dispose(bool disposing) {
      if (disposing) {
        try {
          FreeOperator();
          GC.SuppressFinalize(this);
        } finally {
          base.Dispose(true);
        }
      } else {
        base.Dispose(false);
      }
    }
  }
}
