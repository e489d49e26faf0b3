namespace Datalogger.Domain
{
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;

    /// <summary>
    /// Interface base para representação de um Canal de dados.
    /// </summary>
    public interface ICanal : INotifyPropertyChanged, INotifyCollectionChanged, IEnumerable<ISensorData>
    {
        /// <summary>
        /// Obtém ou define o nome.
        /// </summary>
        /// <value>
        /// O nome.
        /// </value>
        string Nome { get; set; }
        /// <summary>
        /// Obtém o valor a partir do instante.
        /// </summary>
        /// <value>
        /// O instante.
        /// </value>
        object this[double instante] { get; }
    }
}
