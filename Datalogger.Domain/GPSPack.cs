/*
 * Holds one GPS fix, made of latitude, longitude, altitude, satellite count and precision, as
 * observable properties whose setters store and raise PropertyChanged only when the value differs
 * from the stored one.
 */
using Microsoft.Practices.Prism.ViewModel;

namespace Datalogger.Domain
{
    public class GPSPack : NotificationObject
    {
        private decimal _latitude;
        private decimal _longitude;
        private decimal _altitude;
        private byte _numSatelites;
        private byte _precisao;
        /// <summary>
        /// Assigns through the setters, Altitude last; a field given its zero value, such as a
        /// latitude of 0m, is left as is and raises nothing, while each other value raises one
        /// PropertyChanged.
        /// </summary>
        public GPSPack(decimal latitude, decimal longitude, decimal altitude, byte numSatelites, byte precisao)
        {
            Latitude = latitude;
            Longitude = longitude;
            NumSatelites = numSatelites;
            Precisao = precisao;
            Altitude = altitude;
        }

        public decimal Latitude
        {
            get { return this._latitude; }
            set
            {
                // decimal compares by value, so 10.50m over 10.5m counts as no change and the
                // stored scale stays.
                if (this._latitude == value) return;
                this._latitude = value;
                this.RaisePropertyChanged(() => this.Latitude);
            }
        }

        public decimal Longitude
        {
            get { return this._longitude; }
            set
            {
                if (this._longitude == value) return;
                this._longitude = value;
                this.RaisePropertyChanged(() => this.Longitude);
            }
        }

        public decimal Altitude
        {
            get { return this._altitude; }
            set
            {
                if (this._altitude == value) return;
                this._altitude = value;
                this.RaisePropertyChanged(() => this.Altitude);
            }
        }

        /// <summary>
        /// A byte count, so 0 to 255 satellites with no further check.
        /// </summary>
        public byte NumSatelites
        {
            get { return this._numSatelites; }
            set
            {
                if (this._numSatelites == value) return;
                this._numSatelites = value;
                this.RaisePropertyChanged(() => this.NumSatelites);
            }
        }

        public byte Precisao
        {
            get { return this._precisao; }
            set
            {
                if (this._precisao == value) return;
                this._precisao = value;
                this.RaisePropertyChanged(() => this.Precisao);
            }
        }
    }
}
