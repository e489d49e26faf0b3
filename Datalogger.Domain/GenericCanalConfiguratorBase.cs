namespace Datalogger.Domain
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Essa classe base deve ser herdade por classes que realizarão algum tipo de transformação em
    /// canais de dados.
    /// </summary>
    internal abstract class GenericCanalConfiguratorBase<TSource, TDest> : ICanalConfigurator<TSource, TDest>
    {
        #region Methods (6) 

        /// <summary>
        /// This is the untyped entry point. A null list counts as transformable; a list with an
        /// element of the wrong type does not.
        /// </summary>
        public bool CanTransform(IList<ISensorData> valores)
        {
            //Caso esteja nulo, não é possível saber.
            if (valores == null) return true;

            //Verifica se é do tipo adequado.
            IList<IGenericSensorData<TSource>> dados = AsTyped<TSource>(valores);
            return dados != null && this.CanTransform(dados);
        }

        public bool CanTransformBack(IList<ISensorData> valores)
        {
            // When back-transform is not supported, the answer is false even for null input.
            if (!this.SupportsBackTransform)
                return false;

            //Caso esteja nulo, não é possível saber.
            if (valores == null) return true;

            //Verifica se é do tipo adequado: a transformação reversa recebe valores de destino.
            IList<IGenericSensorData<TDest>> dados = AsTyped<TDest>(valores);
            return dados != null && this.CanTransformBack(dados);
        }

        public IList<ISensorData> Transform(IList<ISensorData> valores)
        {
            //Faz realmente a conversão somente se puder ser feita.
            return this.CanTransform(valores) ? this.Transform(AsTyped<TSource>(valores))?.ToList<ISensorData>() : null;
        }

        public IList<ISensorData> TransformBack(IList<ISensorData> valores)
        {
            //Faz realmente a conversão somente se puder ser feita.
            return this.CanTransformBack(valores) ? this.TransformBack(AsTyped<TDest>(valores))?.ToList<ISensorData>() : null;
        }

        public abstract bool CanTransform(IList<IGenericSensorData<TSource>> valores);

        public abstract bool CanTransformBack(IList<IGenericSensorData<TDest>> valores);

        public abstract IList<IGenericSensorData<TDest>> Transform(IList<IGenericSensorData<TSource>> valores);

        public abstract IList<IGenericSensorData<TSource>> TransformBack(IList<IGenericSensorData<TDest>> valores);

        /// <summary>
        /// Copies an untyped list into a typed one; null for a null list or when an element is of
        /// another type.
        /// </summary>
        private static IList<IGenericSensorData<T>> AsTyped<T>(IList<ISensorData> valores)
        {
            return valores == null || !valores.All(v => v is IGenericSensorData<T>) ? null : valores.Cast<IGenericSensorData<T>>().ToList();
        }
        #endregion Methods

        #region Properties (1)

        public abstract bool SupportsBackTransform { get; }
        #endregion Properties
    }
}
