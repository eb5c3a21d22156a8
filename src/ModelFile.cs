using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace Selrolin
{
    /*
        Clase que controla y actualiza el archivo del modelo del Etabs
    */
    class ModelFile
    {
        //Propiedades del archivo
        public string FilePath { get; set; }
        
        //Lista de secciones
        public Software Software { get; set; }
        public List<FileSection> Secciones { get; set; }
        public bool Completado { get; set; }
        public List<Perfil> Perfiles { get; set; }
        public string Extension { get; set; }
        public string NewFileName { get; set; }
        public string Unidades { get; set; }

        //Constructor
        public ModelFile(string filePath, Software software, List<Perfil> perfiles)
        {
            FilePath = filePath;
            Software = software;
            Secciones = new List<FileSection>();
            Perfiles = perfiles;

            //Extrae la extension del archivo de entrada
            Extension = filePath.Split(new char[] { '.' }).Last();

            // Numbers are written with a decimal point whatever the user's culture, and the
            // culture is given back when the file is done.
            CultureInfo cultura = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

            // Any exception from reading, building or saving ends up here, and Completado stays
            // false. A missing section header then surfaces as the same "could not read" message.
            try
            {
                 //Realiza todo el proceso del archivo

                 //Lee el archivo y escribe la informacion
                 LeerArchivo(Software);
                 
                 //Crear y escribe el material por defecto en Etabs
                 //El formato del material es minimo el que se puede una vez que el archivo esta en Etabs
                 if (Software== Software.Etabs)
                 {
                     // The material is written before the sections because every frame section
                     // line below names FN_Params.MaterialName as its material.
                     CrearMaterial_Etabs();

                     //Crea las secciones de los perfiles
                     CrearSeccion_FrameSections_Etabs();

                     //Crea las secciones para SectionDesigner
                     CrearSeccion_SectionDesigner_Etabs();
                 }
                 else
                 {
                     // SAP2000 gets only general frame section rows with numeric properties, with
                     // no material block and no section-designer shapes.
                     CrearFrameSections_SAP();
                 }

                 //Guarda una version de el archivo nuevo, no modifica el original
                 GuardarArchivo();
                 
                 //Cuando el codigo termina bien se marca como completado
                 Completado = true;
            }
            catch
            {
                MessageBox.Show("No se pudo leer el archivo.", "Error");
            }
            finally
            {
                CultureInfo.CurrentCulture = cultura;
            }
        }

        //Lee el archivo
        void LeerArchivo(Software software)
        {
            //Lee el archivo y almacena cada una de las lineas
            List<string> lines = File.ReadAllLines(FilePath).ToList();

            //Variable auxiliar de tipo seccion(ademas de todas las sub-secciones que requiere Etab)
            FileSection _seccion = null;

            //Ordena las secciones por separado
            foreach (var line in lines)
            {
                // && binds tighter than ||, so each software is tested only against its own header
                // marker: lines starting with "$" open a section for Etabs, lines starting with
                // "TABLE:" for SAP2000.
                if (software == Selrolin.Software.Etabs && line.StartsWith("$") || software == Selrolin.Software.SAP2000 && line.StartsWith("TABLE:"))
                {
                    //Crea la nueva seccion
                    _seccion = new FileSection(line);

                    //Agrega la seccion a la lista de secciones
                    Secciones.Add(_seccion);
                }
                else if (line.Replace(" ", "") != " " && line.Replace(" ", "") != "\n" && line.Replace(" ", "") != "\r" && line.Replace(" ", "") != "" && _seccion != null)
                {
                    //Agrega una nueva linea a la seccion
                    _seccion.Lines.Add(line);
                }
            }
        }
        
        void CrearMaterial_Etabs()
        {
            //Obtiene la seccion donde se deben agregar los materiales
            FileSection _material = Secciones.FirstOrDefault(_s => _s.Header.Contains("MATERIAL PROPERTIES"));

            //Busca si el material por defecto, agregado por el programa ya existe
            if (_material.Lines.Count(_l => _l.Contains(FN_Params.MaterialName)) == 0)
            {
                _material.Lines.Add("  MATERIAL  \"" + FN_Params.MaterialName + "\"    TYPE \"Steel\"    GRADE \"Grade 50\"    WEIGHTPERVOLUME 7.85E-06");
                _material.Lines.Add("  MATERIAL  \"" + FN_Params.MaterialName + "\"    SYMTYPE \"Isotropic\"  E 2100  U 0.3  A 1.16999999590917E-05");
                _material.Lines.Add("  MATERIAL  \"" + FN_Params.MaterialName + "\"  FY 35.15348  FU 45.69952 FYE 38.66883  FUE 50.26948");
                _material.Lines.Add("  MATERIAL  \"" + FN_Params.MaterialName + "\"  HYSTYPE \"Kinematic\"  SSTYPE \"Simple\"  STRAINATHARDENING 0.015 STRAINATMAXSTRESS 0.11 STRAINATRUPTURE 0.17 FINALSLOPE -0.1 IOTENSION 0.01 LSTENSION 0.02 CPTENSION 0.05 ");
            }
        }

        void CrearSeccion_FrameSections_Etabs()
        {
            //Obtiene la seccion donde se deben agregar las propiedades de las secciones (para poder calcular)
            FileSection _frameProperties = Secciones.FirstOrDefault(_s => _s.Header.Contains("FRAME SECTIONS"));

            //Si no existe se crea
            if (_frameProperties == null)
            {
                _frameProperties = new FileSection("$ FRAME SECTIONS");
                // New sections go three places before the end of the list, so the last three
                // sections of the file stay last. The file must already have at least three
                // sections; with fewer the index is negative and Insert throws.
                Secciones.Insert(Secciones.Count - 3, _frameProperties);
            }

            //La seccion se agrega a la seccion de propiedades
            foreach (Perfil _perfil in Perfiles)
            {
                // SHAPE "SD Section" points to a section-designer entry of the same name, so
                // Nombre must match the SDSECTION text from Perfil.GenerarTextosPerfil exactly.
                _frameProperties.Lines.Add("  FRAMESECTION  \"" + _perfil.Nombre + "\"  MATERIAL \"" + FN_Params.MaterialName + "\"  SHAPE \"SD Section\"");
            }
        }

        void CrearFrameSections_SAP()
        {
            //Obtiene la seccion donde se deben agregar los materiales
            FileSection _frameProperties = Secciones.FirstOrDefault(_s => _s.Header.Contains("FRAME SECTION PROPERTIES 01 - GENERAL"));

            //Si no existe se crea :D
            if (_frameProperties == null)
            {
                _frameProperties = new FileSection("TABLE:  \"FRAME SECTION PROPERTIES 01 - GENERAL\"");
                Secciones.Insert(Secciones.Count - 3, _frameProperties);
            }
            
            //Almacena los texto de esta manera => SectionName=PF_250 Ohm_250_89_18x20.36x20.36x9.11x2    Material=A615Gr60   Shape=General   t3=250    t2=89    Area=6718.056764   TorsConst=15182084.45   I33=130915919   I22=8266027.021   I23=0.106049529   AS2=5.14752E+15   AS3=4.91328E+15   S33=1049184.41741479   S22=166502.107682161   Z33=1240439.71293527   Z22=205382.220258635   R33=139.569626845335   R22=35.1259392486178   EccV2=68.94953657   ConcCol=No   ConcBeam=No   Color=Blue   TotalWt=0   TotalMass=0   FromFile=No   AMod=1   A2Mod=1   A3Mod=1   JMod=1   I2Mod=1   I3Mod=1   MMod=1   WMod=1

            //La seccion se agrega a la seccion de propiedades
            foreach (Perfil _perfil in Perfiles)
            {
                // Spaces in the name become underscores because this table is a list of key=value
                // pairs separated by spaces. S33 and S22 take the smaller of the two section
                // moduli. EccV2 takes Centroide_X.
                _frameProperties.Lines.Add("   SectionName="+_perfil.Nombre.Replace(" ","_")+"   Material=A615Gr60   Shape=General   t3="+_perfil.DEPTH+"   t2="+_perfil.WIDTH+"   Area="+_perfil.Area+ "   TorsConst="+_perfil.J_TORSION+"   I33="+_perfil.I33+"   I22="+_perfil.I22+"   I23="+_perfil.I23+"   AS2="+_perfil.AS2+"   AS3="+_perfil.AS3+"   S33="+Math.Min(_perfil.S33NEG,_perfil.S33POS)+"   S22="+ Math.Min(_perfil.S22NEG, _perfil.S22POS)+"   Z33=" +_perfil.Z33+"   Z22="+_perfil.Z22+ "   R33="+_perfil.R33+ "   R22="+_perfil.R22+ "   EccV2="+_perfil.Centroide_X+ "   ConcCol=No   ConcBeam=No   Color=Blue   TotalWt=0   TotalMass=0   FromFile=No   AMod=1   A2Mod=1   A3Mod=1   JMod=1   I2Mod=1   I3Mod=1   MMod=1   WMod=1");
            }
        }

        /// <summary>
        /// This variant writes each profile as a general shape with explicit numeric properties
        /// instead of pointing to a section-designer entry.
        /// </summary>
        void CrearSeccion_FrameSections_Etabs_GeneralSections()
        {
            //Obtiene la seccion donde se deben agregar las propiedades de las secciones (para poder calcular)
            FileSection _frameProperties = Secciones.FirstOrDefault(_s => _s.Header.Contains("FRAME SECTIONS"));

            //Si no existe se crea
            if (_frameProperties == null)
            {
                _frameProperties = new FileSection("$ FRAME SECTIONS");
                Secciones.Insert(Secciones.Count - 3, _frameProperties);
            }

            //La seccion se agrega a la seccion de propiedades
            foreach (Perfil _perfil in Perfiles)
            {
                string _t = "  FRAMESECTION  \"" + _perfil.Nombre + "\"  MATERIAL \"" + FN_Params.MaterialName + "\"  SHAPE \"General\"";
                _t += "  D " + _perfil.DEPTH + " B " + _perfil.WIDTH + " AREA " + _perfil.Area + " AS2 "+ _perfil.AS2 +" AS3 "+ _perfil.AS3+" I33 "+ _perfil.I33+" I22 "+ _perfil.I22+ " I23 " + _perfil.I23;
                _t += "  S33POS "+ _perfil.S33POS+ " S33NEG " + _perfil.S33NEG+ " S22POS " + _perfil.S22POS+ " S22NEG " + _perfil.S22NEG;
                _t += " R33 "+ _perfil.R33+" R22 "+ _perfil.R22+ " Z33 "+ _perfil.Z33+ " Z22 "+_perfil.Z22+" TORSION "+_perfil.J_TORSION;

                // The centroid offsets are written in the profile's own coordinates. The
                // plastic-neutral-axis and shear-centre offsets are always written as 0.
                _t += "  OFFSETCG3 "+_perfil.Centroide_X+ " OFFSETCG2 " + _perfil.Centroide_Y + " OFFSETPNA3 0 OFFSETPNA2 0 OFFSETSC3 0 OFFSETSC2 0 ";


                _frameProperties.Lines.Add(_t);
            }
        }

        void CrearSeccion_SectionDesigner_Etabs()
        {
            //Obtiene la seccion donde se deben agregar las propiedades de las secciones (para poder calcular)
            FileSection _sectionDesigner = Secciones.FirstOrDefault(_s => _s.Header.Contains("SECTION DESIGNER SECTIONS"));

            // This needs the "FRAME SECTIONS" section, which the method before it creates when
            // missing. Calling this first on a file without one makes First throw.
            if (_sectionDesigner == null)
            {
                _sectionDesigner = new FileSection("$ SECTION DESIGNER SECTIONS");

                //Obtiene la primera seccion del inicio
                FileSection _sectionIni = Secciones.First(_s => _s.Header.Contains("FRAME SECTIONS"));

                //Obtiene la posicion de la primera seccion
                int sectionIni = Secciones.IndexOf(_sectionIni);

                //Inserta las secciones a la siguiente posicion donde podemos encontrar la seccion que busca
                Secciones.Insert(sectionIni + 1, _sectionDesigner);
            }

            foreach (Perfil _perfil in Perfiles)
            {
                List<string> _generatedSections = _perfil.GenerarTextosPerfil();

                foreach (string _lin in _generatedSections)
                {
                    _sectionDesigner.Lines.Add(_lin);
                }
            }
        }

        //Guarda la nueva version del archivo
        void GuardarArchivo()
        {
            // Only the text before the first dot is kept, so "a.b.e2k" becomes "a", while
            // Extension holds the text after the last dot, "e2k".
            string _fileName = System.IO.Path.GetFileName(FilePath).Split(new char[] { '.' }).First();
            NewFileName = _fileName + "-Perfiles Bravono." + Extension;

            // The copy is written next to the input file under a fixed suffix, and an earlier copy
            // with the same name is overwritten.
            string _newFilePath = Directory.GetParent(FilePath)?.ToString() + "\\" + NewFileName;
            
            using (StreamWriter writer = new StreamWriter(_newFilePath))
            {
                foreach (FileSection _seccion in Secciones)
                {
                    //Escribe la cabecera de cada una de las secciones
                    writer.WriteLine(_seccion.Header);

                    //Escribe todas la lineas que contiene la seccion
                    foreach(string _line in _seccion.Lines)
                    {
                        writer.WriteLine(_line);
                    }
                    
                    //Al final de escribir la seccion escribue una linea vacia
                    writer.WriteLine(" ");
                }
            }
        }
    }

    class FileSection
    {
        public List<string> Lines { get; set; }
        public string Header { get; set; }

        public FileSection(string header)
        {
            Header = header;
            Lines = new List<string>();
        }
    }
}
