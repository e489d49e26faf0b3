/*
 * Probe channel whose reads blend the two surrounding samples linearly.
 */
using System.Collections.Generic;
using MathHelpers;

namespace Datalogger.Domain
{
	public class CanalSonda : InterpolableGenericCanal<double>
	{
		public CanalSonda() : base() { }

		public CanalSonda(IList<IGenericSensorData<double>> values)
			: base(values)
		{
		}

		public CanalSonda(IList<double> instantes, IList<double> values)
			: base(instantes, values)
		{
		}

		protected override double Interpolate(IGenericSensorData<double> antes, IGenericSensorData<double> depois, double instante)
		{
			return Interpolator.Linear(antes.Instante, antes.Valor, depois.Instante, depois.Valor, instante);
		}

		protected override double CoerceAddedValue(double value)
		{
			// Only values passed to Add are divided by 100, so 1470 is stored as 14.7; values
			// given to the constructors are kept as they are.
			return value / 100.0;
		}
	}
}
