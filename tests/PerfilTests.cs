/*
 * Checks Perfil section properties and the shapes S_Arc and S_Plate against hand-worked values and
 * a numeric integration. Each Perfil is built by a factory and needs CalcularPropiedades before
 * Area, inertias, DEPTH, WIDTH or Peso are read.
 */
using System;
using System.Linq;
using Selrolin;
using Xunit;

namespace Selrolin.Tests
{
    public class PerfilTests
    {
        [Fact]
        public void CalcularPropiedades_DaAreaInerciasYDimensionesDelPerfil()
        {
            // A 10 by 200 rectangle with the long side vertical: Ixx = 10·200³/12 about the
            // horizontal axis, DEPTH 200, WIDTH 10.
            var custom = Perfil.Perfil_Custom(FN_Params.MaterialName);
            custom.CalcularPropiedades();
            Assert.Equal(2000, custom.Area, 9);
            Assert.Equal(10 * Math.Pow(200, 3) / 12, custom.Ixx, 6);
            Assert.Equal(200 * Math.Pow(10, 3) / 12, custom.Iyy, 6);
            Assert.Equal(200, custom.DEPTH);
            Assert.Equal(10, custom.WIDTH);

            var selrolin = Perfil.Perfil_Selrolin(FamiliaPerfil.Selrolin, FN_Params.MaterialName, 300, 150, 5, 3, 25);
            selrolin.CalcularPropiedades();
            // The name lists the first four dimensions and leaves out the 25; for these arguments
            // the centroid falls on the origin.
            Assert.Equal("Selrolin (300x150x5x3)", selrolin.Nombre);
            Assert.Equal(0, selrolin.Centroide_X, 9);
            Assert.Equal(0, selrolin.Centroide_Y, 9);
            Assert.Equal(300, selrolin.DEPTH);
            Assert.Equal(150, selrolin.WIDTH);
        }

        [Fact]
        public void CalcularPeso_DaKgPorMetroDesdeMm2()
        {
            var custom = Perfil.Perfil_Custom(FN_Params.MaterialName);
            custom.CalcularPropiedades();
            // 2000 mm² is 0.002 m², so 15.7 kg/m corresponds to 7850 kg per cubic metre; the check
            // is exact, not to a tolerance.
            Assert.Equal(15.7, custom.Peso);
        }

        [Fact]
        public void ExtremosDelArcoYDeLaPlacaA45_DanLasMedidasDelSigma()
        {
            // Arguments are R, T, sweep, mid angle and centre: this band spans 0° to 90°, reaching
            // X 12 at 0° on the outer radius and X 0 at 90°.
            var arco = new S_Arc("arc", 10, 2, 90, 45, 0, 0);
            Assert.Equal(0, arco.MinX(), 9);
            Assert.Equal(12, arco.MaxX(), 9);
            Assert.Equal(0, arco.MinY(), 9);
            Assert.Equal(12, arco.MaxY(), 9);

            // Spans 135° to 225° about (5, -2): the outer radius 11 at 180° gives MinX -6, while
            // MaxX comes from the inner radius 8 at the two ends.
            arco = new S_Arc("arc", 8, 3, 90, 180, 5, -2);
            Assert.Equal(-6, arco.MinX(), 9);
            Assert.Equal(5 - 8 * Math.Sqrt(2) / 2, arco.MaxX(), 9);
            Assert.Equal(-2 - 11 * Math.Sqrt(2) / 2, arco.MinY(), 9);
            Assert.Equal(-2 + 11 * Math.Sqrt(2) / 2, arco.MaxY(), 9);

            var sigma = Perfil.Perfil_Sigma("Perfil Sigma 300", FN_Params.MaterialName, 170, 25, 3);
            sigma.CalcularPropiedades();
            Assert.Equal(26, sigma.WIDTH);
            Assert.Equal(170, sigma.DEPTH);

            // At 45° the far corner lies half the length plus half the thickness, 10 + 1.5, along
            // the diagonal, times √2/2.
            var placa = new S_Plate("plate", 20, 3, 0, 0, 45);
            Assert.Equal(Math.Sqrt(2) / 2 * 11.5, placa.MaxX(), 9);
            Assert.Equal(-Math.Sqrt(2) / 2 * 11.5, placa.MinY(), 9);

            // The special vertical Sigma of a Selrolin spans Y with stiffeners of any length.
            var selrolin = GeometriaPerfil.Selrolin("s", FN_Params.MaterialName, TipoPerfil.SigmaEspecial, 250, 89, 150, 18, 120, 18, 30, 25, 10, 8, 4, 3);
            var atiesadores = selrolin.Shapes.Where(s => s.Nombre == "placaSup" || s.Nombre == "placaInf").ToList();
            Assert.Equal(4, atiesadores.Count);
            Assert.Equal(60, atiesadores.Max(s => s.MaxY()), 9);
            Assert.Equal(-60, atiesadores.Min(s => s.MinY()), 9);
        }

        [Theory]
        [InlineData(60, 30, 4, 7)]
        [InlineData(45, -157.5, -3, 2)]
        public void PropiedadesDelArco_CoincidenConLaIntegracionDeLaBanda(double sa, double rot, double xc, double yc)
        {
            var arco = new S_Arc("arc", 10, 3, sa, rot, xc, yc);

            // Midpoint sums over a polar grid of the band between R and R+T.
            double area = 0, sx = 0, sy = 0, sxx = 0, syy = 0;
            int n = 400;
            for (int i = 0; i < n; i++)
                for (int j = 0; j < n; j++)
                {
                    double r = arco.R + arco.T * (i + 0.5) / n;
                    double ang = (rot - sa / 2 + sa * (j + 0.5) / n) * Math.PI / 180;
                    // dA = r·dr·dθ is the polar area element; sxx sums y² for the inertia about X
                    // and syy sums x².
                    double dA = r * (arco.T / n) * (sa / n * Math.PI / 180);
                    double x = xc + r * Math.Cos(ang), y = yc + r * Math.Sin(ang);
                    area += dA; sx += x * dA; sy += y * dA; sxx += y * y * dA; syy += x * x * dA;
                }
            double cx = sx / area, cy = sy / area;

            // The parallel-axis step subtracts A·c² to move the sums to the centroid; the inertias
            // get the loosest tolerance, whole units.
            Assert.Equal(area, arco.Area_mm(), 3);
            Assert.Equal(cx, arco.CentroideX_mm(), 4);
            Assert.Equal(cy, arco.CentroideY_mm(), 4);
            Assert.Equal(sxx - area * cy * cy, arco.MomentoDeInerciaXX_mm(), 0);
            Assert.Equal(syy - area * cx * cx, arco.MomentoDeInerciaYY_mm(), 0);
        }

        [Fact]
        public void InerciasDeLaPlaca_SiguenSuRotacion()
        {
            var horizontal = new S_Plate("plate", 100, 10, 0, 0, 0);
            Assert.Equal(100 * Math.Pow(10, 3) / 12, horizontal.MomentoDeInerciaXX_mm(), 6);
            Assert.Equal(10 * Math.Pow(100, 3) / 12, horizontal.MomentoDeInerciaYY_mm(), 6);

            var inclinada = new S_Plate("plate", 100, 10, 0, 0, -45);
            // At 45° each inertia is Ix·cos² + Iy·sin², the mean of the two principal values,
            // hence the sum over 24.
            double esperado = (10 * Math.Pow(100, 3) + 100 * Math.Pow(10, 3)) / 24;
            Assert.Equal(esperado, inclinada.MomentoDeInerciaXX_mm(), 6);
            Assert.Equal(esperado, inclinada.MomentoDeInerciaYY_mm(), 6);
        }
    }
}
