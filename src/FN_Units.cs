/*
 * Converts angles between degrees and radians by scaling with π/180, so 180 degrees maps to π.
 */
using System;

namespace Selrolin
{
    internal class FN_Units
    {
        public static double AngToRad(double ang)
        {
            return ang * Math.PI / 180;
        }

        public static double RadToAng(double radAng)
        {
            return radAng / Math.PI * 180;
        }
    }
}
