/*
 * An untyped identity configurator: it accepts every list both ways, and Transform copies the list
 * into new SensorData points with the same instants and value objects, so the caller never gets
 * its own list back. TransformBack makes the same copy.
 */
namespace Datalogger.Domain
{
    using System.Collections.Generic;
    using System.Linq;

    public class LinearCanalConfigurator : ICanalConfigurator
    {
        #region Properties (1) 

        /// <summary>
        /// Enabled back transform
        /// </summary>
        public bool SupportsBackTransform
        {
            get { return true; }
        }

        #endregion Properties 

        #region Methods (4) 

        public bool CanTransform(IList<ISensorData> valores)
        {
            return true;
        }

        public bool CanTransformBack(IList<ISensorData> valores)
        {
            return true;
        }

        public IList<ISensorData> Transform(IList<ISensorData> valores)
        {
            // Capacity comes from the input count, which also means a null list throws here.
            IList<ISensorData> retVal = new List<ISensorData>(valores.Count);
            foreach (var valor in valores)
            {
                retVal.Add(new SensorData(valor.Instante, valor.Valor));
            }
            return retVal;
        }

        public IList<ISensorData> TransformBack(IList<ISensorData> valores)
        {
            return Transform(valores);
        }

        #endregion Methods 
    }
}
