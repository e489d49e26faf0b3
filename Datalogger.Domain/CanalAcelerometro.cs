/*
 * Accelerometer channel whose reads between two samples blend each axis separately and return a
 * new pack, leaving the stored packs unchanged.
 */
using System.Collections.Generic;
using MathHelpers;

namespace Datalogger.Domain
{
	public class CanalAcelerometro : InterpolableGenericCanal<AccelerometerPack>
	{
		public CanalAcelerometro() : base() { }

		public CanalAcelerometro(IList<IGenericSensorData<AccelerometerPack>> values)
			: base(values)
		{
		}

		public CanalAcelerometro(IList<double> instantes, IList<AccelerometerPack> values)
			: base(instantes, values)
		{
		}

		protected override AccelerometerPack Interpolate(IGenericSensorData<AccelerometerPack> antes, IGenericSensorData<AccelerometerPack> depois, double instante)
		{
			// Equal times leave nothing to divide by, so the later sample's own pack object is
			// returned.
			if (antes.Instante == depois.Instante)
			{
				return depois.Valor;
			}
			// Times are cast to decimal to match the axis type; for example, X of 0 at 1 s and 2
			// at 3 s gives 1 at 2 s.
			var xAxis = Interpolator.Linear((decimal)antes.Instante, antes.Valor.XAxis, (decimal)depois.Instante, depois.Valor.XAxis, (decimal)instante);
			var yAxis = Interpolator.Linear((decimal)antes.Instante, antes.Valor.YAxis, (decimal)depois.Instante, depois.Valor.YAxis, (decimal)instante);
			var zAxis = Interpolator.Linear((decimal)antes.Instante, antes.Valor.ZAxis, (decimal)depois.Instante, depois.Valor.ZAxis, (decimal)instante);

			return new AccelerometerPack(xAxis, yAxis, zAxis);
		}
	}
}
