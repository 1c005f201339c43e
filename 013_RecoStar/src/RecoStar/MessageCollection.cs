/*
 * Collection of Message objects built on CollectionBase, with a read-only indexer and Add and
 * Contains that accept only Message.
 */
using System;

using System.Collections;

namespace RecoStar {

  internal class MessageCollection : CollectionBase {

    #region Binding Support

    public object this[int index] {
      get { return (Message) List[index]; }
    }
    #endregion

    public int Add(Message value) {
      return List.Add(value);
    }

    public bool Contains(Message value) {
      return List.Contains(value);
    }
  }

}
