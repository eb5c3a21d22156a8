/*
 * Enumerations for section families, supported model file formats (with a None case) and section
 * types.
 */
namespace Selrolin
{
    public enum FamiliaPerfil { Sigma, Ohm, Selrolin, SigmaC, SelrolinC, SelrolinGrandesDimensiones, ZSelrolin, SelrolinOne }

    public enum Software { None, Etabs, SAP2000 }

    public enum TipoPerfil { Sigma, SigmaEspecial, Ohm, SigmaC, ZSelrolin, SelrolinOne }
}
