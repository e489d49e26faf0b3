/*
 * Speed channel of whole-number readings tied to a tooth count (default 10). Changing the count
 * rescales all stored readings and raises a Reset event.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using MathHelpers;

namespace Datalogger.Domain
{
	public class CanalVelocidade : InterpolableGenericCanal<ushort>
	{
		private byte _numeroDentes = 10;

		public CanalVelocidade() : base() { }

		public CanalVelocidade(IList<IGenericSensorData<ushort>> values)
			: base(values)
		{
		}

		public CanalVelocidade(IList<double> instantes, IList<ushort> values)
			: base(instantes, values)
		{
		}

		public byte NumeroDentes
		{
			get { return _numeroDentes; }
			set {
				if (_numeroDentes == value) {

					return;
				}

				var oldVal = _numeroDentes;
				_numeroDentes = value;
				OnNumeroDentesChanged(oldVal, _numeroDentes);
				RaisePropertyChanged(() => NumeroDentes);
					
			}
		}

		protected virtual void OnNumeroDentesChanged(byte oldValue, byte newValue)
		{
			foreach (var d in Data)
			{
				// Integer arithmetic truncates: 100 with 10 teeth becomes 100*10/5 = 200 with 5
				// teeth, while 7 going from 10 to 3 teeth becomes 23.
				d.Valor = (ushort)(d.Valor * oldValue / newValue);
			}
			RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		protected override ushort Interpolate(IGenericSensorData<ushort> antes, IGenericSensorData<ushort> depois, double instante)
		{
			// The blended value is cast to ushort, which drops any fraction.
			return (ushort)Interpolator.Linear(antes.Instante, antes.Valor, depois.Instante, depois.Valor, instante);
		}
	}
}
