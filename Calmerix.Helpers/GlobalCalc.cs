using System;
using System.Collections.Generic;
using System.Linq;

namespace Calmerix.Helpers
{
    public static class GlobalCalc
    {
       
        /// <summary>
        /// Função de interpolação.
        /// </summary>
        /// <param name="x">ponto desejado de plotar.</param>
        /// <param name="x0">ponto de referência de x0.</param>
        /// <param name="x1">ponto de referência de x1.</param>
        /// <param name="y0">ponto no eixo do y, para ser interpolado.</param>
        /// <param name="y1">ponto no eixo do y, para ser interpolado.</param>
        public static double Interpolate(double x, double x0, double x1, double y0, double y1)
        {
            // Coincident reference points would divide by zero, so the midpoint of y0 and y1 is
            // returned regardless of x.
            if ((x1 - x0) == 0) return (y0 + y1) / 2;
            return y0 + (x - x0) * (y1 - y0) / (x1 - x0);
        }



        /// <summary>
        /// Calcul de RMS.
        /// </summary>
        /// <param name="value">Valor no eixo vertical.</param>
        /// <param name="time">Valor no eixo horizontal.</param>
        /// <returns>Resultado de RMS.</returns>
        public static  double RMS_Calcul(List<double> value, List<double> time)
        {
            double sum = 0;

            // Each sample value holds from its own time to the next, so the last value is never
            // weighted and fewer than two samples leave the sum at zero.
            for (int i = 0; i < time.Count - 1; i++)
            {
                sum+=(value[i] * value[i] * (time.ElementAt(i + 1) - time.ElementAt(i)));
            }

            // Divides by the last time, not the span, so the time axis is assumed to start at 0;
            // values 2 and 4 at times 0, 1, 3 give sqrt((4*1 + 16*2)/3) = sqrt(12).
            if (time.Count > 0)
                return Math.Sqrt(sum / time.Last());
            else
                return 0;

        }

       /// <summary>
        /// Calcul de média.
        /// </summary>
        /// <param name="value">Valor no eixo vertical.</param>
        /// <param name="time">Valor no eixo horizontal.</param>
        /// <returns>Resultado de média.</returns>
        public static double Average_Calcul(List<double> value, List<double> time)
        {
            double sum = 0;

            // Same step weighting as the RMS; values 2 and 4 at times 0, 1, 3 give (2*1 + 4*2)/3 =
            // 10/3.
            for (int i = 0; i < time.Count - 1; i++)
            {
                sum+= (value[i] * (time.ElementAt(i + 1) - time.ElementAt(i)));
            }

            if (time.Count > 0)
                return sum / time.Last();
            else
                return 0;
        }

        /// <summary>
        /// Fórmula quadrática.
        /// </summary>
        /// <param name="a">termo a.</param>
        /// <param name="b">termo b.</param>
        /// <param name="c">termo c.</param>
        /// <param name="pos">quadrado positivo (true), negativo (false).</param>
        /// <returns>Raiz da equação, ou NaN se não houver raiz real.</returns>
        public static double quadForm(double a, double b, double c, bool pos) 
        {
            
            double sqr = b * b - 4 * a * c;
            // A negative discriminant has no real root and yields NaN instead of throwing.
            if (sqr < 0) return double.NaN;
            int sig = pos ? 1 : -1;
            // With a equal to 0 this divides by zero and gives an infinity or NaN.
            return (sig * Math.Sqrt(sqr) - b) / (2 * a);
        }
    }
}
