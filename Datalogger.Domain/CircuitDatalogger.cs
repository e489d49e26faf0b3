/*
 * Datalogger that also holds a Circuit and raises a change notification only when a different
 * reference is assigned.
 */
using ALMETO.Domain.Circuit;
using Microsoft.Practices.Prism.ViewModel;

namespace Datalogger.Domain
{
	public class CircuitDatalogger : Datalogger
	{
		private Circuit _circuit;

		public Circuit Circuit
		{
			get { return _circuit; }
			set
			{
				if (_circuit == value)
				{
					return;
				}
				
				_circuit = value;
				RaisePropertyChanged(() => Circuit);
			}
		}
	}
}
