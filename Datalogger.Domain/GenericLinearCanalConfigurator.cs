/*
 * An identity configurator for channels whose raw and converted types match: it accepts every list
 * in both directions and hands back the list it was given, with TransformBack doing so through
 * Transform.
 */
namespace Datalogger.Domain
{
    using System.Collections.Generic;

    internal class GenericLinearCanalConfigurator<T> : GenericCanalConfiguratorBase<T,T>
    {
        #region Properties (1) 

        /// <summary>
        /// Enabled back transform
        /// </summary>
        public override bool SupportsBackTransform
        {
            get { return true; }
        }

        #endregion Properties 

        #region Methods (4) 

        public override bool CanTransform(IList<IGenericSensorData<T>> valores)
        {
            return true;
        }

        public override bool CanTransformBack(IList<IGenericSensorData<T>> valores)
        {
            return true;
        }

        public override IList<IGenericSensorData<T>> Transform(IList<IGenericSensorData<T>> valores)
        {
            // No copy is made, so the result and the argument are one list, and a change through
            // either shows in the other.
            return valores;
        }

        public override IList<IGenericSensorData<T>> TransformBack(IList<IGenericSensorData<T>> valores)
        {
            return Transform(valores);
        }

        #endregion Methods 
    }
}
