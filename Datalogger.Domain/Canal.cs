/*
 * Stores a channel of untyped samples, each pairing a time with an object value, in a list that
 * both the enumerator and the time indexer read directly. Samples come from a given list, from
 * paired time and value lists, or from Add, which appends one and raises a collection Add event
 * carrying it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using CollectionExtensions;

namespace Datalogger.Domain
{
	public class Canal : CanalBase
	{
		private IList<ISensorData> _data;
		private ISensorData _lastAddedData;

		public Canal() : this(new List<ISensorData>())
		{
		}

		public Canal(IList<ISensorData> values)
		{
			this._data = values;
		}

		public Canal(IList<double> instantes, IList values) : this(ComposeSensorData(instantes, values))
		{
		}

		public void Add(double instante, object valor)
		{
			// Only the sample from the previous Add is compared, so constructor data is not
			// checked, and a time equal to the last one is accepted.
			if (_lastAddedData != null && instante < _lastAddedData.Instante)
			{
				throw new ArgumentException("instante");
			}

			_lastAddedData = new SensorData(instante, valor);
			_data.Add(_lastAddedData);
			RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, _lastAddedData));
		}

		protected override IEnumerator<ISensorData> CreateEnumerator()
		{
			return _data.GetEnumerator();
		}

		public override object this[double instante]
		{
			get
			{
				var idx = _data.IndexOfNearestElement(instante, n => n.Instante);
				return _data[idx].Valor;
			}
		}

		private static IList<ISensorData> ComposeSensorData(IList<double> instantes, IList valores)
		{
			if (instantes.Count != valores.Count)
			{
				throw new ArgumentException("valores.Count");
			}

			IList<ISensorData> data = new List<ISensorData>(instantes.Count);
			for (int i = 0; i < instantes.Count; i++)
			{
				data.Add(new SensorData(instantes[i], valores[i]));
			}

			return data;
		}
	}
}
