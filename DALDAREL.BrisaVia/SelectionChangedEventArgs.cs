/*
 * Carries a selection's start address, length and hex-input flag for a selection-change event.
 */
using System;

namespace DALDAREL.BrisaVia
{
    public class SelectionChangedEventArgs : EventArgs
    {
        public int SelectionStartAddress;
        public bool InputtingHex;
        public int SelectionLength;

        public SelectionChangedEventArgs()
        {
        }
    }
}
