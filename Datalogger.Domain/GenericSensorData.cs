/*
 * A typed instant–value pair that also exposes its value as object through ISensorData; both
 * setters notify only when the value changes.
 */
namespace Datalogger.Domain
{
    using Microsoft.Practices.Prism.ViewModel;

    public class GenericSensorData<T> : NotificationObject, IGenericSensorData<T>
    {
        #region Fields (2) 

        private double _instante;

        private T _valor = default(T);

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="SensorData&lt;T&gt;"/>.
        /// </summary>
        /// <param name="instante">O instante.</param>
        /// <param name="valor">The value.</param>
        public GenericSensorData(double instante, T valor)
        {
            Instante = instante;
            Valor = valor;
        }

        #endregion Constructors 

        #region Properties (2) 

        public T Valor
        {
            get { return this._valor; }
            set
            {
                // Equality goes through the stored value's Equals: when it is null, every
                // assignment stores and notifies, null over null included; when T is a value type,
                // the null test never matches, so 3 over 3 returns here.
                if (this._valor != null && this._valor.Equals(value)) return;
                this._valor = value;
                this.RaisePropertyChanged(() => this.Valor);
            }
        }

        /// <summary>
        /// Obtém o valor.
        /// </summary>
        /// <value>
        /// O valor.
        /// </value>
        object ISensorData.Valor { get { return Valor; } }

        public double Instante
        {
            get { return this._instante; }
            set
            {
                // NaN never equals itself under ==, so reassigning double.NaN raises
                // PropertyChanged each time.
                if (this._instante == value) return;
                this._instante = value;
                this.RaisePropertyChanged(() => this.Instante);
            }
        }

        #endregion Properties 
    }
}
