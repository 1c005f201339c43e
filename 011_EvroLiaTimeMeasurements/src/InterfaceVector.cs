/*
 * Two-component generic vector that delegates addition to an arithmetic object of type A. That
 * object is created once per closed type in the static constructor and shared by every instance.
 */
using System;
using EvroLia.Geometry;
using EvroLia.TimeMeasurements;

namespace EvroLia.TimeMeasurements   
{ 
   public struct InterfaceVector<T, A> where A : IArithmetic<T>,new() where T : new()
    {
        private static A arithmetic;
        private T _x;
        private T _y;
        public InterfaceVector(T x, T y)
        {
            this._x = x;
            this._y = y;
        }

        static InterfaceVector()
        {
            // The new() constraint guarantees a parameterless constructor on both branches.
            if (typeof(A).IsValueType)
            {
                A structObject = new A();
                arithmetic = structObject;
            }
            else
                arithmetic = Activator.CreateInstance<A>();
        }

        public static InterfaceVector<T, A> Add(InterfaceVector<T, A> v, InterfaceVector<T, A> w)
        {
            InterfaceVector<T, A> returnVector;
            returnVector._x = arithmetic.Add(v._x, w._x);
            returnVector._y = arithmetic.Add(v._y, w._y);
        return returnVector;
        }
    }
}
