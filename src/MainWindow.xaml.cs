/*
 * Builds a fixed catalogue of steel sections in the constructor, then lets the user browse, plot
 * and export them. The constructor fills Perfiles family by family, then calls CalcularPropiedades
 * on every entry. Window_Loaded fills the family combo, and picking a family filters Perfiles into
 * the grid. Selecting a grid row passes that section to its Plot method with cv_perfil. The load
 * button counts the sections whose Selected flag is set and asks for confirmation. It then picks
 * an ETABS or SAP2000 file and hands that file and those sections to ModelFile. Perfiles is the
 * shared state, and the grid only ever shows objects taken from it.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Selrolin
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The catalogue is filled once in the constructor and after that is only read; filtering,
        /// plotting and export all work on these same Perfil objects.
        /// </summary>
        public List<Perfil> Perfiles { get; set; }

        /// <summary>
        /// Adds sections in a fixed order (Sigma, Ohm, SigmaC, SelrolinC, Selrolin, large Selrolin,
        /// ZSelrolin, Selrolin One), 342 in all when every flag is on, and only then computes their
        /// properties.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            #region Generar perfiles

            Perfiles = new List<Perfil>();

            #region Sigma

            // Each Generate flag is a local switch; setting one to false drops that whole block
            // from the catalogue and from every family list shown later.
            var GenerateSigmas = true;
            if (GenerateSigmas == true)
            {
                // The first entry comes from a separate factory with a single number. The six
                // Perfil_Sigma entries step their third argument by 50, from 170 to 420, and only
                // Sigma 550 changes 25 to 27.
                Perfiles.Add(Perfil.Perfil_SigmaEspecial("Perfil Sigma 250", FN_Params.MaterialName, 120));
                Perfiles.Add(Perfil.Perfil_Sigma("Perfil Sigma 300", FN_Params.MaterialName, 170, 25, 3));
                Perfiles.Add(Perfil.Perfil_Sigma("Perfil Sigma 350", FN_Params.MaterialName, 220, 25, 3));
                Perfiles.Add(Perfil.Perfil_Sigma("Perfil Sigma 400", FN_Params.MaterialName, 270, 25, 3));
                Perfiles.Add(Perfil.Perfil_Sigma("Perfil Sigma 450", FN_Params.MaterialName, 320, 25, 3));
                Perfiles.Add(Perfil.Perfil_Sigma("Perfil Sigma 500", FN_Params.MaterialName, 370, 25, 3));
                Perfiles.Add(Perfil.Perfil_Sigma("Perfil Sigma 550", FN_Params.MaterialName, 420, 27, 3));
            }

            #endregion

            #region Ohm

            var GenerateOhm = true;
            if (GenerateOhm == true)
            {
                // Seven second-argument values from 150 to 400 each get the third argument 3, 4, 5
                // and 6, giving 7 × 4 = 28 Ohm sections.
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 150, 3));
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 150, 4));
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 150, 5));
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 150, 6));

                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 200, 3));
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 200, 4));
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 200, 5));
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 200, 6));

                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 225, 3));
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 225, 4));
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 225, 5));
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 225, 6));

                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 250, 3));
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 250, 4));
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 250, 5));
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 250, 6));

                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 300, 3));
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 300, 4));
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 300, 5));
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 300, 6));

                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 350, 3));
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 350, 4));
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 350, 5));
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 350, 6));

                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 400, 3));
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 400, 4));
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 400, 5));
                Perfiles.Add(Perfil.Perfil_Ohm(FN_Params.MaterialName, 400, 6));
            }

            #endregion

            #region Sigma C

            var GenerateSigmaC = true;
            if (GenerateSigmaC == true)
            {
                // SigmaC here and SelrolinC below use the same three argument sets, so both
                // families get three sections with matching numbers.
                Perfiles.Add(Perfil.Perfil_SigmaC(FN_Params.MaterialName, 200, 50, 3));
                Perfiles.Add(Perfil.Perfil_SigmaC(FN_Params.MaterialName, 250, 75, 3));
                Perfiles.Add(Perfil.Perfil_SigmaC(FN_Params.MaterialName, 300, 75, 3));
            }

            #endregion

            #region Selrolin C

            var GenerateSelrolinC = true;
            if (GenerateSelrolinC == true)
            {
                Perfiles.Add(Perfil.Perfil_SelrolinC(FN_Params.MaterialName, 200, 50, 3));
                Perfiles.Add(Perfil.Perfil_SelrolinC(FN_Params.MaterialName, 250, 75, 3));
                Perfiles.Add(Perfil.Perfil_SelrolinC(FN_Params.MaterialName, 300, 75, 3));
            }

            #endregion

            #region Selrolin

            var GenerateSelrolin = true;
            if (GenerateSelrolin == true)
            {
                // Every D gets the same nine combinations of the fourth and fifth arguments, with
                // 3 and 25 always last, giving 7 × 9 = 63 Selrolin sections.
                var doublesD = new List<double> { 250, 300, 350, 400, 450, 500, 550 };
                foreach (var D in doublesD)
                {
                    Perfiles.Add(Perfil.Perfil_Selrolin(FamiliaPerfil.Selrolin, FN_Params.MaterialName, D, 150, 4, 3, 25));
                    Perfiles.Add(Perfil.Perfil_Selrolin(FamiliaPerfil.Selrolin, FN_Params.MaterialName, D, 150, 5, 3, 25));
                    Perfiles.Add(Perfil.Perfil_Selrolin(FamiliaPerfil.Selrolin, FN_Params.MaterialName, D, 150, 6, 3, 25));

                    Perfiles.Add(Perfil.Perfil_Selrolin(FamiliaPerfil.Selrolin, FN_Params.MaterialName, D, 200, 4, 3, 25));
                    Perfiles.Add(Perfil.Perfil_Selrolin(FamiliaPerfil.Selrolin, FN_Params.MaterialName, D, 200, 5, 3, 25));
                    Perfiles.Add(Perfil.Perfil_Selrolin(FamiliaPerfil.Selrolin, FN_Params.MaterialName, D, 200, 6, 3, 25));

                    Perfiles.Add(Perfil.Perfil_Selrolin(FamiliaPerfil.Selrolin, FN_Params.MaterialName, D, 225, 4, 3, 25));
                    Perfiles.Add(Perfil.Perfil_Selrolin(FamiliaPerfil.Selrolin, FN_Params.MaterialName, D, 225, 5, 3, 25));
                    Perfiles.Add(Perfil.Perfil_Selrolin(FamiliaPerfil.Selrolin, FN_Params.MaterialName, D, 225, 6, 3, 25));
                }
            }

            #endregion

            #region Selrolin Grandes Dimensiones

            var GenerateSelrolinGrandesDimensiones = true;
            if (GenerateSelrolinGrandesDimensiones == true)
            {
                // D = 550 also appears in the Selrolin list above, so 550 with W of 150, 200 or
                // 225 and the matching arguments yields sections under both families.
                var doublesD = new List<double> { 550, 600, 650, 700, 750, 800 };
                var doublesW = new List<double> { 150, 200, 225, 250, 300, 350, 400 };
                foreach (var D in doublesD)
                {
                    foreach (var W in doublesW)
                    {
                        // Five sections per D and W pair: the fifth argument runs from 3 to 6 with
                        // 3 in the sixth, and one more pairs 6 with 4. That gives 6 × 7 × 5 = 210
                        // sections.
                        Perfiles.Add(Perfil.Perfil_Selrolin(FamiliaPerfil.SelrolinGrandesDimensiones, FN_Params.MaterialName, D, W, 3, 3, 25));
                        Perfiles.Add(Perfil.Perfil_Selrolin(FamiliaPerfil.SelrolinGrandesDimensiones, FN_Params.MaterialName, D, W, 4, 3, 25));
                        Perfiles.Add(Perfil.Perfil_Selrolin(FamiliaPerfil.SelrolinGrandesDimensiones, FN_Params.MaterialName, D, W, 5, 3, 25));
                        Perfiles.Add(Perfil.Perfil_Selrolin(FamiliaPerfil.SelrolinGrandesDimensiones, FN_Params.MaterialName, D, W, 6, 3, 25));

                        Perfiles.Add(Perfil.Perfil_Selrolin(FamiliaPerfil.SelrolinGrandesDimensiones, FN_Params.MaterialName, D, W, 6, 4, 25));
                    }
                }
            }

            #endregion

            #region ZSelrolin

            var GenerateZSelrolin = true;
            if (GenerateZSelrolin == true)
            {
                var ZPerfiles = new List<Tuple<double, double, double, double>> {
                        new Tuple<double, double, double, double>(100, 50, 45, 15),
                        new Tuple<double, double, double, double>(125, 50, 45, 15),
                        new Tuple<double, double, double, double>(150, 50, 45, 15),
                        new Tuple<double, double, double, double>(175, 75, 70, 20),
                        new Tuple<double, double, double, double>(200, 75, 70, 20),
                        new Tuple<double, double, double, double>(250, 75, 70, 20),
                    };

                // 6 shapes × 3 thicknesses = 18 ZSelrolin sections.
                var espesores = new List<double> { 1.6, 2.5, 3 };
                // Tuples are unpacked in order as D, W1, W2 and B, so the tuple field order must
                // follow the Perfil_ZSelrolin parameter order.
                foreach (var perf in ZPerfiles)
                {
                    var D = perf.Item1;
                    var W1 = perf.Item2;
                    var W2 = perf.Item3;
                    var B = perf.Item4;
                    foreach (var espesor in espesores)
                        Perfiles.Add(Perfil.Perfil_ZSelrolin(FN_Params.MaterialName, D, W1, W2, B, espesor));
                }
            }

            #endregion

            #region Selrolin One

            var GenerateSelrolinOne = true;
            if (GenerateSelrolinOne == true)
            {
                // The last two rows share D and W1 and differ only in the third value, giving 10
                // Selrolin One sections.
                var Perfiles_SelrolinOne = new List<Tuple<double, double, double>> {
                    new Tuple<double, double, double>(300, 150, 4),
                    new Tuple<double, double, double>(300, 200, 4),
                    new Tuple<double, double, double>(350, 150, 4),
                    new Tuple<double, double, double>(350, 200, 4),
                    new Tuple<double, double, double>(400, 150, 4),
                    new Tuple<double, double, double>(400, 200, 4),
                    new Tuple<double, double, double>(450, 150, 4),
                    new Tuple<double, double, double>(450, 200, 4),
                    new Tuple<double, double, double>(500, 200, 4),
                    new Tuple<double, double, double>(500, 200, 5),
                };

                foreach (var perf in Perfiles_SelrolinOne)
                {
                    var D = perf.Item1;
                    var W1 = perf.Item2;
                    var espesor = perf.Item3;
                    Perfiles.Add(Perfil.Perfil_SelrolinOne(FN_Params.MaterialName, D, W1, espesor));
                }
            }

            #endregion

            // Runs only after every block has added its sections, so each entry has its computed
            // properties before any window handler reads Perfiles.
            foreach (var perf in Perfiles)
            {
                perf.CalcularPropiedades();
            }

            #endregion

            #region Arc

            // These are fixed sample inputs; the same Dp, t and ang feed both the unrotated S_Arc
            // calls and the rotated ones, which take angRot as an extra fourth argument.
            var Dp = 90.0; //Diameter
            var t = 20.0; //Espesor
            var ang = 17.0; //Angulo
            var angRot = 45.0; //Angulo de rotacion

            var areaArc = S_Arc.Area(Dp, t, ang);
            var cx = S_Arc.centroid_x_unrotated(Dp, t, ang);
            var cy = S_Arc.centroid_y_unrotated(Dp, t, ang);
            var ix = S_Arc.Ix_annulus_unrotated(Dp, t, ang);
            var iy = S_Arc.Iy_annulus_unrotated(Dp, t, ang);

            var cxRot = S_Arc.centroid_x(Dp, t, ang, angRot);
            var cyRot = S_Arc.centroid_y(Dp, t, ang, angRot);
            var ixRot = S_Arc.Ix_annulus(Dp, t, ang, angRot);
            var iyRot = S_Arc.Iy_annulus(Dp, t, ang, angRot);

            #endregion
        }

        /// <summary>
        /// The item order follows FamiliaPerfil, but two items carry spaces ("Selrolin Grandes
        /// Dimensiones", "Selrolin One") that the enum names lack. That text is what the selection
        /// handler compares against.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ComboBox_Tipo.ItemsSource = new List<string>() {
                "Sigma", "Ohm", "Selrolin", "SigmaC", "SelrolinC", "Selrolin Grandes Dimensiones", "ZSelrolin", "Selrolin One"
            };
        }

        /// <summary>
        /// Replaces the grid's source with a fresh list for that family. The list holds references
        /// to objects in Perfiles, so a Selected flag set while viewing one family stays set after
        /// switching to another.
        /// </summary>
        private void ComboBox_Tipo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var value = ComboBox_Tipo.SelectedItem.ToString();
            if (value != null)
            {
                // These strings must match the ComboBox list in Window_Loaded exactly. Any text
                // that matches none of them falls through to SelrolinOne.
                var familia = value == "Sigma" ? Selrolin.FamiliaPerfil.Sigma :
                    value == "Ohm" ? Selrolin.FamiliaPerfil.Ohm :
                    value == "Selrolin" ? Selrolin.FamiliaPerfil.Selrolin :
                    value == "SigmaC" ? Selrolin.FamiliaPerfil.SigmaC :
                    value == "SelrolinC" ? Selrolin.FamiliaPerfil.SelrolinC :
                    value == "Selrolin Grandes Dimensiones" ? Selrolin.FamiliaPerfil.SelrolinGrandesDimensiones :
                    value == "ZSelrolin" ? Selrolin.FamiliaPerfil.ZSelrolin : Selrolin.FamiliaPerfil.SelrolinOne;

                var perfLs = Perfiles.Where(p => p.Familia == familia).ToList();
                DataGrid_Perfiles.ItemsSource = perfLs;
            }
        }

        /// <summary>
        /// Gathers the Selected sections across all families, not only the family on screen, builds
        /// a summary and calls CargarEnModelo only when the user answers Yes.
        /// </summary>
        private void CargarEnModelo_Click(object sender, RoutedEventArgs e)
        {
            var perfLs = Perfiles.Where(p => p.Selected == true).ToList();
            int nPerfiles = perfLs.Count;

            // With zero selections this stops at an error box, so CargarEnModelo is never reached
            // from here with nothing selected.
            if (nPerfiles == 0)
                MessageBox.Show("No se han selecionado perfiles para cargar.", "Error");
            else
            {
                // One count per family; the message branches below read only these counts, never
                // the section names.
                var nSigma = perfLs.Where(p => p.Familia == FamiliaPerfil.Sigma).Count();
                var nOhm = perfLs.Where(p => p.Familia == FamiliaPerfil.Ohm).Count();
                var nSelrolin = perfLs.Where(p => p.Familia == FamiliaPerfil.Selrolin).Count();
                var nSigmaC = perfLs.Where(p => p.Familia == FamiliaPerfil.SigmaC).Count();
                var nSelrolinC = perfLs.Where(p => p.Familia == FamiliaPerfil.SelrolinC).Count();
                var nSelrolinGD = perfLs.Where(p => p.Familia == FamiliaPerfil.SelrolinGrandesDimensiones).Count();
                var nZSelrolin = perfLs.Where(p => p.Familia == FamiliaPerfil.ZSelrolin).Count();
                var nSelrolinOne = perfLs.Where(p => p.Familia == FamiliaPerfil.SelrolinOne).Count();

                string msg = "";
                // With exactly one section, its family is found by testing the counts in enum
                // order. The first non-zero count names it, and SelrolinOne is the fallback.
                if (nPerfiles == 1)
                    msg = "Se ha seleccionado 1 perfil "
                        + (nSigma != 0 ? "Sigma" :
                        nOhm != 0 ? "Ohm" :
                        nSelrolin != 0 ? "Selrolin" :
                        nSigmaC != 0 ? "SigmaC" :
                        nSelrolinC != 0 ? "SelrolinC" :
                        nSelrolinGD != 0 ? "Selrolin Grandes Dimensiones" :
                        nZSelrolin != 0 ? "ZSelrolin" : "SelrolinOne") + ".";
                else
                {

                    // Lists each family with a non-zero count on its own line, in enum order,
                    // using the singular for 1 and the plural otherwise. For example, 2 Ohm and 1
                    // ZSelrolin give "Se han seleccionado", "2 perfiles Ohm", "1 perfil
                    // ZSelrolin", each line ending in a newline.
                    msg = "Se han seleccionado\n";
                    if (nSigma != 0)
                        msg += nSigma == 1 ? "1 perfil Sigma\n" : nSigma + " perfiles Sigma\n";

                    if (nOhm != 0)
                        msg += nOhm == 1 ? "1 perfil Ohm\n" : nOhm + " perfiles Ohm\n";

                    if (nSelrolin != 0)
                        msg += nSelrolin == 1 ? "1 perfil Selrolin\n" : nSelrolin + " perfiles Selrolin\n";

                    if (nSigmaC != 0)
                        msg += nSigmaC == 1 ? "1 perfil SigmaC\n" : nSigmaC + " perfiles SigmaC\n";

                    if (nSelrolinC != 0)
                        msg += nSelrolinC == 1 ? "1 perfil SelrolinC\n" : nSelrolinC + " perfiles SelrolinC\n";

                    if (nSelrolinGD != 0)
                        msg += nSelrolinGD == 1 ? "1 perfil Selrolin Grandes Dimensiones\n" : nSelrolinGD + " perfiles Selrolin Grandes Dimensiones\n";

                    if (nZSelrolin != 0)
                        msg += nZSelrolin == 1 ? "1 perfil ZSelrolin\n" : nZSelrolin + " perfiles ZSelrolin\n";

                    if (nSelrolinOne != 0)
                        msg += nSelrolinOne == 1 ? "1 perfil Selrolin One\n" : nSelrolinOne + " perfiles Selrolin One\n";

                }
                // In the multi-line form the last family line already ends with a newline, so the
                // question follows a blank line; after the one-line form it starts directly on the
                // next line.
                msg += "\n¿Desea continuar?";

                var showMsg = MessageBox.Show(msg, "Cargar perfiles", MessageBoxButton.YesNo);
                if (showMsg == MessageBoxResult.Yes)
                {
                    CargarEnModelo();
                }
            }
        }

        /// <summary>
        /// Asks for one model file, infers the program from its path and passes the selected
        /// sections to ModelFile. A success box appears only when Completado is true; otherwise
        /// nothing is shown here.
        /// </summary>
        private void CargarEnModelo()
        {
            var openFile = new OpenFileDialog
            {
                Multiselect = false,
                Filter = "ETABS (.e2k o .$et)|*.e2k;*.$et|SAP2000 (.s2k o .$2k)|*.s2k;*.$2k"
            };

            // A cancelled dialog, a null name or a path that does not exist ends the method
            // without any message.
            if (openFile.ShowDialog() == true)
                if (openFile.FileName != null)
                    if (File.Exists(openFile.FileName))
                    {
                        // Matching uses Contains on the whole path with the ETABS markers tested
                        // first. For example, x.s2k gives SAP2000, while a path containing both
                        // .e2k and .s2k gives Etabs.
                        var sw = openFile.FileName.Contains(".e2k") || openFile.FileName.Contains(".$et") ? Software.Etabs :
                            openFile.FileName.Contains(".s2k") || openFile.FileName.Contains(".$2k") ? Software.SAP2000 : Software.None;
                        if (sw != Software.None)
                        {
                            // The selection is queried again here because CargarEnModelo takes no
                            // arguments from the click handler.
                            var perfLs = Perfiles.Where(p => p.Selected == true).ToList();
                            // Receives the path, the detected program and the selected sections;
                            // its NewFileName and Software are read back only for the success
                            // message.
                            var mF = new ModelFile(openFile.FileName, sw, perfLs);
                            if (mF.Completado)
                                MessageBox.Show("Archivo guardado correctamente con el nombre " + mF.NewFileName
                                    + "\nAhora se debe importar como un modelo nuevo desde " + mF.Software.ToString() + ".", "Completado");
                        }
                        else
                            MessageBox.Show("No se puede detectar el formato del archivo seleccionado.", "Error");


                    }
        }

        /// <summary>
        /// Plots the section on the row of the first selected cell; when several cells are
        /// selected, only that first row is passed to Plot.
        /// </summary>
        private void DataGrid_Perfiles_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // Selection events raised before the window has finished loading are ignored.
            if (IsLoaded)
            {
                if (DataGrid_Perfiles.SelectedCells != null)
                    if (DataGrid_Perfiles.SelectedCells.Count() > 0)
                    {
                        // The as cast yields null for a row item that is not a Perfil, and such
                        // rows are skipped without plotting.
                        var perfil = DataGrid_Perfiles.SelectedCells.First().Item as Perfil;
                        if (perfil != null)
                        {
                            perfil.Plot(cv_perfil);
                        }
                    }
            }
        }
    }


}
