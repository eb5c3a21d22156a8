/*
 * Models an annular sector: the band between radius R and R+T, swept through SA degrees about (Xc,
 * Yc) and centred on direction Rot. It computes the sector's area, centroid, second moments,
 * bounding box and a canvas drawing. Instance methods pass the properties to the static formulas
 * with Ro = R + T and RI = R, after mapping a negative Rot into 0..360. The rotated moment and
 * centroid formulas are built on the unrotated ones. MinX through MaxY share one sweep search, and
 * Plot scales model coordinates by Amp, offsets them by Dx and Dy, and flips y.
 */
using System;
using System.Windows.Shapes;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace Selrolin
{
    public class S_Arc : IShape
    {
        #region Propiedades
        /// <summary>
        /// R is the inner radius and T the radial thickness, so the band spans R to R+T.
        /// </summary>
        public double R { get; set; }
        public double T { get; set; }
        /// <summary>
        /// SA is the swept angle in degrees, split evenly either side of Rot.
        /// </summary>
        public double SA { get; set; }
        public double Rot { get; set; }
        public double Xc { get; set; }
        public double Yc { get; set; }
        public string Nombre { get; set; }


        #endregion
        #region Constructores

        public S_Arc(string nombre, double R, double T, double SA, double Rot, double Xc, double Yc)
        {

            this.Nombre = nombre;
            this.R = R;
            this.T = T;
            this.SA = SA;
            this.Rot = Rot;
            this.Xc = Xc;
            this.Yc = Yc;

        }
        public S_Arc(string nombre)
        {

            this.Nombre = nombre;

        }
        #endregion

        #region Métodos Estaticos

        public static double AlturaTotalArco(double SA, double R, double T)
        {
            // Rise of the mid-radius point R+T/2 at the end of an arc that starts on the x-axis;
            // SA = 90, R = 10, T = 2 gives sin 90° × 11 = 11.
            return Math.Sin(FN_Units.AngToRad(SA)) * (R + T / 2.0);
        }
        public static double AnchoTotalArco(double SA, double R, double T)
        {
            // Horizontal run of that same point: 11 − cos 90° × 11 = 11 for those numbers, and 0
            // when SA is 0.
            return (R + T / 2.0) - Math.Cos(FN_Units.AngToRad(SA)) * (R + T / 2.0);
        }

        #endregion

        #region  Métodos de Instancia
        public double Area_mm()
        {
            // SA/360 of the ring between R+T and R: SA = 90, R = 10, T = 2 gives 0.25 × π × (144 −
            // 100) = 11π ≈ 34.56, matching Area(90, 12, 10).
            return SA / 360.0 * (Math.PI * Math.Pow(R + T, 2.0) - Math.PI * Math.Pow(R, 2.0));
        }
        public double CentroideX_mm()
        {
            // Adding 360 turns −30 into 330; the sines and cosines taken downstream are unchanged.
            double v_Rot = this.Rot < 0 ? 360 + this.Rot : this.Rot;
            return centroid_x(this.SA, this.R + this.T, this.R, v_Rot) + this.Xc;
        }
        public double CentroideY_mm()
        {
            double v_Rot = this.Rot < 0 ? 360 + this.Rot : this.Rot;

            return centroid_y(this.SA, this.R + this.T, this.R, v_Rot) + this.Yc;
        }
        public double MomentoDeInerciaXX_mm()
        {
            double v_Rot = this.Rot < 0 ? 360 + this.Rot : this.Rot;
            return Ix_annulus(this.SA, this.R + this.T, this.R, v_Rot);
        }
        public double MomentoDeInerciaYY_mm()
        {
            double v_Rot = this.Rot < 0 ? 360 + this.Rot : this.Rot;

            return Iy_annulus(this.SA, this.R + this.T, this.R, v_Rot);
        }
        #endregion

        #region Funciones Matematicasde   TheoCalcs.GlobalUnits.Geometry

        // Refer to figure 6.20 of Ugural. (Pag, 457)
        public static double Area(double angle, double Ro, double RI)
        {
            //Convert Angle to rad

            double A_rad = FN_Units.AngToRad(angle);

            return 0.5 * (Math.Pow(Ro, 2.0) - Math.Pow(RI, 2.0)) * A_rad;
        }
        public static double centroid_x_unrotated(double angle, double Ro, double RI)
        {

            return 0.0;

        }

        public static double centroid_y_unrotated(double angle, double Ro, double RI)
        {


            double A_rad = FN_Units.AngToRad(angle);

            // Distance from the circle centre to the centroid along the bisector: 180°, Ro = 12,
            // RI = 10 gives 4/3 × 1/π × 1 × 728/44 ≈ 7.02. A zero angle makes 1/A_rad infinite and
            // its product with sin 0 NaN; Ro equal to RI gives 0/0, also NaN.
            return 4.0 / 3.0 * (1.0 / A_rad) * Math.Sin(A_rad / 2.0) * ((Math.Pow(Ro, 3.0) - Math.Pow(RI, 3.0)) / (Math.Pow(Ro, 2.0) - Math.Pow(RI, 2.0)));
        }





        // ANEXO 1: Moment of inertia of annulus sectors.(O, Pag, 457)
        // Calcularor momentos de Inercia .

        // -----------UNROTATED ------------------

        public static double Ix_annulus_unrotated(double angle, double Ro, double RI)
        {
            //Convert Angle to rad
            double A_rad = FN_Units.AngToRad(angle);

            // For a sector symmetric about its bisector, this is the second moment about that
            // bisector line. The line passes through the centroid, so no parallel-axis term is
            // needed.
            return (Math.Pow(Ro, 4.0) - Math.Pow(RI, 4.0)) * (0.125 * (A_rad - Math.Sin(A_rad)));

        }


        public static double Iy_annulus_unrotated(double angle, double Ro, double RI)
        {

            double A1 = FN_Units.AngToRad(angle);

            double A2 = Math.Pow(Ro, 4.0) - Math.Pow(RI, 4.0);

            // A3 is the solid-sector moment (α + sin α)/8 about the centre axis perpendicular to
            // the bisector, less the per-unit parallel-axis shift 8 sin²(α/2)/(9α). A zero angle
            // yields NaN.
            double A3 = 0.125 * (A1 + Math.Sin(A1)) - 1.0 / 9.0 * (1.0 / A1) * 8.0 * Math.Pow(Math.Sin(A1 / 2.0), 2.0);

            // A4 × A5 corrects that shift for the hollow ring, so together they subtract area ×
            // squared centroid distance. With Ro = 2 and RI = 1, 15 + 12/9 = 49/3 = (Ro³ −
            // RI³)²/(Ro² − RI²).
            double A4 = 8.0 * Math.Pow(Math.Sin(A1 / 2.0), 2.0) / (9.0 * A1 * Math.Pow(Ro + RI, 2.0));

            double A5 = (Math.Pow(RI, 4.0) * Math.Pow(Ro, 2.0) - Math.Pow(Ro, 4.0) * Math.Pow(RI, 2.0));

            return A2 * A3 + A4 * A5;
        }




        // -----------With Global Rotation ------------------


        public static double Ix_annulus(double angle, double Ro, double RI, double global_rotation)
        {

            double Ix_A = Ix_annulus_unrotated(angle, Ro, RI);
            double Iy_A = Iy_annulus_unrotated(angle, Ro, RI);

            // Zero because the sector is symmetric about its bisector.
            double Ixy_A = 0.0;


            //Convert Angle To Radians
            double A2 = FN_Units.AngToRad(global_rotation);

            // Rotation of axes: 0° gives Ix_A, 90° gives cos 180° = −1 and so Iy_A, and 45° gives
            // their average.
            return 0.5 * (Ix_A + Iy_A) + 0.5 * (Ix_A - Iy_A) * Math.Cos(2.0 * A2) - Ixy_A * Math.Sin(2.0 * A2);

        }


        public static double Iy_annulus(double angle, double Ro, double RI, double global_rotation)
        {
            double Ix_A = Ix_annulus_unrotated(angle, Ro, RI);
            double Iy_A = Iy_annulus_unrotated(angle, Ro, RI);
            double Ixy_A = 0.0;

            //Convert Angle To Radians
            double A2= FN_Units.AngToRad(global_rotation);
            // Complement of Ix_annulus, so with Ixy_A zero the two always sum to Ix_A + Iy_A.
            return 0.5 * (Ix_A + Iy_A) - 0.5 * (Ix_A - Iy_A) * Math.Cos(2.0 * A2) + Ixy_A * Math.Sin(2.0 * A2);
        }


        public static double centroid_x(double angle, double Ro, double RI, double global_rotation)
        {

            double A2 = FN_Units.AngToRad(global_rotation);

            // Projects the centroid distance onto x, with global_rotation as the bisector
            // direction; 180°, Ro 12, RI 10 at 60° gives about 7.02 × 0.5 = 3.51.
            return centroid_y_unrotated(angle, Ro, RI) * Math.Cos(A2);
        }


        public static double centroid_y(double angle, double Ro, double RI, double global_rotation)
        {

            double A3 = FN_Units.AngToRad(global_rotation);

            // The same distance projected onto y: about 7.02 × sin 60° ≈ 6.08 in that case.
            return centroid_y_unrotated(angle, Ro, RI) * Math.Sin(A3);
        }
        #endregion

        #region Metodos Generales

        public double MinX()
        {
            // Signo −1 makes Extremo negate the coordinates, take a maximum and negate back, which
            // yields the minimum.
            return Extremo(false, -1);
        }
        public double MaxX()
        {
            return Extremo(false, 1);
        }

        public double MinY()
        {
            return Extremo(true, -1);
        }
        public double MaxY()
        {
            return Extremo(true, 1);
        }

        /// <summary>
        /// Extreme X (or Y with enY) of the band between R and R+T swept from Rot-SA/2 to
        /// Rot+SA/2: the largest with signo 1, the smallest with signo -1. It lies at an end of the
        /// sweep or where the sweep crosses a multiple of 90 degrees.
        /// </summary>
        private double Extremo(bool enY, double signo)
        {
            double ini = this.Rot - this.SA / 2;
            double fin = this.Rot + this.SA / 2;
            double valor = Math.Max(Borde(ini), Borde(fin));
            // Starts at the first multiple of 90 at or after ini. Rot 0, SA 90, R 10, T 2, Xc 0
            // checks −45, 45 and 0, giving MaxX 12 (outer radius at 0°) and MinX 7.07 (inner
            // radius at ±45°).
            for (double ang = Math.Ceiling(ini / 90) * 90; ang <= fin; ang += 90)
                valor = Math.Max(valor, Borde(ang));
            return signo * valor;

            // Furthest point of the band at this angle, measured along the axis times signo.
            double Borde(double ang)
            {
                double dir = signo * (enY ? Math.Sin(FN_Units.AngToRad(ang)) : Math.Cos(FN_Units.AngToRad(ang)));
                double centro = signo * (enY ? this.Yc : this.Xc);
                // When dir is negative the inner radius R reaches further along the axis, so Max
                // picks it over R+T.
                return centro + Math.Max(dir * this.R, dir * (this.R + this.T));
            }
        }

        #endregion
        #region Metodos Plotear
        public void Plot(Canvas cv, double Dx, double Dy, double Amp)
        {
            Point P1;
            Point P2;
            GetDirPrincipales(this.Rot - this.SA / 2, out P1, out P2);

            Point P3;
            Point P4;
            GetDirPrincipales(this.Rot + this.SA / 2, out P3, out P4);

            //dibujar el centro de arco
            Point Arco1 = new Point(this.Xc + P1.X*(this.R+this.T/2), this.Yc + P1.Y * (this.R + this.T/2));
            // Both ends lie on the mid-radius R + T/2, so a stroke T wide covers the band from R
            // to R+T.
            Point Arco2 = new Point(this.Xc + P3.X * (this.R + this.T/2), this.Yc + P3.Y * (this.R + this.T/2));


            Ellipse ellipse = new Ellipse();
            ellipse.Width = 5;
            ellipse.Height = 5;
            // Green marks the start of the sweep (Rot − SA/2); the blue dot below marks the end.
            ellipse.Fill = Brushes.Green;
            // Canvas y is Dy − y × Amp because canvas y grows downward; half the dot size is
            // subtracted to centre it.
            Canvas.SetLeft(ellipse, Dx+Arco1.X*Amp - ellipse.Width / 2);
            Canvas.SetTop(ellipse,Dy-Arco1.Y * Amp - ellipse.Height / 2);
            cv.Children.Add(ellipse);

            ellipse = new Ellipse();
            ellipse.Width = 5;
            ellipse.Height = 5;
            ellipse.Fill = Brushes.Blue;
            Canvas.SetLeft(ellipse, Dx + Arco2.X * Amp - ellipse.Width / 2);
            Canvas.SetTop(ellipse, Dy - Arco2.Y * Amp - ellipse.Height / 2);
            cv.Children.Add(ellipse);



            //trazar el arco en Canvas
            // Create the Path
            System.Windows.Shapes.Path arc = new System.Windows.Shapes.Path();

            // Create the geometry
            PathGeometry pg = new PathGeometry();

            // Create the figure
            PathFigure pf = new PathFigure();
            // Left open so no chord joins the two ends, since it would also be stroked T × Amp
            // wide.
            pf.IsClosed = false;

            Arco1 = new Point(Dx+Arco1.X * Amp, Dy-Arco1.Y * Amp);
            Arco2 = new Point(Dx + Arco2.X * Amp, Dy - Arco2.Y * Amp);

            pf.StartPoint = Arco1;
            // Counterclockwise sweep from Rot-SA/2 to Rot+SA/2, drawn on screen after the y flip.
            // isLargeArc is set for sweeps above 180 degrees so they take the long way round.
            ArcSegment arcsegment = new ArcSegment(Arco1, new Size((R+T/2)*Amp, (R + T / 2) * Amp), 0, this.SA > 180, System.Windows.Media.SweepDirection.Counterclockwise, true);

            // Replaces the end point Arco1 given to the constructor with Arco2.
            arcsegment.Point = Arco2;

            pf.Segments.Add(arcsegment);

            // Join the figure and the geometry
            pg.Figures.Add(pf);
            arc.Data = pg;

            // Set the Path's Stroke and Thickness
            arc.Stroke = Brushes.Gray;
            arc.StrokeThickness = this.T * Amp;
            arc.Fill = Brushes.Transparent;
            cv.Children.Add(arc);


        }

        /// <summary>
        /// Retorna las direcciones principales del vectorde rotacion,
        /// valido solo para globalmente en x,y
        /// </summary>
        /// <param name="_Rot"></param>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        private void GetDirPrincipales(double _Rot, out Point d1, out Point d2)
        {
            d2 = new Point();

            //X*COS(ANG)+Y*SIN(ANG)+Z*0=0 perpendicular
            //X=COS(ANG)
            double _X = Math.Round(Math.Cos(FN_Units.AngToRad(_Rot)), 8);
           // Y = SIN(ANG)
            double _Y = Math.Round(Math.Sin(FN_Units.AngToRad(_Rot)), 8);
            // d1 is the direction itself for any angle, beyond ±360 as well.
            d1 = new Point(_X, _Y);


            // d2 is d1 turned +90° as (−Y, X) for −90..90, and turned −90° as (Y, −X) for the
            // other ranges up to ±360. Angles beyond ±360 leave d2 at (0, 0) as set above.
            if (_Rot >= 0 && _Rot <= 90)
            {
                d2 = new Point(-_Y, _X);
            }
            else if (_Rot > 90 && _Rot <= 180)
            {
                d2 =new Point(_Y, -_X) ;
            }
            else if (_Rot > 180 && _Rot <= 270)
            {
                d2 = new Point(_Y, -_X);
            }
            else if (_Rot > 270 && _Rot <= 360)
            {
                d2 = new Point(_Y, -_X);
            }
            else if (_Rot < 0 && _Rot >= -90)
            {
                d2 =new Point(-_Y, _X) ;
            }
            else if (_Rot < -90 && _Rot >= -180)
            {
                d2 = new Point(_Y, -_X);
            }
            else if (_Rot < -180 && _Rot >= -270)
            {
                d2 =new Point(_Y, -_X);
            }
            else if (_Rot < -180 && _Rot >= -360)
            {
                d2 =new Point(_Y, -_X);
            }
        }
        #endregion

    }
}
