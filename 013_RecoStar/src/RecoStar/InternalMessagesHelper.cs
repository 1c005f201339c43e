/*
 * Holds no members; its private constructor prevents creating instances.
 */
using stdapi;

namespace RecoStar {
  internal class InternalMessagesHelper
  {

    // Utility Class

    private InternalMessagesHelper()
    {
    }
  }
}
