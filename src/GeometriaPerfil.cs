/*
 * Builds profile cross-sections as lists of straight plates and circular arcs, each placed by
 * centre (Xc, Yc), rotation and thickness, plus a length or a radius and sweep. Part builders such
 * as Ohm, SigmaEspecial, SigmaC and SelrolinOne_Cuarto lay their shapes out around the origin.
 * Composite builders such as Selrolin, Sigma, SelrolinC and SelrolinOne call those builders,
 * mirror the parts, shift them with MoverShapes and merge them with AgregarShapes. Mirroring
 * returns new shape objects and replaces a profile's list, while moving edits shapes in place, so
 * a part is mirrored before it is moved into position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Selrolin.FN_Units;

namespace Selrolin
{
    /// <summary>
    /// A named profile with a material and its shape list; the static builders return new
    /// instances, and the mirror helpers may replace Shapes with a new list.
    /// </summary>
    public class GeometriaPerfil
    {
        public string Nombre { get; set; }
        public string Material { get; set; }
        public List<IShape> Shapes { get; set; }

        // Constructor
        //----------------------------------
        public GeometriaPerfil(string nombre, string material)
        {
            Nombre = nombre;
            Material = material;
            // Starts empty; builders fill it and AgregarShapes extends it.
            Shapes = new List<IShape>();
        }

        /// <summary>
        /// Assembles a closed section from two Ohm parts at top and bottom, overall height H, and
        /// for Sigma or SigmaEspecial adds two vertical side pieces on the Ohm side-plate mid-lines
        /// at x = ±(B/2 - eOhm/2); any other TipoPerfil leaves only the two Ohm parts.
        /// </summary>
        public static GeometriaPerfil Selrolin(string nombre, string material, TipoPerfil perfilVertical, double H, double A, double B, double D, double Y, double lAtiesadorAlaOhm, double lAtiesadorAlaSigma, double lAtiesadorCentralSigma, double ROhm, double RSigma, double eOhm, double eSigma)
        {
            GeometriaPerfil perfilSelrolin = new GeometriaPerfil(nombre, material);

            GeometriaPerfil perfilOhmSup = Ohm(nombre, material, A, B, D, lAtiesadorAlaOhm, ROhm, eOhm);            
            // Ohm builds its outline opening upward from a base at y = 0, so it is flipped before
            // it is moved; moving first would send this part to the bottom.
            MirrorPorEjeHorizontal(perfilOhmSup);            
            // Puts the base plate's mid-line eOhm/2 below H/2, so its outer face lies at y = H/2.
            MoverShapes(perfilOhmSup, 0, H / 2 - eOhm / 2);
            perfilSelrolin.AgregarShapes(perfilOhmSup);

            GeometriaPerfil perfilOhmInf = Ohm(nombre, material, A, B, D, lAtiesadorAlaOhm, ROhm, eOhm);            
            // Not mirrored, because this part already opens upward toward the centre from y =
            // -H/2.
            MoverShapes(perfilOhmInf, 0, -H / 2 + eOhm / 2);
            perfilSelrolin.AgregarShapes(perfilOhmInf);

            if (perfilVertical == TipoPerfil.Sigma)
            {                
                GeometriaPerfil perfilSigmaIzq = Sigma(nombre, material, Y, lAtiesadorCentralSigma, lAtiesadorAlaSigma, RSigma, eSigma);                
                // The Sigma pieces bend toward negative x, so shifting to +(B/2 - eOhm/2) makes
                // this piece bend inward.
                MoverShapes(perfilSigmaIzq, B/2 - eOhm/2, 0);
                perfilSelrolin.AgregarShapes(perfilSigmaIzq);


                GeometriaPerfil perfilSigmaDer = Sigma(nombre, material, Y, lAtiesadorCentralSigma, lAtiesadorAlaSigma, RSigma, eSigma);

                // Mirrored before the move so its bends point toward +x, inward from the negative
                // side.
                MirrorPorEjeVertical(perfilSigmaDer);                
                MoverShapes(perfilSigmaDer, -(B / 2 - eOhm / 2), 0);
                perfilSelrolin.AgregarShapes(perfilSigmaDer);
            }
            else if (perfilVertical == TipoPerfil.SigmaEspecial)
            {
                // Straight web length is Y less two stiffener rises, two bend rises on the
                // mid-line radius and two half thicknesses; Y=200, lAtiesadorAlaSigma=20,
                // RSigma=5, eSigma=2 gives 200 − 28.284 − 8.485 − 1.414 ≈ 161.816.
                double M = Y - 2 * (Math.Sqrt(2) / 2 * lAtiesadorAlaSigma) - 2 * (Math.Sqrt(2) / 2 * (RSigma + eSigma / 2)) - 2 * (Math.Sqrt(2) / 2 * eSigma / 2);

                // Both stiffeners take lAtiesadorAlaSigma, the length M was reduced by.
                GeometriaPerfil perfilSigmaIzq = SigmaEspecial(nombre, material, M, lAtiesadorAlaSigma, lAtiesadorAlaSigma, RSigma, eSigma);                                
                MoverShapes(perfilSigmaIzq, B / 2 - eOhm / 2, 0);
                perfilSelrolin.AgregarShapes(perfilSigmaIzq);


                GeometriaPerfil perfilSigmaDer = SigmaEspecial(nombre, material, M, lAtiesadorAlaSigma, lAtiesadorAlaSigma, RSigma, eSigma);                
                MirrorPorEjeVertical(perfilSigmaDer);                
                MoverShapes(perfilSigmaDer, -(B / 2 - eOhm / 2), 0);
                perfilSelrolin.AgregarShapes(perfilSigmaDer);
            }

            
            return perfilSelrolin;
        }

        /// <summary>
        /// Builds an upward-opening outline with a horizontal base plate centred at the origin. The
        /// left side has a bottom bend, vertical plate, 45° bend, inclined plate D, top bend and
        /// inclined stiffener, and the right side is vertical-mirror copies of those six; B is the
        /// outer width and A fixes the height.
        /// </summary>
        public static GeometriaPerfil Ohm(string nombre, string material, double A, double B, double D, double lAtiesadorAla, double R, double es)
        {
            GeometriaPerfil perfilOhm = new GeometriaPerfil(nombre, material);

            double C = R + es;
            double F = (Math.Sqrt(2) / 2)*(R + es / 2);
            double E = (Math.Sqrt(2) / 2) * D;
            double nHoriz = (Math.Sqrt(2) * (R + es / 2));
            double alturaAtiesadorAla = (Math.Sqrt(2) / 2) * lAtiesadorAla;
            // Vertical plate length is what A leaves after the terms C, F, E, nHoriz and
            // alturaAtiesadorAla; A=100, R=5, es=2, D=20, lAtiesadorAla=10 gives 100 − 7 − 4.243 −
            // 14.142 − 8.485 − 7.071 ≈ 59.06, and a small A makes M negative.
            double M = A - C - F - E - nHoriz - alturaAtiesadorAla;

            S_Plate placaPrincipal = new S_Plate("placaPrincipal");            
            placaPrincipal.Xc = 0;
            placaPrincipal.Yc = 0;
            placaPrincipal.T = es;
            // Leaves R + es at each end for the corner bends; B=80, R=5, es=2 gives 66.
            placaPrincipal.L = B - 2 * (R + es);
            placaPrincipal.Rot = 0;
            perfilOhm.Shapes.Add(placaPrincipal);

            S_Arc arcInfIzq = new S_Arc("arcInfIzq");
            arcInfIzq.R = R;
            arcInfIzq.T = es;                    
            // The arc centre sits R inside the inner faces of the base plate (mid-line y = 0) and
            // the vertical plate (mid-line x = -B/2 + es/2).
            arcInfIzq.Xc = -B / 2 + es + R;
            arcInfIzq.Yc = R + es / 2;
            arcInfIzq.SA = 90;
            arcInfIzq.Rot = 225;
            perfilOhm.Shapes.Add(arcInfIzq);

            S_Plate plateVerticalIzq = new S_Plate("plateVerticalIzq");            
            plateVerticalIzq.Xc = -B / 2 + es / 2;
            // Runs from the bottom arc centre height R + es/2 up to M above it, where arcMedIzq is
            // centred.
            plateVerticalIzq.Yc = M / 2 + R + es / 2;
            plateVerticalIzq.T = es;
            plateVerticalIzq.L = M;
            plateVerticalIzq.Rot = 90;
            perfilOhm.Shapes.Add(plateVerticalIzq);

            S_Arc arcMedIzq = new S_Arc("arcMedIzq");
            arcMedIzq.R = R;
            arcMedIzq.T = es;            
            arcMedIzq.Xc = -B / 2 + es + R;
            arcMedIzq.Yc = R + es / 2 + M;
            arcMedIzq.SA = 45;
            arcMedIzq.Rot = 157.5;
            perfilOhm.Shapes.Add(arcMedIzq);

            S_Plate plateInclinada1Izq = new S_Plate("plateInclinada1Izq");            
            plateInclinada1Izq.Xc = -B / 2 + es / 2 + (1 - Math.Sqrt(2) / 2) * (R + es / 2) + Math.Sqrt(2) / 2 * D / 2;
            // The remaining pieces stack from the same terms C, M, F, E, nHoriz and
            // alturaAtiesadorAla that define M. As a result the stiffener mid-line tip reaches y =
            // A - es/2, which is A above the base plate's outer face.
            plateInclinada1Izq.Yc = C + M + F + E/2 - es/2;
            plateInclinada1Izq.T = es;
            plateInclinada1Izq.L = D;
            plateInclinada1Izq.Rot = 45;
            perfilOhm.Shapes.Add(plateInclinada1Izq);

            S_Arc arcSupIzq = new S_Arc("arcSupIzq");
            arcSupIzq.R = R;
            arcSupIzq.T = es;                                                
            arcSupIzq.Xc = -B / 2 + es / 2 + (1 - Math.Sqrt(2) / 2) * (R + es / 2) + Math.Sqrt(2) / 2 * D - (Math.Sqrt(2) / 2) * (R + es / 2);
            arcSupIzq.Yc = C + M + F + E + nHoriz / 2 - es / 2;
            arcSupIzq.SA = 90;
            arcSupIzq.Rot = 0;
            perfilOhm.Shapes.Add(arcSupIzq);

            S_Plate plateAtiesadorAlaIzq = new S_Plate("plateAtiesadorAlaIzq");            
            plateAtiesadorAlaIzq.Xc = -B / 2 + es / 2 + (1 - Math.Sqrt(2) / 2) * (R + es / 2) + Math.Sqrt(2) / 2 * D - (Math.Sqrt(2) / 2) * lAtiesadorAla/2;
            plateAtiesadorAlaIzq.Yc = C + M + F + E + nHoriz + alturaAtiesadorAla / 2 - es / 2;
            plateAtiesadorAlaIzq.T = es;
            plateAtiesadorAlaIzq.L = lAtiesadorAla;
            plateAtiesadorAlaIzq.Rot = -45;
            perfilOhm.Shapes.Add(plateAtiesadorAlaIzq);

            // Adds right-side copies while the left shapes stay in the list; the mirror renames
            // Izq to Der, so arcInfIzq becomes arcInfDer.
            perfilOhm.Shapes.Add(MirrorPorEjeVertical(plateVerticalIzq));
            perfilOhm.Shapes.Add(MirrorPorEjeVertical(arcInfIzq));
            perfilOhm.Shapes.Add(MirrorPorEjeVertical(plateInclinada1Izq));
            perfilOhm.Shapes.Add(MirrorPorEjeVertical(arcMedIzq));
            perfilOhm.Shapes.Add(MirrorPorEjeVertical(plateAtiesadorAlaIzq));
            perfilOhm.Shapes.Add(MirrorPorEjeVertical(arcSupIzq));



            return perfilOhm;
        }

        /// <summary>
        /// Builds a vertical piece of height Y from two SigmaEspecial halves stacked about y = 0,
        /// plus one arc at the middle. lAtiesadorAla sets the outer-end stiffeners, and
        /// lAtiesadorCentral the pair meeting near the centre.
        /// </summary>
        public static GeometriaPerfil Sigma(string nombre, string material, double Y, double lAtiesadorCentral, double lAtiesadorAla, double R, double es)
        {
            // M is the rise of one end stiffener with its bend and half thickness; L covers both
            // central stiffeners with their two bends each.
            double M= Math.Sqrt(2) / 2 * lAtiesadorAla + Math.Sqrt(2) / 2 * (R + es / 2) + Math.Sqrt(2) / 2 * es / 2;

            double L = (Math.Sqrt(2) / 2 * lAtiesadorCentral + 2 * Math.Sqrt(2) / 2 * (R + es / 2)) * 2;

            // Each half's web gets half of what Y leaves; Y=300, lAtiesadorAla=20,
            // lAtiesadorCentral=30, R=5, es=2 gives M ≈ 19.092, L ≈ 59.397 and M2 = (300 − 59.397
            // − 38.184)/2 ≈ 101.21.
            double M2=(Y-L-2*M)/2;

            // Shift of each half from the centre, made of half its web, one central stiffener rise
            // and two bend rises; the example above gives 50.605 + 21.213 + 8.485 ≈ 80.30.
            double N = M2/2 + Math.Sqrt(2) / 2 * lAtiesadorCentral + 2 * Math.Sin(AngToRad(45)) * (R + es / 2);

            GeometriaPerfil perfilSigmaEspecial1 = SigmaEspecial(nombre, material, M2, lAtiesadorCentral, lAtiesadorAla, R, es);
            MoverShapes(perfilSigmaEspecial1, 0, N);             
            
            // lInf and lSup are swapped relative to the upper half, so in both halves the
            // lAtiesadorCentral stiffener faces y = 0 and the lAtiesadorAla stiffener sits at the
            // outer end.
            GeometriaPerfil perfilSigmaEspecial2 = SigmaEspecial(nombre, material, M2, lAtiesadorAla, lAtiesadorCentral, R, es);
            MoverShapes(perfilSigmaEspecial2, 0, -N);

            double M3 = Math.Sqrt(2) / 2 * lAtiesadorCentral + 2 * R  + es - 2* Math.Cos(AngToRad(45)) * (R + es / 2) - es/2 - R;

            // M3 is used only here, passed negated together with 0 to this middle arc's
            // constructor.
            S_Arc arco = new S_Arc("arc",R,es,90,180,-M3,0);            
            
            GeometriaPerfil Sigma = new GeometriaPerfil(nombre, material);
            Sigma.AgregarShapes(perfilSigmaEspecial1);
            Sigma.AgregarShapes(perfilSigmaEspecial2);
            Sigma.Shapes.Add(arco);            

            return Sigma;

        }

        /// <summary>
        /// Builds a vertical web of length M centred at the origin, with a 45° bend at each end
        /// turning toward negative x. A straight 45° stiffener lies beyond each bend, lSup above
        /// and lInf below.
        /// </summary>
        public static GeometriaPerfil SigmaEspecial(string nombre, string material, double M, double lInf, double lSup, double R, double es)
        {
            GeometriaPerfil perfilEspecial = new GeometriaPerfil(nombre, material); 
            
            S_Plate placaPrincipal = new S_Plate("placaPrincipal");
            placaPrincipal.Xc = 0;
            placaPrincipal.Yc = 0;
            placaPrincipal.T = es;
            placaPrincipal.L = M;
            placaPrincipal.Rot = 90;
            perfilEspecial.Shapes.Add(placaPrincipal);

            S_Arc arcSup = new S_Arc("arcSup");
            arcSup.R = R;
            arcSup.T = es;
            // The centre is R + T/2 left of the web mid-line, so R from its left face, and level
            // with the web's top end.
            arcSup.Xc = -arcSup.R - arcSup.T / 2;
            arcSup.Yc = M / 2;
            arcSup.SA = 45;
            arcSup.Rot = 22.5;
            perfilEspecial.Shapes.Add(arcSup);

            S_Plate placaSup = new S_Plate("placaSup");
            // The stiffener centre is pushed left and up past the arc by the values
            // S_Arc.AnchoTotalArco, S_Arc.AlturaTotalArco and half of
            // S_Plate.AlturaTotalPlacaInclinada45 return.
            placaSup.Xc = - S_Arc.AnchoTotalArco(arcSup.SA,arcSup.R,arcSup.T) - S_Plate.AlturaTotalPlacaInclinada45(lSup)/2;
            placaSup.Yc = M/2 + S_Plate.AlturaTotalPlacaInclinada45(lSup) /2 + S_Arc.AlturaTotalArco(arcSup.SA,arcSup.R,arcSup.T);
            placaSup.T = es;
            placaSup.L = lSup;            
            placaSup.Rot = -45;
            perfilEspecial.Shapes.Add(placaSup);

            S_Arc arcInf = new S_Arc("arcInf");
            arcInf.R = R;
            arcInf.T = es;
            arcInf.Xc = -arcInf.R - arcInf.T / 2;
            arcInf.Yc = -M / 2;
            arcInf.SA = 45;
            // -22.5 and placaInf's 45 are the horizontal mirrors of the upper arc's 22.5 and
            // placaSup's -45, which keeps both ends symmetric about y = 0.
            arcInf.Rot = -22.5;
            perfilEspecial.Shapes.Add(arcInf);


            S_Plate placaInf = new S_Plate("placaInf");
            placaInf.Xc = - S_Arc.AnchoTotalArco(arcInf.SA, arcInf.R, arcInf.T) - S_Plate.AlturaTotalPlacaInclinada45(lInf)/2;
            placaInf.Yc = -M / 2 - S_Plate.AlturaTotalPlacaInclinada45(lInf)/2 - S_Arc.AlturaTotalArco(arcInf.SA, arcInf.R, arcInf.T);            
            placaInf.T = es;
            placaInf.L = lInf;            
            placaInf.Rot = 45;
            perfilEspecial.Shapes.Add(placaInf);           

            return perfilEspecial;
        }

        /// <summary>
        /// Returns one vertical plate, 200 long and 10 thick, at the origin; only the name and
        /// material come from the caller.
        /// </summary>
        public static GeometriaPerfil Custom(string nombre, string material)
        {
            GeometriaPerfil perfilCustom = new GeometriaPerfil(nombre, material);

            S_Plate placaPrincipal = new S_Plate("plate");
            placaPrincipal.Xc = 0;
            placaPrincipal.Yc = 0;
            placaPrincipal.T = 10;
            placaPrincipal.L = 200;
            placaPrincipal.Rot = 90;
            perfilCustom.Shapes.Add(placaPrincipal);

            return perfilCustom;
        }

        /// <summary>
        /// Builds the upper half as a chain of four arcs and four plates, each placed from the
        /// previous shape's centre. It then adds horizontal-mirror copies for the lower half and
        /// shifts everything by dX; H is the overall height and B the flange width.
        /// </summary>
        public static GeometriaPerfil SigmaC(string nombre, string material, double H, double B, double lAtiesadorCentral, double lAtiesadorFinal, double R, double RAtiesadorFinal, double e)
        {
            GeometriaPerfil perfilSigma1 = new GeometriaPerfil(nombre, material);

            double cos45 = Math.Sqrt(2) / 2;

            double a = (1 - cos45) * (R + e / 2);
            double b = (cos45) * lAtiesadorCentral;
            double c = a;
            double d = R + e / 2;
            double f = RAtiesadorFinal + e / 2;
            double h = B - d - f - e;
            double i = cos45 * (R + e / 2);
            double j = cos45 * lAtiesadorCentral/2;
            double k = j;
            double l = i;
            double m = R + e / 2;
            double n = e / 2;
            double o = lAtiesadorFinal - RAtiesadorFinal - e;
            // h is the top plate length left of B, o the end plate length left of lAtiesadorFinal,
            // and q (equal to p) half the web; H=200, R=5, e=2, lAtiesadorCentral=20 gives i to n
            // summing to ≈ 29.63, so q ≈ 35.19.
            double q = (H/2 - i - j - k - l - m - n)/2;
            double p = q;
            
            //Arco 1
            S_Arc arc1 = new S_Arc("arc");
            // The first bend is centred at the origin, and every later position derives from it.
            arc1.R = R;
            arc1.T = e;
            arc1.Xc = 0;
            arc1.Yc = 0;
            arc1.SA = 45;
            arc1.Rot = 22.5;
            perfilSigma1.Shapes.Add(arc1);

            //Plate 1
            S_Plate plate1 = new S_Plate("plate");
            plate1.Xc = R + e/2 - a - b/2;
            plate1.Yc = i + j;
            plate1.T = e;
            plate1.L = lAtiesadorCentral;
            plate1.Rot = -45;
            perfilSigma1.Shapes.Add(plate1);

            //Arco 2
            arc1 = new S_Arc("arc");
            arc1.R = R;
            arc1.T = e;
            // Reads plate1.Xc while it is still the first plate; arc1 and plate1 get new objects
            // at each step, so shapes already in the list keep their values.
            arc1.Xc = plate1.Xc - b/2 - c + R + e/2;
            arc1.Yc = i + j + k + l;
            arc1.SA = 45;
            arc1.Rot = -157.5;
            perfilSigma1.Shapes.Add(arc1);

            //Plate 2
            plate1 = new S_Plate("plate");
            plate1.Xc = arc1.Xc - R - e/2;
            plate1.Yc = i + j + k + l + p;
            plate1.T = e;
            // p + q equals H/2 minus the terms i to n, so the web ends where the top bend is
            // centred.
            plate1.L = p + q;
            plate1.Rot = 90;
            perfilSigma1.Shapes.Add(plate1);

            //Arco 3
            arc1 = new S_Arc("arc");
            arc1.R = R;
            arc1.T = e;
            arc1.Xc = plate1.Xc + d;
            arc1.Yc = i + j + k + l + p + q;
            arc1.SA = 90;
            arc1.Rot = 135;
            perfilSigma1.Shapes.Add(arc1);

            //Plate 3
            plate1 = new S_Plate("plate");
            plate1.Xc = arc1.Xc + h/2;
            // Adding m puts this plate's mid-line at H/2 - e/2, so its outer face is at y = H/2.
            plate1.Yc = i + j + k + l + p + q + m;
            plate1.T = e;
            plate1.L = h;
            plate1.Rot = 0;
            perfilSigma1.Shapes.Add(plate1);

            //Arco 4
            arc1 = new S_Arc("arc");
            arc1.R = RAtiesadorFinal;
            arc1.T = e;
            arc1.Xc = plate1.Xc + h / 2;
            // Placed directly from H, so the lip bend centre is RAtiesadorFinal below the top
            // plate's inner face.
            arc1.Yc = H/2 - e - RAtiesadorFinal;
            arc1.SA = 90;
            arc1.Rot = 45;
            perfilSigma1.Shapes.Add(arc1);

            //Plate 4
            plate1 = new S_Plate("plate");            
            plate1.Xc = arc1.Xc + f;
            plate1.Yc = arc1.Yc - o / 2;
            plate1.T = e;
            plate1.L = o;
            plate1.Rot = 90;
            perfilSigma1.Shapes.Add(plate1);


            //Agregar Espejo
            List<IShape> perfilSigma2 = new List<IShape>();
            // Mirrors collect in a separate list that is added after the loop, because adding to
            // perfilSigma1.Shapes during foreach would make the List enumerator throw.
            foreach (IShape shape in perfilSigma1.Shapes)            
                perfilSigma2.Add(MirrorPorEjeHorizontal(shape));
            perfilSigma1.Shapes.AddRange(perfilSigma2);

            //Mover
            double dX = a + b + c - R;
            // Shifts both halves together, after mirroring, by dX = a + b + c - R.
            MoverShapes(perfilSigma1.Shapes, dX, 0);
            return perfilSigma1;
        }

        /// <summary>
        /// Builds a Z-like outline with a vertical web of overall height A, a top flange Bs running
        /// toward negative x and a bottom flange Bi toward positive x. Each flange end has a 45°
        /// bend into a diagonal plate of length C.
        /// </summary>
        public static GeometriaPerfil ZSelrolin(string nombre, string material, double A, double Bs, double Bi,
            double C, double R, double e)
        {
            GeometriaPerfil perfil = new GeometriaPerfil(nombre, material);

            //Plate (Principal)
            S_Plate plate1 = new S_Plate("placaPrincipal");
            plate1.Xc = 0;
            plate1.Yc = 0;
            plate1.T = e;
            // Leaves R + e at each end for the bends; A=200, R=5, e=2 gives 186.
            plate1.L = A - 2 * (R + e);
            plate1.Rot = 90;
            perfil.Shapes.Add(plate1);

            //Arco Sup
            S_Arc arc1 = new S_Arc("arcSup");
            arc1.R = R;
            arc1.T = e;
            // The top bend centre is left of the web and the bottom one right of it, each R + e/2
            // from the web mid-line, which sends the flanges to opposite sides.
            arc1.Xc = -arc1.R - arc1.T / 2;
            arc1.Yc = (A - 2 * (R + e))/2 ;
            arc1.SA = 90;
            arc1.Rot = 45;            
            perfil.Shapes.Add(arc1);

            //Arco Inf
            arc1 = new S_Arc("arcInf");
            arc1.R = R;
            arc1.T = e;
            arc1.Xc = arc1.R + arc1.T / 2;
            arc1.Yc = -(A - 2 * (R + e)) / 2;
            arc1.SA = 90;
            arc1.Rot = 225;
            perfil.Shapes.Add(arc1);

            //Plate Inferior
            plate1 = new S_Plate("placaInf");
            // The flange starts where the bottom bend ends at x = R + e/2 and runs Bi - (R + e);
            // arcInf2 is centred at its far end, R above its inner face.
            plate1.Xc = R + e/2 + (Bi - (R + e)) / 2;
            plate1.Yc = -A / 2 + e / 2;
            plate1.T = e;
            plate1.L = Bi - (R + e);
            plate1.Rot = 0;
            perfil.Shapes.Add(plate1);

            //Arco Inf2
            arc1 = new S_Arc("arcInf2");
            arc1.R = R;
            arc1.T = e;
            arc1.Xc = R + e / 2 + (Bi - (R + e));
            arc1.Yc = -A / 2 + e/2 + e/2 + R;
            arc1.SA = 45;
            arc1.Rot = -67.5;
            perfil.Shapes.Add(arc1);

            // a and b split the bend radius R + e/2 at 45° into its cos45 part and the remainder;
            // c is C·cos45/2, half the diagonal plate's horizontal or vertical projection.
            double a = 1 / Math.Sqrt(2) * (R + e/2);
            double b = R + e/2 - 1/Math.Sqrt(2) * (R + e/2);
            double c = C/(2*Math.Sqrt(2));

            //Plate Diagonal Inferior
            plate1 = new S_Plate("placaDiagInf");
            // From the bend centre the diagonal centre lies a + c across, and down by the radius
            // then up by b + c.
            plate1.Xc = arc1.Xc + a + c;
            plate1.Yc = arc1.Yc - (R + e/2) + b + c;
            plate1.T = e;
            plate1.L = C;
            plate1.Rot = 45;
            perfil.Shapes.Add(plate1);


            //Plate Superior
            plate1 = new S_Plate("placaSup");
            plate1.Xc = -(Bs - (R + e)) / 2 - (R + e/2);
            plate1.Yc = A / 2 - e / 2;
            plate1.T = e;
            plate1.L = Bs - (R + e);
            plate1.Rot = 0;
            perfil.Shapes.Add(plate1);

            //Arco Sup2
            arc1 = new S_Arc("arcSup2");
            arc1.R = R;
            arc1.T = e;
            // Placed from the top plate's left end and R below its inner face, so it follows any
            // change to Bs.
            arc1.Xc = plate1.Xc-plate1.L/2;
            arc1.Yc = plate1.Yc - e/2 - R;
            arc1.SA = 45;
            arc1.Rot = 112.5;
            perfil.Shapes.Add(arc1);

            

            //Plate Diagonal Superior
            plate1 = new S_Plate("placaDiagSup");
            plate1.Xc = arc1.Xc - a - c;
            plate1.Yc = arc1.Yc + R + e / 2 - b - c;
            plate1.T = e;
            plate1.L = C;
            plate1.Rot = 45;
            perfil.Shapes.Add(plate1);
             

            return perfil;
        }

        /// <summary>
        /// Places two SigmaC parts back to back, one shifted to x = -B and the other mirrored about
        /// the vertical axis before being shifted to +B.
        /// </summary>
        public static GeometriaPerfil SelrolinC(string nombre, string material, double H, double B, double lAtiesadorCentral, double lAtiesadorFinal, double R, double RAtiesadorFinal, double e)
        {            
            GeometriaPerfil perfilSelrolin = new GeometriaPerfil(nombre, material);

            GeometriaPerfil perfilSigma1 = SigmaC(nombre, material, H, B, lAtiesadorCentral, lAtiesadorFinal, R, RAtiesadorFinal, e);            
            MoverShapes(perfilSigma1, -B, 0);
            perfilSelrolin.AgregarShapes(perfilSigma1);

            GeometriaPerfil perfilSigma2 = SigmaC(nombre, material, H, B, lAtiesadorCentral, lAtiesadorFinal, R, RAtiesadorFinal, e);
            MirrorPorEjeVertical(perfilSigma2);
            MoverShapes(perfilSigma2, B, 0);
            perfilSelrolin.AgregarShapes(perfilSigma2);

            return perfilSelrolin;
        }


        /// <summary>
        /// Builds four quarters and mirrors three of them into the other quadrants (vertical, both,
        /// horizontal); each quarter is a fresh call, so no shape objects are shared.
        /// </summary>
        public static GeometriaPerfil SelrolinOne(string nombre, string material, double H, double B, double T)
        {                        
            GeometriaPerfil perfilSelrolin = new GeometriaPerfil(nombre, material);

            GeometriaPerfil perfilSelrolin1 = SelrolinOne_Cuarto(nombre, material, H, B, T);
            perfilSelrolin.AgregarShapes(perfilSelrolin1);

            GeometriaPerfil perfilSelrolin2 = SelrolinOne_Cuarto(nombre, material, H, B, T);
            MirrorPorEjeVertical(perfilSelrolin2);
            perfilSelrolin.AgregarShapes(perfilSelrolin2);

            GeometriaPerfil perfilSelrolin3 = SelrolinOne_Cuarto(nombre, material, H, B, T);
            MirrorPorEjeVertical(perfilSelrolin3);
            MirrorPorEjeHorizontal(perfilSelrolin3);
            perfilSelrolin.AgregarShapes(perfilSelrolin3);

            GeometriaPerfil perfilSelrolin4 = SelrolinOne_Cuarto(nombre, material, H, B, T);            
            MirrorPorEjeHorizontal(perfilSelrolin4);
            perfilSelrolin.AgregarShapes(perfilSelrolin4);
            
            return perfilSelrolin;
        }

        /// <summary>
        /// Builds the quarter with x from 0 to B/2 and y from 0 to H/2. The bend radius R, fold
        /// plate length l and upper side plate length p are fixed here; only H, B and T come from
        /// the caller.
        /// </summary>
        public static GeometriaPerfil SelrolinOne_Cuarto(string nombre, string material, double H, double B, double T)
        {
            double R = 10;
            double l = 20;
            double p = 25;            
            GeometriaPerfil perfilSelrolin = new GeometriaPerfil(nombre, material);

            double sen45 = Math.Sin(AngToRad(45));
            double cos45 = Math.Cos(AngToRad(45));

            // a and c are 45° projections of the bend mid-line radius R + T/2 and equal each
            // other, b is the remainder of that radius, and d is the projection of a fold plate l.
            double a = sen45 * (R + T/2);
            double d = sen45 * l;
            double b = (R + T / 2) * (1 - cos45);
            double c = cos45 * (R + T / 2);



            //Plate AlaDer
            S_Plate plate1 = new S_Plate("plate");
            // The top flange spans x = 0 to B/2 - R - T, meeting its mirror copy at x = 0; B=100,
            // R=10, T=2 gives length 38 centred at 19.
            plate1.Xc = B/2 - R - T - (B/2-R-T)/2;
            plate1.Yc = H / 2 - T / 2;
            plate1.T = T;
            plate1.L = B/2-R-T;
            plate1.Rot = 0;
            perfilSelrolin.Shapes.Add(plate1);

            S_Arc arco1 = new S_Arc("arc");
            arco1.R = R;
            arco1.T = T;
            arco1.Xc = B / 2 - R - T;
            arco1.Yc = H/2 - R - T;
            arco1.SA = 90;
            arco1.Rot = 45;
            perfilSelrolin.Shapes.Add(arco1);


            //plate 2            
            plate1 = new S_Plate("plate");
            plate1.Xc = B / 2 - T / 2;
            plate1.Yc = H / 2 - R - T - p/2;
            plate1.T = T;
            plate1.L = p;
            plate1.Rot = 90;
            perfilSelrolin.Shapes.Add(plate1);


            arco1 = new S_Arc("arc");
            arco1.R = R;
            arco1.T = T;
            arco1.Xc = B / 2 - R - T;
            // Reads plate1 while it is still plate 2, so the bend sits at that plate's lower end.
            arco1.Yc = plate1.Yc - p/2;
            arco1.SA = 45;
            arco1.Rot = -22.5;
            perfilSelrolin.Shapes.Add(arco1);

            //plate 3
            plate1 = new S_Plate("plate");
            // Plates 3 and 4 share this Xc and tilt at 45 and -45, forming an inward fold between
            // the bends around them.
            plate1.Xc = B / 2 - T/2 - b - (d/2);
            plate1.Yc = arco1.Yc - a - d/2;
            plate1.T = T;
            plate1.L = l;            
            plate1.Rot = 45;
            perfilSelrolin.Shapes.Add(plate1);

            arco1 = new S_Arc("arc");
            arco1.R = R;
            arco1.T = T;
            arco1.Xc = plate1.Xc - d/2 + c;
            arco1.Yc = plate1.Yc - d/2 - a;
            arco1.SA = 90;
            arco1.Rot = 180;            
            perfilSelrolin.Shapes.Add(arco1);


            //plate 4
            plate1 = new S_Plate("plate");
            plate1.Xc = B / 2 - T / 2 - b -(d/2);
            plate1.Yc = arco1.Yc - a - d / 2;
            plate1.T = T;
            plate1.L = l;
            plate1.Rot = -45;
            perfilSelrolin.Shapes.Add(plate1);


            arco1 = new S_Arc("arc");
            arco1.R = R;
            arco1.T = T;
            arco1.Xc = B / 2 - R - T;
            arco1.Yc = plate1.Yc - d/2 - a;            
            arco1.SA = 45;
            arco1.Rot = 22.5;
            perfilSelrolin.Shapes.Add(arco1);



            //Arco Medio
            arco1 = new S_Arc("arc");
            arco1.R = R;
            arco1.T = T;
            // Starts the chain that rises from y = 0; its horizontal-mirror copy in another
            // quarter takes Rot -157.5.
            arco1.Xc = B / 2 - T/2 - b - d/2 - d/2 + c;
            arco1.Yc = 0;
            arco1.SA = 45;
            arco1.Rot = 157.5;
            perfilSelrolin.Shapes.Add(arco1);

            //plate 5
            plate1 = new S_Plate("plate");
            plate1.Xc = arco1.Xc - c + d/2;
            plate1.Yc = a + d/2;
            plate1.T = T;
            plate1.L = l;
            plate1.Rot = 45;
            perfilSelrolin.Shapes.Add(plate1);

            
            arco1 = new S_Arc("arc");
            arco1.R = R;
            arco1.T = T;
            arco1.Xc = B / 2 - R - T;
            arco1.Yc = 2*a + d;
            arco1.SA = 45;
            arco1.Rot = -22.5;
            perfilSelrolin.Shapes.Add(arco1);


            //plate Central
            double K = (H/2 - R - T - p - a - d - a - a - d - a - a - d - a);
            plate1 = new S_Plate("plate");
            plate1.Xc = B/2 - T/2;                      
            plate1.Yc = a + d + a + K/2;
            plate1.T = T;
            plate1.L = K;
            plate1.Rot = 90;
            perfilSelrolin.Shapes.Add(plate1);

            return perfilSelrolin;

        }




        /// <summary>
        /// Shifts each shape in place, so a profile that received the same objects through
        /// AgregarShapes moves too.
        /// </summary>
        public static void MoverShapes(GeometriaPerfil perfil, double dX, double dY)
        {
            //Mover
            foreach (IShape shape in perfil.Shapes)
            {
                shape.Xc = shape.Xc + dX;
                shape.Yc = shape.Yc + dY;
            }
        }

        /// <summary>
        /// Same in-place shift applied to a shape list.
        /// </summary>
        public static void MoverShapes(List<IShape> shapes, double dX, double dY)
        {
            //Mover
            foreach (IShape shape in shapes)
            {
                shape.Xc = shape.Xc + dX;
                shape.Yc = shape.Yc + dY;
            }
        }

        /// <summary>
        /// Replaces perfil.Shapes with mirrored copies; the old objects stay unchanged, so a
        /// profile that took them earlier through AgregarShapes keeps them unmirrored.
        /// </summary>
        public static void MirrorPorEjeHorizontal(GeometriaPerfil perfil)
        {
            List<IShape> perfilShape1 = new List<IShape>();
            foreach (IShape shape in perfil.Shapes)
                perfilShape1.Add(MirrorPorEjeHorizontal(shape));
            perfil.Shapes = perfilShape1;             
        }

        /// <summary>
        /// Same list replacement, mirroring about the vertical axis.
        /// </summary>
        public static void MirrorPorEjeVertical(GeometriaPerfil perfil)
        {     
            List<IShape> perfilShape1 = new List<IShape>();
            foreach (IShape shape in perfil.Shapes)
                perfilShape1.Add(MirrorPorEjeVertical(shape));
            perfil.Shapes = perfilShape1;
        }
        

        /// <summary>
        /// Returns a new shape with Yc negated and Xc, size and thickness kept. Sup is renamed Inf,
        /// otherwise Inf is renamed Sup, so arcSup becomes arcInf and a name with neither stays.
        /// </summary>
        public static IShape MirrorPorEjeHorizontal(IShape shape)
        {            
            string newName = shape.Nombre;
            if(newName.Contains("Sup"))
                newName = newName.Replace("Sup","Inf");
            else
                newName = newName.Replace("Inf", "Sup");

            // Any shape that is not an S_Plate goes to the arc branch.
            if (shape is S_Plate plate1)
            {
                S_Plate plate2 = new S_Plate(newName);
                plate2.T = plate1.T;
                plate2.L = plate1.L;
                plate2.Yc = -plate1.Yc;
                plate2.Xc = plate1.Xc;
                if (Math.Abs(plate2.Rot - 90) > 0.01)
                    plate2.Rot = -plate1.Rot;
                else
                    plate2.Rot = plate1.Rot;
                return plate2;
            }
            else
            {                
                S_Arc arc1 = shape as S_Arc;
                S_Arc arc2 = new S_Arc(newName);
                arc2.R = arc1.R;
                arc2.T = arc1.T;
                arc2.Xc = arc1.Xc;
                arc2.Yc = -arc1.Yc;
                arc2.SA = arc1.SA;
                // Arc rotation is negated: 22.5 becomes -22.5, the value SigmaEspecial sets
                // directly for arcInf.
                arc2.Rot = -arc1.Rot;
                return arc2;
            }
        }
        
        /// <summary>
        /// Returns a new shape with Xc negated and Yc kept; Izq is renamed Der, otherwise Der is
        /// renamed Izq, so arcInfIzq becomes arcInfDer.
        /// </summary>
        public static IShape MirrorPorEjeVertical(IShape shape)
        {            
            string newName = shape.Nombre;
            if (newName.Contains("Izq"))
                newName = newName.Replace("Izq", "Der");
            else
                newName = newName.Replace("Der", "Izq");

            if (shape is S_Plate plate1)
            {
                S_Plate plate2 = new S_Plate(newName);
                plate2.T = plate1.T;
                plate2.L = plate1.L;
                plate2.Yc = plate1.Yc;
                plate2.Xc = -plate1.Xc;
                if (Math.Abs(plate2.Rot - 90) > 0.01)
                    plate2.Rot = -plate1.Rot;
                else
                    plate2.Rot = plate1.Rot;
                return plate2;
            }
            else
            {
                S_Arc arc1 = shape as S_Arc;
                S_Arc arc2 = new S_Arc(newName);
                arc2.R = arc1.R;
                arc2.T = arc1.T;
                arc2.Xc = -arc1.Xc;
                arc2.Yc = arc1.Yc;
                arc2.SA = arc1.SA;
                // Rotation becomes 180 - Rot: arcInfIzq's 225 gives -45, and arcMedIzq's 157.5
                // gives 22.5.
                arc2.Rot = 180 - arc1.Rot;
                return arc2;
            }
        }

        /// <summary>
        /// Appends the other profile's shape objects themselves in order, not copies, so later
        /// in-place moves of either profile affect both.
        /// </summary>
        public void AgregarShapes(GeometriaPerfil perfil)
        {
            foreach (IShape shape in perfil.Shapes)
                Shapes.Add(shape);
        }
    }
}
