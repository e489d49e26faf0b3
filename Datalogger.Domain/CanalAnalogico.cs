/*
 * Analog channel that stores readings in engineering units, mapped from a raw count range of 0 to
 * 2^bits−1 onto MinimoValorUnidade..MaximoValorUnidade. Add converts each raw count through
 * CoerceAddedValue. Changing the minimum, maximum or bit count rescales every stored value by
 * undoing the old mapping and applying the new one, then raises a Reset collection event. The
 * defaults are 10 bits over 0 to 5.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using MathHelpers;

namespace Datalogger.Domain
{
	public class CanalAnalogico : InterpolableGenericCanal<double>
	{
		private double _minimoValorUnidade;
		private double _maximoValorUnidade = 5.0;
		private uint _resolucaoBits = 10;
		/// <summary>
		/// Cached 2^bits−1, kept in step with _resolucaoBits; the initial 1023 matches the default
		/// 10 bits.
		/// </summary>
		private double _resolucao = 1023.0;

		public CanalAnalogico() : base() { }

		public CanalAnalogico(IList<IGenericSensorData<double>> values)
			: base(values)
		{
		}

		public CanalAnalogico(IList<double> instantes, IList<double> values)
			: base(instantes, values)
		{
		}

		protected override double Interpolate(IGenericSensorData<double> antes, IGenericSensorData<double> depois, double instante)
		{
			return Interpolator.Linear(antes.Instante, antes.Valor, depois.Instante, depois.Valor, instante);
		}

		protected override double CoerceAddedValue(double value)
		{
			// With the defaults, a raw count of 1023 becomes 5.0 and 511.5 becomes 2.5; values
			// passed to the constructors skip this mapping.
			return Interpolator.Linear(0, MinimoValorUnidade, _resolucao, MaximoValorUnidade, value);
		}

		public double MaximoValorUnidade
		{
			get { return _maximoValorUnidade; }
			set
			{
				if (_maximoValorUnidade == value)
				{
					return;
				}

				var oldVal = _maximoValorUnidade;
				_maximoValorUnidade = value;
				OnMaximoValorUnidadeChanged(oldVal, _maximoValorUnidade);
				RaisePropertyChanged(() => MaximoValorUnidade);
			}
		}

		protected virtual void OnMaximoValorUnidadeChanged(double oldValue, double newValue)
		{
			UpdateValues(MinimoValorUnidade, MinimoValorUnidade, oldValue, newValue, _resolucao, _resolucao);
		}

		public double MinimoValorUnidade
		{
			get { return _minimoValorUnidade; }
			set
			{
				if (_minimoValorUnidade == value)
				{
					return;
				}

				var oldVal = _minimoValorUnidade;
				_minimoValorUnidade = value;
				OnMinimoValorUnidadeChanged(oldVal, _minimoValorUnidade);
				RaisePropertyChanged(() => MinimoValorUnidade);
			}
		}

		protected virtual void OnMinimoValorUnidadeChanged(double oldValue, double newValue)
		{
			UpdateValues(oldValue, newValue, MaximoValorUnidade, MaximoValorUnidade, _resolucao, _resolucao);
		}

		public uint ResolucaoBits
		{
			get { return _resolucaoBits; }
			set
			{
				if (_resolucaoBits == value)
				{
					return;
				}

				var oldVal = _resolucaoBits;
				_resolucaoBits = value;
				// _resolucao is updated before the change handler runs, so the handler rebuilds
				// the old range from oldValue; for example, going from 10 to 12 bits moves it from
				// 1023 to 4095.
				_resolucao = Math.Pow(2, _resolucaoBits) - 1;
				OnResolucaoBitsChanged(oldVal, _resolucaoBits);
				RaisePropertyChanged(() => ResolucaoBits);
			}
		}

		protected void OnResolucaoBitsChanged(uint oldValue, uint newValue)
		{
			UpdateValues(MinimoValorUnidade, MinimoValorUnidade, MaximoValorUnidade, MaximoValorUnidade, Math.Pow(2, oldValue) - 1, _resolucao);
		}

		protected void UpdateValues(double oldMinimoValorUnidade, double newMinimoValorUnidade, double oldMaximoValorUnidade, double newMaximoValorUnidade, double oldResolucao, double newResolucao)
		{
			double valor;
			foreach (var d in Data)
			{
				// First maps the stored value back to a raw count under the old settings, then
				// forward under the new ones; for example, 2.5 over 0..5 gives count 511.5, and a
				// new maximum of 10 turns it into 5.0.
				valor = Interpolator.Linear(oldMinimoValorUnidade, 0, oldMaximoValorUnidade, oldResolucao, d.Valor);
				d.Valor = Interpolator.Linear(0, newMinimoValorUnidade, newResolucao, newMaximoValorUnidade, valor);
			}
			RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}
	}
}
