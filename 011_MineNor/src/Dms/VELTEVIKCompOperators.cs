/*
 * Pairs two strings: the constructor sets both in argument order, and public setters can change
 * them later.
 */
namespace MineNor.Dms
{
    public class VELTEVIKCompOperators
    {
        public string Val1 { get; set; }
        public string Val2 { get; set; }
        public VELTEVIKCompOperators(string val1, string val2)
        {
            Val1 = val1;
            Val2 = val2;

        }
    }
}
