/*
 * Typed channel that keeps timed samples in a list and answers reads at any time through GetValor,
 * which by default returns the value of the nearest sample. Subclasses change what gets stored by
 * overriding CoerceAddedValue, which only Add uses, and change how reads work by overriding
 * GetValor, which both indexers share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using CollectionExtensions;

namespace Datalogger.Domain
{
	public class GenericCanal<T> : CanalBase, IGenericCanal<T>
	{
		private IGenericSensorData<T> _lastAddedData;

		public GenericCanal() : this(new List<IGenericSensorData<T>>())
		{
		}

		public GenericCanal(IList<IGenericSensorData<T>> values)
		{
			// The given list is kept as is, not copied, so later changes to it show up in this
			// channel.
			Data = values;
		}

		public GenericCanal(IList<double> instantes, IList<T> values) : this(ComposeSensorData(instantes, values))
		{
		}

		protected IList<IGenericSensorData<T>> Data
		{
			get;
			private set;
		}

		public void Add(double instante, T valor)
		{
			// Unlike Canal.Add, this method does not check time order.
			var coercedValue = CoerceAddedValue(valor);

			_lastAddedData = new GenericSensorData<T>(instante, coercedValue);
			Data.Add(_lastAddedData);
			RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, _lastAddedData));
		}

		protected virtual T CoerceAddedValue(T value)
		{
			return value;
		}

		public override object this[double instante]
		{
			get
			{
				return GetValor(instante);
			}
		}

		/// <summary>
		/// Typed view of the same lookup; the object indexer above returns the value boxed.
		/// </summary>
		T IGenericCanal<T>.this[double instante]
		{
			get
			{
				return GetValor(instante);
			}
		}

		protected virtual T GetValor(double instante)
		{
			var idx = Data.IndexOfNearestElement(instante, n => n.Instante);
			return Data[idx].Valor;
		}

		protected override IEnumerator<ISensorData> CreateEnumerator()
		{
			return Data.GetEnumerator();
		}

		private static IList<IGenericSensorData<T>> ComposeSensorData(IList<double> instantes, IList<T> valores)
		{
			// Times and values are paired by index, so their counts must match.
			if (instantes.Count != valores.Count)
			{
				throw new ArgumentException("valores.Count");
			}

			IList<IGenericSensorData<T>> data = new List<IGenericSensorData<T>>(instantes.Count);
			for (int i = 0; i < instantes.Count; i++)
			{
				data.Add(new GenericSensorData<T>(instantes[i], valores[i]));
			}

			return data;
		}
	}
}
