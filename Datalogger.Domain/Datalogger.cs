/*
 * Groups a logger's name, its channels and its marks, and creates every channel in the constructor
 * so that no property starts out null. The channel properties have private setters, so outside
 * code can add samples or list entries but cannot replace the channel objects themselves.
 */
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.ViewModel;

namespace Datalogger.Domain
{
	public class Datalogger : NotificationObject
	{
		/// <summary>
		/// Starts empty rather than null, and Nome raises a change notification only when the value
		/// actually differs.
		/// </summary>
		private string _nome = string.Empty;

		public Datalogger()
		{
			CanalRPM = new CanalRotacao();
			// The speed, analog and digital lists start empty, and callers add channels to them.
			CanaisVelocidade = new ObservableCollection<IGenericCanal<double>>();
			CanaisAnalogicos = new ObservableCollection<IGenericCanal<double>>();
			CanaisDigitais = new ObservableCollection<IGenericCanal<bool>>();
			CanalTensaoBateria = new CanalAnalogico();
			CanalPosChave = new CanalAnalogico();
			CanalGPS = new CanalGPS();
			CanalAcelerometro = new CanalAcelerometro();
			// Exactly four probe channels, each given its display name here.
			CanaisSondaWB = new CanalSonda[4];
			CanaisSondaWB[0] = new CanalSonda() { Nome = "Sonda WB 1"};
			CanaisSondaWB[1] = new CanalSonda() { Nome = "Sonda WB 2" };
			CanaisSondaWB[2] = new CanalSonda() { Nome = "Sonda WB 3" };
			CanaisSondaWB[3] = new CanalSonda() { Nome = "Sonda WB 4" };

			Marcacoes = new MarcacaoCollection();
		}

		public string Nome
		{
			get { return _nome; }
			set
			{
				if (_nome == value)
				{
					return;
				}

				_nome = value;
				RaisePropertyChanged(() => Nome);
			}
		}

		public CanalRotacao CanalRPM
		{
			get;
			private set;
		}

		public ObservableCollection<IGenericCanal<double>> CanaisVelocidade
		{
			get;
			private set;
		}

		public ObservableCollection<IGenericCanal<double>> CanaisAnalogicos
		{
			get;
			private set;
		}

		public ObservableCollection<IGenericCanal<bool>> CanaisDigitais
		{
			get;
			private set;
		}

		/// <summary>
		/// Exposed through the interface, so the scaling settings of the underlying CanalAnalogico
		/// cannot be reached without a cast.
		/// </summary>
		public IGenericCanal<double> CanalTensaoBateria
		{
			get;
			private set;
		}

		public IGenericCanal<double> CanalPosChave
		{
			get;
			private set;
		}

		public IGenericCanal<GPSPack> CanalGPS
		{
			get;
			private set;
		}

		public IGenericCanal<AccelerometerPack> CanalAcelerometro
		{
			get;
			private set;
		}

		public CanalSonda[] CanaisSondaWB
		{
			get;
			private set;
		}

		public MarcacaoCollection Marcacoes
		{
			get;
			private set;
		}
	}
}
