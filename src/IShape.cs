/*
 * Contract for a plane shape: a name, Xc and Yc values, area, centroid and moment-of-inertia
 * queries, x and y extents, and a Plot method taking a WPF Canvas and three numbers.
 */
using System;
using System.Windows.Controls;

namespace Selrolin
{
    public interface IShape
    {
        String Nombre { get; set; }

        Double Xc { get; set; }

        Double Yc { get; set; }

        Double Area_mm();
        Double CentroideX_mm();
        Double CentroideY_mm();
        Double MomentoDeInerciaXX_mm();
        Double MomentoDeInerciaYY_mm();
        Double MinX();
        Double MaxX();
        Double MinY();
        Double MaxY();
        void Plot(Canvas cv, Double Dx, Double Dy, Double Amp);

    }
}
