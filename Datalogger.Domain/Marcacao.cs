/*
 * A described mark at an instant, linked to the mark before it through MarcacaoAnterior; each
 * setter notifies only on change.
 */
namespace Datalogger.Domain
{
    using Microsoft.Practices.Prism.ViewModel;

    public class Marcacao : NotificationObject
    {
        #region Fields (3) 

        private double _instante;
        private Marcacao _marcacaoAnterior;
        /// <summary>
        /// Starts empty, so the parameterless instance given to a first item as its predecessor has
        /// an empty description, instant 0 and no predecessor.
        /// </summary>
        private string _descricao = string.Empty;

        #endregion Fields 

        #region Constructors (2) 

        public Marcacao() { }

        public Marcacao(string descricao, double instante)
        {
            this.Descricao = descricao;
            this.Instante = instante;
        }

        #endregion Constructors 

        #region Properties (3) 

        public string Descricao
        {
            get { return this._descricao; }
            set
            {
                // string == compares text, so the same description held in another string instance
                // raises nothing.
                if (this._descricao == value) return;
                this._descricao = value;
                this.RaisePropertyChanged(() => this.Descricao);
            }
        }

        public double Instante
        {
            get { return this._instante; }
            set
            {
                if (this._instante == value) return;
                this._instante = value;
                this.RaisePropertyChanged(() => this.Instante);
            }
        }

        public Marcacao MarcacaoAnterior
        {
            get { return this._marcacaoAnterior; }
            set
            {
                // Marcacao does not override ==, so this is reference equality: two separate empty
                // marks count as a change and notify.
                if (this._marcacaoAnterior == value) return;
                this._marcacaoAnterior = value;
                this.RaisePropertyChanged(() => this.MarcacaoAnterior);
            }
        }

        #endregion Properties 
    }
}
