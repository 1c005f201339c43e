namespace EvroLia.Messaging
{
  using System;

  /// <summary>
  /// The kinds of hints that the EvroLia parts throw.
  /// </summary>
  public enum HintType
  {
    BAD_VECTOR_DIRECTION,
    BIG_CODELENGTH,
    BreakInGraphStructure,
    CANNOT_PERFORM,
    DevelopmentHint,
    ErrorInNoninvertibleMatrix,
    InternalContradiction,
    MISSING_IMPLEMENTATION,
    ParameterIllegalEquals,
    wrong_input,
    PageCountNotOne,
    CharacterGraphIndexOutOfBounds,
    HintPreconditionFailed,
    HintAlreadyDone,
    ParameterContentInvalid,
    FamilyAndSpecificStyleNozero,
    HintComment,
    DocumentObject_TryingToAddChildWithWrongType,
    NullGeometryAfterUpdate,
    SystemError,
    LogicError,
    DocumentObject_FontPropertyAlreadyRegisteredCantChagneIt,
    Error,
    TextBlockWithMoreThanOneFamily,
    IncongruousData,
    UNEXPECTEDBEHAVIOUR_EXCEPTION
  }

  /// <summary>
  /// The exception that the EvroLia parts throw: it carries a HintType or a free message.
  /// </summary>
  public class Hint : Exception
  {
    public Hint(HintType type)
      : base(type.ToString())
    {
    }

    public Hint(string message)
      : base(message)
    {
    }
  }
}
