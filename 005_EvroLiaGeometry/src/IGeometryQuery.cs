namespace EvroLia.Geometry
{
   using System.Collections.Generic;

   /// <summary>
   /// Definition of the IGeometryQuery interface.
   /// </summary>
   /// <typeparam name="TNumberType">The number type (int and double).</typeparam>
   /// <typeparam name="TPointType">The vector type (IntVectro2D and DoubleVector2D).</typeparam>
   public interface IGeometryQuery<TNumberType, TPointType>
   {
      /// <summary>
      /// Adds a new geometric object to this collection.
      /// </summary>
      /// <param name="newEntry">The object to be added.</param>
      void AddCollectionEntry(IGeometry<TNumberType, TPointType> newEntry);

      /// <summary>
      /// Finds all objects that lie within the specified window (integer values).
      /// </summary>
      /// <param name="window">The specified window.</param>
      /// <returns>Returns a collection of all objects that lie within the window.</returns>
      ICollection<IGeometry<TNumberType, TPointType>> FindAllObjectsInsideWindow(IntParallelogram window);

      /// <summary>
      /// Finds all objects that lie within the specified window (double values).
      /// </summary>
      /// <param name="window">The specified window.</param>
      /// <returns>Returns a collection of all objects that lie within the window.</returns>
      ICollection<IGeometry<TNumberType, TPointType>> FindAllObjectsInsideWindow(DoubleParallelogram window);

      /// <summary>
      /// Finds all objects that lie within the specified window (integer values).
      /// </summary>
      /// <param name="window">The specified window.</param>
      /// <returns>Returns a collection of all objects that lie within the window.</returns>
      ICollection<IGeometry<TNumberType, TPointType>> FindAllObjectsInsideWindow(IntParaxialRectangle window);

      /// <summary>
      /// Finds all objects that lie within the specified window (double values).
      /// </summary>
      /// <param name="window">The specified window.</param>
      /// <returns>Returns a collection of all objects that lie within the window.</returns>
      ICollection<IGeometry<TNumberType, TPointType>> FindAllObjectsInsideWindow(DoubleParaxialRectangle window);
   }
}
