/*
 * Builds a structural profile from a few dimensions, computes its section properties from the
 * shapes of its geometry, writes them as SDSECTION text lines and draws it on a WPF Canvas. Each
 * static factory fixes the constants of one profile family, builds a name from the inputs and gets
 * the shape list from GeometriaPerfil. CalcularPropiedades sums area, centroid and inertia over
 * Geom.Shapes and then derives the extent, radius and section modulus fields. The steps must run
 * in that order, because the inertias use the centroid fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace Selrolin
{
    /// <summary>
    /// A profile's dimension fields are only inputs to its geometry. The derived fields (Area,
    /// Peso, Ixx, S33POS and the rest) stay at 0 until CalcularPropiedades runs, and they are not
    /// updated when a dimension changes afterwards.
    /// </summary>
    public class Perfil
    {
        public bool Selected { get; set; }
        public string Nombre { get; set; }
        public string Material { get; set; }
        /// <summary>
        /// Perfil_Selrolin sets this to SigmaEspecial only when H is 250, and to Sigma for every
        /// other H.
        /// </summary>
        public TipoPerfil PerfilVertical { get; set; }
        /// <summary>
        /// Maps the depth H to Y for Perfil_Selrolin. Only H from 250 to 800 in steps of 50 is a key;
        /// any other H throws KeyNotFoundException.
        /// </summary>
        private static Dictionary<double, double> Y_Sigma = new Dictionary<double, double> { { 250, 120 }, { 300, 170 }, { 350, 220 }, { 400, 270 }, { 450, 320 }, { 500, 370 }, { 550, 420 }, { 600, 470 }, { 650, 520 }, { 700, 570 }, { 750, 620 }, { 800, 670 }};
        public FamiliaPerfil Familia { get; set; }

        /// <summary>
        /// Each factory fills only the dimensions its family uses. The rest keep their default of
        /// 0, so a field being 0 says nothing about the shape.
        /// </summary>
        public double H { get; set; }
        public double A { get; set; }
        public double B { get; set; }
        public double D { get; set; }
        public double Y { get; set; }
        public double lAtiesadorAlaOhm { get; set; }
        public double lAtiesadorAlaSigma { get; set; }
        public double lAtiesadorCentralSigma { get; set; }
        public double ROhm { get; set; }
        public double RSigma { get; set; }
        public double eOhm { get; set; }
        public double eSigma { get; set; }
        public double Bs { get; set; }
        public double Bi { get; set; }
        public double C { get; set; }
        public double e { get; set; }
        public double R { get; set; }

        //Propiedades del perfil
        public double Area { get; set; }
        /// <summary>
        /// Weight per length in kg/m, rounded to two decimals by CalcularPeso.
        /// </summary>
        public double Peso { get; set; }


        /// <summary>
        /// Area-weighted centroid, in the same mm coordinates that the shapes report. It is the
        /// reference point for Ixx, Iyy and the section moduli.
        /// </summary>
        public double Centroide_X { get; set; }
        public double Centroide_Y { get; set; }

        /// <summary>
        /// Inertias about the centroidal axes. CalcularPropiedades copies Ixx into I33 and Iyy into
        /// I22.
        /// </summary>
        public double Ixx { get; set; }
        public double Iyy { get; set; }

        //Asignado para la extraccion de datos
        public double WIDTH { get; set; }
        public double DEPTH { get; set; }
        /// <summary>
        /// CalcularPropiedades sets AS2, AS3, J_TORSION, Z22 and Z33 to 0; no other code here
        /// computes them.
        /// </summary>
        public double AS2 { get; set; }
        public double AS3 { get; set; }
        public double I22 { get; set; }
        public double I23 { get; set; }
        public double I33 { get; set; }
        public double J_TORSION { get; set; }
        public double R22 { get; set; }
        public double R33 { get; set; }
        /// <summary>
        /// The POS moduli divide by the distance from the centroid to the minimum coordinate, and
        /// the NEG moduli divide by the distance to the maximum coordinate.
        /// </summary>
        public double S22POS { get; set; }
        public double S22NEG { get; set; }
        public double S33POS { get; set; }
        public double S33NEG { get; set; }
        public double Z22 { get; set; }
        public double Z33 { get; set; }

        /// <summary>
        /// Every computed property, the SD text and the plot read Geom.Shapes. The two short
        /// constructors leave Geom unset, so a factory must assign it before any of those are
        /// called.
        /// </summary>
        public GeometriaPerfil Geom { get; set; }

        public Perfil(FamiliaPerfil familia)
        {
            Familia = familia;
        }
        public Perfil(FamiliaPerfil familia, string nombre, string material)
        {
            Nombre = nombre;
            Material = material;
            Familia = familia;
        }

        /// <summary>
        /// Builds the name from H, B, eOhm and eSigma, for example H=300, B=150, eOhm=2, eSigma=3
        /// gives "Selrolin (300x150x2x3)". ToString uses the current culture, so under a
        /// comma-decimal culture a value of 1.5 appears as 1,5.
        /// </summary>
        public Perfil(FamiliaPerfil familia, string material, TipoPerfil perfilVertical, double H, double A, double B, double D, double Y, double lAtiesadorAlaOhm, double lAtiesadorAlaSigma, double lAtiesadorCentralSigma, double ROhm, double RSigma, double eOhm, double eSigma)
        {
            Familia = familia;
            Material = material;
            PerfilVertical = perfilVertical;
            this.H = H;
            this.A = A;
            this.B = B;
            this.D = D;
            this.Y = Y;
            this.lAtiesadorAlaOhm = lAtiesadorAlaOhm;
            this.lAtiesadorAlaSigma = lAtiesadorAlaSigma;
            this.lAtiesadorCentralSigma = lAtiesadorCentralSigma;
            this.ROhm = ROhm;
            this.RSigma = RSigma;
            this.eOhm = eOhm;
            this.eSigma = eSigma;

            Nombre = "Selrolin (" + H.ToString() + "x" + B.ToString() + "x" + eOhm.ToString() + "x" + eSigma.ToString() + ")";
            Geom = GeometriaPerfil.Selrolin(Nombre, Material, PerfilVertical, H, A, B, D, Y, this.lAtiesadorAlaOhm, this.lAtiesadorAlaSigma, this.lAtiesadorCentralSigma, this.ROhm, this.RSigma, this.eOhm, this.eSigma);
        }

        /// <summary>
        /// Fixes A=89, D=18, Ohm stiffener 18, Sigma flange stiffener 20, ROhm 10 and RSigma 8.
        /// Only H, B, the two thicknesses and the central stiffener vary. For example, H=300 gets
        /// Y=170 and type Sigma, while H=250 gets Y=120 and type SigmaEspecial.
        /// </summary>
        public static Perfil Perfil_Selrolin(FamiliaPerfil fam, string material, double H, double B, double eOhm, double eSigma, double lAtiesadorCentralSigma)
        {
            var _perfil = new Perfil(fam);
            _perfil.Material = material;
            _perfil.H = H;
            _perfil.A = 89;
            _perfil.B = B;
            _perfil.D = 18;
            // The lookup throws for any H outside the table, before a name or a geometry is built.
            _perfil.Y = Y_Sigma[H];
            if (H == 250) _perfil.PerfilVertical = TipoPerfil.SigmaEspecial;
            else _perfil.PerfilVertical = TipoPerfil.Sigma;
            _perfil.lAtiesadorAlaOhm = 18;
            _perfil.lAtiesadorAlaSigma = 20;
            _perfil.lAtiesadorCentralSigma = lAtiesadorCentralSigma;
            _perfil.ROhm = 10;
            _perfil.RSigma = 8;
            _perfil.eOhm = eOhm;
            _perfil.eSigma = eSigma;
            _perfil.Nombre = "Selrolin (" + H.ToString() + "x" + B.ToString() + "x" + eOhm.ToString() + "x" + eSigma.ToString() + ")";
            _perfil.Geom = GeometriaPerfil.Selrolin(_perfil.Nombre, _perfil.Material, _perfil.PerfilVertical, _perfil.H, _perfil.A, _perfil.B, _perfil.D, _perfil.Y, _perfil.lAtiesadorAlaOhm, _perfil.lAtiesadorAlaSigma, _perfil.lAtiesadorCentralSigma, _perfil.ROhm, _perfil.RSigma, _perfil.eOhm, _perfil.eSigma);
            return _perfil;
        }

        /// <summary>
        /// The Y argument is not stored in the Y field. It is turned into the width a that is
        /// passed to the geometry, with thickness fixed at 3, radius at 8 and stiffener at 20.
        /// </summary>
        public static Perfil Perfil_SigmaEspecial(string nombre, string material, double Y)
        {
            var _perfil = new Perfil(FamiliaPerfil.Sigma, nombre, material);
            _perfil.eSigma = 3;
            _perfil.RSigma = 8;
            _perfil.lAtiesadorAlaSigma = 20;

            // From Y, subtracts twice the √2/2 component of each of these: the stiffener length,
            // the radius to mid-thickness and half the thickness. With Y=120: 28.28 + 13.44 + 2.12
            // = 43.84, so a ≈ 76.16.
            double a = Y - 2 * (Math.Sqrt(2) / 2 * _perfil.lAtiesadorAlaSigma) - 2 * (Math.Sqrt(2) / 2 * (_perfil.RSigma + _perfil.eSigma/2))-2*(Math.Sqrt(2) / 2 * _perfil.eSigma / 2);
            // The same stiffener length is passed for both stiffener arguments.
            _perfil.Geom = GeometriaPerfil.SigmaEspecial(nombre, material, a, _perfil.lAtiesadorAlaSigma, _perfil.lAtiesadorAlaSigma, _perfil.RSigma, _perfil.eSigma);
            return _perfil;
        }

        /// <summary>
        /// Y goes to the geometry unchanged. The thickness defaults to 3, the flange stiffener is
        /// fixed at 20 and the radius at 8. The caller supplies the name, which is stored as given.
        /// </summary>
        public static Perfil Perfil_Sigma(string nombre, string material, double Y, double atiesadorCentral, double e = 3)
        {
            var _perfil = new Perfil(FamiliaPerfil.Sigma, nombre, material);
            _perfil.eSigma = e;
            _perfil.RSigma = 8;
            _perfil.lAtiesadorCentralSigma = atiesadorCentral;
            _perfil.lAtiesadorAlaSigma = 20;
            _perfil.Geom = GeometriaPerfil.Sigma(nombre, material, Y, _perfil.lAtiesadorCentralSigma, _perfil.lAtiesadorAlaSigma, _perfil.RSigma, _perfil.eSigma);
            return _perfil;
        }

        /// <summary>
        /// The name is built from B and eOhm only, for example B=150, eOhm=2 gives "Perfil Ohm
        /// 150x2". A, D, the stiffener and the radius are fixed values.
        /// </summary>
        public static Perfil Perfil_Ohm(string material, double B, double eOhm)
        {
            var name = "Perfil Ohm " + B.ToString() + "x" + eOhm.ToString();
            var _perfil = new Perfil(FamiliaPerfil.Ohm, name, material);

            _perfil.A = 89;
            _perfil.B = B;
            _perfil.D = 18;
            _perfil.lAtiesadorAlaOhm = 18;
            _perfil.eOhm = eOhm;
            _perfil.ROhm = 10;
            _perfil.Geom = GeometriaPerfil.Ohm(name, material, _perfil.A, _perfil.B, _perfil.D, _perfil.lAtiesadorAlaOhm, _perfil.ROhm, _perfil.eOhm);
            return _perfil;
        }

        /// <summary>
        /// The central stiffener is fixed at 25, RSigma at 10 and ROhm at 4, and a literal 10 is
        /// passed between the stiffener and RSigma.
        /// </summary>
        public static Perfil Perfil_SigmaC(string material, double H, double B, double e)
        {
            var name = "SIGMA C " + H.ToString() + "x" + B.ToString() + "x" + e.ToString();
            var _perfil = new Perfil(FamiliaPerfil.SigmaC, name, material);

            _perfil.H = H;
            _perfil.B = B;
            _perfil.eSigma = e;
            _perfil.lAtiesadorCentralSigma = 25;
            _perfil.RSigma = 10;
            _perfil.ROhm = 4;
            _perfil.Geom = GeometriaPerfil.SigmaC(name, material, H, B, _perfil.lAtiesadorCentralSigma, 10, _perfil.RSigma, _perfil.ROhm, e);
            return _perfil;
        }

        public static Perfil Perfil_Custom(string material)
        {
            var name = "Custom";
            var _perfil = new Perfil(FamiliaPerfil.SigmaC, name, material);

            _perfil.Geom = GeometriaPerfil.Custom(name, material);
            return _perfil;
        }


        /// <summary>
        /// The name uses A, Bs, C and e but not Bi, for example A=200, Bs=70, Bi=60, C=20, e=2
        /// gives "Z 200x70x20x2". The radius R is fixed at 3.
        /// </summary>
        public static Perfil Perfil_ZSelrolin(string material, double A, double Bs, double Bi, double C, double e)
        {
            var name = "Z " + A.ToString() + "x" + Bs.ToString() + "x"  + C.ToString() + "x" + e.ToString();
            var _perfil = new Perfil(FamiliaPerfil.ZSelrolin, name, material);
            _perfil.A = A;
            _perfil.Bs = Bs;
            _perfil.Bi = Bi;
            _perfil.C = C;
            _perfil.e = e;
            _perfil.R = 3;

            _perfil.Geom = GeometriaPerfil.ZSelrolin(name, material, _perfil.A, _perfil.Bs, _perfil.Bi, _perfil.C, _perfil.R, _perfil.e);
            return _perfil;
        }

        public static Perfil Perfil_SelrolinC(string material, double H, double B, double e)
        {
            // The name shows 2·B rounded to a whole number. For example, B=62.3 gives 124.6, which
            // is written as 125.
            var name = "SELROLIN C " + H.ToString() + "x" + ((int)Math.Round(2*B,0)).ToString() + "x" + e.ToString();
            var _perfil = new Perfil(FamiliaPerfil.SelrolinC, name, material);

            _perfil.H = H;
            _perfil.B = B;
            _perfil.eSigma = e;
            _perfil.lAtiesadorCentralSigma = 25;
            _perfil.RSigma = 10;
            _perfil.ROhm = 4;
            _perfil.Geom = GeometriaPerfil.SelrolinC(name, material, H, B, _perfil.lAtiesadorCentralSigma, 10, _perfil.RSigma, _perfil.ROhm, e);
            return _perfil;
        }

        /// <summary>
        /// Only H, B and e are used, and they are stored in H, B and e.
        /// </summary>
        public static Perfil Perfil_SelrolinOne(string material, double H, double B, double e)
        {
            var name = "SELROLIN O " + H.ToString() + "x" + B.ToString() + "x" + e.ToString();
            var _perfil = new Perfil(FamiliaPerfil.SelrolinOne, name, material);

            _perfil.H = H;
            _perfil.B = B;
            _perfil.e = e;
            _perfil.Geom = GeometriaPerfil.SelrolinOne(name, material, H, B, e);
            return _perfil;
        }

        /// <summary>
        /// Area comes before Peso, and both centroids come before the inertias that use them. The
        /// extents come from the shapes' own MinX/MaxX/MinY/MaxY. For example, maxY−minY=300.4
        /// gives DEPTH 300.
        /// </summary>
        public void CalcularPropiedades()
        {
            CalcularArea();
            CalcularPeso();

            CalcularCentroideX();
            CalcularCentroideY();

            CalcularMomentoInerciaXX();
            CalcularMomentoInerciaYY();

            double _minX = MinX();
            double _minY = MinY();
            double _maxX = MaxX();
            double _maxY = MaxY();
            DEPTH = Math.Round( _maxY - _minY,0);
            WIDTH= Math.Round(_maxX - _minX,0);
            AS2 = 0;
            AS3 = 0;
            I22 = Iyy;
            I33 = Ixx;
            J_TORSION = 0;
            // Radius of gyration is √(I/A). For example, I=1,000,000 mm⁴ and A=400 mm² give 50 mm.
            R22 = Math.Sqrt(I22 / Area);
            R33 = Math.Sqrt(I33 / Area);
            // If the centroid lies on an extreme edge, the distance is 0 and the double division
            // gives infinity.
            S22NEG = I22 / (_maxX-Centroide_X);
            S22POS = I22 / (Centroide_X-_minX);
            S33NEG = I33 / (_maxY-Centroide_Y);
            S33POS = I33 / (Centroide_Y-_minY);
            Z22 = 0;
            Z33 = 0;
        }
        #region PROPIEDADES DE LOS PERFILES
      
        /// <summary>
        /// Adds each shape's area in mm². With no shapes the Area is 0, and the centroid divisions
        /// then give NaN.
        /// </summary>
        public void CalcularArea()
        {
            //Funciones que hay que definir en los perfiles para calcular el area
            Area = 0;
            foreach (var shape in Geom.Shapes)
            {
                Area += shape.Area_mm();
            }
        }

        public void CalcularPeso()
        {
            // With Area in mm² and 7850 kg/m³, Area·7850/10⁶ gives kg/m.
            Peso = Area * 7850 / 1000.0 / 1000.0;
            // For example, Area=1000 mm² gives 7.85 kg/m.
            Peso = Math.Round(Peso, 2);
        }

        /// <summary>
        /// Area-weighted average of the shape centroids. For example, areas 100 at x=0 and 300 at
        /// x=20 give 6000/400 = 15.
        /// </summary>
        public void CalcularCentroideX()
        {
            double _Area = 0, _AreaXDistance = 0;
            foreach (var shape in Geom.Shapes)
            {
                _Area += shape.Area_mm();
                _AreaXDistance += shape.CentroideX_mm() * shape.Area_mm();
            }
            Centroide_X = _AreaXDistance / _Area;
        }

        public void CalcularCentroideY()
        {
            double _Area = 0, _AreaXDistance = 0;

            foreach (var shape in Geom.Shapes)
            {
                _Area += shape.Area_mm();
                _AreaXDistance += shape.CentroideY_mm() * shape.Area_mm();
            }
            
          
            Centroide_Y = _AreaXDistance / _Area;
        }

        public double MaxX()
        {
            // The seed is so low that any real coordinate replaces it. With no shapes, the seed
            // itself is returned.
            double _c = -0.999999999E+9;
            foreach (var shape in Geom.Shapes)
                _c = Math.Max(_c, shape.MaxX());
            return _c;
        }
        public double MaxY()
        {
            double _c = -0.999999999E+9;
            foreach (var shape in Geom.Shapes)
                _c = Math.Max(_c, shape.MaxY());
            return _c;
        }
        public double MinX()
        {
            double _c = 0.999999999E+9;
            foreach (var shape in Geom.Shapes)
                _c = Math.Min(_c, shape.MinX());
            return _c;
        }
        public double MinY()
        {
            double _c = 0.999999999E+9;
            foreach (var shape in Geom.Shapes)
                _c = Math.Min(_c, shape.MinY());
            return _c;
        }

        /// <summary>
        /// Parallel-axis sum: each shape's own Ixx plus area·d², where d is that shape's Y offset
        /// from Centroide_Y. For example, Ixx 1000, d=10 and area 50 give 1000+5000 = 6000.
        /// </summary>
        public void CalcularMomentoInerciaXX()
        {
            Ixx = 0;
            foreach (var shape in Geom.Shapes)
            {
                double _ixxi = shape.MomentoDeInerciaXX_mm();
                double _dyy = shape.CentroideY_mm();
                _dyy -= Centroide_Y;
                Ixx += _ixxi + Math.Pow(_dyy,2) * shape.Area_mm();
            }
        }

        /// <summary>
        /// The same parallel-axis sum as Ixx, using X offsets from Centroide_X.
        /// </summary>
        public void CalcularMomentoInerciaYY()
        {
            Iyy = 0;
            foreach (var shape in Geom.Shapes)
            {
                double _iyyi = shape.MomentoDeInerciaYY_mm();
                double _dxx = shape.CentroideX_mm();
                _dxx -= Centroide_X;
                //Parte para calcular la inercia del total de la seccion
                Iyy += _iyyi + Math.Pow(_dxx,2) * shape.Area_mm();
            }
        }


        #endregion

        #region Texto para SD
        /// <summary>
        /// Returns one header line that carries the shape count, then one line per shape with ids
        /// numbered from 1 in list order. Numbers are written with the current culture's
        /// formatting.
        /// </summary>
        public List<string> GenerarTextosPerfil()
        {
            List<string> res = new List<string>();

            int shapes_n = Geom.Shapes.Count;
            res.Add("  SDSECTION \"" + Nombre + "\"  TYPE \"FRAME\"  DESIGNTYPE \"OTHER\"  NUMSHAPES " + shapes_n + "  ANGLE 90");

            int _id = 1;
            foreach(var shape in Geom.Shapes)
            {
                res.Add(GenerarTextoShape(shape, _id));

                _id++;
            }

            return res;
        }
        /// <summary>
        /// Only S_Plate and S_Arc add shape data. Any other shape type gives a line that ends right
        /// after "SHAPETYPE ".
        /// </summary>
        public string GenerarTextoShape(IShape shape, int id)
        {
            string res = "  SDSECTION \"" + Nombre + "\"  SHAPE " + id + "  MATERIAL \""+Material+"\"  SHAPETYPE ";

            if (shape is S_Plate _plate)
            {
                res += "\"PLATE\"  B " + _plate.L + "  T " + _plate.T + "  XC " + _plate.Xc + "  YC " + _plate.Yc + "  ROT " + _plate.Rot;
            }
            else
            {
                if (shape is S_Arc _arc)
                {
                    res += "\"ARC\"  R " + _arc.R + "  T " + _arc.T + "  SA " + _arc.SA + "  ROTN " + _arc.Rot + "  XC " + _arc.Xc + "  YC " + _arc.Yc;
                }
            }

            return res;
        }

        /// <summary>
        /// Clears the canvas, then draws into a fixed window of x from −250 to 250 and y from −450
        /// to 450 mm, not into the profile's own extents. The smaller axis scale is used so the
        /// whole window fits. For example, a 400×900 canvas gives scaleX 0.8 and scaleY 1, so the
        /// scale is 0.8. Before layout, ActualWidth is 0 and so is the scale.
        /// </summary>
        public void Plot(Canvas cv)
        {
            cv.Children.Clear();

            double _cvWidth = cv.ActualWidth;
            double _cvHeight = cv.ActualHeight;

            //Maximos
            double _maxX = 250;
            double _minX = -250;
            double _maxY = 450;
            double _minY = -450;

            //Extrae el ancho y alto del perfil
            double _w = _maxX - _minX, _h = _maxY - _minY;

            //Ajustamos la escala
            double _padding = 0;
            double scaleX = (_cvWidth - 2 * _padding) / _w, scaleY = (_cvHeight - 2 * _padding) / _h;

            //Usa la menor escala para que la imagen del perfil se ajuste dentro de limites 
            double _perfilScale = Math.Min(scaleX, scaleY);

            //Desplazamos el perfil para que se posicione en el centro
            double _desX = _cvWidth / 2 - (_minX + _w / 2) * _perfilScale;
            // The offset is added because canvas Y grows downward. Since the window is centred on
            // the origin, both offsets put world (0,0) at the canvas centre.
            double _desY = _cvHeight / 2 + (_minY + _h / 2) * _perfilScale;

            //Pintamos cada una de las formas que posee el perfil (plancha oh arco)
            foreach (var shape in Geom.Shapes)
            {
                shape.Plot(cv, _desX, _desY, _perfilScale);
            }

            //linea horizontal
            var ln = new System.Windows.Shapes.Line();
            // Scale bar 100 mm long at the current scale, 50 px from the left and bottom edges,
            // with 10 px end ticks drawn next.
            ln.X1 = 50;
            ln.X2 = 50 + 100 * _perfilScale;
            ln.Y1 = _cvHeight - 50;
            ln.Y2 = _cvHeight - 50;
            ln.Stroke = System.Windows.Media.Brushes.Black;
            ln.StrokeThickness = 2;
            cv.Children.Add(ln);

            //lineas verticales
            ln = new System.Windows.Shapes.Line();
            ln.X1 = 50;
            ln.X2 = 50;
            ln.Y1 = _cvHeight - 50 - 10;
            ln.Y2 = _cvHeight - 50 + 10;
            ln.Stroke = System.Windows.Media.Brushes.Black;
            ln.StrokeThickness = 1;
            cv.Children.Add(ln);

            ln = new System.Windows.Shapes.Line();
            ln.X1 = 50 + 100 * _perfilScale;
            ln.X2 = 50 + 100 * _perfilScale;
            ln.Y1 = _cvHeight - 50 - 10;
            ln.Y2 = _cvHeight - 50 + 10;
            ln.Stroke = System.Windows.Media.Brushes.Black;
            ln.StrokeThickness = 1;
            cv.Children.Add(ln);

            var lb = new Label();
            lb.Content = "100 mm";
            lb.FontSize = 10;
            lb.Width = 75;
            lb.Height = 50;
            lb.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            lb.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;

            // Centres the label horizontally on the bar's midpoint and sets it slightly below the
            // bar.
            Canvas.SetLeft(lb, 50 + 100 * _perfilScale / 2 - lb.Width / 2);
            Canvas.SetTop(lb, _cvHeight - 50 - lb.Height / 2 + 10);
            cv.Children.Add(lb);
        }
        #endregion
    }
}
