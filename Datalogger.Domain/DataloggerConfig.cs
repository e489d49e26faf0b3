/*
 * Holds a datalogger's settings as observable properties: each setter returns early when the new
 * value equals the stored one, and otherwise stores it and raises PropertyChanged, so bindings
 * hear only real changes. COM speed, capture type, wheel teeth and wheel diameter each come in
 * four numbered copies. Speeds start at Baud4800, diameters at 60 and RPMDatalogger at 400, and
 * everything else starts at its type's zero, which for the capture types is Rotacao. The full
 * constructor fills fields through the same setters but takes no capture types or diameters, so
 * those keep their starting values until set through the properties.
 */
using Microsoft.Practices.Prism.ViewModel;

namespace Datalogger.Domain
{
    public class DataloggerConfig : NotificationObject
    {
        private ushort _modeloEquipamento;
        private decimal _tempoColeta;
        private uint _numeroArquivo;
        private uint _numeroColetas;
        private byte _numeroCilindros;
        /// <summary>
        /// Starting at Baud4800 instead of the enum's zero member, Baud1200, means even an instance
        /// from the empty constructor reports that speed on all four ports.
        /// </summary>
        private VelocidadeCOM _velocidadeCOM1 = VelocidadeCOM.Baud4800;
        private VelocidadeCOM _velocidadeCOM2 = VelocidadeCOM.Baud4800;
        private VelocidadeCOM _velocidadeCOM3 = VelocidadeCOM.Baud4800;
        private VelocidadeCOM _velocidadeCOM4 = VelocidadeCOM.Baud4800;
        /// <summary>
        /// No initializer, so each starts at the enum's zero value, Rotacao.
        /// </summary>
        private InputCaptureConfig _tipoCaptura1;
        private InputCaptureConfig _tipoCaptura2;
        private InputCaptureConfig _tipoCaptura3;
        private InputCaptureConfig _tipoCaptura4;
        private byte _dentesRoda1;
        private byte _dentesRoda2;
        private byte _dentesRoda3;
        private byte _dentesRoda4;
        /// <summary>
        /// Diameters start at 60 and are not constructor parameters; any other value has to be
        /// assigned through DiametroRoda1 to DiametroRoda4 after construction.
        /// </summary>
        private double _diametroRoda1 = 60;
        private double _diametroRoda2 = 60;
        private double _diametroRoda3 = 60;
        private double _diametroRoda4 = 60;
        /// <summary>
        /// Starts at 400 rather than 0, so a new instance already reports that value.
        /// </summary>
        private ushort _rpmDatalogger = 400;
        #region Constructors (2)

        /// <summary>
        /// Keeps all field initializers: ports at Baud4800, diameters at 60, RPMDatalogger at 400,
        /// and zero for the rest.
        /// </summary>
        public DataloggerConfig() { }

        public DataloggerConfig(
            ushort modeloEquipamento,
            decimal tempoColeta,
            uint numeroArquivo,
            uint numeroColetas,
            VelocidadeCOM velocidadeCOM1,
            VelocidadeCOM velocidadeCOM2,
            VelocidadeCOM velocidadeCOM3,
            VelocidadeCOM velocidadeCOM4,
            byte numeroCilindros,
            byte dentesRoda1,
            byte dentesRoda2,
            byte dentesRoda3,
            byte dentesRoda4,
            ushort rpmDatalogger)
        {
            // Assignment goes through the properties, so the equality checks apply: a
            // velocidadeCOM1 of Baud4800 matches the initializer and raises nothing, whereas
            // Baud9600 is stored and raises PropertyChanged for VelocidadeCOM1.
            this.ModeloEquipamento = modeloEquipamento;
            this.TempoColeta = tempoColeta;
            this.NumeroArquivo = numeroArquivo;
            this.NumeroColetas = numeroColetas;
            this.VelocidadeCOM1 = velocidadeCOM1;
            this.VelocidadeCOM2 = velocidadeCOM2;
            this.VelocidadeCOM3 = velocidadeCOM3;
            this.VelocidadeCOM4 = velocidadeCOM4;
            this.NumeroCilindros = numeroCilindros;
            this.DentesRoda1 = dentesRoda1;
            this.DentesRoda2 = dentesRoda2;
            this.DentesRoda3 = dentesRoda3;
            this.DentesRoda4 = dentesRoda4;
            // An rpmDatalogger of 400 likewise leaves the field as it was and raises nothing.
            this.RPMDatalogger = rpmDatalogger;
        }

        #endregion Constructors

        #region Properties (22)

        public ushort ModeloEquipamento
        {
            get { return this._modeloEquipamento; }
            set
            {
                if (this._modeloEquipamento == value) return;
                this._modeloEquipamento = value;
                // The lambda gives the property name to the event, so renaming the property
                // renames the notification with it; each setter in this class follows this
                // pattern.
                this.RaisePropertyChanged(() => this.ModeloEquipamento);
            }
        }

        public decimal TempoColeta
        {
            get { return this._tempoColeta; }
            set
            {
                // decimal equality is by value, not scale: setting 1.00m over 1.0m returns here,
                // raises nothing and keeps the stored 1.0m.
                if (this._tempoColeta == value) return;
                this._tempoColeta = value;
                this.RaisePropertyChanged(() => this.TempoColeta);
            }
        }

        public uint NumeroArquivo
        {
            get { return this._numeroArquivo; }
            set
            {
                if (this._numeroArquivo == value) return;
                this._numeroArquivo = value;
                this.RaisePropertyChanged(() => this.NumeroArquivo);
            }
        }

        public uint NumeroColetas
        {
            get { return this._numeroColetas; }
            set
            {
                if (this._numeroColetas == value) return;
                this._numeroColetas = value;
                this.RaisePropertyChanged(() => this.NumeroColetas);
            }
        }

        public VelocidadeCOM VelocidadeCOM1
        {
            get { return this._velocidadeCOM1; }
            set
            {
                // There is no range check, so any byte cast to VelocidadeCOM, including one with
                // no named member such as 9, is stored and reported.
                if (this._velocidadeCOM1 == value) return;
                this._velocidadeCOM1 = value;
                this.RaisePropertyChanged(() => this.VelocidadeCOM1);
            }
        }

        public VelocidadeCOM VelocidadeCOM2
        {
            get { return this._velocidadeCOM2; }
            set
            {
                if (this._velocidadeCOM2 == value) return;
                this._velocidadeCOM2 = value;
                this.RaisePropertyChanged(() => this.VelocidadeCOM2);
            }
        }

        public VelocidadeCOM VelocidadeCOM3
        {
            get { return this._velocidadeCOM3; }
            set
            {
                if (this._velocidadeCOM3 == value) return;
                this._velocidadeCOM3 = value;
                this.RaisePropertyChanged(() => this.VelocidadeCOM3);
            }
        }

        public VelocidadeCOM VelocidadeCOM4
        {
            get { return this._velocidadeCOM4; }
            set
            {
                if (this._velocidadeCOM4 == value) return;
                this._velocidadeCOM4 = value;
                this.RaisePropertyChanged(() => this.VelocidadeCOM4);
            }
        }

        /// <summary>
        /// A byte holds 0 to 255; a larger int cast to byte in an unchecked context wraps, so 300
        /// arrives as 44.
        /// </summary>
        public byte NumeroCilindros
        {
            get { return this._numeroCilindros; }
            set
            {
                if (this._numeroCilindros == value) return;
                this._numeroCilindros = value;
                this.RaisePropertyChanged(() => this.NumeroCilindros);
            }
        }

        public InputCaptureConfig TipoCaptura1
        {
            get { return this._tipoCaptura1; }
            set
            {
                // Enum values compare by their underlying byte, so setting Velocidade over
                // Velocidade returns without an event.
                if (this._tipoCaptura1 == value) return;
                this._tipoCaptura1 = value;
                this.RaisePropertyChanged(() => this.TipoCaptura1);
            }
        }

        public InputCaptureConfig TipoCaptura2
        {
            get { return this._tipoCaptura2; }
            set
            {
                if (this._tipoCaptura2 == value) return;
                this._tipoCaptura2 = value;
                this.RaisePropertyChanged(() => this.TipoCaptura2);
            }
        }

        public InputCaptureConfig TipoCaptura3
        {
            get { return this._tipoCaptura3; }
            set
            {
                if (this._tipoCaptura3 == value) return;
                this._tipoCaptura3 = value;
                this.RaisePropertyChanged(() => this.TipoCaptura3);
            }
        }

        public InputCaptureConfig TipoCaptura4
        {
            get { return this._tipoCaptura4; }
            set
            {
                if (this._tipoCaptura4 == value) return;
                this._tipoCaptura4 = value;
                this.RaisePropertyChanged(() => this.TipoCaptura4);
            }
        }

        /// <summary>
        /// Like the other byte settings, this takes 0 to 255 with no further check; 0, the starting
        /// value, is accepted.
        /// </summary>
        public byte DentesRoda1
        {
            get { return this._dentesRoda1; }
            set
            {
                if (this._dentesRoda1 == value) return;
                this._dentesRoda1 = value;
                this.RaisePropertyChanged(() => this.DentesRoda1);
            }
        }

        public byte DentesRoda2
        {
            get { return this._dentesRoda2; }
            set
            {
                if (this._dentesRoda2 == value) return;
                this._dentesRoda2 = value;
                this.RaisePropertyChanged(() => this.DentesRoda2);
            }
        }

        public byte DentesRoda3
        {
            get { return this._dentesRoda3; }
            set
            {
                if (this._dentesRoda3 == value) return;
                this._dentesRoda3 = value;
                this.RaisePropertyChanged(() => this.DentesRoda3);
            }
        }

        public byte DentesRoda4
        {
            get { return this._dentesRoda4; }
            set
            {
                if (this._dentesRoda4 == value) return;
                this._dentesRoda4 = value;
                this.RaisePropertyChanged(() => this.DentesRoda4);
            }
        }

        public double DiametroRoda1
        {
            get { return this._diametroRoda1; }
            set
            {
                // With ==, NaN never equals NaN, so each assignment of double.NaN stores it again
                // and raises PropertyChanged.
                if (this._diametroRoda1 == value) return;
                this._diametroRoda1 = value;
                this.RaisePropertyChanged(() => this.DiametroRoda1);
            }
        }

        public double DiametroRoda2
        {
            get { return this._diametroRoda2; }
            set
            {
                if (this._diametroRoda2 == value) return;
                this._diametroRoda2 = value;
                this.RaisePropertyChanged(() => this.DiametroRoda2);
            }
        }

        public double DiametroRoda3
        {
            get { return this._diametroRoda3; }
            set
            {
                if (this._diametroRoda3 == value) return;
                this._diametroRoda3 = value;
                this.RaisePropertyChanged(() => this.DiametroRoda3);
            }
        }

        public double DiametroRoda4
        {
            get { return this._diametroRoda4; }
            set
            {
                if (this._diametroRoda4 == value) return;
                this._diametroRoda4 = value;
                this.RaisePropertyChanged(() => this.DiametroRoda4);
            }
        }

        /// <summary>
        /// ushort holds 0 to 65535; assigning 400 to a new instance matches the initializer and
        /// raises nothing.
        /// </summary>
        public ushort RPMDatalogger
        {
            get { return this._rpmDatalogger; }
            set
            {
                if (this._rpmDatalogger == value) return;
                this._rpmDatalogger = value;
                this.RaisePropertyChanged(() => this.RPMDatalogger);
            }
        }
        #endregion Properties
    }
}
