/*
 * GPS channel whose reads blend latitude, longitude and altitude between the two samples around
 * the requested time, with each coordinate and time cast to decimal.
 */
using System.Collections.Generic;
using MathHelpers;

namespace Datalogger.Domain
{
	public class CanalGPS : InterpolableGenericCanal<GPSPack>
	{
		public CanalGPS() : base() { }

		public CanalGPS(IList<IGenericSensorData<GPSPack>> values)
			: base(values)
		{
		}

		public CanalGPS(IList<double> instantes, IList<GPSPack> values)
			: base(instantes, values)
		{
		}

		protected override GPSPack Interpolate(IGenericSensorData<GPSPack> antes, IGenericSensorData<GPSPack> depois, double instante)
		{
			var latitude = Interpolator.Linear((decimal)antes.Instante, antes.Valor.Latitude, (decimal)depois.Instante, depois.Valor.Latitude, (decimal)instante);
			var longitude = Interpolator.Linear((decimal)antes.Instante, antes.Valor.Longitude, (decimal)depois.Instante, depois.Valor.Longitude, (decimal)instante);
			var altitude = Interpolator.Linear((decimal)antes.Instante, antes.Valor.Altitude, (decimal)depois.Instante, depois.Valor.Altitude, (decimal)instante);

			// Satellite count and precision are not blended; both come from the earlier sample.
			// Equal sample times never reach this method, because GetValor returns the later
			// sample first.
			return new GPSPack(latitude, longitude, altitude, antes.Valor.NumSatelites, antes.Valor.Precisao);
		}
	}
}
