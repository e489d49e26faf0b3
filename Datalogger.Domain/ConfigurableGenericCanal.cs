namespace Datalogger.Domain
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;

    using CollectionExtensions;

    /// <summary>
    /// Representa um canal de dados, que armazena pares de forma (instante;valor)
    /// </summary>
    public abstract class ConfigurableGenericCanal<TSource, TDest> : CanalBase, IConfigurableGenericCanal<TSource, TDest>
    {
        #region Fields (4) 

        /// <summary>
        /// Holds converted points; the only list that the enumerator and the indexer read.
        /// </summary>
        private IList<IGenericSensorData<TDest>> _data;
        private ICanalConfigurator<TSource, TDest> _canalConfigurator;
        private IGenericSensorData<TSource> _lastAddedData;
        /// <summary>
        /// Raw points that are waiting for the configurator to accept them. When a configurator
        /// takes them, a new empty list replaces this one.
        /// </summary>
        private IList<IGenericSensorData<TSource>> _untransformedDataBuffer;

        #endregion Fields 

        #region Constructors (5) 

        /// <summary>
        /// With no configurator, the data stays raw: Add keeps the points in the buffer until a
        /// configurator is set.
        /// </summary>
        public ConfigurableGenericCanal() : this(new List<IGenericSensorData<TSource>>(), null) { }

        public ConfigurableGenericCanal(IList<IGenericSensorData<TSource>> values, ICanalConfigurator<TSource, TDest> configurator)
        {
            this._data = new List<IGenericSensorData<TDest>>();
            // The buffer is a copy, so the caller's list is neither emptied nor added to.
            this._untransformedDataBuffer = new List<IGenericSensorData<TSource>>(values);
            this.CanalConfigurator = configurator;
        }
        
        public ConfigurableGenericCanal(IList<IGenericSensorData<TSource>> values) : this(values, null) { }
        
        /// <summary>
        /// The two lists are zipped by position, so they must have the same length.
        /// </summary>
        public ConfigurableGenericCanal(IList<double> instantes, IList<TSource> values, ICanalConfigurator<TSource, TDest> configurator) : this(ComposeSensorData(instantes, values), configurator) { }

        public ConfigurableGenericCanal(IList<double> instantes, IList<TSource> values) : this(instantes, values, null) { }

        #endregion Constructors 

        #region Properties (1) 

        /// <summary>
        /// Obtém ou define um <see cref="ICanalConfigurator"/> que transformará os dados brutos em valores de SI.
        /// </summary>
        public ICanalConfigurator<TSource, TDest> CanalConfigurator
        {
            get { return this._canalConfigurator; }
            set
            {
                // Assigning the same configurator again returns early, so no Reset notification is
                // raised.
                if (this._canalConfigurator == value) return;
                if (this._canalConfigurator != null)
                {
                    // The old configurator turns the converted points back into raw ones before
                    // they are dropped, ahead of the raw points still waiting, so the new
                    // configurator converts them all.
                    this._untransformedDataBuffer = this._canalConfigurator.TransformBack(this._data).Concat(this._untransformedDataBuffer).ToList();
                    this._data = new List<IGenericSensorData<TDest>>();
                }
                this._canalConfigurator = value;
                if (this._canalConfigurator != null)
                {
                    // Every buffered raw point is converted in one pass. The result replaces the
                    // converted list instead of being appended to it.
                    this._data = this._canalConfigurator.Transform(this._untransformedDataBuffer);
                    // A new buffer, since a configurator may hand back the buffer itself as its result.
                    this._untransformedDataBuffer = new List<IGenericSensorData<TSource>>();
                }
                // The Reset notification comes after the swap, so listeners reread the whole
                // converted list.
                this.RaisePropertyChanged(() => this.CanalConfigurator);
                this.RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        #endregion Properties 

        #region Methods (5) 

        /// <summary>
        /// Instants must not decrease; an equal instant is accepted. Each point is buffered until
        /// the configurator accepts the buffer as a whole.
        /// </summary>
        public void Add(double instante, TSource valor)
        {
            if(this._lastAddedData != null && instante < this._lastAddedData.Instante)
                throw new ArgumentException("instante");
            this._lastAddedData = new GenericSensorData<TSource>(instante, valor);
            // A separate instance from the one stored in _lastAddedData, so changing one does not
            // move the other.
            this._untransformedDataBuffer.Add(new GenericSensorData<TSource>(instante, valor));
            if (this._canalConfigurator != null && this._canalConfigurator.CanTransform(this._untransformedDataBuffer))
            {
                var transformed = this._canalConfigurator.Transform(this._untransformedDataBuffer);
                foreach (var g in transformed)
                    this._data.Add(g);
                // The buffer is emptied only after a successful conversion, by a new list, because
                // the result may be the buffer itself. Points the configurator rejects stay
                // buffered and are offered again on the next Add.
                this._untransformedDataBuffer = new List<IGenericSensorData<TSource>>();
                this.RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, transformed));
            }
        }

        /// <summary>
        /// Obtém o valor do canal para um determinado instante.
        /// Caso o instante não exista, um valor é interpolado a partir dos pontos mais próximos.
        /// </summary>
        /// <param name="instante"></param>
        /// <returns></returns>
        TDest IConfigurableGenericCanal< TSource, TDest>.this[double instante]
        {
            // This reads the point at or before the instant and the one after it. An empty
            // channel reads as default(TDest), and the last point is read unchanged.
            get
            {
                if (this._data.Count == 0)
                    return default(TDest);
                //Obtém, na coleção, os SensorData de instantes mais próximos ao passado como parâmetro.
                var i = this._data.IndexOfNearestElement(instante, n => n.Instante);
                if (i > 0 && this._data[i].Instante > instante)
                    i--;
                var before = this._data[i];
                if (i + 1 >= this._data.Count)
                    return before.Valor;
                var after = this._data[i + 1];

                //Realiza a interpolação entre esses 2 pontos.
                return this.Interpolate(before, after, instante);
            }
        }

        /// <summary>
        /// Ao implementar um <see cref="IGenericCanal&lt;T&gt;"/>, deverá retorna um IEnumerator&lt;T&gt;, que itera nos valores do canal.
        /// </summary>
        /// <returns></returns>
        protected override IEnumerator<ISensorData> CreateEnumerator()
        {
            return this._data.GetEnumerator();
        }

        /// <summary>
        /// For example, instants {0, 0.5} and values {a, b} give (0;a), (0.5;b). Lists of different
        /// lengths throw.
        /// </summary>
        private static IList<IGenericSensorData<TSource>> ComposeSensorData(IList<double> instantes, IList<TSource> valores)
        {
            if (instantes.Count != valores.Count)
                throw new ArgumentException("valores.Count");
            var res = new List<IGenericSensorData<TSource>>(instantes.Count);
            for (var i = 0; i < instantes.Count; i++)
                res.Add(new GenericSensorData<TSource>(instantes[i], valores[i]));
            return res;
        }

        /// <summary>
        /// Receives the converted neighbours on either side of the queried instant.
        /// </summary>
        protected abstract TDest Interpolate(IGenericSensorData<TDest> antes, IGenericSensorData<TDest> depois, double instante);

        #endregion Methods 
    }
}
