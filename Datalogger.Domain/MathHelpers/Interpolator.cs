namespace MathHelpers
{
	public static class Interpolator
	{
		/// <summary>
		/// Value at x of the straight line through (x0, y0) and (x1, y1).
		/// </summary>
		public static double Linear(double x0, double y0, double x1, double y1, double x)
		{
			return y0 + (y1 - y0) * (x - x0) / (x1 - x0);
		}

		/// <summary>
		/// Value at x of the straight line through (x0, y0) and (x1, y1).
		/// </summary>
		public static decimal Linear(decimal x0, decimal y0, decimal x1, decimal y1, decimal x)
		{
			return y0 + (y1 - y0) * (x - x0) / (x1 - x0);
		}
	}
}
