namespace Datalogger.Domain
{
    using System.ComponentModel;

    /// <summary>
    /// Representa um par de forma (instante;valor)
    /// </summary>
    public interface IGenericSensorData<T> : ISensorData
    {
        #region Properties (1) 

        /// <summary>
        /// Obtém ou define o valor.
        /// </summary>
        /// <value>
        /// O valor.
        /// </value>
        new T Valor { get; set; }

        #endregion Properties 
    }

    /// <summary>
    /// Representa um par de forma (instante;valor)
    /// </summary>
    public interface ISensorData : INotifyPropertyChanged
    {
        #region Properties (1) 

        /// <summary>
        /// Obtém o valor.
        /// </summary>
        /// <value>
        /// O valor.
        /// </value>
        object Valor { get; }

        /// <summary>
        /// Seconds or another unit; instants are ordered, and channels reject points that go
        /// backwards in time.
        /// </summary>
        double Instante { get; }

        #endregion Properties 
    }
}
