using System;
using System.Collections.Generic;
using System.Linq;
using Datalogger.Domain;
using MathHelpers;
using Xunit;

namespace Datalogger.Tests
{
    public class ConfigurableGenericCanalTests
    {
        // A caller's channel: raw readings turned into doubles by whatever configurator it is given.
        private class CountCanal<T> : ConfigurableGenericCanal<T, double>
        {
            /// <summary>
            /// The untyped indexer throws, so these tests read only through enumeration and the
            /// typed interface indexer.
            /// </summary>
            public CountCanal() { }

            public CountCanal(IList<IGenericSensorData<T>> values, ICanalConfigurator<T, double> configurator) : base(values, configurator) { }

            public override object this[double instante] { get { throw new NotSupportedException(); } }

            protected override double Interpolate(IGenericSensorData<double> antes, IGenericSensorData<double> depois, double instante)
            {
                return Interpolator.Linear(antes.Instante, antes.Valor, depois.Instante, depois.Valor, instante);
            }
        }

        // A caller's configurator: multiplies by a factor, once a whole batch of points is buffered.
        private class ScaleConfigurator : ICanalConfigurator<int, double>
        {
            private readonly double _factor;
            private readonly int _batch;

            public ScaleConfigurator(double factor, int batch)
            {
                _factor = factor;
                _batch = batch;
            }

            public bool SupportsBackTransform { get { return true; } }

            /// <summary>
            /// Conversion waits until the pending points make a whole number of batches.
            /// </summary>
            public bool CanTransform(IList<IGenericSensorData<int>> valores) { return valores.Count % _batch == 0; }

            public bool CanTransformBack(IList<IGenericSensorData<double>> valores) { return true; }

            public IList<IGenericSensorData<double>> Transform(IList<IGenericSensorData<int>> valores)
            {
                return valores.Select(v => (IGenericSensorData<double>)new GenericSensorData<double>(v.Instante, v.Valor * _factor)).ToList();
            }

            public IList<IGenericSensorData<int>> TransformBack(IList<IGenericSensorData<double>> valores)
            {
                // Converting back rounds to whole counts, so a value that is not a multiple of the
                // factor loses its fraction.
                return valores.Select(v => (IGenericSensorData<int>)new GenericSensorData<int>(v.Instante, (int)Math.Round(v.Valor / _factor))).ToList();
            }

            public bool CanTransform(IList<ISensorData> valores) { throw new NotSupportedException(); }

            public bool CanTransformBack(IList<ISensorData> valores) { throw new NotSupportedException(); }

            public IList<ISensorData> Transform(IList<ISensorData> valores) { throw new NotSupportedException(); }

            public IList<ISensorData> TransformBack(IList<ISensorData> valores) { throw new NotSupportedException(); }
        }

        private static double[] Values(ICanal canal)
        {
            return canal.Select(d => (double)d.Valor).ToArray();
        }

        [Fact]
        public void PointsAreBufferedUntilAConfiguratorConvertsThem()
        {
            var canal = new CountCanal<int>();
            canal.Add(0, 1);
            canal.Add(1, 2);
            // With no configurator, points stay buffered and the channel enumerates nothing.
            Assert.Empty(canal);

            // Setting a configurator converts the points already buffered.
            canal.CanalConfigurator = new ScaleConfigurator(10, 1);
            Assert.Equal(new[] { 10.0, 20.0 }, Values(canal));
            canal.Add(2, 3);
            Assert.Equal(new[] { 10.0, 20.0, 30.0 }, Values(canal));

            // Points converted by the old configurator are converted again by the new one: 10, 20
            // and 30 become 100, 200 and 300.
            canal.CanalConfigurator = new ScaleConfigurator(100, 2);
            Assert.Equal(new[] { 100.0, 200.0, 300.0 }, Values(canal));
            // One pending point is not a batch of two, so it is held back.
            canal.Add(3, 4);
            Assert.Equal(new[] { 100.0, 200.0, 300.0 }, Values(canal));
            // The second pending point completes the batch, and both are converted, in instant
            // order.
            canal.Add(4, 5);
            Assert.Equal(new[] { 100.0, 200.0, 300.0, 400.0, 500.0 }, Values(canal));
            Assert.Equal(new[] { 0.0, 1.0, 2.0, 3.0, 4.0 }, canal.Select(d => d.Instante));

            // A point still pending when the configurator changes is converted along with the
            // rest, so 6 becomes 60.
            canal.Add(5, 6);
            canal.CanalConfigurator = new ScaleConfigurator(10, 1);
            Assert.Equal(new[] { 10.0, 20.0, 30.0, 40.0, 50.0, 60.0 }, Values(canal));
        }

        [Fact]
        public void ReadsBlendTheConvertedPointsAroundTheInstant()
        {
            var canal = new CountCanal<int>();
            // The typed read is the channel's internal interface indexer.
            var indexer = typeof(CanalBase).Assembly.GetType("Datalogger.Domain.IConfigurableGenericCanal`2").MakeGenericType(typeof(int), typeof(double)).GetProperty("Item");
            // The interface and its indexer are found by name, so renaming either fails this read
            // at run time, not at compile time.
            Func<double, double> leitura = instante => (double)indexer.GetValue(canal, new object[] { instante });
            // An empty channel reads 0.
            Assert.Equal(0.0, leitura(1));

            canal.CanalConfigurator = new ScaleConfigurator(10, 1);
            canal.Add(0, 1);
            // A single point is returned as it is at any instant.
            Assert.Equal(10.0, leitura(0.5));
            canal.Add(1, 2);
            canal.Add(2, 0);
            // 0.9 lies between 10 and 20, which gives 19.
            Assert.Equal(19.0, leitura(0.9), 9);
            Assert.Equal(0.0, leitura(2));
        }

        [Fact]
        public void AnIdentityConfiguratorKeepsEveryPointAndConvertsUntypedLists()
        {
            // The configurator type is internal, so it is created by reflection through its
            // parameterless constructor.
            var type = typeof(CanalBase).Assembly.GetType("Datalogger.Domain.GenericLinearCanalConfigurator`1").MakeGenericType(typeof(double));
            var identity = (ICanalConfigurator<double, double>)Activator.CreateInstance(type);
            var canal = new CountCanal<double>(new List<IGenericSensorData<double>> { new GenericSensorData<double>(0, 1) }, identity);
            canal.Add(1, 2);
            Assert.Equal(new[] { 1.0, 2.0 }, Values(canal));

            var untyped = new List<ISensorData>(canal.Cast<ISensorData>());
            // The identity configurator also maps untyped lists in both directions without
            // changing their values.
            Assert.Equal(new[] { 1.0, 2.0 }, ((ICanalConfigurator)identity).Transform(untyped).Select(d => (double)d.Valor));
            Assert.Equal(new[] { 1.0, 2.0 }, ((ICanalConfigurator)identity).TransformBack(untyped).Select(d => (double)d.Valor));
        }
    }
}
