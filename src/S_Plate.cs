/*
 * Models a rectangular plate of length L and thickness T centred at (Xc, Yc). Every
 * angle-dependent formula is special-cased by Rot: near 0 the length runs along x, near ±90 along
 * y, and any other angle is handled as a 45-degree plate. Area and centroid ignore the angle,
 * while the second moments and bounding-box extents choose among the three cases with a
 * 0.01-degree tolerance. Plot builds the corners from unit vectors along the length and thickness
 * and draws a filled polygon, using the same Amp scale, Dx/Dy offset and y flip as the arc
 * drawing.
 */
using System;
using System.Windows.Shapes;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;



namespace Selrolin
{
    public class S_Plate : IShape

    {

        #region Propiedades

        public double L { get; set; }
        public double T { get; set; }
        public double Xc { get; set; }
        public double Yc { get; set; }
        public double Rot { get; set; }
        public string Nombre { get; set; }


        #endregion
        #region Constructores
        public S_Plate(string nombre)
        {

            this.Nombre = nombre;
        }
        public S_Plate(string nombre, double l, double t)

        {
            L = l;
            T = t;
            this.Nombre = nombre;
        }

        public S_Plate(string nombre, double L,double T,double Xc,double Yc,double Rot)

        {
            this.L = L;
            this.T = T;
            this.Xc = Xc;
            this.Yc = Yc;
            this.Rot = Rot;
            this.Nombre = nombre;

        }
        #endregion

        #region Metodos Estaticos

        //CALCULAR LA ALTURA TITAL DE LA PLACA INCLINADA 45 GRADOS
        public static double AlturaTotalPlacaInclinada45(double L)
        {

            // Equals L × cos 45°, the vertical span of a length-L centreline at 45° without the
            // thickness; L = 100 gives 70.71.
            return Math.Sqrt((L * L) / 2);


        }

        #endregion

        #region Metodos de Instancia




        public double Area_mm()
        {
            // Independent of Rot.
            return L * T;
        }
        public double CentroideX_mm()
        {

            return this.Xc;
        }
        public double CentroideY_mm()
        {
            return this.Yc;
        }
        public double MomentoDeInerciaYY_mm()
        {
            double val = 0d;
            //en la direccion del eje L este es l momentode inercia yy
            if (Math.Abs(this.Rot - 90d) < 0.01 || Math.Abs(this.Rot + 90d) < 0.01)
            {

               // At ±90 the plate spans T in x, so the moment about the vertical axis cubes T: L =
               // 100, T = 10 gives 100 × 1000/12 ≈ 8333.
               val = (1d / 12d) * (L * Math.Pow(T, 3d));
            
            }
            else if (Math.Abs(this.Rot) < 0.01)
            {

                
                // At 0 the length lies along x: 10 × 10⁶/12 ≈ 833,333 for the same plate.
                val = (1d / 12d) * (T * Math.Pow(L, 3d));
            }
            else
            {

                // Average of the two principal moments, which is the rotated value wherever cos
                // 2Rot is zero, such as ±45°: (10⁷ + 10⁵)/24 ≈ 420,833. Every Rot outside the 0.01
                // windows takes this value.
                val = (1d / 24)  * (T * Math.Pow(L, 3d)+L* Math.Pow(T, 3d));
            }

            return val;
        }
        public double MomentoDeInerciaXX_mm()
        {
            double val = 0d;
            if (Math.Abs(this.Rot - 90d) < 0.01 || Math.Abs(this.Rot + 90d) < 0.01)
            {
                // Mirror of the YY cases: the length is cubed when the plate stands vertical.
                val = (1d / 12d) * (T * Math.Pow(L, 3d));
            }
            else if (Math.Abs(this.Rot) < 0.01)
            {
                val = (1d / 12d) * (L * Math.Pow(T, 3d));
            }
            else
            {
                val = (1d / 24) * (T * Math.Pow(L, 3d) + L * Math.Pow(T, 3d));
            }

            return val;
        }
        #endregion

        #region Metodos Generales


        public double MinX()
        {
            double valor = 0;

            if (Math.Abs(this.Rot - 90d) < 0.01 || Math.Abs(this.Rot + 90d) < 0.01)
            {

                // A vertical plate extends only half its thickness sideways.
                valor = Xc - this.T / 2d;
            }
            else if (Math.Abs(this.Rot) < 0.01)
            {

                valor = Xc- this.L/2;
            }
            else
            {
                // 45-degree extent: the half length and the half thickness both project by cos45.
                valor = Xc - Math.Sqrt(2d) / 2d * this.L / 2d - Math.Sqrt(2d) / 2d * this.T / 2d;
            }

            return valor;
        }
        public double MaxX()
        {
            double valor = 0;
            if (Math.Abs(this.Rot - 90d) < 0.01 || Math.Abs(this.Rot + 90d) < 0.01)
            {

                valor = Xc + this.T / 2d;
            }
            else if (Math.Abs(this.Rot) < 0.01)
            {

                valor = Xc + this.L / 2;
            }
            else
            {

                // L = 100, T = 10, Xc = 0 gives 0.7071 × 55 ≈ 38.89.
                valor = Xc + Math.Sqrt(2d) / 2d * this.L / 2d + Math.Sqrt(2d) / 2d * this.T / 2d;
            }


            return valor;
        }

        public double MinY()
        {
            double valor = 0;
            if (Math.Abs(this.Rot - 90d) < 0.01 || Math.Abs(this.Rot + 90d) < 0.01)
            {

                // A vertical plate extends half its length up and down.
                valor = Yc - this.L/ 2d;
            }
            else if (Math.Abs(this.Rot) < 0.01)
            {

                valor = Yc -  this.T / 2;
            }
            else
            {
                valor = Yc - Math.Sqrt(2d) / 2d * this.L / 2d - Math.Sqrt(2d) / 2d * this.T / 2d;
            }

            return valor;
        }
        public double MaxY()
        {
            double valor = 0;
            if (Math.Abs(this.Rot - 90d) < 0.01 || Math.Abs(this.Rot + 90d) < 0.01)
            {

                valor = Yc + this.L / 2d;
            }
            else if (Math.Abs(this.Rot) < 0.01)
            {

                valor = Yc + this.T / 2;
            }
            else
            {
                valor = Yc + Math.Sqrt(2d) / 2d * this.L / 2d + Math.Sqrt(2d) / 2d * this.T / 2d;
            }

            return valor;
        }

        #endregion

        #region Metodos Plotear


        public void Plot(Canvas cv, double Dx, double Dy, double Amp)
        {

            Point axisX;
            Point axisY;
            axisX = new Point();
            axisY = new Point();


            // axisX runs along L and axisY along T. A Rot other than 0, ±90 or ±45 (within 0.001)
            // keeps both at (0, 0), so all four corners fall on the centre.
            if (Math.Abs(this.Rot) < 0.001)
            {
                axisX = new Point(1, 0);
                axisY = new Point(0, 1);

            }
            else if (Math.Abs(this.Rot-90) < 0.001|| Math.Abs(this.Rot + 90) < 0.001)
            {
                // +90 and −90 share one pair of axes because the rectangle is the same either way.
                axisX = new Point(0, 1);
                axisY = new Point(-1, 0);


            }
            else if (Math.Abs(this.Rot - 45) < 0.001 )
            {
                axisX = new Point(Math.Sqrt(2)/2, Math.Sqrt(2) / 2);
                axisY = new Point(-Math.Sqrt(2) / 2,  Math.Sqrt(2) / 2);
            }
            else if (Math.Abs(this.Rot + 45) < 0.001)
            {
                axisX = new Point(Math.Sqrt(2) / 2,- Math.Sqrt(2) / 2);
                axisY = new Point(Math.Sqrt(2) / 2, +Math.Sqrt(2) / 2);

            }

            //calcular puntos
            Point p1 = new Point(Xc -  axisX.X * L/ 2-axisY.X* T /2, Yc - axisX.Y*L/2-axisY.Y * T/2);
            // Starting from p1 at (−L/2, −T/2) in plate axes, the corners go round in order. Rot
            // 0, L 100, T 10 at the origin gives (−50, −5), (50, −5), (50, 5), (−50, 5).
            Point p2 = new Point(Xc + axisX.X * L / 2 - axisY.X * T / 2, Yc + axisX.Y * L/2-axisY.Y * T /2);
            Point p3 = new Point(Xc + axisX.X * L / 2 + axisY.X * T / 2, Yc + axisX.Y * L/2+axisY.Y * T/2);
            Point p4= new Point(Xc - axisX.X * L / 2 +axisY.X * T / 2, Yc - axisX.Y * L / 2 +axisY.Y * T / 2);

            //dibujar los puntos 

            PointCollection myPointCollection = new PointCollection();
            // Scale by Amp, offset by Dx, and subtract y from Dy so model y points up on the
            // canvas.
            myPointCollection.Add(new Point(Dx+p1.X*Amp,Dy-p1.Y*Amp));
            myPointCollection.Add(new Point(Dx + p2.X * Amp, Dy - p2.Y * Amp));
            myPointCollection.Add(new Point(Dx + p3.X * Amp, Dy - p3.Y * Amp));      
            myPointCollection.Add(new Point(Dx + p4.X * Amp, Dy - p4.Y * Amp));


            Polygon myPolygon = new Polygon();
            myPolygon.Stroke = Brushes.Gray;
            myPolygon.Fill = Brushes.Gray;
            myPolygon.StrokeThickness = 0.5;
            myPolygon.Points = myPointCollection;
            
     
            // Z-index 4 draws the plate above canvas children left at the default 0.
            Panel.SetZIndex(myPolygon, 4);

            cv.Children.Add(myPolygon);




        }
        #endregion
    }






}
