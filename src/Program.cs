/*
 * Times the same workload run sequentially and then with Parallel.For, printing both durations and
 * their ratio, then shows a background task running alongside Main. Each of the 100 passes
 * recomputes every element of the random array into wyniki, so both timings cover identical work.
 */
using System;
using System.Threading.Tasks;

namespace ElementyProgramowaniaWspółbieżnego
{
    class Program
    {
        static double obliczenia (double argument)
        {
            for (int i = 0; i < 100; i++)
            {
                // Inputs from NextDouble lie in [0,1), where Asin(Sin(x)) returns roughly x, so
                // the loop mainly burns CPU time.
                argument = Math.Asin(Math.Sin(argument));
            }
            return argument;
        }

        static void Main(string[] args)
        {
            int rozmiarTablicy = 10_000;

            Random los = new Random();
            double[] tablica = new double[rozmiarTablicy];

            for (int i = 0; i < tablica.Length; i++)
                tablica[i] = los.NextDouble();

            int powtorzenia = 100;

            double[] wyniki = new double[tablica.Length];

            int czas1 = Environment.TickCount;

            for (int j = 0; j < powtorzenia; j++) {              
                for (int i = 0; i < tablica.Length; i++)
                {
                    wyniki[i] = obliczenia(tablica[i]);
                }   
            }
            int czasSekw = Environment.TickCount - czas1;

            Console.WriteLine("Obliczenia sekwencyjne trwały " + czasSekw + " ms");

            czas1 = Environment.TickCount;

            for (int j = 0; j < powtorzenia; j++)
            {
                // Each iteration writes only its own wyniki[i], so iterations need no locking.
                Parallel.For(0, tablica.Length,
                i => { wyniki[i] = obliczenia(tablica[i]); });
            }
            int czasWspolb = Environment.TickCount - czas1;

            Console.WriteLine("Obliczenia współbieżne trwały " + czasWspolb + " ms");
            // Division is on doubles, so 800 ms over 200 ms gives 4, and a zero parallel time
            // gives Infinity rather than an exception.
            Console.WriteLine("Przyspieszenie: "+((double)czasSekw/czasWspolb));

            Console.WriteLine("1");
            var z = Task.Run(() =>
            {
                Console.WriteLine("t1");
                System.Threading.Thread.Sleep(3000);
                Console.WriteLine("t2");
            });
            // The order of "2" and "t1" can vary, while the 3000 ms sleep usually puts "2" before
            // "t2".
            Console.WriteLine("2");
            // Blocks until the task ends, so "3" always follows "t2".
            z.Wait();
            Console.WriteLine("3");

        }
    }
}
