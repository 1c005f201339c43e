/*
 * Small cursor-based parser over a string. Open sets the text and resets m_ReadPosition, and every
 * other member reads from or advances that position. Open must be called first, because
 * HasUnreadText reads the length of m_Text. Errors go through TellError, which throws a
 * SerializationException that quotes the whole text.
 */
using System;

namespace EvroLia.Serialization
{
  public class StringParser
  {
    protected int m_ReadPosition;
    protected string m_Text;

    public StringParser()
    {
    }

    public void Open(string text)
    {
      m_ReadPosition = 0;
      m_Text = text;
    }

    /// <summary>
    /// Produces messages such as "Missing digit. Value: '0[2,3]'". Subclasses may override it.
    /// </summary>
    public virtual void TellError(string message)
    {
      string text = String.Format("{0} Value: '{1}'", message, m_Text);
      throw new SerializationException(text);
    }

    public bool HasUnreadText
    {
      get { return m_ReadPosition < m_Text.Length; }
    }

    public void SkipWhiteSpace()
    {
      while (HasUnreadText)
      {
        char symbol = m_Text[m_ReadPosition];
        switch (symbol)
        {
          case ' ':
          case '\t':
          case '\r':
          case '\n':
            m_ReadPosition++;
            break;
          // Vertical tab and form feed are not skipped; they stop scanning like any other
          // character.
          case '\v':
          case '\f':
          default:
            return;
        }
      }
    }

    public bool TrySkip(char c)
    {
      if (HasUnreadText && m_Text[m_ReadPosition] == c)
      {
        m_ReadPosition++;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Matches all or nothing. On a partial match, such as "sta" at the end of the text tested
    /// against "start", the position is left unchanged.
    /// </summary>
    public bool TrySkip(string s)
    {
      for (int i = 0; i < s.Length; i++)
      {
        if (m_ReadPosition + i >= m_Text.Length)
        {
          return false;
        }
        if (m_Text[m_ReadPosition + i] != s[i])
        {
          return false;
        }
      }
      m_ReadPosition += s.Length;
      return true;
    }

    /// <returns>
    /// -1 if minus sign found.
    ///  1 if no sign or plus sign read.
    /// </returns>
    public int ReadSign()
    {
      if (HasUnreadText)
      {
        switch (m_Text[m_ReadPosition])
        {
          case '-':
            m_ReadPosition++;
            return -1;
          case '+':
            m_ReadPosition++;
            return 1;
          default:
            return 1;
        }
      }
      return 1;
    }

    /// <returns>
    /// positive or negative int.
    /// </returns>
    public int ReadInt()
    {
      int sign = ReadSign();
      int result = 0;
      bool hasDigit = false;

      while (HasUnreadText)
      {
        char symbol = m_Text[m_ReadPosition];
        if (symbol < '0' || symbol > '9')
        {
          break;
        }
        result *= 10;
        result += symbol - '0';
        hasDigit = true;
        m_ReadPosition++;
      }
      if (!hasDigit)
      {
        this.TellError("Missing digit.");
      }
      return sign * result;
    }

    /// <summary>
    /// The default applies only when the text is used up. Any remaining non-numeric text still
    /// fails in ReadInt.
    /// </summary>
    public int ReadInt(int defaultValue)
    {
      if (HasUnreadText)
      {
        return ReadInt();
      }
      return defaultValue;
    }
  }
}
