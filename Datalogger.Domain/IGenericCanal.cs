namespace Datalogger.Domain
{
    /// <summary>
    /// Interface de um Canal de dados que irá armazenar valores de um tipo específico.
    /// </summary>
    /// <typeparam name="T">Tipo do dado armazenado no canal</typeparam>
    public interface IGenericCanal<T> : ICanal
    {
        /// <summary>
        /// Adiciona um par de forma (instante; valor) à coleção de valores do canal.
        /// </summary>
        /// <param name="instante">The instante.</param>
        /// <param name="valor">The valor.</param>
        void Add(double instante, T valor);

        /// <summary>
        /// Obtém o valor do canal para um determinado instante.
        /// Caso o instante não exista, um valor é interpolado a partir dos pontos mais próximos.
        /// </summary>
        /// <param name="instante"></param>
        /// <returns></returns>
        new T this[double instante] { get; }
    }
}
