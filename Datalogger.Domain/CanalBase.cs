/*
 * Abstract base for a named channel of sensor readings that raises a change notification when its
 * name changes and leaves time-indexed lookup and enumeration to subclasses.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Collections.Specialized;

using CollectionExtensions;

using MathHelpers;
using Microsoft.Practices.Prism.ViewModel;

namespace Datalogger.Domain
{
	public abstract class CanalBase : NotificationObject, ICanal
	{
		string _nome = string.Empty;
		public string Nome {
			get { return _nome; }
			set {
				// Assigning an equal name sends no notification.
				if (_nome == value)
					return;
				_nome = value;

				RaisePropertyChanged(() => Nome);
			}
		}

		public abstract object this[double instante] {get;}

		protected abstract IEnumerator<ISensorData> CreateEnumerator();
        public IEnumerator<ISensorData> GetEnumerator() { return CreateEnumerator(); }

		/// <summary>
		/// Generic and non-generic enumeration both go through CreateEnumerator, so a subclass
		/// implements it once.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
		    return CreateEnumerator();
		}

		public event NotifyCollectionChangedEventHandler CollectionChanged;
		protected void RaiseCollectionChanged(NotifyCollectionChangedEventArgs args)
		{
			// With no subscribers, raising the event does nothing.
			if (CollectionChanged != null)
				CollectionChanged(this, args);
		}
    }
}
