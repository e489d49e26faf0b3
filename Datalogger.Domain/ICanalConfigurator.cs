/* 
 * Essa interface corresponde a uma transformação dos dados,
 * onde os dados de uma Unidade  transformados em outro tipo.
 * Por exemplo:
 * D3 (Bits) --> Pressão absoluta (kPa)
 * 
 * Essa interface deve fornece métodos para TransformBack, onde o processo contrário é realizado.
 * 
 * Além disso, por se tratar de um "ponto", essa interface deve aplicar a tranformação em um valor,
 * mas deverá fornecer métodos para transformação de um "instante" (canal de dados).
 * 
 */
namespace Datalogger.Domain
{
    using System.Collections.Generic;

    /// <summary>
    /// Essa interface representa uma transformação de um ou mais canais de dados.
    /// As transformações podem ser feitas a partir da interpolação destes dados.
    /// </summary>
    public interface ICanalConfigurator
    {
        /// <summary>
        /// Obtém um valor indicando se esse <see cref="ICanalConfigurator"/> suporta transformação reversa.
        /// </summary>
        bool SupportsBackTransform { get; }


        /// <summary>
        /// Verifica se a transformação é possível
        /// </summary>
        /// <param name="valores">Valores que serão transformados</param>
        /// <returns></returns>
        bool CanTransform(IList<ISensorData> valores);

        /// <summary>
        /// Verifica se a transformação é possível
        /// </summary>
        /// <param name="valores">Valores que serão transformados</param>
        /// <returns></returns>
        bool CanTransformBack(IList<ISensorData> valores);

        /// <summary>
        /// Realiza a transformação da coleção de valores passados como parâmetro.
        /// </summary>
		/// <param name="valores">Valores que serão transformados</param>
        /// <returns></returns>
        IList<ISensorData> Transform(IList<ISensorData> valores);

        /// <summary>
        /// Realiza a transformação da coleção de valores passados como parâmetro.
        /// </summary>
		/// <param name="valores">Valores que serão transformados</param>
        /// <returns></returns>
        IList<ISensorData> TransformBack(IList<ISensorData> valores);
    }

    /// <summary>
    /// Essa interface representa uma transformação de um ou mais canais de dados.
    /// As transformações podem ser feitas a partir da interpolação destes dados.
    /// </summary>
    public interface ICanalConfigurator<TSource, TDest> : ICanalConfigurator
    {
        /// <summary>
        /// Verifica se a transformação é possível
        /// </summary>
        /// <param name="valores">Valores que serão transformados</param>
        /// <returns></returns>
        bool CanTransform(IList<IGenericSensorData<TSource>> valores);

        /// <summary>
        /// Verifica se a transformação é possível
        /// </summary>
        /// <param name="valores">Valores que serão transformados</param>
        /// <returns></returns>
        bool CanTransformBack(IList<IGenericSensorData<TDest>> valores);

        /// <summary>
        /// Realiza a transformação da coleção de valores passados como parâmetro.
        /// </summary>
        /// <param name="valores">Valores que serão transformados</param>
        /// <returns></returns>
        IList<IGenericSensorData<TDest>> Transform(IList<IGenericSensorData<TSource>> valores);

        /// <summary>
        /// Realiza a transformação da coleção de valores passados como parâmetro.
        /// </summary>
        /// <param name="valores">Valores que serão transformados</param>
        /// <returns></returns>
        IList<IGenericSensorData<TSource>> TransformBack(IList<IGenericSensorData<TDest>> valores);
    }
}
