namespace Datalogger.Domain
{
    /// <summary>
    /// A channel whose raw TSource input is converted to TDest values by the configurator.
    /// </summary>
    interface IConfigurableGenericCanal<TSource, TDest> : ICanal
    {
        /// <summary>
        /// Obtém ou define um <see cref="ICanalConfigurator"/> que transformará os dados brutos em valores de SI.
        /// </summary>
        ICanalConfigurator<TSource, TDest> CanalConfigurator { get; set; }

        /// <summary>
        /// Adiciona um par de forma (instante; valor) à coleção de valores do canal.
        /// </summary>
        /// <param name="instante">The instante.</param>
        /// <param name="valor">The valor.</param>
        void Add(double instante, TSource valor);

        /// <summary>
        /// Obtém o valor do canal para um determinado instante.
        /// Caso o instante não exista, um valor é interpolado a partir dos pontos mais próximos.
        /// </summary>
        /// <param name="instante"></param>
        /// <returns></returns>
        new TDest this[double instante] { get; }
    }
}
