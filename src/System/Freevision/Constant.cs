/*
 * Plain data holder: a public boolean bit value and an integer location, with no logic.
 */
namespace System.Freevision
{
    public class Constant
    {
        public bool staticbit;
        public int Constantlocation;
    }
}
