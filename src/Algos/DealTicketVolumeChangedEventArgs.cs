/*
 * Event data holding one decimal volume, set at construction and read-only afterwards.
 */
using System;

namespace L2.CommonControls.Algos
{
    public class DealTicketVolumeChangedEventArgs : EventArgs
    {
        private readonly decimal _volume;

        public DealTicketVolumeChangedEventArgs(decimal volume)
        {
            _volume = volume;
        }

        public decimal Volume
        {
            get { return _volume; }
        }
    }
}
