/*
 * Channel of pulse readings shown as a frequency or, when IsVelocidade is set, as a speed derived
 * from the wheel diameter (default 60) and tooth count (default 1). Each setting change goes
 * through UpdateValues, which first turns every stored value back into the period of one tooth
 * using the old settings, then into the chosen quantity using the new ones, and finishes with a
 * Reset event. Values given to Add or to the constructors are stored as given, with no conversion.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using MathHelpers;

namespace Datalogger.Domain
{
	public class CanalRotacaoVelocidade : InterpolableGenericCanal<double>
	{
		private bool _isVelocidade;
		private byte _numeroDentes = 1;
		private double _diametroRoda = 60;

		public CanalRotacaoVelocidade() : base() { }

		public CanalRotacaoVelocidade(IList<IGenericSensorData<double>> values)
			: base(values)
		{
		}

		public CanalRotacaoVelocidade(IList<double> instantes, IList<double> values)
			: base(instantes, values)
		{
		}

		protected override double Interpolate(IGenericSensorData<double> antes, IGenericSensorData<double> depois, double instante)
		{
			return Interpolator.Linear(antes.Instante, antes.Valor, depois.Instante, depois.Valor, instante);
		}

		public byte NumeroDentes
		{
			get { return _numeroDentes; }
			set
			{
				if (_numeroDentes == value)
				{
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
			UpdateValues(oldValue, newValue, DiametroRoda, DiametroRoda, IsVelocidade, IsVelocidade);
		}

		public double DiametroRoda
		{
			get { return _diametroRoda; }
			set
			{
				if (_diametroRoda == value)
				{
					return;
				}

				var oldVal = _diametroRoda;
				_diametroRoda = value;
				OnDiametroRodaChanged(oldVal, _diametroRoda);
				RaisePropertyChanged(() => DiametroRoda);
			}
		}

		protected virtual void OnDiametroRodaChanged(double oldValue, double newValue)
		{
			UpdateValues(NumeroDentes, NumeroDentes, oldValue, newValue, IsVelocidade, IsVelocidade);
		}

		public bool IsVelocidade
		{
			get { return _isVelocidade; }
			set
			{
				if (_isVelocidade == value)
				{
					return;
				}

				var oldVal = _isVelocidade;
				_isVelocidade = value;
				OnIsVelocidadeChanged(oldVal, _isVelocidade);
				RaisePropertyChanged(() => IsVelocidade);
			}
		}

		protected virtual void OnIsVelocidadeChanged(bool oldValue, bool newValue)
		{
			UpdateValues(NumeroDentes, NumeroDentes, DiametroRoda, DiametroRoda, oldValue, newValue);
		}

		protected double GetPeriodoDente(double frequencia, double numeroDentes)
		{
			// Period of one tooth from a frequency is 1/(f·N), so a frequency of 100 with 1 tooth
			// gives 0.01.
			return 1.0 / (frequencia * numeroDentes);
		}

		protected double GetPeriodoDente(double diametroRoda, byte numeroDentes, double velocidade)
		{
			// Period of one tooth from a speed: one wheel circumference π·D is shared among N
			// teeth and divided by the speed.
			return (Math.PI * diametroRoda) / (numeroDentes * velocidade);
		}

		protected double GetVelocidade(double diametroRoda, byte numeroDentes, double periodoDente)
		{
			// Inverse of the speed-based period, so passing it the result of GetPeriodoDente with
			// the same diameter and teeth returns the original speed.
			return (Math.PI * diametroRoda) / (numeroDentes * periodoDente);
		}

		protected double GetFrequencia(double numeroDentes, double periodoDente)
		{
			return 1.0 / (numeroDentes * periodoDente);
		}

		protected void UpdateValues(byte oldNumeroDentes, byte newNumeroDentes, double oldDiametroRoda, double newDiametroRoda, bool oldIsVelocidade, bool newIsVelocidade)
		{
			// Each handler passes old and new values for all three settings, equal for the
			// unchanged ones, so this single back-and-forward path covers every kind of change.
			if (oldIsVelocidade)
			{
				foreach (var d in Data)
				{
					d.Valor = GetPeriodoDente(oldDiametroRoda, oldNumeroDentes, d.Valor);
				}
			}
			else
			{
				foreach (var d in Data)
				{
					d.Valor = GetPeriodoDente(d.Valor, oldNumeroDentes);
				}
			}

			if (newIsVelocidade)
			{
				foreach (var d in Data)
				{
					// Example: a frequency of 100 with 1 tooth gives a period of 0.01, and
					// switching to speed with diameter 60 gives π·60/(1·0.01) ≈ 18850.
					d.Valor = GetVelocidade(newDiametroRoda, newNumeroDentes, d.Valor);
				}
			}
			else
			{
				foreach (var d in Data)
				{
					d.Valor = GetFrequencia(newNumeroDentes, d.Valor);
				}
			}

			RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}
	}
}
