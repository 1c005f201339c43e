/*
 * A hand-written int vector as a non-generic baseline, plus the int arithmetic that
 * InterfaceVector uses.
 */
namespace EvroLia.TimeMeasurements   
{
   public struct TestIntVector
   {
       private int _x;
       private int _y;
       public TestIntVector(int x, int y)
       {
           this._x = x;
           this._y = y;
       }
       public static TestIntVector Add(TestIntVector v1, TestIntVector v2)
       {
           TestIntVector returnVector;
           returnVector._x = v1._x + v2._x;
           returnVector._y = v1._y + v2._y;
           return returnVector;
       }
   }

    public struct IntArithmetic : IArithmetic<int>
    {
        /// <summary>
        /// InterfaceVector's static constructor creates this struct with new IntArithmetic().
        /// </summary>
        public int Add(int a, int b)
        {
            return a + b;
        }
    }
}
