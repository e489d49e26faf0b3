/*
 * Engine-speed channel of whole-number readings, scaled by the cylinder count (default 4).
 * Changing the count rescales all stored readings and raises a Reset event.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using MathHelpers;

namespace Datalogger.Domain
{
	public class CanalRotacao : InterpolableGenericCanal<ushort>
	{
		private byte _numeroCilindros = 4;
		
		public CanalRotacao() : base() { }

		public CanalRotacao(IList<IGenericSensorData<ushort>> values)
			: base(values)
		{
		}

		public CanalRotacao(IList<double> instantes, IList<ushort> values)
			: base(instantes, values)
		{
		}
		public byte NumeroCilindros
		{
			get { return _numeroCilindros; }
			set {
				if (_numeroCilindros == value) {

					return;
				}

				var oldVal = _numeroCilindros;
				_numeroCilindros = value;
				OnNumeroCilindrosChanged(oldVal, _numeroCilindros);
				RaisePropertyChanged(() => NumeroCilindros);
					
			}
		}

		protected virtual void OnNumeroCilindrosChanged(byte oldValue, byte newValue)
		{
			foreach (var d in Data)
			{
				// Computed in integer arithmetic, so the result truncates: 3000 with 4 cylinders
				// becomes 3000*4/2 = 6000 when set to 2, and 1001 going from 4 to 3 gives 1334.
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
