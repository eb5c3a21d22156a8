/*
 * Runs ModelFile on small model texts and checks the copy it writes beside the original. Cargar
 * carries every case: it writes the text into a fresh temporary folder, builds ModelFile, asserts
 * the input is unchanged, then reads and deletes the copy named by NewFileName. The Software.Etabs
 * cases check the headers, their order and the lines added for each Perfil. The Software.SAP2000
 * cases check one row per Perfil in the section table. Failure is read from Completado and
 * MessageBox.LastText.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using Selrolin;
using Xunit;

namespace Selrolin.Tests
{
    public class ModelFileTests
    {
        /// <summary>
        /// Minimal model whose material and frame-section lines must survive unchanged; it has no
        /// section-designer header, so the copy must add one.
        /// </summary>
        const string Etabs = @"$ File C:\Modelos\nave.e2k saved 12/1/2026
$ PROGRAM INFORMATION
  PROGRAM  ""ETABS""  VERSION ""9.7.4""

$ CONTROLS
  UNITS  ""KGF""  ""MM""
$ MATERIAL PROPERTIES
  MATERIAL  ""CONC""  M 2.4E-10  W 2.4E-09
$ FRAME SECTIONS
  FRAMESECTION  ""C40X40""  MATERIAL ""CONC""  SHAPE ""Rectangular""  D 400  B 400
$ LOAD PATTERNS
  LOADPATTERN ""DEAD""  TYPE  ""Dead""  SELFWEIGHT  1
$ ANALYSIS OPTIONS
  ACTIVEDOF ""UX UY UZ RX RY RZ""
$ END OF MODEL FILE
";

        /// <summary>
        /// Holds no FRAME SECTION PROPERTIES 01 - GENERAL table, so the copy must add it.
        /// </summary>
        const string Sap = @"TABLE:  ""PROGRAM CONTROL""
   ProgramName=SAP2000   Version=14.0.0   CurrUnits=""KN, mm, C""
TABLE:  ""MATERIAL PROPERTIES 01 - GENERAL""
   Material=A615Gr60   Type=Rebar   SymType=Uniaxial
TABLE:  ""FRAME SECTION ASSIGNMENTS""
   Frame=1   SectionType=Rectangular   AutoSelect=N.A.   AnalSect=R30X30
TABLE:  ""JOINT COORDINATES""
   Joint=1   CoordSys=GLOBAL   CoordType=Cartesian   XorR=0   Y=0   Z=0
TABLE:  ""CONNECTIVITY - FRAME""
   Frame=1   JointI=1   JointJ=2
END TABLE DATA
";

        // Sections of three families, built and computed as MainWindow does.
        static List<Perfil> Perfiles()
        {
            // Order matters: the SAP2000 test reads its second row as the Ohm section.
            var perfiles = new List<Perfil> {
                Perfil.Perfil_Sigma("Perfil Sigma 300", FN_Params.MaterialName, 170, 25, 3),
                Perfil.Perfil_Ohm(FN_Params.MaterialName, 150, 3),
                Perfil.Perfil_Selrolin(FamiliaPerfil.Selrolin, FN_Params.MaterialName, 300, 150, 5, 3, 25),
            };
            foreach (var perf in perfiles)
                perf.CalcularPropiedades();
            return perfiles;
        }

        // Writes the model in a folder of its own and runs ModelFile on it. Returns the copy's
        // lines, read through the same path string that GuardarArchivo writes to, or null when
        // there is no copy.
        static string[] Cargar(string nombre, string texto, Software software, List<Perfil> perfiles, out ModelFile modelo)
        {
            // A fresh folder per call keeps files from other runs out of the File.Exists check
            // below.
            string carpeta = Path.Combine(Path.GetTempPath(), "selrolin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            string ruta = Path.Combine(carpeta, nombre);
            File.WriteAllText(ruta, texto);
            try
            {
                modelo = new ModelFile(ruta, software, perfiles);
                Assert.Equal(texto, File.ReadAllText(ruta));
                // On Linux the backslash is an ordinary character, so this names a file beside
                // carpeta rather than inside it, which is why the copy is deleted by hand before
                // the folder goes.
                string copia = Directory.GetParent(ruta) + "\\" + modelo.NewFileName;
                // A null name would still build a path ending in a backslash, so it is tested
                // first; a null result is what the failure test expects.
                if (modelo.NewFileName == null || !File.Exists(copia))
                    return null;
                string[] lineas = File.ReadAllLines(copia);
                File.Delete(copia);
                return lineas;
            }
            finally
            {
                Directory.Delete(carpeta, true);
            }
        }

        /// <summary>
        /// Exact whole-line match, leading spaces included; -1 when absent.
        /// </summary>
        static int Indice(string[] lineas, string cabecera) => Array.IndexOf(lineas, cabecera);

        [Fact]
        public void Etabs_AgregaMaterialSeccionesYSectionDesignerEnUnaCopia()
        {
            var perfiles = Perfiles();
            var lineas = Cargar("nave.e2k", Etabs, Software.Etabs, perfiles, out var modelo);

            Assert.True(modelo.Completado);
            // Input base name, a hyphen and a fixed suffix, then the input's extension, as the
            // later tests confirm for .s2k and .$et.
            Assert.Equal("nave-Perfiles Bravono.e2k", modelo.NewFileName);
            Assert.NotNull(lineas);

            // Only lines between MATERIAL PROPERTIES and FRAME SECTIONS count: four distinct lines
            // naming the program's material must be added there, beside the kept CONC line.
            int material = Indice(lineas, "$ MATERIAL PROPERTIES");
            int frame = Indice(lineas, "$ FRAME SECTIONS");
            var propias = lineas.Skip(material + 1).Take(frame - material - 1)
                .Where(l => l.Contains("MATERIAL  \"" + FN_Params.MaterialName + "\"")).ToList();
            Assert.Equal(4, propias.Count);
            Assert.Equal(4, propias.Distinct().Count());
            Assert.Contains("  MATERIAL  \"CONC\"  M 2.4E-10  W 2.4E-09", lineas);

            // The section-designer header must be the first header after FRAME SECTIONS, so the
            // new block sits before LOAD PATTERNS and frameLineas holds only frame-section lines.
            int sd = Indice(lineas, "$ SECTION DESIGNER SECTIONS");
            Assert.Equal(lineas.Skip(frame + 1).First(l => l.StartsWith("$")), lineas[sd]);
            var frameLineas = lineas.Skip(frame + 1).Take(sd - frame - 1).ToList();
            Assert.Contains("  FRAMESECTION  \"C40X40\"  MATERIAL \"CONC\"  SHAPE \"Rectangular\"  D 400  B 400", frameLineas);

            foreach (var perf in perfiles)
            {
                Assert.Single(frameLineas, "  FRAMESECTION  \"" + perf.Nombre + "\"  MATERIAL \"" + FN_Params.MaterialName + "\"  SHAPE \"SD Section\"");
                // The first matching line is the section header; NUMSHAPES, read up to the next
                // space, must equal both the Perfil's shape count and the number of shape lines,
                // so the header itself carries no double-spaced SHAPE field.
                var sdLineas = lineas.Where(l => l.StartsWith("  SDSECTION \"" + perf.Nombre + "\"")).ToList();
                int numShapes = int.Parse(sdLineas[0].Split("NUMSHAPES ")[1].Split(' ')[0]);
                Assert.Equal(perf.Geom.Shapes.Count, numShapes);
                Assert.Equal(numShapes, sdLineas.Count(l => l.Contains("  SHAPE ")));
            }
            // The prefix fixes the Ohm's second shape as an arc with its first three values and
            // leaves the rest of the line free.
            Assert.Contains(lineas, l => l.StartsWith("  SDSECTION \"Perfil Ohm 150x3\"  SHAPE 2  MATERIAL \"" + FN_Params.MaterialName + "\"  SHAPETYPE \"ARC\"  R 10  T 3  SA 90"));
            Assert.Equal("$ END OF MODEL FILE", lineas.Last(l => l.StartsWith("$")));
        }

        [Fact]
        public void Sap2000_CreaLaTablaDeSeccionesConUnaFilaPorPerfil()
        {
            var perfiles = Perfiles();
            // Written under a culture with a decimal comma, the numbers still take a point.
            var cultura = CultureInfo.CurrentCulture;
            var conComa = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            conComa.NumberFormat.NumberDecimalSeparator = ",";
            CultureInfo.CurrentCulture = conComa;
            string[] lineas;
            ModelFile modelo;
            try
            {
                lineas = Cargar("nave.s2k", Sap, Software.SAP2000, perfiles, out modelo);
            }
            finally
            {
                CultureInfo.CurrentCulture = cultura;
            }

            Assert.True(modelo.Completado);
            Assert.Equal("nave-Perfiles Bravono.s2k", modelo.NewFileName);
            int tabla = Indice(lineas, "TABLE:  \"FRAME SECTION PROPERTIES 01 - GENERAL\"");
            Assert.True(tabla > 0);
            // A row ends at the next TABLE: line or a blank line, so the count proves one row per
            // Perfil and nothing more.
            var filas = lineas.Skip(tabla + 1).TakeWhile(l => !l.StartsWith("TABLE:") && l.Trim() != "").ToList();
            Assert.Equal(perfiles.Count, filas.Count);

            for (int i = 0; i < perfiles.Count; i++)
            {
                var perf = perfiles[i];
                // Rows are space-separated Key=Value pairs; a value with a space or a repeated key
                // would break ToDictionary, and SectionName is expected with underscores for
                // spaces.
                var valores = filas[i].Split(' ', StringSplitOptions.RemoveEmptyEntries)
                    .Select(par => par.Split('=')).ToDictionary(par => par[0], par => par[1]);
                Assert.Equal(perf.Nombre.Replace(" ", "_"), valores["SectionName"]);
                // Each value must equal the invariant-culture text of the property, with no
                // rounding; S33 and S22 take the smaller of the two moduli and EccV2 holds
                // Centroide_X.
                Assert.Equal(perf.DEPTH.ToString(CultureInfo.InvariantCulture), valores["t3"]);
                Assert.Equal(perf.WIDTH.ToString(CultureInfo.InvariantCulture), valores["t2"]);
                Assert.Equal(perf.Area.ToString(CultureInfo.InvariantCulture), valores["Area"]);
                Assert.Equal(perf.Ixx.ToString(CultureInfo.InvariantCulture), valores["I33"]);
                Assert.Equal(perf.Iyy.ToString(CultureInfo.InvariantCulture), valores["I22"]);
                Assert.Equal(Math.Min(perf.S33NEG, perf.S33POS).ToString(CultureInfo.InvariantCulture), valores["S33"]);
                Assert.Equal(Math.Min(perf.S22NEG, perf.S22POS).ToString(CultureInfo.InvariantCulture), valores["S22"]);
                Assert.Equal(perf.R33.ToString(CultureInfo.InvariantCulture), valores["R33"]);
                Assert.Equal(perf.R22.ToString(CultureInfo.InvariantCulture), valores["R22"]);
                Assert.Equal(perf.Centroide_X.ToString(CultureInfo.InvariantCulture), valores["EccV2"]);
            }
            Assert.Equal("Perfil_Ohm_150x3", filas[1].Split("SectionName=")[1].Split(' ')[0]);
            // The literal also pins the three-space separators between pairs.
            Assert.Contains("   t3=90   t2=150   ", filas[1]);
        }

        [Fact]
        public void ModeloConPartesPropias_LasReusaYCreaFrameSectionsSiFalta()
        {
            var perfiles = new List<Perfil> { Perfil.Perfil_Ohm(FN_Params.MaterialName, 150, 3) };
            perfiles[0].CalcularPropiedades();

            // The material and a section-designer section are already there; FRAME SECTIONS is not.
            string etabs = @"$ PROGRAM INFORMATION
$ MATERIAL PROPERTIES
  MATERIAL  ""ASTM A36""    TYPE ""Steel""
$ SECTION DESIGNER SECTIONS
  SDSECTION ""Viejo""  TYPE ""FRAME""  DESIGNTYPE ""OTHER""  NUMSHAPES 0  ANGLE 90
$ LOAD PATTERNS
$ ANALYSIS OPTIONS
$ END OF MODEL FILE
";
            var lineas = Cargar("nave.$et", etabs, Software.Etabs, perfiles, out var modelo);
            Assert.True(modelo.Completado);
            Assert.Equal("nave-Perfiles Bravono.$et", modelo.NewFileName);
            // Exactly one line names the program's material, the one already in the input, so no
            // material line is added.
            Assert.Single(lineas, l => l.Contains("MATERIAL  \"" + FN_Params.MaterialName + "\""));
            // The missing FRAME SECTIONS header is created after SECTION DESIGNER SECTIONS and
            // before LOAD PATTERNS; the other headers keep their order.
            Assert.Equal(new[] { "$ PROGRAM INFORMATION", "$ MATERIAL PROPERTIES", "$ SECTION DESIGNER SECTIONS", "$ FRAME SECTIONS", "$ LOAD PATTERNS", "$ ANALYSIS OPTIONS", "$ END OF MODEL FILE" },
                lineas.Where(l => l.StartsWith("$")));
            int sd = Indice(lineas, "$ SECTION DESIGNER SECTIONS");
            // New section-designer entries follow the existing ones; Viejo has no shapes, so the
            // Ohm header comes right after it.
            Assert.StartsWith("  SDSECTION \"Viejo\"", lineas[sd + 1]);
            Assert.StartsWith("  SDSECTION \"Perfil Ohm 150x3\"  TYPE", lineas[sd + 2]);

            // The SAP2000 table is there already, with a section of its own.
            string sap = Sap.Replace("TABLE:  \"FRAME SECTION ASSIGNMENTS\"",
                "TABLE:  \"FRAME SECTION PROPERTIES 01 - GENERAL\"\n   SectionName=R30X30   Material=4000Psi   Shape=Rectangular\nTABLE:  \"FRAME SECTION ASSIGNMENTS\"");
            lineas = Cargar("nave.$2k", sap, Software.SAP2000, perfiles, out modelo);
            Assert.True(modelo.Completado);
            int tabla = Indice(lineas, "TABLE:  \"FRAME SECTION PROPERTIES 01 - GENERAL\"");
            // No second table is made: the existing row stays first and the new row follows it
            // directly.
            Assert.Single(lineas, l => l.Contains("FRAME SECTION PROPERTIES 01 - GENERAL"));
            Assert.StartsWith("   SectionName=R30X30", lineas[tabla + 1]);
            Assert.StartsWith("   SectionName=Perfil_Ohm_150x3", lineas[tabla + 2]);
        }

        [Fact]
        public void ArchivoSinMateriales_NoSeCompletaNiEscribeCopia()
        {
            // Renaming the header leaves no MATERIAL PROPERTIES header to find.
            string sinMateriales = Etabs.Replace("$ MATERIAL PROPERTIES", "$ POINT COORDINATES");
            // Cleared so the check below reads only this run's message.
            MessageBox.LastText = null;
            var lineas = Cargar("nave.e2k", sinMateriales, Software.Etabs, Perfiles(), out var modelo);

            // Failure shows as Completado false plus the message, and no copy exists, so Cargar
            // returns null.
            Assert.False(modelo.Completado);
            Assert.Equal("No se pudo leer el archivo.", MessageBox.LastText);
            Assert.Null(lineas);
        }
    }
}
