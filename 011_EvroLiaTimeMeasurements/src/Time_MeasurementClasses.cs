/*
 * Declares the addition contract that InterfaceVector calls for each component.
 */
using EvroLia.TimeMeasurements;
using EvroLia.Geometry;

namespace EvroLia.TimeMeasurements
{
    public class DataFormatClass
    {
    }

    public interface IArithmetic<T>
    {
        T Add(T a, T b);
    }
}
