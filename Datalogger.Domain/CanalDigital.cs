/*
 * Channel of on/off samples with no interpolation, so a read returns the nearest sample's value.
 */
using System.Collections.Generic;

namespace Datalogger.Domain
{
	public class CanalDigital : GenericCanal<bool>
	{
		public CanalDigital() : base(){}

		public CanalDigital(IList<IGenericSensorData<bool>> values)
			: base(values)
		{
		}

		public CanalDigital(IList<double> instantes, IList<bool> values)
			: base(instantes, values)
		{
		}
	}
}
