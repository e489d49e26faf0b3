using System;
using System.Collections.Generic;
using System.Linq;
using CollectionExtensions;

namespace Datalogger.Domain
{
	/// <summary>
	/// Channel whose reads blend the two samples around the requested time.
	/// </summary>
	public abstract class InterpolableGenericCanal<T> : GenericCanal<T>
	{
		protected abstract T Interpolate(IGenericSensorData<T> antes, IGenericSensorData<T> depois, double instante);

		public InterpolableGenericCanal() : base(){}

		public InterpolableGenericCanal(IList<IGenericSensorData<T>> values)
			: base(values)
		{
		}

		public InterpolableGenericCanal(IList<double> instantes, IList<T> values) : base(instantes, values)
		{
		}

		protected override T GetValor(double instante)
		{
			// An empty channel reads as default(T) instead of failing on the index.
			if (Data.Count == 0)
			{
				return default(T);
			}

			// When the nearest sample lies after the requested time, the segment starts at the
			// sample before it, so a read between two samples blends those two.
			var idx = Data.IndexOfNearestElement(instante, n => n.Instante);
			if (idx > 0 && Data[idx].Instante > instante)
				idx--;
			var antes = Data[idx];
			// At the last sample there is no successor, so its value is returned unchanged.
			if (idx + 1 >= Data.Count)
			{
				return antes.Valor;
			}
			var depois = Data[idx+1];
			// Two samples at one instant leave no span to blend over, so the later one is returned.
			if (depois.Instante == antes.Instante)
			{
				return depois.Valor;
			}

			return Interpolate(antes, depois, instante);
		}
	}
}
