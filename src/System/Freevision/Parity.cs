/*
 * Plain data holder: a parity flag, a location and a list of bit positions, with no logic.
 */
using System.Collections.Generic;

namespace System.Freevision
{
    public class Parity
    {
        public bool ParityType;
        public int Paritylocation;
        public List<int> Paritybits;
    }
}
