/*
 * Holds bitmap header values matching the Win32 GDI BITMAP layout, with bmBits pointing at pixel
 * data.
 */
using System;

namespace CalroVik
{
    public struct BITMAP
    {
        public int bmType;
        public int bmWidth;
        public int bmHeight;
        public int bmWidthBytes;
        public ushort bmPlanes;
        public ushort bmBitsPixel;
        public IntPtr bmBits;
    }
}
