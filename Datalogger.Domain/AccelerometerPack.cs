using System;
using Microsoft.Practices.Prism.ViewModel;

namespace Datalogger.Domain
{
	/// <summary>
	/// Three-axis acceleration sample in g; every derived quantity is computed on read, never
	/// stored.
	/// </summary>
	public class AccelerometerPack : NotificationObject
	{
		private decimal _xAxis;
		private decimal _yAxis;
		private decimal _zAxis;

		/// <summary>
		/// Pacote de dados do acelerômetro.
		/// </summary>
		/// <param name="xAxis">Força no axis X, em ``g``.</param>
		/// <param name="yAxis">Força no axis Y, em ``g``.</param>
		/// <param name="zAxis">Força no axis Z, em ``g``.</param>
		public AccelerometerPack(decimal xAxis, decimal yAxis, decimal zAxis)
		{
			XAxis = xAxis;
			YAxis = yAxis;
			ZAxis = zAxis;
		}

		/// <summary>
		/// Aceleração no axis X, em ``g``.
		/// </summary>
		public decimal XAxis
		{
			get { return _xAxis; }
			set
			{
				// Equal values return early so no change notifications are raised for a no-op
				// assignment.
				if (_xAxis == value)
				{
					return;
				}

				_xAxis = value;
				// Each axis feeds the composed force and the two angles that use it, so those are
				// announced too; X touches XY and XZ only.
				RaisePropertyChanged(() => this.XAxis);
				RaisePropertyChanged(() => this.ComposedForce);
				RaisePropertyChanged(() => this.ComposedXYAngle);
				RaisePropertyChanged(() => this.ComposedXZAngle);
			}
		}

		/// <summary>
		/// Aceleração no axis Y, em ``g``.
		/// </summary>
		public decimal YAxis
		{
			get { return _yAxis; }
			set
			{
				if (_yAxis == value)
				{
					return;
				}

				_yAxis = value;
				RaisePropertyChanged(() => this.YAxis);
				RaisePropertyChanged(() => this.ComposedForce);
				RaisePropertyChanged(() => this.ComposedXYAngle);
				RaisePropertyChanged(() => this.ComposedYZAngle);
			}
		}

		/// <summary>
		/// Aceleração no axis Z, em ``g``.
		/// </summary>
		public decimal ZAxis
		{
			get { return _zAxis; }
			set
			{
				if (_zAxis == value)
				{
					return;
				}

				_zAxis = value;
				RaisePropertyChanged(() => this.ZAxis);
				RaisePropertyChanged(() => this.ComposedForce);
				RaisePropertyChanged(() => this.ComposedXZAngle);
				RaisePropertyChanged(() => this.ComposedYZAngle);
			}
		}

		/// <summary>
		/// Força em a partir da aceleração dos axis X, Y e Z., em ``g``.
		/// </summary>
		public decimal ComposedForce
		{
			// Magnitude of the vector, computed in double and cast back, e.g. (3, 4, 0) gives 5.
			get { return (decimal)Math.Sqrt(Math.Pow((double)XAxis, 2) + Math.Pow((double)YAxis, 2) + Math.Pow((double)ZAxis, 2)); }
		}

		/// <summary>
		/// Ângulo do vetor da aceleração resultante a partir do axis X para o axis Y.
		/// </summary>
		public decimal ComposedXYAngle
		{
			get { return GetAngle(XAxis, YAxis); }
		}

		/// <summary>
		/// Ângulo do vetor da aceleração resultante a partir do axis X para o axis Z.
		/// </summary>
		public decimal ComposedXZAngle
		{
			get { return GetAngle(XAxis, ZAxis); }
		}

		/// <summary>
		/// Ângulo do vetor da aceleração resultante a partir do axis Y para o axis Z.
		/// </summary>
		public decimal ComposedYZAngle
		{
			get { return GetAngle(YAxis, ZAxis); }
		}

		/// <summary>
		/// Returns radians from atan2(cat2, cat1), from -pi to pi, keeping the quadrant; a zero
		/// first axis gives pi/2 or -pi/2.
		/// </summary>
		private decimal GetAngle(decimal cat1, decimal cat2)
		{
			return (decimal)Math.Atan2((double)cat2, (double)cat1);
		}
	}
}
