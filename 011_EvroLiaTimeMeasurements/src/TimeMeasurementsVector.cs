/*
 * Benchmarks three ways of adding int vectors: TestIntVector, CalculableBasedVector and
 * InterfaceVector. In each of 1000 rounds, every kind does 1000 additions timed by a fresh
 * Stopwatch. Each tick count goes to the console and to a text file.
 */
using System;
using System.IO;
using EvroLia.Geometry;

namespace EvroLia.TimeMeasurements
{
    class TimeMeasurementsVector
    {
        static void Main(string[] args)
        {
            // The relative path is resolved against the current working directory, two levels
            // above it.
            String fileName = "..\\..\\VectorTimeMeasurements.txt";
            // false makes the writer overwrite results from earlier runs instead of appending.
            StreamWriter _fileStreamWriter = new StreamWriter(fileName, false);
            CalculableBasedVector<Int32> intLMWC = new CalculableBasedVector<int>(0, 0);
            TestIntVector tIntVector = new TestIntVector(0, 0);
            InterfaceVector<int, IntArithmetic> InterfaceIntVector = new InterfaceVector<int, IntArithmetic>(0, 0);
            
            // With (2,4) as second operand, TestIntVector and InterfaceVector hold x = 2 × 1000 ×
            // (j+1) after round j, reaching 2,000,000 at the end, within int range.
            CalculableBasedVector<Int32> intLMWC1 = new CalculableBasedVector<int>(2, 4);
            TestIntVector tIntVector1 = new TestIntVector(2, 4);
            InterfaceVector<int, IntArithmetic> InterfaceIntVector1 = new InterfaceVector<int, IntArithmetic>(2, 4);

            int i, j;

            for (j = 0; j < 1000; j++)
            {
                System.Diagnostics.Stopwatch sw1 = new System.Diagnostics.Stopwatch();
                sw1.Start();
                for (i = 0; i < 1000; ++i)
                {
                    tIntVector = TestIntVector.Add(tIntVector, tIntVector1);
                }
                sw1.Stop();
                // ElapsedTicks counts Stopwatch ticks, whose length depends on
                // Stopwatch.Frequency.
                System.Console.WriteLine("Time elapsed / intVector: {0}", sw1.ElapsedTicks);
                _fileStreamWriter.WriteLine("Time elapsed / intVector: {0}", sw1.ElapsedTicks);
                System.Diagnostics.Stopwatch sw2 = new System.Diagnostics.Stopwatch();
                sw2.Start();
                for (i = 0; i < 1000; ++i)
                {
                    intLMWC = CalculableBasedVector<Int32>.Add(intLMWC, intLMWC1);
                }
                    sw2.Stop();
                System.Console.WriteLine("Time elapsed / genVector: {0}", sw2.ElapsedTicks);
                _fileStreamWriter.WriteLine("Time elapsed / genVector: {0}", sw2.ElapsedTicks);
                System.Diagnostics.Stopwatch sw3 = new System.Diagnostics.Stopwatch();
                sw3.Start();
                for (i = 0; i < 1000; ++i)
                {
                    InterfaceIntVector = InterfaceVector<int, IntArithmetic>.Add(InterfaceIntVector, InterfaceIntVector1);
                }
                sw3.Stop();
                System.Console.WriteLine("Time elapsed / interfaceVector: {0}", sw3.ElapsedTicks);
                _fileStreamWriter.WriteLine("Time elapsed / interfaceVector: {0}", sw3.ElapsedTicks);
            }
            // Closing flushes buffered lines into the file.
            _fileStreamWriter.Close();
        }
   
     }
}
