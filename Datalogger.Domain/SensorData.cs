/*
 * An untyped instant–value pair holding its value as object; both setters notify only when the
 * value changes.
 */
namespace Datalogger.Domain
{
    using Microsoft.Practices.Prism.ViewModel;

    public class SensorData : NotificationObject, ISensorData
    {
        #region Fields (2) 

        private object _valor;
        private double _instante;

        #endregion Fields 

        #region Constructors (1) 

        public SensorData(double instante, object valor)
        {
            this.Instante = instante;
            this.Valor = valor;
        }

        #endregion Constructors 

        #region Properties (2) 

        public object Valor
        {
            get { return this._valor; }
            set
            {
                // object == compares references, so two separately boxed 5s differ and the
                // assignment notifies; assigning the same instance returns early.
                if (this._valor == value) return;
                this._valor = value;
                this.RaisePropertyChanged(() => this.Valor);
            }
        }

        public double Instante
        {
            get { return this._instante; }
            set
            {
                // NaN never equals itself, so reassigning double.NaN notifies each time.
                if (this._instante == value) return;
                this._instante = value;
                this.RaisePropertyChanged(() => this.Instante);
            }
        }

        #endregion Properties 
    }
}
