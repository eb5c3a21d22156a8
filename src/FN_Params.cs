/*
 * Holds the default material name as one static string for the program.
 */
namespace Selrolin
{
    internal static class FN_Params
    {
        internal static string MaterialName = "ASTM A36";        

    }
}
